/*
 * Shows one of three still tombstone frames, chosen by the global environment state instead of by
 * elapsed time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class GoatTombstone : SpriteAnimation
    {

        public GoatTombstone(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            numAnimations = 3;
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }
            //get the textures for my animtions
            frame[0] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_dead_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_dead_crazyland_01");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_dead_lightning_01");

        }
        /// <summary>
        /// Replaces the base timing entirely: each tick resets to frame 0, then picks 2 under
        /// LIGHTNING or 1 under CRAZY. With no base call, a sprite attached through attachToSprite
        /// does not follow its parent here.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            aniIndex = 0;
            if (GlobalVars.getEvnInfo() == EnviormentInfo.LIGHTNING)
            {
                aniIndex = 2;
            }
            else if (GlobalVars.getEvnInfo() == EnviormentInfo.CRAZY)
            {
                aniIndex = 1;
            }
        }
    }
}
