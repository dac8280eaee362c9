/*
 * Single still star image loaded from the menu content folder.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class StarSelect : SpriteAnimation
    {

        public StarSelect(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            // With one frame, the base Update's modulo keeps the index at 0, so the star never
            // changes; the array is reallocated to this size.
            numAnimations = 1;
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }
            //get the textures for my animtions
            frame[0] = content.Load<Texture2D>("AnimationsV2\\Menu\\settings_scroll_star");

        }

    }
}
