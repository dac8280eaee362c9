/*
 * Four-frame owl dance that cycles at the base default of one frame every 200 ms.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class OwlCrazyAnim : SpriteAnimation
    {

        public OwlCrazyAnim(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
        }

        /// <summary>
        /// Relies on the base array of four slots, since the constructor leaves numAnimations
        /// unchanged; a content manager is created only if none exists yet.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }
            //get the textures for my animtions
            frame[0] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_crazydance_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_crazydance_02");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_crazydance_03");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_crazydance_04");

        }
        
    }
}
