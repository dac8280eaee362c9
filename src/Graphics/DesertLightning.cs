/*
 * A two-frame background that flips between its frames on elapsed game time; the constructor sizes
 * the array and LoadContent fills both slots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    internal class DesertLightning : Background
    {
        public DesertLightning(Game game)
            : base(game)
        {
            numAnimations = 2;
            frame = new Microsoft.Xna.Framework.Graphics.Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
            {

                content = new ContentManager(game.Services, "Content");
            }
            frame[0]= content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\bg_desert_lightning_01");
            frame[1] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\bg_desert_lightning_02");
        }

        public override void Update(GameTime gameTime)
        {
            // With two frames, the modulo makes aniIndex alternate 0, 1, 0 each time the
            // accumulated ms reach animMs; the counter then restarts from 0.
            timeSinceLastFrame += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (timeSinceLastFrame >= animMs)
            {
                timeSinceLastFrame = 0;
                aniIndex++;
                aniIndex %= numAnimations;
            }
        }
    }
}
