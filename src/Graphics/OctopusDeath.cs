/*
 * Two-frame sprite loaded from the octopus folder; it overrides neither Update nor Draw, so
 * stepping and drawing come from SpriteAnimation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics {
    class OctopusDeath : SpriteAnimation {

        public OctopusDeath(Game game, Vector2 position): base(game){
            this.position = position;
            this.numAnimations = 2;
            this.frame = new Texture2D[this.numAnimations];
        }

        public override void LoadContent() {
            if (content == null)
                content = new ContentManager(game.Services, "Content");

            this.frame[0] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_dying_01");
            this.frame[1] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_dying_02");
        }
    }
}
