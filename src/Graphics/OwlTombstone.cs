/*
 * Tombstone sprite with three textures; on each Update it picks the texture that matches the
 * current environment.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics {
    class OwlTombstone : SpriteAnimation {

        public OwlTombstone(Game game, Vector2 position) : base(game) {
            this.position = position;
            this.numAnimations = 3;
            this.frame = new Texture2D[this.numAnimations];
        }

        public override void LoadContent() {
            if (content == null)
                content = new ContentManager(game.Services, "Content");

            this.frame[0] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_dead_01");
            this.frame[1] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_dead_crazyland_01");
            this.frame[2] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_dead_lightning_01");
        }

        public override void Update(GameTime gameTime) {
            // Reset to 0 on every update, so the normal texture comes back once the environment
            // leaves LIGHTNING or CRAZY; LIGHTNING is checked first.
            aniIndex = 0;

            if (GlobalVars.getEvnInfo() == EnviormentInfo.LIGHTNING) {
                aniIndex = 2;
            }
            else if (GlobalVars.getEvnInfo() == EnviormentInfo.CRAZY) {
                aniIndex = 1;
            }
        }
    }
}
