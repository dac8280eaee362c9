/*
 * Draws one text string in white with the game font, and loads the other fonts that callers read
 * from its public fields. LoadContent must run before Draw or setPositionUsingMiddle, since both
 * use font. The short constructor makes the full text equal to the displayed text, and getFullText
 * returns whichever was given.
 */
using BUTTON.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace BUTTON.Graphics
{
    class Fonts : SpriteAnimation
    {
        public SpriteFont font;

        public SpriteFont playerFont;
        public SpriteFont titleFont;
        public SpriteFont subtitleFont;
        public SpriteFont noWinOrLossFont;
        public SpriteFont smallerFont;

        private String text;

        private Color bg;
        private Color fg;
        
        private Color bg_alt;
        private Color mg;

        private String fulltext;

        public Fonts(Game game, String text, Vector2 position, String fullText)
            : base(game)
        {
            this.text = text;
            this.position = position;
            this.fulltext = fullText;

            bg = new Color(0x02, 0x7D, 0xC0);
            bg_alt = new Color(0x33, 0x0E, 0x37);

            fg = new Color(0xFF, 0xFF, 0xFF);
            mg = new Color(0xB, 0x34, 0x4A);
        }

        public Fonts(Game game, String text, Vector2 position)
            : this(game, text, position, text)
        {
        }
        /// <summary>
        /// Draws with font and fg only, whichever other fonts were loaded.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(font, text, position, fg);
            return;
        }

        public override void setPositionUsingMiddle(Vector2 position) 
        {
            isPosAbsolute = true;
            // Subtracts half the measured text size so the text is centred on the given point. For
            // example, a 200×40 string at (400, 300) starts at (300, 280).
            this.position = position - (font.MeasureString(text)/2);
        }

        public override void LoadContent()
        {
            // The paths are relative to the content root, under the Fonts folder; base.LoadContent
            // runs after all six loads.
            font = game.Content.Load<SpriteFont>("Fonts\\GameFont");
            playerFont = game.Content.Load<SpriteFont>("Fonts\\PlayerFont");
            subtitleFont = game.Content.Load<SpriteFont>("Fonts\\SubtitleFont");
            titleFont = game.Content.Load<SpriteFont>("Fonts\\TitleFont");
            noWinOrLossFont = game.Content.Load<SpriteFont>("Fonts\\NoWinOrLossFont");
            smallerFont = game.Content.Load<SpriteFont>("Fonts\\SmallerFont");

            base.LoadContent();
        }

        public String getFullText()
        {
            return fulltext;
        }

    }
}
