/*
 * Draws a game button as one of three textures whose colour set is chosen by the shade given at
 * construction. LoadContent creates a ContentManager if the base class has none. It then loads the
 * down, release and up frames for blue, green, yellow or red, and uses the green set for any other
 * colour. Draw renders the frame at aniIndex at the stored position. It uses a plain white tint
 * for every shade except Gray, which is drawn with a dimmed tint. The frame and aniIndex values
 * come from ButtonAnim, so LoadContent must run before Draw.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    class NormalButton : ButtonAnim
    {
        Color shade;
        public NormalButton(Game game, Vector2 position, Color shade)
            : base(game, position)
        {
            // Three frames, matching indices 0 to 2 filled in LoadContent: 0 is down, 1 is release
            // and 2 is up.
            numAnimations = 3;
            this.shade = shade;
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                // The manager is created only when none exists yet, and asset paths resolve under
                // the "Content" root.
                content = new ContentManager(game.Services, "Content");
            }

            if (shade == Color.Blue)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_blue_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_blue_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_blue_up_01");
            }
            else if (shade == Color.Green)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_green_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_green_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_green_up_01");
            }
            else if (shade == Color.Yellow)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_yellow_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_yellow_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_yellow_up_01");
            }
            else if (shade == Color.Red)
            {
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_red_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_red_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_red_up_01");
            }
            else
            {
                // Any shade without its own branch, including Gray, falls back to the green
                // textures.
                frame[0] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_green_down_01");
                frame[1] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_green_release_01");
                frame[2] = content.Load<Texture2D>("AnimationsV2\\Buttons\\Normal\\button_green_up_01");
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // A Gray button therefore shows the green artwork tinted by 100/255 per channel, about
            // 39% brightness, while every other shade is drawn unchanged.
            if (shade != Color.Gray)
                spriteBatch.Draw(frame[aniIndex], position, new Color(255, 255, 255, 255));
            else
                spriteBatch.Draw(frame[aniIndex], position, new Color(100, 100, 100, 255));
        }
    }
}
