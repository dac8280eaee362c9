/*
 * Drives the settings menu. onEnter presets five sliders from the stored settings. Update lets
 * each read controller move a marker over eight rows and adjust the slider on rows 0 to 4; an
 * accept or back press sets funcOrder to ON_EXIT. Only accepting row 6 writes the sliders back and
 * rebuilds the condition queue. onExit then pushes the DIY menu if row 5 was chosen and the main
 * menu otherwise.
 */
using System;
using BUTTON.Controller;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BUTTON.Graphics;
namespace BUTTON.States
{
    class SettingsMenu : IButtonState
    {
        StateInfo stateInfo;
        SpriteManager spriteManger;
        /// <summary>
        /// Selected row, 0 to MAX_MENU - 1: rows 0 to 4 are sliders, row 5 opens the DIY menu, row
        /// 6 saves and row 7 leaves without saving.
        /// </summary>
        int menuIndex;
        private const int MAX_MENU = 8;
        public SettingsMenu(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
            menuIndex = 0;
        }
        public void onEnter()
        {
            spriteManger.drawSettingSelect();
            stateInfo.funcOrder = funcToCall.UPDATE;
            setSliderVal(0, GlobalVars.getGame().getSettings().crazy);
            setSliderVal(1, GlobalVars.getGame().getSettings().adult);
            // This order matches the slider indices that setSettings reads back, so the two must
            // change together.
            setSliderVal(2, GlobalVars.getGame().getSettings().GetNumSteps());
            setSliderVal(3, GlobalVars.getGame().getSettings().GetMusic());
            setSliderVal(4, GlobalVars.getGame().getSettings().GetSound());
        }
        
