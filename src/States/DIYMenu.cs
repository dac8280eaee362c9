/*
 * Menu state that steps through the DIY slides. onEnter shows them and switches to updates, and
 * each accept press advances one slide and lowers a counter. When the counter reaches zero,
 * funcOrder is set to ON_EXIT; onExit then removes the slides and pushes the settings menu.
 */
using System;
using BUTTON.Graphics;
using Microsoft.Xna.Framework;

namespace BUTTON.States
{
    class DIYMenu: IButtonState
    {
        const int displayTime = 20;

        SpriteManager spriteManger;

        DateTime startTime;
        StateInfo stateInfo;
        int numDIYScreens;

        public DIYMenu(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
            DIYBackground d = new DIYBackground(GlobalVars.getGame());
            // The instance is built only to learn the slide count of five; its content is never
            // loaded.
            numDIYScreens = d.getNumAnimations();
        }
        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; ++i)
            {
                if (GlobalVars.getGame().getPlayers()[i].getController().acceptButton())
                {
                    // Each press in the same tick counts separately, and the press that reaches
                    // zero still advances the frame.
                    --numDIYScreens;
                    if (numDIYScreens <= 0)
                    {
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                    }
                    spriteManger.nextDIYFrame();
                }
                // Polling stops at the first keyboard-controlled player, so players after it are
                // not read.
                if (GlobalVars.getGame().getPlayers()[i].isControlKeyboard())
                    break;
            }

        }

        public void draw()
        {

        }

        public void onEnter()
        {
            startTime = DateTime.Now;
            this.spriteManger.drawDIY();
            stateInfo.funcOrder = funcToCall.UPDATE;
        }

        public void onExit()
        {
            spriteManger.removeDIY();
            stateInfo.addState(new SettingsMenu(stateInfo, spriteManger));
        }
    }
}
