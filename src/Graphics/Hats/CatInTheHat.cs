/*
 * A single-frame hat sprite drawn at the given position. LoadContent creates a content manager on
 * first use and loads the sheriff hat texture from the Content folder.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics.Hats
{
    class CatInTheHat : SpriteAnimation
    {
        public CatInTheHat(Game game, Vector2 position) : base (game)
        {
            this.position = position;
            this.numAnimations = 1;
            frame = new Texture2D[numAnimations];
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            frame[0] = content.Load<Texture2D>("AnimationsV2\\Hats\\Sherif\\hat_sheriff_naked_cat_01");
        }

}

}
