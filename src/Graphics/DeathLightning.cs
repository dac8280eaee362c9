/*
 * Shows a two-frame lightning sprite. Its Draw replaces the base drawing: it draws at native size
 * in normal controller modes and stretches the width in either mega mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Graphics
{
    class DeathLightning : SpriteAnimation
    {
        public DeathLightning(Microsoft.Xna.Framework.Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
            
            // animMs is not set here, so frame timing is left to whatever the base class holds.
            numAnimations = 2;
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services,"Content");
            }
            

            frame[0] = content.Load<Texture2D>("AnimationsV2\\Lightning\\lightning_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\Lightning\\lightning_02");


        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (GlobalVars.getControllerMode() != ControllerMode.MEGA_MODE && GlobalVars.getControllerMode() != ControllerMode.MEGA_MODE_4)
            {
                // A white tint with full alpha draws the texture with its own colours.
                spriteBatch.Draw(frame[aniIndex], position, new Color(255, 255, 255, 255));
            }
            else
            {
                // Only the width is scaled, and the cast truncates. If MEGAMODE_SCALE were 0.5, a
                // 201-pixel-wide frame would draw 100 wide at full height.
                Rectangle size = new Rectangle((int)position.X, (int)position.Y, (int)(frame[aniIndex].Width * GlobalVars.MEGAMODE_SCALE), frame[aniIndex].Height);
                spriteBatch.Draw(frame[aniIndex], size, new Color(255, 255, 255, 255));
            }
          
        }
    }
}
