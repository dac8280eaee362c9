/*
 * An eight-frame victory animation drawn at a given position. The constructor sets the timing, the
 * position and the frame array size. LoadContent fills all eight slots in order, so it must run
 * before the animation is used.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class GoatVictory : SpriteAnimation
    {
        public GoatVictory(Game game, Vector2 position)
            : base(game)
        {
            // animMs and orginalAnimMs both start at 125 ms; eight frames at that rate span one
            // second.
            animMs = 125;
            orginalAnimMs = 125;
            numAnimations = 8;
            this.position = position;
            frame = new Microsoft.Xna.Framework.Graphics.Texture2D[numAnimations];
        }


        public override void LoadContent()
        {
            if (content == null)
            {
                // Created only on the first load and rooted at "Content", so later calls reuse the
                // same manager.
                content = new ContentManager(game.Services, "Content");
            }
            frame[0] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_01");
            frame[1] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_02");
            frame[2] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_03");
            frame[3] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_04");
            frame[4] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_05");
            frame[5] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_06");
            frame[6] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_07");
            frame[7] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\goat\\deerman_victory_08");
        }
    }
}
