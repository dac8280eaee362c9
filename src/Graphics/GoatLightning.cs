/*
 * Two-frame goat animation loaded from the content folder; the inherited Update alternates the two
 * frames every 200 ms by default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class GoatLightning : SpriteAnimation
    {

        public GoatLightning(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            numAnimations = 2;
            // Reallocated because the base constructor sized the array for four frames before
            // numAnimations became two.
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }
            //get the textures for my animtions
            frame[0] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_someone_dies_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_someone_dies_02");

        }

    }
}
