/*
 * Shows a production logo for three seconds. onEnter draws it, records the start time and switches
 * stateInfo to UPDATE. Update switches it to ON_EXIT once displayTime seconds pass, and onExit
 * removes the logo.
 */
using BUTTON.Graphics;
using BUTTON.States;
using Microsoft.Xna.Framework;
using System;

namespace BUTTON.States
{
    class LogoProdState :IButtonState
    {
        const int displayTime = 3;
        private SpriteManager spriteManger;
        private DateTime startTime;
        private StateInfo stateInfo;

        public LogoProdState(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.spriteManger = spriteManger;
            this.stateInfo = stateInfo;
        }
        public void Update(GameTime gameTime)
        {
            // Relies on onEnter having set startTime. From a default DateTime, the elapsed time is
            // huge and the state would exit at once.
            if (DateTime.Now.Subtract(startTime).TotalSeconds >= displayTime)
            {
                stateInfo.funcOrder = funcToCall.ON_EXIT;
            }

        }
        public void draw()
        {

        }


        public void onEnter()
        {
            startTime = DateTime.Now;

            //Display the color logo.
            spriteManger.drawRenvatraProdLogo();

            //Change the function that will be called before the next frame.
            stateInfo.funcOrder = funcToCall.UPDATE;
        }
        public void onExit()
        {
            spriteManger.removeRenvatraProdLogo();
        }
    }
}
