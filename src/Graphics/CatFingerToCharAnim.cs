/*
 * Two cat sprite animations: one with nine numbered explosion frames and one that loads four dance
 * frames. Each creates a content manager rooted at Content on its first load and reuses it
 * afterwards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics
{
    class CatFingerToCharAnim : SpriteAnimation
    {
        public CatFingerToCharAnim(Game game, Vector2 position)
            : base(game)
        {

            this.numAnimations = 9;
            frame = new Texture2D[numAnimations];

            // The base duration and the current duration both start at 80 ms per frame.
            orginalAnimMs = 80;
            animMs = orginalAnimMs;

            this.position = position;
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            int i;
            for (i = 0; i < numAnimations; i++)
            {
                // Frame i loads the asset suffixed with i+1 as two digits, so index 0 loads _01
                // and index 8 loads _09.
                frame[i] = content.Load<Texture2D>("AnimationsV2\\cat\\finger_naked_cat_explode_" + String.Format("{0:00}", i + 1));
            }
        }

    }

    class CatCrazyAnim : SpriteAnimation
    {
        public CatCrazyAnim(Game game, Vector2 position) : base(game)
        {
            this.position = position;
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

               frame[0] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crazydance_01");
               frame[1] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crazydance_02");
               frame[2] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crazydance_03");
               frame[3] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crazydance_04");
        }

    }

}
