/*
 * Draws a static menu icon that shows how many controllers are in use, chosen by the menu
 * position. LoadContent() fills four frames: 0 is four controllers, 1 is one controller, 2 is two
 * controllers, and 3 is a blank image. setMenuPosition() picks the frame, and Draw() renders it
 * without animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class NormalMenuController : SpriteAnimation
    {
        public NormalMenuController(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            numAnimations = 4;
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }
            frame[0] = content.Load<Texture2D>("AnimationsV2\\Menu\\Controllers\\icons_4_controller_01_edit");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\Menu\\Controllers\\icons_1_controller_01");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\Menu\\Controllers\\icons_2_controller_01");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\BLANK");
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // At menu position 2 nothing is drawn, even though frame 2 holds the two-controller
            // icon.
            if (aniIndex == 2)
                return;
            spriteBatch.Draw(frame[aniIndex], position, new Color(255, 255, 255, 255));
        }

        /// <summary>
        /// butonPos indexes the four-frame array directly, so it must be between 0 and 3.
        /// </summary>
        public void setMenuPosition(int butonPos)
        {
            aniIndex = butonPos;
        }
    }
}
