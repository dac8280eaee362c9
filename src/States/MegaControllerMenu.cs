/*
 * Menu for choosing a mega-controller mode. It has three entries, index 0 to 2; 0 and 1 are
 * enabled by the number of connected controllers, and entry 2 always returns to the main menu.
 * Update tracks changes in the controller count, moves a wrapping selection left or right past
 * disabled entries, and sets ON_EXIT when an entry is accepted or back is pressed. onExit then
 * reads the selected entry, sets the controller mode and adds the next state. Every place that
 * reads menuLoop reduces it with Math.Abs(menuLoop % MAX_MENU), because the raw counter can grow
 * past 2.
 */
using System;
using Microsoft.Xna.Framework;
using BUTTON.Graphics;

namespace BUTTON.States
{
	class MegaControllerMenu : IButtonState
	{
		private StateInfo stateInfo;
		private SpriteManager spriteManger;

		/// <summary>
		/// Raw selection counter. Moving right lets it grow without a bound, so it is always
		/// reduced modulo MAX_MENU before use.
		/// </summary>
		private int menuLoop;
		private const int MAX_MENU = 3;
		
		/// <summary>
		/// Only entries 0 and 1 are ever changed after construction, so entry 2 stays enabled. Each
		/// loop that skips disabled entries therefore always ends.
		/// </summary>
		private bool [] activeButtons;

		/// <summary>
		/// Index of the first controller to accept entry 1; -1 until one does.
		/// </summary>
		private int firstCont;
		private int seconCont;

		/// <summary>
		/// Holds the last known controller count, so a change can be spotted and the menu rebuilt.
		/// </summary>
		private int oldNumControllers;

		public MegaControllerMenu (StateInfo stateInfo, SpriteManager spriteManger)
		{
			this.stateInfo = stateInfo;
			this.spriteManger = spriteManger;
			menuLoop = 0;

			activeButtons = new bool[MAX_MENU];

			for (int i = 0; i < MAX_MENU; i++)
			{
				activeButtons[i] = true;
			}

			oldNumControllers = GlobalVars.numControllers;

			firstCont = -1;
			seconCont = -1;
		}

		public void onEnter ()
		{
			// Example: with 2 controllers, entry 0 is disabled and entry 1 is enabled; with 1
			// controller, only entry 2 is selectable.
			activeButtons [0] = GlobalVars.numControllers > 2;
			activeButtons [1] = GlobalVars.numControllers > 1;
			spriteManger.drawControlerMegaSelect (MAX_MENU, activeButtons);

			stateInfo.funcOrder = funcToCall.UPDATE;

			doText ();
		}

		public void Update (GameTime gameTime)
		{

			// When controllers are added or removed, the selection goes back to entry 0 and the
			// buttons are redrawn. makeSureNotOnInvalidSpot then moves off entry 0 if it is now
			// disabled.
			if (oldNumControllers != GlobalVars.numControllers)
			{
				oldNumControllers = GlobalVars.numControllers;
				menuLoop = 0;
				activeButtons [0] = GlobalVars.numControllers > 2;
				activeButtons [1] = GlobalVars.numControllers > 1;
				spriteManger.drawControlerMegaSelect (MAX_MENU, activeButtons);

				doText ();
			}

			makeSureNotOnInvalidSpot ();

			for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
			{

				// Left wraps below 0 to the last entry and keeps stepping back over disabled
				// entries. Example: from 1 with entry 0 disabled, it goes to 0, then -1, which
				// becomes 2.
				if (GlobalVars.getGame ().getPlayers () [i].getController ().isNewLeft ())
				{
					menuLoop--;
                    if (menuLoop < 0)
					{
						menuLoop = MAX_MENU-1;
					}
					while (!activeButtons [Math.Abs (menuLoop % MAX_MENU)])
					{
						menuLoop--;
						if (menuLoop < 0)
						{
							menuLoop = MAX_MENU-1;
                        }
                    }
	
					spriteManger.moveFingerMegaControllerSelect (Math.Abs (menuLoop % MAX_MENU));

					doText ();
				}
				if (GlobalVars.getGame ().getPlayers () [i].getController ().isNewRight ())
				{
					// Right does not wrap the counter, only the index read from it. Example: from
					// 2 with entry 0 disabled, 3 maps to 0 and is skipped, and 4 maps to entry 1.
					menuLoop++;
					while (!activeButtons [Math.Abs (menuLoop % MAX_MENU)])
					{
						menuLoop++;
					}
					spriteManger.moveFingerMegaControllerSelect (Math.Abs (menuLoop % MAX_MENU));

					doText ();
				}

				if (GlobalVars.getGame ().getPlayers () [i].getController ().acceptButton ())
				{
					// Entry 1 exits only when twoControllerTest accepts this controller, and it
					// then marks the first recorded controller as active. The other two entries
					// exit directly.
					if (Math.Abs (menuLoop % MAX_MENU)==1)
					{
						if (twoControllerTest (i))
						{
							this.stateInfo.funcOrder = funcToCall.ON_EXIT;
							GlobalVars.activeControllers [firstCont] = 1;

						}

					}
					else
					{
							this.stateInfo.funcOrder = funcToCall.ON_EXIT;

					
					}
				}

				if (GlobalVars.getGame ().getPlayers () [i].getController ().backButton ())
				{
					this.stateInfo.funcOrder = funcToCall.ON_EXIT;
					// Back forces the selection to the last entry, so onExit returns to the main
					// menu.
					menuLoop = MAX_MENU-1;
				}

				// In either mega mode, or when this player uses the keyboard, polling stops after
				// this player, so later players' input is not read this frame.
				if (GlobalVars.getControllerMode () == ControllerMode.MEGA_MODE)
				{
					break;
				}
				else if (GlobalVars.getControllerMode () == ControllerMode.MEGA_MODE_4)
				{
					return;
				}

				if (GlobalVars.getGame ().getPlayers () [i].isControlKeyboard ())
				{
					return;
				}
			}
		}

