/*
 * Plays a cat victory animation of 14 frames at 125 ms each, so one full cycle takes 1750 ms. The
 * constructor sizes the frame array from numAnimations, and LoadContent fills every slot from
 * numbered texture assets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class CatVictory : SpriteAnimation
    {
        public CatVictory(Game game, Vector2 position) 
            : base(game)
        {
            this.position = position;
            animMs = 125;
            orginalAnimMs = 125;
            numAnimations = 14;
            // Must hold 14 slots, because LoadContent writes indices 0 through 13.
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            // The content manager is created only on the first load, with "Content" as its root,
            // so the asset paths below are relative to that folder.
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            // Asset numbers 01 to 14 map to indices 0 to 13, so the animation plays in file order.
            frame[0] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_02");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_03");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_04");
            frame[4] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_05");
            frame[5] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_06");
            frame[6] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_07");
            frame[7] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_08");
            frame[8] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_09");
            frame[9] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_10");
            frame[10] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_11");
            frame[11] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_12");
            frame[12] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_13");
            frame[13] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_victory_14");
        }
    }
}
