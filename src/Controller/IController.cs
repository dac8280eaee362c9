/*
 * Declares a controller contract with no implementation here. Its members cover button state and
 * edge queries, hold time and press counts with matching clear calls, menu direction and button
 * queries, rumble calls taking an LJPlayerIndex, and an active flag.
 */
namespace BUTTON.Controller {
    public interface IController {
        bool isControllerValid();
        bool buttonDown();
        bool buttonUp();
        bool isButtonUpToDown();
        bool isButtonDownToUp();
        /// <summary>
        /// Returns a count whose unit isn't fixed here; SoundManager compares it to 2 in
        /// two-controller mode and to 1 otherwise.
        /// </summary>
        int howLongButtonHeldDown();
        int numTimesPressed();
        void clearTimesPressed();
        void clearTimer();
        void update();
        bool isNewRight();
        bool isNewLeft();
        bool isNewUp();
        bool isNewDown();
        bool acceptButton();
        bool backButton();
        bool startButton();
        void loseRumble( LJPlayerIndex playerIndex );
        void turnOffRumble( LJPlayerIndex playerIndex );
        void clearUpDown();
        void clearDownUp();
        void setIsActive( bool a );
        bool getIsActive();
    }
}
