/*
 * Provides a full-screen backdrop: Draw stretches the current frame over the whole screen
 * rectangle and ignores position, while Update keeps the base timed frame cycling.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    public abstract class Background : SpriteAnimation
    {
        public Background(Game game)
            : base(game)
        {
            // Only the count shrinks; the four-slot array from the base constructor is kept unless
            // a subclass reallocates it, as DIYBackground does.
            numAnimations = 1;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            Rectangle whole = new Rectangle(0, 0, GlobalVars.SCREEN_WIDTH, GlobalVars.SCREEN_HEIGHT);
            spriteBatch.Draw(frame[aniIndex], whole, new Color(255, 255, 255, 255));
        }

    } 

}
