/*
 * Single-texture gravestone sprite; only the texture load is its own, and the rest comes from
 * SpriteAnimation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    class Tombstone : SpriteAnimation {

        public Tombstone(Game game, Vector2 position): base(game){
            this.position = position;
            this.numAnimations = 1;
            this.frame = new Texture2D[this.numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(game.Services, "Content");

            this.frame[0] = content.Load<Texture2D>("Animations\\gravestone");      
        }
    }
}
