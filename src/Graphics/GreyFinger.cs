/*
 * A finger animation with fingerNum 2 that loads a single texture into frame[0]. It relies on the
 * FingerAnim base, which receives the position in its constructor, to provide the frame array.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace BUTTON.Graphics
{
    class GreyFinger : FingerAnim
    {
        public GreyFinger(Game game, Vector2 position)
            : base(game, position)
        {
            fingerNum = 2;
        }
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(game.Services, "Content");
            frame[0] = content.Load<Texture2D>("AnimationsV2\\fingers\\fingers_deerman_01");
        }



    }
}