		/// <summary>
		/// The first call records the controller and returns true. Later calls return true only for
		/// a different controller. Example: controller 2 first gives firstCont = 2, and a second
		/// press from controller 2 returns false.
		/// </summary>
		private bool twoControllerTest (int controllNum)
		{
            if (firstCont == -1)
			{
				firstCont = controllNum;
				return true;
			}
			else
			{
				if (controllNum != firstCont)
				{

					return true;
				}
			}
			return false;
			
		}
		private void makeSureNotOnInvalidSpot ()
		{
			int oldMenuLoop = menuLoop;

			// The counter is normalised to 0..2 here, because the loop below indexes the array
			// with a plain modulo that would be negative for a negative counter.
			if (menuLoop < 0)
				menuLoop = MAX_MENU-1;
			
			// Walks forward with wrap-around to the next enabled entry. This ends because entry 2
			// is never disabled.
			while (!activeButtons [menuLoop % MAX_MENU])
			{
				menuLoop++;
				menuLoop %= MAX_MENU;
				Console.WriteLine ("problems");
            }

			// The finger and text update only when the counter actually changed. This also happens
			// when a large counter such as 4 is reduced to 1.
			if (menuLoop != oldMenuLoop)
			{
				spriteManger.moveFingerMegaControllerSelect (Math.Abs (menuLoop % MAX_MENU));
				doText ();
			}
		}

		public void draw ()
		{
			
		}

		public void onExit ()
		{
			//refresh any tickets we got in the menu
			stateInfo.refreshConditionManger ();

			// The reduced index chooses the next state: 1 selects MEGA_MODE, 0 selects
			// MEGA_MODE_4, and 2 returns to the main menu.
			switch (Math.Abs (menuLoop % MAX_MENU))
			{
				case MAX_MENU - 2:
                GlobalVars.setControllerMode (ControllerMode.MEGA_MODE);
				for(int i = 0; i < 4; i++)
					GlobalVars.getGame ().getPlayers () [i].setControllerMode (); // On change, the controller selection needs to be made again
				
					stateInfo.addState (new AttractState (stateInfo, spriteManger));
				SoundManager.PlaySound (SfxType.BUTTON1, SoundManager.MENU_BUTTON_VOLUME);
					break;
				case 0:
						GlobalVars.setControllerMode (ControllerMode.MEGA_MODE_4);
						for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
							GlobalVars.getGame ().getPlayers () [i].setControllerMode (); // On change, the controller selection needs to be made again
						stateInfo.addState (new AttractState (stateInfo, spriteManger));
						SoundManager.PlaySound (SfxType.BUTTON1, SoundManager.MENU_BUTTON_VOLUME);
						break;
				case MAX_MENU-1:
					stateInfo.addState (new MainMenu (stateInfo, spriteManger));
					SoundManager.PlaySound (SfxType.BUTTON4, SoundManager.MENU_BUTTON_VOLUME);
						break;
			}

			// Each player's controller state is cleared through clearDownUp and clearUpDown before
			// the next state starts reading input.
			for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
			{
                GlobalVars.getGame ().getPlayers () [i].getController ().clearDownUp ();
				GlobalVars.getGame ().getPlayers () [i].getController ().clearUpDown ();
			}

			spriteManger.markForClearScreen ();
		}

		/// <summary>
		/// The help text follows the reduced index: entry 1 gets the four-per-controller text,
		/// entry 0 the two-per-controller text, and entry 2 an empty string.
		/// </summary>
		public void doText ()
		{ 
			if (Math.Abs (menuLoop % MAX_MENU) == MAX_MENU - 2)
			{
				spriteManger.setControllerText ("4 players per controller,\neach uses a different\ncolored button");
			}
			if (Math.Abs (menuLoop % MAX_MENU) == 0)
			{
				spriteManger.setControllerText ("2 players per controller,\neach uses a different\ncolored button");
			}
			if (Math.Abs (menuLoop % MAX_MENU) == MAX_MENU-1)
			{
				spriteManger.setControllerText ("");
			}
			if (Math.Abs (menuLoop % MAX_MENU) == 3)
			{
				spriteManger.setControllerText ("");
			}
			if (Math.Abs (menuLoop % MAX_MENU) == 4)
			{
				spriteManger.setControllerText ("");
			}

		}
	}
}
