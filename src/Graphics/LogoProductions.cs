/*
 * Background screen that clears to white and draws one logo texture centred on the point (640,
 * 360), raised by 10 pixels. LoadContent fills frame[0] and creates a content manager first if
 * none is set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BUTTON.Graphics
{
    class LogoProductions:Background
    {
        public LogoProductions(Game game) : base(game) { }

        public override void LoadContent()
        {
            if (this.content == null)
                content = new Microsoft.Xna.Framework.Content.ContentManager(game.Services, "Content");
            frame[0] = content.Load<Texture2D>("BackgroundV2\\obrenex_logo");
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            game.GraphicsDevice.Clear(Color.White);
            // For example, a 400 by 200 texture is drawn with its top-left corner at (440, 250).
            Vector2 position = new Vector2(640f - frame[aniIndex].Width / 2f, 360f - frame[aniIndex].Height / 2f - 10f);
            spriteBatch.Draw(frame[aniIndex], position, new Color(255, 255, 255, 255));
        }
    }
}
