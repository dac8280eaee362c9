/*
 * Green trophy sprite with three textures, for the normal, crazy and lightning looks. Update picks
 * the texture from the global environment state, and the Metal base draws it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics.Metal
{
    class GreenMetal : Metal
    {
        public GreenMetal(Microsoft.Xna.Framework.Game game, Vector2 position, int id)
            : base(game, id)
        {
            this.position = position;
            numAnimations = 3;
            frame = new Texture2D[numAnimations];

        }

        public override void LoadContent()
        {

            // The ContentManager is created only once, with root "Content", and is reused on later
            // LoadContent calls.
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }


            frame[0] = content.Load<Texture2D>("AnimationsV2" + "\\Metal\\" + "trophy_green_normal_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2" + "\\Metal\\" + "trophy_green_crazy_01");
            frame[2] = content.Load<Texture2D>("AnimationsV2" + "\\Metal\\" + "trophy_green_lightning_01");
            
            
        }

        public override void Update(GameTime gameTime)
        {

            // Any environment other than LIGHTNING or CRAZY selects the normal texture at index 0.
            aniIndex = 0;
            if (GlobalVars.getEvnInfo() == EnviormentInfo.LIGHTNING)
            {
                aniIndex = 2;
            }
            else if (GlobalVars.getEvnInfo() == EnviormentInfo.CRAZY)
            {
                aniIndex = 1;
            }

        }




    }






}
