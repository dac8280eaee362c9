/*
 * A three-frame tombstone sprite whose frame follows the global environment on every update: frame
 * 2 under lightning, frame 1 in the crazy environment, and frame 0 otherwise.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics
{
    class OctopusTombstone : SpriteAnimation 
    {


        public OctopusTombstone(Game game, Vector2 position) : base (game)
        {
            this.position = position;
            this.numAnimations = 3;
            frame = new Texture2D[numAnimations];
        }


        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            frame[0] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_dead_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_dead_crazyland_01");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_dead_lightning_01");

        }



        public override void Update(GameTime gameTime)
        {
            // Resetting to the plain frame first means that leaving a special environment switches
            // the image back on the next update.
            this.aniIndex = 0;
            if (GlobalVars.getEvnInfo() == EnviormentInfo.LIGHTNING)
            {
                this.aniIndex = 2;
            }
            else if (GlobalVars.getEvnInfo() == EnviormentInfo.CRAZY)
            {
                this.aniIndex = 1;
            }

        }

    }
}
