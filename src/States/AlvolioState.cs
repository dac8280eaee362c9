/*
 * A timed state. onEnter records the wall-clock start, calls spriteManger.drawAlvolio and switches
 * stateInfo to UPDATE. Update requests ON_EXIT once three seconds have passed, and onExit calls
 * removeAlvolio; draw does nothing.
 */
using BUTTON.Graphics;
using Microsoft.Xna.Framework;

using System;

namespace BUTTON.States
{
    class AlvolioState : IButtonState
    {
        private const int displayTime = 3;
        private SpriteManager spriteManger;
        private DateTime startTime;
        private StateInfo stateInfo;

        public AlvolioState(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.spriteManger = spriteManger;
            this.stateInfo = stateInfo;
        }

        public void Update(GameTime gameTime)
        {
            // Uses DateTime.Now and ignores gameTime, so the limit follows the system clock. If
            // Update runs before onEnter, startTime is still DateTime.MinValue and the exit is
            // requested at once.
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
            spriteManger.drawAlvolio();
            stateInfo.funcOrder = funcToCall.UPDATE;
        }

        public void onExit()
        {
            spriteManger.removeAlvolio();
        }
    }
}
