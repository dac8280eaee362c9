/*
 * A two-frame menu icon for one controller or several controllers. The menu picks the frame by
 * index through setMenuPosition, and Update is left empty so nothing else changes it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics
{
    class MenuController: SpriteAnimation 
    {
        public MenuController(Game game, Vector2 position) : base (game)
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


            frame[0] = content.Load<Texture2D>("AnimationsV2\\Menu\\Controllers\\icons_one_controllers_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\Menu\\Controllers\\icons_more_controllers_01");
        }

        public override void Update(GameTime gameTime)
        {
        }

        public void setMenuPosition(int butonPos)
        {
            // The index must be 0 or 1, since only two frames exist.
            this.aniIndex = butonPos;
        }

    }


}
