/*
 * A crying-cat sprite animation with eight frames at 150 ms each. The constructor sizes frame to
 * numAnimations and LoadContent fills every slot, so the frame count and the list of loads must
 * change together.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace BUTTON.Graphics
{
    class CatSad : SpriteAnimation
    {
        public CatSad(Game game, Vector2 position)
            : base(game)
        {
            animMs = 150;
            orginalAnimMs = 150;
            this.position = position;
            numAnimations = 8;
            frame = new Texture2D[numAnimations];
        }
        public override void LoadContent()
        {
            // A ContentManager is created only if none exists yet; it uses the game's services and
            // is rooted at the Content folder.
            if (content == null)
                content = new ContentManager(game.Services, "Content");
            // Asset names are relative to that root and have no extension. The slots follow the
            // numbered suffixes in order.
            frame[0] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_02");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_03");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_04");
            frame[4] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_05");
            frame[5] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_06");
            frame[6] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_07");
            frame[7] = content.Load<Texture2D>("AnimationsV2\\cat\\naked_cat_crying_08");
        }



    }
}
