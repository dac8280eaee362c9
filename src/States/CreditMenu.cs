/*
 * A credits screen state that shows the credit lines one at a time, changing every few seconds and
 * starting again from the first line after the last. onEnter starts the credits music and
 * background, sets up the sprite manager, shows the first line and switches the state to updating.
 * Update advances the lines on a timer and watches every player's back button, and onExit clears
 * the screen and adds a new MainMenu state.
 */
using System;
using Microsoft.Xna.Framework;
using BUTTON.Graphics;
using BUTTON.Controller;


namespace BUTTON.States
{
    class CreditMenu : IButtonState
    {
        private const int displayTime = 3; //how long is displayed for one line of text

        SpriteManager spriteManger;
        private DateTime startTime;
        private StateInfo stateInfo;
        
        /// <summary>
        /// This is set to the full length of creditsText, so it serves as the wrap-around point for
        /// the line index.
        /// </summary>
        private int textRollCounterMax; //max number of lines of text shown on screen at a time
        private int textRollcounter;

        //this array has all of the lines of text in the credits
        //the animation is a little bit complicated because each credit bit is on a different line of text
        private string[] creditsText = {    "CREDITS",
                                            "IDEA CONCEIVED BY:",
                                            "Harbor Play Guild",
                                            "DISTRIBUTED/OWNED BY:",
                                            "Harbor Play Studios",

                                            "GAME DESIGN:",
                                            "(in alphabetical order)",
                                            "Anders Velmark",
                                            "Martin Holloway",
                                            "Rene Bastholm",
                                            "Tobias \"Tobbo\" Lindqvist",
                                            "Peter Crane",

                                            "PROGRAMMING:",
                                            "Martin Holloway",
                                            "Peter Crane",

                                            "ART DIRECTION:",
                                            "Anders Velmark",

                                            "SOUND & MUSIC:", 
                                            "Tobias \"Tobbo\" Lindqvist",

                                            "SPECIAL THANKS:",
                                            "Mira Kostova",
                                            "Henrik Solberg",
                                            "Kalle Ravn",
                                            "Frank Altmann",
                                            "Jonas Berg",
                                            "Mads Lykke",
                                            "Labitat",
                                            "Ryan Castell",
                                            "Pablo Mendes",
                                            "Rasmus Kjeldsen",
                                            "Sofie Dalgaard",
                                            "Emil Strand",
                                            "Kasper Wulff",
                                            "Nanna Friis",
                                            "Holloway & Brandt Families",
                                            "Jamie Arden",
                                            "Kokoromi",
                                            "IndieCade",
                                            "The fellows at Honeyslug",
                                            "Oliver Moss",
                                            "Ravi & Cyvatix",
                                            "Evan Hart",
                                            "Laura Anne Whitfield",
                                            "Tom & Helen",
                                            "Ruth & Glen",
                                            "Alma & Viggo",
                                            
                                            "And thanks to *you* for playing!",
                                            
                                            "For other zany games, visit:",
                                            "www.harborplay.example",
                                            "www.harborplay.example"
                                            
                                        };

        public CreditMenu(StateInfo stateInfo, SpriteManager spriteManger)
        {
            this.stateInfo = stateInfo;
            this.spriteManger = spriteManger;
            textRollcounter = 0;
            textRollCounterMax = creditsText.Length;
        }

        public void Update(GameTime gameTime)
        {
            // Any player's back button is enough; the state only records ON_EXIT in funcOrder and
            // does not leave directly.
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                if (GlobalVars.getGame().getPlayers()[i].getController().backButton())
                {
                    stateInfo.funcOrder = funcToCall.ON_EXIT;
                }
            }

            // Seconds is only the seconds part of the elapsed TimeSpan, which is enough because
            // startTime is reset at every line change.
            if (System.DateTime.Now.Subtract(startTime).Seconds >= displayTime && textRollCounterMax >= textRollcounter)
            {
                spriteManger.changeCreditText(creditsText[textRollcounter]);
                textRollcounter++;
                // Wraps to 0 after the last line, so with N lines the index runs 1, 2, ..., N-1,
                // 0, 1, and the roll restarts at the heading line.
                textRollcounter %= textRollCounterMax;
                // Timing restarts from this change, so each line stays on screen for about
                // displayTime seconds.
                startTime = System.DateTime.Now;
            }
        }

        public void onEnter()
        {
            // Starting the clock here gives the first line its full display time before Update
            // replaces it.
            startTime = System.DateTime.Now;
            GlobalVars.getGame().musicManager.PlayCredits();
            stateInfo.GetSpriteManager().GetBGManager().GetRainbowBackground().CreditsBackground();
            spriteManger.drawCreditMenu();
            stateInfo.funcOrder = funcToCall.UPDATE;
            spriteManger.cleanUpSpriteList();

            // The first line is shown straight away instead of after the first delay in Update.
            spriteManger.changeCreditText(creditsText[textRollcounter]);
            textRollcounter++;

        }

        public void draw()
        {
        }

        public void onExit()
        {            
            spriteManger.markForClearScreen();
            // A fresh MainMenu is built on each exit, using the same state info and sprite
            // manager.
            stateInfo.addState(new MainMenu(stateInfo, spriteManger));
        }
    }
}
