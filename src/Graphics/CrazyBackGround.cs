/*
 * A four-frame background that cycles its frames on elapsed game time. The constructor sizes the
 * frame array and LoadContent fills it, so LoadContent must run before drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class CrazyBackGround : Background
    {
        public CrazyBackGround(Game game) : base(game)
        {
            numAnimations = 4;
            frame = new Microsoft.Xna.Framework.Graphics.Texture2D[numAnimations];
        }

        public override void Update(GameTime gameTime)
        {
            // Once the accumulated ms reach animMs, the index steps 0→1→2→3→0. The counter then
            // restarts at 0, so any ms beyond animMs are dropped rather than carried over.
            timeSinceLastFrame += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (timeSinceLastFrame >= animMs)
            {
                timeSinceLastFrame = 0;
                aniIndex++;
                aniIndex %= numAnimations;
            }
        }

        public override void LoadContent()
        {
            if (content == null)
            {

                content = new ContentManager(game.Services, "Content");
            }

            frame[0] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\bg_desert_crazy_01");
            frame[1] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\bg_desert_crazy_02");
            frame[2] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\bg_desert_crazy_03");
            frame[3] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\bg_desert_crazy_04");

        }
    }
}
