/*
 * Presents two Xbox 360 pads as a single IController. Both pads are built with the same player
 * index and mode and differ only in the third argument, One or Two. Yes/no queries are true when
 * either pad reports true. Counts and hold times are added together, and the clear and update
 * calls go to both pads. Rumble skips the wrapped pads and calls GamePad directly with the given
 * index. The active flag is ignored, and the controller always reports itself active.
 */
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Controller
{
    class TwoXbox360Controller : IController
    {
        Xbox360Controller controller1;
        Xbox360Controller controller2;

        public TwoXbox360Controller(LJPlayerIndex playerIndex, ControllerMode controllerMode)
        {
            controller1 = new Xbox360Controller(playerIndex, controllerMode, LJPlayerIndex.One);
            controller2 = new Xbox360Controller(playerIndex, controllerMode, LJPlayerIndex.Two);
        }

        public bool isControllerValid()
        {
            // The pair is valid only if both pads are; losing either one makes the combined
            // controller invalid.
            return controller1.isControllerValid() && controller2.isControllerValid();
        }

        /// <summary>
        /// returns true if any button is being pressed
        /// </summary>
        public bool buttonDown()
        {
            return controller1.buttonDown() || controller2.buttonDown();
        }
        public bool buttonUp()
        {
            return controller1.buttonUp() || controller2.buttonUp();
        }
        /// <summary>
        /// returns true if any button was up and is now down
        /// </summary>
        public bool isButtonUpToDown()
        {
            return controller1.isButtonUpToDown() || controller2.isButtonUpToDown();
        }
        /// <summary>
        /// returns true if any button was down and is now up
        /// </summary>
        public bool isButtonDownToUp()
        {
            return controller1.isButtonDownToUp() || controller2.isButtonDownToUp();
        }

        /// <summary>
        /// returns how long controller is held down
        /// </summary>
        public int howLongButtonHeldDown()
        {
            // The hold times are added, so holds of 10 and 4 on the two pads give 14.
            return controller1.howLongButtonHeldDown() + controller2.howLongButtonHeldDown();
        }

        public int numTimesPressed()
        {
            // The two counts are added, so a caller testing for exactly 1, as
            // EveryoneLoseIfbutton.run does, sees 2 if each pad registered one press.
            return controller1.numTimesPressed() + controller2.numTimesPressed();
        }

        public void clearTimesPressed()
        {
            controller1.clearTimesPressed();
            controller2.clearTimesPressed();
        }

        /// <summary>
        /// clears how button has been held down
        /// </summary>
        public void clearTimer()
        {
            controller1.clearTimer();
            controller2.clearTimer();
        }

        public void update()
        {
            // Both pads are refreshed together, so the combined queries reflect both pads' latest
            // state.
            controller1.update();
            controller2.update();
        }


        public bool isNewRight()
        {
            return controller1.isNewRight() || controller2.isNewRight();
        }
        public bool isNewLeft()
        {
            return controller1.isNewLeft() || controller2.isNewLeft();
        }
        public bool isNewUp()
        {
            return controller1.isNewUp() || controller2.isNewUp();
        }
        public bool isNewDown()
        {
            return controller1.isNewDown() || controller2.isNewDown();
        }

        public bool acceptButton()
        {
            return controller1.acceptButton() || controller2.acceptButton();
        }

        public bool backButton()
        {
            return controller1.backButton() || controller2.backButton();
        }

        public bool startButton()
        {
            return controller1.startButton() || controller2.startButton();
        }

        public void loseRumble(LJPlayerIndex playerIndex)
        {
            // The enum cast maps by underlying numeric value, and both motors are set to 0.75
            // strength.
            GamePad.SetVibration((Microsoft.Xna.Framework.PlayerIndex)playerIndex, 0.75f, 0.75f);
        }

        public void turnOffRumble(LJPlayerIndex playerIndex)
        {
            // Setting both motors to zero stops the vibration that loseRumble started for the same
            // index.
            GamePad.SetVibration((Microsoft.Xna.Framework.PlayerIndex)playerIndex, 0.0f, 0.0f);
        }

        public void clearUpDown()
        {
            controller1.clearUpDown();
            controller2.clearUpDown();
        }

        public void clearDownUp()
        {
            controller1.clearDownUp();
            controller2.clearDownUp();
        }

        /// <summary>
        /// The argument is discarded; together with getIsActive, this controller cannot be marked
        /// inactive.
        /// </summary>
        public void setIsActive(bool a)
        {

        }

        public bool getIsActive()
        {
            return true;
        }
    }
}
