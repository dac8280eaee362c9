/*
 * Draws a single static mega-mode menu icon chosen by the menu position. LoadContent() fills three
 * frames: 0 is the four-controller icon, 1 the two-controller icon, and 2 a blank image.
 * setMenuPosition() picks which frame is drawn, and Update() does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class MegaControllersSprite : SpriteAnimation
    {
        public MegaControllersSprite(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            numAnimations = 3;
            frame = new Texture2D[numAnimations];
        }
       
        public override void LoadContent()
        {
            // The content manager is created only when none exists, so repeated loads reuse it.
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            frame[1] = content.Load<Texture2D>("AnimationsV2\\Menu\\Controllers\\icons_megamode_2c_01");
            frame[0] = content.Load<Texture2D>("AnimationsV2\\Menu\\Controllers\\icons_megamode_4c_01_edited");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\BLANK");
        }

        public override void Update(GameTime gameTime)
        {         
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(frame[aniIndex], position, new Color(255, 255, 255, 255));
        }

        /// <summary>
        /// butonPos is used directly as an index into the three-frame array, so it must be 0, 1 or
        /// 2.
        /// </summary>
        public void setMenuPosition(int butonPos)
        {
            aniIndex = butonPos;
        }
    }
}
