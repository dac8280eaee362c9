/*
 * A four-image background whose LoadContent fills frame slots 0 to 3 from the NewLegal folder.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class NewLegal : Background
    {

        public NewLegal(Game game) : base(game)
        {

            numAnimations = 4;
        }

        public override void LoadContent()
        {
            if (content == null)
            {

                content = new ContentManager(game.Services, "Content");
            }

            frame[0] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\NewLegal\\legal1");
            frame[1] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\NewLegal\\legal2");
            frame[2] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\NewLegal\\legal3");
            frame[3] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("BackgroundV2\\NewLegal\\legal4");
        }

        /// <summary>
        /// Update is overridden with an empty body, so no frame stepping happens here and aniIndex
        /// keeps whatever value it already has.
        /// </summary>
        public override void Update(GameTime gameTime)
        {

        }
    }
}
