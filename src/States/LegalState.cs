/*
 * Shows the legal screens in order, numbered 0 to 2, followed by a final screen 3. For each of
 * screens 0 to 2, once its delay has passed since startTime, a press-A prompt is added. A later
 * accept press removes the prompt, moves to the next screen and restarts startTime, so each delay
 * counts from the previous press. On screen 3, any player's accept requests exit, and back closes
 * the game.
 */
using System;

using Microsoft.Xna.Framework;
using BUTTON.Graphics;

namespace BUTTON.States
{
	class LegalState : IButtonState
	{
		private const int displayTime = 3;
		
		private SpriteManager spriteManger;
		
        private DateTime startTime;

		private StateInfo stateInfo;

        

			//when to do what and in what order
		private int firstFrameTime;
		/// <summary>
		/// These delays are in seconds and are compared with the time since startTime.
		/// </summary>
		private int secondFrameTime;
		private int thridFrameTime;
		private int endTime;
		private int currentScreen;

		
		

		public LegalState (StateInfo stateInfo, SpriteManager spriteManger)
		{
			this.stateInfo = stateInfo;
	        this.spriteManger = spriteManger;

			
			
            firstFrameTime = 4;
            secondFrameTime = 3;
            thridFrameTime = 3;
            endTime = 5;
            currentScreen = 0;
		}

		

		public void Update (GameTime gameTime)
		{
			// The final screen does not wait: on every frame, each player's accept button sets
			// ON_EXIT and each back button exits the game.
			if(currentScreen == 3)
			{
				spriteManger.changeLegalScreen (currentScreen);
				for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
				{
					if (GlobalVars.getGame ().getPlayers () [i].getController ().acceptButton ())
					{
						this.stateInfo.funcOrder = funcToCall.ON_EXIT;
					}
					if (GlobalVars.getGame ().getPlayers () [i].getController ().backButton ())
					{
						GlobalVars.getGame ().Exit ();
					}
				}
				return;
			}
            // Example: after entering at time 0, screen 0 shows its prompt after 4 s. An accept at
            // 6 s moves to screen 1 and resets the clock, so screen 1's prompt appears about 3 s
            // after that press.
            if (DateTime.Now.Subtract(startTime).TotalSeconds >= thridFrameTime && currentScreen == 2)
			{
				spriteManger.changeLegalScreen (currentScreen);
				// On the frame the prompt is added, no press is checked. Accept counts only from
				// the next frame, once the prompt is visible.
				if (!spriteManger.isPressAVis ())
				{
					spriteManger.addPressA ();
				}
				else
				{
					if (checkButtonPressAccept () == true)
					{
						currentScreen++;
						spriteManger.removePressA ();
					}
				}
			}
            else if (DateTime.Now.Subtract(startTime).TotalSeconds >= secondFrameTime && currentScreen == 1)
            {
                spriteManger.changeLegalScreen(currentScreen);
                if (!spriteManger.isPressAVis())
                {
                    spriteManger.addPressA();
                }
                else
                {
					if (checkButtonPressAccept () == true)
					{
						currentScreen++;
						spriteManger.removePressA ();
					}
                }
            }
            else if (DateTime.Now.Subtract(startTime).TotalSeconds >= firstFrameTime && currentScreen == 0)
            {
              spriteManger.changeLegalScreen(currentScreen);
              if (!spriteManger.isPressAVis())
              {
                  spriteManger.addPressA();
              }
              else 
              {
				  if (checkButtonPressAccept () == true)
				  {
				  	currentScreen++;
					spriteManger.removePressA ();
				  }
              }
            }
			else
			{
				// Until the current screen's delay runs out, it is only redrawn and input is
				// ignored.
				spriteManger.changeLegalScreen (currentScreen);
			}

		}

        /// <summary>
        /// Returns on the first player whose accept button reports true. As a side effect it resets
        /// startTime, which restarts the next screen's delay.
        /// </summary>
        private Boolean checkButtonPressAccept ()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                if (GlobalVars.getGame ().getPlayers () [i].getController ().acceptButton ())
                {
                    startTime = DateTime.Now;
                    return true;
                }
            }
            return false;
        }


		public void draw ()
		{
			
		}

		public void onEnter ()
		{
            // The clock starts here, so screen 0's delay counts from when the state is entered.
            startTime = DateTime.Now;
			this.spriteManger.drawLegal ();
            stateInfo.funcOrder = funcToCall.UPDATE;
		}

		public void onExit ()
		{
			this.spriteManger.removeLegal ();
		}
	}
}
