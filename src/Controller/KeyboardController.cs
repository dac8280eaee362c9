/*
 * Adapts the keyboard to the controller interface for one player. The player's action button is
 * the number key 1 to 8 matching the player index, while the arrow keys, Enter and Backspace act
 * as shared menu keys. update must be called once per frame: it compares the previous and current
 * keyboard state to detect edges, counts presses and restarts the hold timer whenever the button
 * is up. startPaused and endPaused shift the hold timer so that paused time is not counted as
 * holding.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;


namespace BUTTON.Controller
{
    class KeyboardController : IController
    {
        /// <summary>
        /// Keeps the previous frame's state. Seeding it with the state at construction stops keys
        /// that are already down from reading as new presses on the first update.
        /// </summary>
        KeyboardState keyBStateOld;
        KeyboardState currentState;
        
        /// <summary>
        /// The last moment the button was seen up; the hold length is measured from here.
        /// </summary>
        DateTime time;
        DateTime pauseTime;
        int pausedSeconds;
        Keys button;
        int timesPressed;

        bool bUp, bDown, bLeft, bRight;
        bool bDirUp, bDirDown;
        LJPlayerIndex playerIndex;
        bool bAccept, bBack;

        public KeyboardController(LJPlayerIndex playerIndex)
        {
            this.keyBStateOld = Keyboard.GetState();
            this.time = new DateTime();
            timesPressed = 0;
            pausedSeconds = 0;
            pauseTime = new DateTime();

            bUp = false;
            bDown = false;
            bLeft = false;
            bRight = false;
            bAccept = false;
            bBack = false;
            
            this.playerIndex = playerIndex;
            // If the index is none of the eight values, button keeps its default, Keys.None.
            if (playerIndex == LJPlayerIndex.One)
                button = Keys.D1;
            if (playerIndex == LJPlayerIndex.Two)
                button = Keys.D2;
            if (playerIndex == LJPlayerIndex.Three)
                button = Keys.D3;
            if (playerIndex == LJPlayerIndex.Four)
                button = Keys.D4;
            if (playerIndex == LJPlayerIndex.Five)
                button = Keys.D5;
            if (playerIndex == LJPlayerIndex.Six)
                button = Keys.D6;
            if (playerIndex == LJPlayerIndex.Seven)
                button = Keys.D7;
            if (playerIndex == LJPlayerIndex.Eight)
                button = Keys.D8;
        }

        public bool isControllerValid() { return true; }
        public void startPaused() { pauseTime = DateTime.Now; }
        public void endPaused()
        { 
            DateTime later = DateTime.Now;
            // Counts whole seconds of the pause; for example, a 10.8-second pause moves the hold
            // start forward by 10 seconds.
            pausedSeconds = (int)later.Subtract(pauseTime).TotalSeconds;
            time = time.AddSeconds(pausedSeconds);
            pauseTime = new DateTime();
        }

        public void update()
        {
            
            currentState = Keyboard.GetState();
            // The timer restarts on every frame the button is up, so howLongButtonHeldDown
            // measures time since the last up frame. A release (down last frame, up now) counts as
            // one press.
            if (currentState.IsKeyUp(button))
            {
                time = DateTime.Now;
                if (keyBStateOld.IsKeyDown(button))
                    timesPressed++;
            }

            // These two edge flags stay set until clearUpDown or clearDownUp is called. The menu
            // flags below are different: they are recomputed on every update and last one frame.
            if (keyBStateOld.IsKeyUp(button) && currentState.IsKeyDown(button))
            {
                bDown = true;
            }
            if (currentState.IsKeyUp(button) && keyBStateOld.IsKeyDown(button))
            {
                bUp = true;
            }

            bLeft = keyBStateOld.IsKeyUp(Keys.Left) && currentState.IsKeyDown(Keys.Left);
            bRight = keyBStateOld.IsKeyUp(Keys.Right) && currentState.IsKeyDown(Keys.Right);
            bDirUp = keyBStateOld.IsKeyUp(Keys.Up) && currentState.IsKeyDown(Keys.Up);
            bDirDown = keyBStateOld.IsKeyUp(Keys.Down) && currentState.IsKeyDown(Keys.Down);
            bAccept = keyBStateOld.IsKeyUp(Keys.Enter) && currentState.IsKeyDown(Keys.Enter);
            bBack = keyBStateOld.IsKeyUp(Keys.Back) && currentState.IsKeyDown(Keys.Back);
            
            // Must be saved last so the edge checks above compare against the previous frame.
            keyBStateOld = currentState;
        }

        public bool isButtonUpToDown() { return bDown; }
        public bool isButtonDownToUp() { return bUp; }

        public bool buttonDown() { return currentState.IsKeyDown(button); }
        public bool buttonUp() { return currentState.IsKeyUp(button); }

        public int howLongButtonHeldDown()
        {
            DateTime now = DateTime.Now;
            // Truncates to whole seconds: a button held 4.7 seconds reports 4.
            return now.Subtract(time).Seconds;
        }
        
        public int numTimesPressed() { return timesPressed;}
        public void clearTimesPressed() { timesPressed = 0; }

        public void clearTimer() { this.time = DateTime.Now; }

        public bool isNewRight() { return bRight;}
        public bool isNewLeft() { return bLeft;}
        public bool isNewUp() { return bDirUp; }
        public bool isNewDown() { return bDirDown; }

        public bool acceptButton() { return bAccept; }
        public bool backButton() { return bBack; }
        public bool startButton() { return bBack; }

        public void loseRumble(LJPlayerIndex playerIndex) { }
        public void turnOffRumble(LJPlayerIndex playerIndex) { }

        public void clearUpDown() { bDown = false; }
        public void clearDownUp() { bUp = false; }

        public void setIsActive(bool a) { }
        public bool getIsActive() { return true; }
    }
}
