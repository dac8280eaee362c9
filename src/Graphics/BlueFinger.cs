/*
 * A finger animation for the blue player, with a single texture loaded into frame 0.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace BUTTON.Graphics
{
    class BlueFinger : FingerAnim
    {
        public BlueFinger(Game game, Vector2 position) : base(game, position){
            fingerNum = (int)PlayerColor.BLUE;
        }


        public override void LoadContent(){
            // The content manager is created once, rooted at "Content", and reused by later loads.
            if (content == null){
                content = new ContentManager(game.Services, "Content");
            }
            frame[0] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\fingers\\fingers_birdie_01");
        }


    }
}