        /// <summary>
        /// Raises a slider from where it stands by repeated increments: one step for a true bool,
        /// value steps for an int, and the enum's numeric value for AdultContent. A false bool, or
        /// any other type, leaves the slider unchanged.
        /// </summary>
        private void setSliderVal(int sliderIndex,object val)
        {
            if(val is bool)
            {
                if((bool)val == true)
                spriteManger.getSliderArray()[sliderIndex].incrimentVal();
            }else if(val is int)
            {
                int value = (int)val;
                if (sliderIndex == 2)
                {
                    // Slider 2 holds the step count minus 3, the inverse of the +3 in setSettings;
                    // for example, 5 steps gives 2 increments.
                    value -= 3;
                }
                for (int i = 0; i < value; i++)
                {
                    spriteManger.getSliderArray()[sliderIndex].incrimentVal();
                }
            }else if(val is Conditions.AdultContent)
            {
                int value = (int)val;
                for (int i = 0; i < value; i++)
                {
                    spriteManger.getSliderArray()[sliderIndex].incrimentVal();
                }
            }
        }
        public void Update(GameTime gameTime)
        {
            for (int j = 0; j < GlobalVars.MAX_PLAYERS; j++)
            {
                if(menuIndex < 5)
                {
                    if (GlobalVars.getGame().getPlayers()[j].getController().isNewLeft())
                    {
                        spriteManger.getSliderArray()[menuIndex].decrimentVal();
                    }
                    if (GlobalVars.getGame().getPlayers()[j].getController().isNewRight())
                    {
                        spriteManger.getSliderArray()[menuIndex].incrimentVal();
                    }
                }
                if (GlobalVars.getGame().getPlayers()[j].getController().isNewUp())
                {
                    menuIndex--;
                    // Clamps at row 0. In demo mode row 1 is skipped, so Up from row 2 lands on
                    // row 0.
                    if (menuIndex <= 0)
                    {
                        menuIndex = 0;
                    }

                    if (GlobalVars.isDemoMode == true && menuIndex == 1)
                    {
                        menuIndex = 0;
                    }
                    spriteManger.moveStar(menuIndex);
                }
                if (GlobalVars.getGame().getPlayers()[j].getController().isNewDown())
                {
                    menuIndex++;
                    if (menuIndex >= MAX_MENU)
                    {
                        menuIndex = MAX_MENU - 1;
                    }

                    // The same demo-mode skip going down: Down from row 0 lands on row 2.
                    if (GlobalVars.isDemoMode == true && menuIndex == 1)
                    {
                        menuIndex = 2;
                    }
                    spriteManger.moveStar(menuIndex);
                }
                if (GlobalVars.getGame().getPlayers()[j].getController().acceptButton())
                {
                    // Row 6 saves the sliders into the settings and then rebuilds the condition
                    // queue. Rows 5 and 7 leave without saving, and rows 0 to 4 ignore accept.
                    if (menuIndex == MAX_MENU-2)
                    {
                        setSettings();
                        stateInfo.getConditionManger().buildFreshQueue();
                        SoundManager.PlaySound(SfxType.BUTTON1, SoundManager.MENU_BUTTON_VOLUME);
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                    }
                    else if (menuIndex == MAX_MENU-1)
                    {
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                        SoundManager.PlaySound(SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
                    }
                    else if(menuIndex == MAX_MENU-3)
                    {
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                        SoundManager.PlaySound(SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
                    }
                }
                if (GlobalVars.getGame().getPlayers()[j].getController().backButton())
                {
                        // Back forces row 7 so that onExit returns to the main menu even when row
                        // 5 was selected.
                        menuIndex = MAX_MENU - 1;
                        stateInfo.funcOrder = funcToCall.ON_EXIT;
                        SoundManager.PlaySound(SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
                    
                }
                // In MEGA_MODE only slot 0 is read; otherwise reading stops after the first
                // keyboard-controlled slot. Input from each slot read is applied in turn, so two
                // Down presses in one update move two rows.
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE)
                {
                    break;
                }
                if (GlobalVars.getGame().getPlayers()[j].isControlKeyboard() == true)
                    break;
            }
        }
        public void draw()
        {
           
        }
        public void onExit()
        {
            spriteManger.markForClearScreen();
            if (menuIndex == MAX_MENU - 3)
            {
                stateInfo.addState(new DIYMenu(stateInfo,spriteManger));
            }
            else
            {
                stateInfo.addState(new MainMenu(stateInfo, spriteManger));
            }
        }
        private void setSettings()
        {
            GlobalVars.getGame().getSettings().physical = spriteManger.getSliderArray()[0].getVal();
            // Slider 0 feeds both physical and crazy, so the two always match after a save.
            GlobalVars.getGame().getSettings().crazy = spriteManger.getSliderArray()[0].getVal();
            GlobalVars.getGame().getSettings().adult = (Conditions.AdultContent)spriteManger.getSliderArray()[1].getVal();
            // Adds back the 3 that setSliderVal subtracted, so a slider value of 2 saves 5 steps.
            GlobalVars.getGame().getSettings().SetNumSteps(spriteManger.getSliderArray()[2].getVal()+3);
            GlobalVars.getGame().getSettings().SetMusic(spriteManger.getSliderArray()[3].getVal());
            GlobalVars.getGame().getSettings().SetSound(spriteManger.getSliderArray()[4].getVal());
            bool debugPrint = false;
            // Diagnostic echo of the saved values. debugPrint is a local set to false, so this
            // prints only if that value is changed here.
            if (debugPrint)
            {
                System.Console.WriteLine("Physical " + GlobalVars.getGame().getSettings().physical);
                System.Console.WriteLine("Crazy " + GlobalVars.getGame().getSettings().crazy);
                System.Console.WriteLine("Adult " + GlobalVars.getGame().getSettings().adult);
                System.Console.WriteLine("Num steps " + GlobalVars.getGame().getSettings().GetNumSteps());
                System.Console.WriteLine("music " + GlobalVars.getGame().getSettings().GetMusic());
                System.Console.WriteLine("sfx " + GlobalVars.getGame().getSettings().GetSound());
            }
        }
    }
}
