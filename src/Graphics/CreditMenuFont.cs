/*
 * A credits-menu text item that draws a string in a sprite font and can be centred on a point.
 * setSelected compares the given index with the item's own number, picks the selected or normal
 * font, and re-centres on the stored centre point, so the text stays centred even if the font size
 * differs. LoadContent must run before centring, because measuring the text uses the current font.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics
{
    class CreditMenuFont : SpriteAnimation 
    {

        public SpriteFont menufont;
        public SpriteFont menuFontSelected;
        public SpriteFont currentFont;

        private string text;
        private string fulltext;

        private Color bg;
        private Color fg;
        private Color bg_alt;
        private Color mg;

        private int num;

        private Vector2 centerPos;

        public bool isNaughtyTextField;

        /// <summary>
        /// This form keeps a separate full text, returned by getFullText; the buttonNum form passes
        /// the displayed text for both.
        /// </summary>
        public CreditMenuFont(Game game, string text, Vector2 position, string fullText): base(game)
        {
            this.text = text;
            this.position = position;
            fulltext = fullText;

            bg = new Color(2, 125, 192);

            bg_alt = new Color(51, 14, 55);

            fg = new Color(255, 255, 255);

            mg = new Color(11, 52, 74);

            currentFont = menufont;

        }

        public CreditMenuFont(Game game, string text, Vector2 position, int buttonNum)
            : this(game, text, position,text)
        {
            this.num = buttonNum;
            centerPos = position;
        }

        public void setText(string text)
        {
            this.text = text;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        { 
            spriteBatch.DrawString(currentFont, text, position, fg);
        }
		
		public override void setPositionUsingMiddle(Vector2 position) {
			isPosAbsolute = true;
            // Shifts the top-left corner by half the measured string size so the text's middle
            // lands on the given point; e.g. a 200×40 string centred at (400, 300) is drawn from
            // (300, 280).
            this.position = position - currentFont.MeasureString(text) / 2;
            centerPos = position;
		}

        public void setSelected(int sel)
        {
            if (sel == num)
            {
                currentFont = menuFontSelected;
            }
            else
            {
                currentFont = menufont;
            }

            setPositionUsingMiddle(centerPos);
        }

        public override void LoadContent()
        {
            // All three fonts load the same asset, so selecting an item does not change how its
            // text looks.
            currentFont = this.game.Content.Load<SpriteFont>(@"Fonts\CreditMenu");
            menufont = this.game.Content.Load<SpriteFont>(@"Fonts\CreditMenu");
            menuFontSelected = this.game.Content.Load<SpriteFont>(@"Fonts\CreditMenu");
            base.LoadContent();
        }

        public string getFullText()
        {
            return fulltext;
        }

        public override void UnloadContent()
        {
        }

    }
}
