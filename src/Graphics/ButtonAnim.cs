/*
 * Sprites for a player's on-screen button: an abstract base holds three frames and a pressed flag,
 * and a subclass loads those frames in one of four colours. Callers mark the button pressed or
 * released through buttonDown and buttonUp. Update turns that flag into a frame index, and Draw
 * renders the current frame, scaled up in either mega controller mode and at native size
 * otherwise.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BUTTON.Graphics
{
    abstract class ButtonAnim : SpriteAnimation
    {
        /// <summary>
        /// True while released; it starts true so a new button draws its up frame.
        /// </summary>
        protected bool isButtonUp;

        public ButtonAnim(Game game, Vector2 position) : base(game)
        {
            this.position = position;
            this.numAnimations = 3;
            frame = new Texture2D[numAnimations];
            orginalPos = position;
            isButtonUp = true;
        }

        public void buttonDown()
        {
            isButtonUp = false;
        }

        public void buttonUp()
        {
            isButtonUp = true;
        }

        public bool getIsButtonUp()
        {
            return isButtonUp;
        }

        /// <summary>
        /// Maps the pressed flag to a frame index: 0, the down frame, while pressed and 2, the up
        /// frame, otherwise; the release frame at index 1 is not chosen here.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (isButtonUp == false)
            {
                this.aniIndex = 0;
                return;
            }

            if (isButtonUp == true)
            {
                this.aniIndex = 2;
                return;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

            // Both mega modes draw into a rectangle whose width and height are the frame size
            // times MEGAMODE_SCALE; e.g. a 100×80 frame at a scale of 1.5 becomes 150×120. Other
            // modes draw at native size.
            if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE)
            {
                Rectangle dest = new Rectangle((int)position.X, (int)position.Y, (int)(frame[aniIndex].Width * GlobalVars.MEGAMODE_SCALE), (int)(frame[aniIndex].Height * GlobalVars.MEGAMODE_SCALE));
                spriteBatch.Draw(frame[aniIndex], dest, new Color(255, 255, 255, 255));
            } else if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4) {
                Rectangle dest = new Rectangle((int)position.X, (int)position.Y, (int)(frame[aniIndex].Width * GlobalVars.MEGAMODE_SCALE), (int)(frame[aniIndex].Height * GlobalVars.MEGAMODE_SCALE));
                spriteBatch.Draw(frame[aniIndex], dest, new Color(255, 255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(frame[aniIndex], position, new Color(255, 255, 255, 255));
            }

        }

        /// <summary>
        /// Empty in the base; subclasses load the three frames.
        /// </summary>
        public override void LoadContent()
        {
            //do nothing
        }

    }

    /// <summary>
    /// Button whose textures depend on the colour passed in: blue, green, yellow and red each pick
    /// their own set, and any other colour falls back to the green set.
    /// </summary>
    class CrazyButton : ButtonAnim
    {

        private Color shade;

        public CrazyButton(Game game, Vector2 position, Color shade) : base(game, position)
        {
            this.shade = shade;
        }

        public override void LoadContent()
        {
            // A content manager rooted at Content is created only on the first load, so repeated
            // calls reuse it.
            if (content == null)
            {
                numAnimations = 3;
                content = new ContentManager(game.Services, "Content");
            }

            // Frames are stored in down, release, up order, matching the indices Update selects.
            if (shade == Color.Blue)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_blue_crazy_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_blue_crazy_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_blue_crazy_up_01");
            }
            else if (shade == Color.Green)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_green_crazy_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_green_crazy_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_green_crazy_up_01");
            }
            else if (shade == Color.Yellow)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_yellow_crazy_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_yellow_crazy_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_yellow_crazy_up_01");
            }
            else if (shade == Color.Red)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_red_crazy_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_red_crazy_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_red_crazy_up_01");
            }
            else
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_green_crazy_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_green_crazy_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Crazy\\button_green_crazy_up_01");
            }
        }


}

}
