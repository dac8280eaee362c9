/*
 * A four-frame idle animation. Unlike the other animations here, its constructor neither sets
 * numAnimations nor allocates frame. LoadContent therefore relies on the base class to provide a
 * frame array with at least four slots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace BUTTON.Graphics
{
    class GoatIdle : SpriteAnimation
    {
        public GoatIdle(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
        }
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(game.Services, "Content");
            frame[0] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_idle_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_idle_02");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_idle_03");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\goat\\deerman_idle_04");
        }
    }
}
