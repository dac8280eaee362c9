/*
 * Text sprite for one menu entry that draws its text in white with the current font. The
 * button-number constructor records which entry it is, so setSelected can switch between the
 * normal and selected fonts when the highlighted number matches. Fonts are loaded only in
 * LoadContent, so it must run before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    class MenuControllerFont : SpriteAnimation
    {
        public SpriteFont menufont;
        public SpriteFont menuFontSelected;
        public SpriteFont currentFont;
        string text;

        Color bg, fg, bg_alt;
        Color mg;

        string fulltext;
        int num;
        Vector2 centerPos;

        public bool isNaughtyTextField;
        

        public MenuControllerFont(Game game, string text, Vector2 position, string fullText)
            : base(game)
        {
            this.text = text;
            this.position = position;
            this.fulltext = fullText;
            bg = new Color(2.0f / 255.0f, 125.0f / 255.0f, 192.0f / 255.0f);
            bg_alt = new Color(51.0f / 255.0f, 14.0f / 255.0f, 55.0f / 255.0f);
            fg = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
            mg = new Color(11.0f / 255.0f, 52.0f / 255.0f, 74.0f / 255.0f);

            // menufont is still unset at this point, so currentFont gets a real font only in
            // LoadContent.
            currentFont = menufont;
        }

        /// <summary>
        /// Uses the text as the full text too, and keeps the position as the centre that
        /// setSelected reapplies.
        /// </summary>
        public MenuControllerFont(Game game, string text, Vector2 position, int buttonNum)
            : this(game, text, position, text)
        {
            num = buttonNum;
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

        /// <summary>
        /// Only records the centre and marks the position absolute; position itself, which Draw
        /// uses, is not moved.
        /// </summary>
        public override void setPositionUsingMiddle(Vector2 position)
        {
            isPosAbsolute = true;
            centerPos = position;
        }

        public void setSelected(int sel)
        {
            currentFont = (sel == num) ? menuFontSelected : menufont;
            setPositionUsingMiddle(centerPos);
        }

        public override void LoadContent()
        {
            currentFont = game.Content.Load<SpriteFont>("Fonts\\MenuController");
            menufont = game.Content.Load<SpriteFont>("Fonts\\MenuController");
            menuFontSelected = game.Content.Load<SpriteFont>("Fonts\\MenuController");
            base.LoadContent();
        }

        public string getFullText()
        {
            return fulltext;
        }
    }
}
