/*
 * Shows one static image from the legal screen folder at a fixed position and never animates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Graphics
{
    class LegalPressA : SpriteAnimation
    {

        public LegalPressA(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            this.numAnimations = 1;
            this.frame = new Texture2D[this.numAnimations];
            this.aniIndex = 0;
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(game.Services, "Content");

            this.frame[0] = content.Load<Texture2D>("BackgroundV2\\NewLegal\\legal_press");

        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Drawn at its natural size, with position as the top-left corner.
            spriteBatch.Draw(this.frame[this.aniIndex], this.position, new Color(255, 255, 255, 255));
        }

        /// <summary>
        /// Empty, so aniIndex stays at the 0 set in the constructor.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
          
        }
    }
}
