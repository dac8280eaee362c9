/*
 * Holds a static button-state queue, replaced with an empty queue whenever an instance is
 * constructed.
 */
using System.Collections.Generic;

namespace BUTTON.Graphics
{
    class UserInputAnim
    {
        public static Queue<bool> buttonState;

        public UserInputAnim()
        {
            buttonState = new Queue<bool>();
        }
    }
}
