/*
 * Sets up a three-frame lightning animation at a given position: the constructor sizes the frame
 * array, and LoadContent fills it from the content pipeline.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    class LightningAnim : SpriteAnimation
    {

        public LightningAnim(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;

            //Setup texture array stuff
            numAnimations = 3;
            // Sized from numAnimations, so LoadContent must fill indices 0 through 2.
            frame = new Texture2D[numAnimations];
        }
        public override void LoadContent()
        {
            // Reuses an existing content manager; otherwise creates one rooted at Content.
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            frame[0] = content.Load<Texture2D>("Animations\\lightning01");
            frame[1] = content.Load<Texture2D>("Animations\\lightning02");
            frame[2] = content.Load<Texture2D>("Animations\\lightning03");
        }
    }
}
