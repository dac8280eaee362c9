/*
 * Plays a nine-frame goat animation at 80 ms per frame, or 720 ms in all. The texture names are
 * built in a loop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace BUTTON.Graphics
{
    class GoatFingerToCharAnim : SpriteAnimation //goat running with button then turning a finger
    {
        public GoatFingerToCharAnim(Game game,  Vector2 position)
            : base(game)
        {
            numAnimations = 9;
            frame = new Texture2D[numAnimations];
            this.position = position;
            orginalAnimMs = 80;
            animMs = orginalAnimMs;
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }


            for (int i = 0; i < numAnimations; i++)
            {
                // The format "{0:00}" pads the one-based index to two digits, so i = 0 loads the
                // asset ending "_01" and i = 8 loads "_09".
                frame[i] = content.Load<Texture2D>("AnimationsV2\\goat\\finger_deerman_explode_" + String.Format("{0:00}", i + 1));
            }

        }

    }
}
