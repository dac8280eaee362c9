/*
 * A background that creates a content manager rooted at "Content" when none exists yet and loads
 * one texture into frame slot 0. Each draw clears the screen to white, then draws the current
 * frame at the origin with an untinted white colour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    class TaltaLio : Background
    {
        public TaltaLio( Microsoft.Xna.Framework.Game game ) : base( game ) { }

        public override void LoadContent()
        {
            // An existing content manager is reused; a new one is built from the game's service
            // provider only when the field is still null.
            if ( content == null ) {
                content = new ContentManager( game.Services, "Content" );
            }

            frame[0] = content.Load<Texture2D>( "BackgroundV2\\taltalio" );
        }

        public override void Draw( GameTime gameTime, SpriteBatch spriteBatch )
        {
            game.GraphicsDevice.Clear( Color.White );
            // The draw reads frame[aniIndex], while this class fills only slot 0, so aniIndex must
            // point at a loaded slot.
            spriteBatch.Draw( frame[aniIndex], new Vector2( 0f, 0f ), new Color( 255, 255, 255, 255 ) );
        }
    }
}
