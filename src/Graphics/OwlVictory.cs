/*
 * A seven-frame owl victory animation at 125 ms per frame, so one full cycle takes 875 ms. The
 * frames load in order from the Content folder through a content manager created on first load.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics
{
    class OwlVictory : SpriteAnimation
    {
        
        public OwlVictory(Game game, Vector2 position) : base (game)
        {
            // The current and original frame durations both start at the same 125 ms.
            animMs = 125;
            orginalAnimMs = 125;
            this.position = position;
            this.numAnimations = 7;
            frame = new Texture2D[numAnimations];

        }


        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            frame[0] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_victory_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_victory_02");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_victory_03");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_victory_04");
            frame[4] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_victory_05");
            frame[5] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_victory_06");
            frame[6] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_victory_07");
            
        }

    }

}
