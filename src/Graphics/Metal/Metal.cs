/*
 * Base trophy sprite that holds an id and a hidden flag. Draw paints frame[aniIndex] at position,
 * untinted, unless the sprite is hidden. Subclasses fill frame and choose aniIndex.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics.Metal
{
    class Metal : SpriteAnimation
    {
        private int id;
        private bool isHidden;

        public Metal(Microsoft.Xna.Framework.Game game, int id)
            : base(game)
        {
            this.id = id;
            isHidden = false;
        }

        public int getId()
        {
            return id;
        }

        public void setId(int id)
        {
            this.id = id;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // While hidden, nothing is drawn, but the sprite keeps its id and frames.
            if (!isHidden)
            {
                spriteBatch.Draw(frame[aniIndex], position, new Color(255, 255, 255, 255));
            }
        }

        public void setIsHidden(bool ishidden)
        {
            isHidden = ishidden;
        }

        public bool getIsHidden()
        {
            return isHidden;
        }
    }
}
