/*
 * Controller-setup menu state: players move a finger across three options with left and right, and
 * accepting or backing out sets ON_EXIT so that onExit acts on the chosen option. menuLoop holds
 * the cursor and is always read as Math.Abs(menuLoop % MAX_MENU). Option 0 is enabled only when
 * more than one controller is connected, and Update rebuilds the menu whenever the controller
 * count changes. onExit sets the controller mode and opens AttractState for options 0 and 1, or
 * opens MainMenu for option 2, then clears the screen and the controller flags.
 */
using System;
using Microsoft.Xna.Framework;

namespace BUTTON.States
{
	class ControllerMenu : IButtonState
	{
		private const int MAX_MENU = 3;
		private StateInfo stateInfo;
		private Graphics.SpriteManager spriteManger;
		int menuLoop;
		bool[] activeButtons;
		int oldNumControllers;
		bool oldActiveBut2;

		public ControllerMenu(StateInfo stateInfo, Graphics.SpriteManager spriteManger){
			this.stateInfo = stateInfo;
			this.spriteManger = spriteManger;
			
			menuLoop = 0;
			activeButtons = new bool[MAX_MENU];
			for(int a = 0; a < MAX_MENU; a++){
				activeButtons[a] = true;
			}
			activeButtons[0] = GlobalVars.numControllers > 1;
			oldNumControllers = GlobalVars.numControllers;
		}
		public void onEnter(){
			spriteManger.drawControlerSelect(MAX_MENU, activeButtons);
			stateInfo.funcOrder = funcToCall.UPDATE;

			
			// With option 0 disabled, the cursor starts on option 1.
			if(GlobalVars.numControllers < 2){
				menuLoop = 1;
				spriteManger.moveFingerMegaControllerSelect(Math.Abs(menuLoop % MAX_MENU));
			}
			doText();

			oldActiveBut2 = activeButtons[1];
		}
		public void Update(GameTime gameTime){
			// A change in controller count rebuilds the menu and resets the cursor, as onEnter
			// does.
			if(oldNumControllers != GlobalVars.numControllers){
				oldNumControllers = GlobalVars.numControllers;
				activeButtons[0] = GlobalVars.numControllers > 1;
				menuLoop = 0;
				oldActiveBut2 = activeButtons[0];
				spriteManger.drawControlerSelect(MAX_MENU, activeButtons);
				
				if(GlobalVars.numControllers < 2){
					menuLoop = 1;
					spriteManger.moveFingerMegaControllerSelect(Math.Abs(menuLoop % MAX_MENU));
				}
				doText();
			}
			for(int a = 0; a < GlobalVars.MAX_PLAYERS; a++){
				if(GlobalVars.getGame().getPlayers()[a].getController().isNewLeft()){
					menuLoop--;

					if(menuLoop < 0){
						menuLoop = MAX_MENU - 1;
					}
					// Skip disabled options and wrap below 0 to 2; e.g. from 1 with option 0 off,
					// left gives 0, which is skipped to -1, then wraps to 2.
					while(!activeButtons[Math.Abs(menuLoop % MAX_MENU)]){
						menuLoop--;
						if(menuLoop < 0){
							menuLoop = MAX_MENU - 1;
						}
					}
					
					spriteManger.moveFingerMegaControllerSelect(Math.Abs(menuLoop % MAX_MENU));
					doText();
				}
				if(GlobalVars.getGame().getPlayers()[a].getController().isNewRight()){
					// Right never wraps menuLoop itself; the modulo maps it back, e.g. 2 gives 3,
					// which is option 0, or goes on to 4 (option 1) when option 0 is off.
					menuLoop++;
					while(!activeButtons[Math.Abs(menuLoop % MAX_MENU)]){
						menuLoop++;
					}
					doText();
					spriteManger.moveFingerMegaControllerSelect(Math.Abs(menuLoop % MAX_MENU));
				}
				// Accept also marks this player's controller active and records it in
				// activeControllers.
				if(GlobalVars.getGame().getPlayers()[a].getController().acceptButton()){
					stateInfo.funcOrder = funcToCall.ON_EXIT;
					GlobalVars.getGame().getPlayers()[a].getController().setIsActive(true);
					GlobalVars.activeControllers[a] = 1;
				}
				if(GlobalVars.getGame().getPlayers()[a].getController().backButton()){
					stateInfo.funcOrder = funcToCall.ON_EXIT;
					// Back forces option 2, so onExit opens the main menu.
					menuLoop = MAX_MENU - 1;
				}
				// The loop stops after the first player in either mega mode, or at the first
				// keyboard-controlled player.
				if(GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE){
					break;
				}	if(GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4){
					break;
				}
				if(GlobalVars.getGame().getPlayers()[a].isControlKeyboard()){
					break;
				}
			}
		}
		public void draw(){
		}
		public void doText(){
			// Text depends only on the wrapped cursor; option 2 shows empty text.
			if(Math.Abs(menuLoop % MAX_MENU) == 0){
				spriteManger.setControllerText("Each player gets their\nown controller, and\nplays with the green\nbutton");
			}
			if(Math.Abs(menuLoop % MAX_MENU) == 1){
				spriteManger.setControllerText("Chaos! 4 players share\n1 controller, and each uses\na different colored button");
			}
			if(Math.Abs(menuLoop % MAX_MENU) == 2){
				spriteManger.setControllerText("");
			}
			if(Math.Abs(menuLoop % MAX_MENU) == 3){
				spriteManger.setControllerText("");
			}
		}
		public void onExit(){
			stateInfo.refreshConditionManger();
			switch(Math.Abs(menuLoop % MAX_MENU)){
				case 0:
					GlobalVars.setControllerMode(ControllerMode.MANY_CONTROLLER);
					for(int a = 0; a < GlobalVars.MAX_PLAYERS; a++){
						GlobalVars.getGame().getPlayers()[a].setControllerMode();
					}
					stateInfo.addState(new AttractState(stateInfo, spriteManger));
					SoundManager.PlaySound(SfxType.BUTTON1, SoundManager.MENU_BUTTON_VOLUME);
					break;
				case 1:
					GlobalVars.setControllerMode(ControllerMode.ONE_CONTROLLER);
					for(int a = 0; a < GlobalVars.MAX_PLAYERS; a++){
						GlobalVars.getGame().getPlayers()[a].setControllerMode();
					}
					stateInfo.addState(new AttractState(stateInfo, spriteManger));
					SoundManager.PlaySound(SfxType.BUTTON1, SoundManager.MENU_BUTTON_VOLUME);
					break;
				case 2:
					stateInfo.addState(new MainMenu(stateInfo, spriteManger));
					SoundManager.PlaySound(SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
					break;
			}
			spriteManger.markForClearScreen();
			// Whichever option was chosen, clearDownUp and clearUpDown are called on every
			// player's controller.
			for(int a = 0; a < GlobalVars.MAX_PLAYERS; a++){
				GlobalVars.getGame().getPlayers()[a].getController().clearDownUp();
				GlobalVars.getGame().getPlayers()[a].getController().clearUpDown();
			}

		}
	}
}
