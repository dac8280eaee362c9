/*
 * Defines the state lifecycle interface and the funcToCall steps that states set to request their
 * next call.
 */
using Microsoft.Xna.Framework;

namespace BUTTON.States
{
    public interface IButtonState
    {
        void Update(GameTime gameTime);
        void draw();
        void onEnter();
        void onExit();
    }

    public enum funcToCall
    {
        ON_ENTER,
        UPDATE,
        DRAW,
        ON_EXIT
    }
}
