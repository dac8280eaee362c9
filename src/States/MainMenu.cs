/*
 * Main menu state with four entries chosen by moving left and right; entry 1 is enabled only
 * outside demo mode and with more than one controller. onEnter resets music, background, round
 * number and controller assignments, then draws the menu. Update follows demo-mode and
 * controller-count changes, moves the highlight, and sets funcOrder to ON_EXIT on accept. onExit
 * then pushes the state for the highlighted entry. Update and onExit share menuLoop, which is read
 * modulo MAX_MENU.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using BUTTON.Graphics;

namespace BUTTON.States
{
    class MainMenu : IButtonState
    {
        StateInfo stateInfo;
        BUTTON.Graphics.SpriteManager spriteManger;

        const int MAX_MENU = 4;
        int menuLoop;
        /// <summary>
        /// Only index 1 is ever set false in this class, so at least three entries stay true and
        /// the skip loops in Update always end.
        /// </summary>
        bool[] activeButtons;

        bool oldTrialVal;
        int oldNumControllers;

        public MainMenu(StateInfo stateInfo, BUTTON.Graphics.SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
            this.menuLoop = 0;

            activeButtons = new bool[MAX_MENU];
            for (int i = 0; i < MAX_MENU; i++)
                activeButtons[i] = true;
            if (GlobalVars.isDemoMode) 
                activeButtons[1] = false;

            oldTrialVal = GlobalVars.isDemoMode;
            oldNumControllers = GlobalVars.numControllers;
        }

        public void onEnter()
        {
            GlobalVars.getGame().musicManager.RestartMusicManager();
            stateInfo.GetSpriteManager().GetBGManager().GetRainbowBackground().Reset();
            GlobalVars.setCurrentRoundNum(0);
            stateInfo.funcOrder = funcToCall.UPDATE;

            // Only the first four slots are cleared, whatever MAX_PLAYERS is.
            for (int i = 0; i < 4; i++)
                GlobalVars.activeControllers[i] = -1;

            GlobalVars.setControllerMode(ControllerMode.MANY_CONTROLLER);
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
                GlobalVars.getGame().getPlayers()[i].setControllerMode();
            // Recomputed on every entry from the current demo flag and controller count.
            if (!GlobalVars.isDemoMode)
                activeButtons[1] = GlobalVars.numControllers > 1;
            else
                activeButtons[1] = false;

            spriteManger.drawMainMenu(MAX_MENU, activeButtons);
        }

        public void Update(GameTime gameTime)
        {
            // Any change in demo mode re-enables the MEGA_MODE entry, whichever way the flag
            // moved.
            if (oldTrialVal != GlobalVars.isDemoMode)
            {
                oldTrialVal = GlobalVars.isDemoMode;
                activeButtons[(int) MenuButton.MEGA_MODE] = true; 
                spriteManger.drawMainMenu(MAX_MENU, activeButtons);
            }
            if (oldNumControllers != GlobalVars.numControllers)
            {
                oldNumControllers = GlobalVars.numControllers;
                if (!GlobalVars.isDemoMode)
                    activeButtons[1] = GlobalVars.numControllers > 1;
                else
                    activeButtons[1] = false;
                spriteManger.drawMainMenu(MAX_MENU, activeButtons);
            }

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                if (GlobalVars.getGame().getPlayers()[i].getController().isNewLeft())
                {
                    // Wraps from below 0 to CREDITS, then keeps stepping left past disabled
                    // entries.
                    menuLoop--;
                    if (menuLoop < 0)
                        menuLoop = (int) MenuButton.CREDITS;

                    while (!activeButtons[(Math.Abs(menuLoop) % MAX_MENU)])
                    {
                        menuLoop--;
                        if (menuLoop < 0)
                            menuLoop = (int) MenuButton.CREDITS;
                    }

                    spriteManger.moveFingerMenu(Math.Abs(menuLoop) % MAX_MENU);
                }
                if (GlobalVars.getGame().getPlayers()[i].getController().isNewRight())
                {
                    // Moving right never wraps menuLoop itself; the modulo does it, so menuLoop 3
                    // becomes 4 and highlights entry 0.
                    menuLoop++;
                    while (!activeButtons[(Math.Abs(menuLoop) % MAX_MENU)])
                        menuLoop++;
                    spriteManger.moveFingerMenu(Math.Abs(menuLoop) % MAX_MENU);
                }
                if (GlobalVars.getGame().getPlayers()[i].getController().acceptButton())
                {
                    // Accept only requests the exit; onExit reads the highlighted entry later.
                    stateInfo.funcOrder = funcToCall.ON_EXIT;
                }

                // In either mega mode, or when this player uses the keyboard, the loop stops after
                // this player, so later players cannot move the menu on the same frame.
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE)
                    break;
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
                    break;
                if (GlobalVars.getGame().getPlayers()[i].isControlKeyboard())
                    break;
            }
        }

        public void draw() { }

        public void onExit()
        {
            // Uses the same modulo as Update, so the chosen entry matches the highlighted one.
            switch (Math.Abs(menuLoop)%MAX_MENU)
            {
                case (int) MenuButton.CONTROLLERS:
                    stateInfo.addState(new ControllerMenu(stateInfo, spriteManger));
                    SoundManager.PlaySound(SfxType.BUTTON3, SoundManager.MENU_BUTTON_VOLUME);
                    break;
                case (int) MenuButton.MEGA_MODE:
                    stateInfo.addState(new MegaControllerMenu(stateInfo, spriteManger));
                    SoundManager.PlaySound(SfxType.BUTTON3, SoundManager.MENU_BUTTON_VOLUME);
                    break;
                case (int) MenuButton.SETTINGS:
                    stateInfo.addState(new SettingsMenu(stateInfo, spriteManger));
                    SoundManager.PlaySound(SfxType.BUTTON3, SoundManager.MENU_BUTTON_VOLUME);
                    break;
                case (int) MenuButton.CREDITS:
                    stateInfo.addState(new CreditMenu(stateInfo, spriteManger));
                    SoundManager.PlaySound(SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
                    break;
            }
            // Runs whichever entry was chosen.
            spriteManger.markForClearScreen();
        }
    }
}
