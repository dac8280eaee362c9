/*
 * Four-frame crying goat that cycles faster than the base default, advancing one frame every 150
 * ms.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class GoatSad : SpriteAnimation
    {

        public GoatSad(Game game, Vector2 position)
            : base(game)
        {
            // Both speeds are set, so setAnimSpeedToOriginal restores 150 rather than the base
            // 200.
            animMs = 150;
            orginalAnimMs = 150;
            this.position = position;
        }

        /// <summary>
        /// Fills the four slots the base constructor allocated, since this class keeps the default
        /// frame count.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }
            //get the textures for my animtions
            frame[0] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_crying_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_crying_02");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_crying_03");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_crying_04");
        }
     
    }
}
