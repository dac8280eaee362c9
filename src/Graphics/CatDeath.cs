/*
 * Two-frame sprite animation drawn at the given position; LoadContent fills both frame slots from
 * two "naked_cat_dying" textures. It creates a content manager rooted at "Content" only if none
 * exists. numAnimations sizes the frame array and must match the number of textures loaded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BUTTON.Graphics
{
    class CatDeath:SpriteAnimation
    {
        public CatDeath(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            numAnimations = 2;
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {

            if (this.content == null)
                content = new Microsoft.Xna.Framework.Content.ContentManager(game.Services, "Content");

            frame[0] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_dying_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_dying_02");
        }
    }
}
