/*
 * A two-frame octopus sprite. LoadContent creates a content manager on first use and loads both
 * frames from the Content folder. Update is not overridden here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics
{
    class OctopusLightning : SpriteAnimation 
    {

        public OctopusLightning(Game game, Vector2 position) : base (game)
        {
            this.position = position;
            this.numAnimations = 2;
            frame = new Texture2D[numAnimations];
        }


        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            frame[0] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_someone_dies_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_someone_dies_02");
            
        }

    }


}
