/*
 * Draws one line of menu text in white using a SpriteFont, and can centre it on a point. A menu
 * entry built with a button number switches between a normal and a selected font when setSelected
 * is called, then re-centres the text because the new font may measure differently. Fonts exist
 * only after LoadContent, so centring and drawing must wait until it has run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BUTTON.Graphics
{
    class PressStartFont : SpriteAnimation
    {

        public SpriteFont menufont;
        public SpriteFont menuFontSelected;
        public SpriteFont currentFont;
        private string text;

        private Color bg;
        private Color fg;
        private Color bg_alt;
        private Color mg;
        private string fulltext;
        private int num;
        private Vector2 centerPos;
        public bool isNaughtyTextField;
        /// <summary>
        /// currentFont receives menufont while that field is still null, so no font is usable until
        /// LoadContent assigns one.
        /// </summary>
        public PressStartFont(Game game, string text, Vector2 position, string fullText)
            : base(game)
        {
            this.text = text;
            this.position = position;
            this.fulltext = fullText;

            this.bg = new Color(0.007843138f, 0.49019608f, 0.7529412f);
            this.bg_alt = new Color(0.2f, 0.05490196f, 0.21568628f);
            this.fg = new Color(1.0f, 1.0f, 1.0f);
            this.mg = new Color(0.043137256f, 0.20392157f, 0.2901961f);

            currentFont = this.menufont;
        }

        /// <summary>
        /// The menu-entry form: the displayed text is also used as the full text, and the position
        /// becomes the centre point that later re-centring uses.
        /// </summary>
        public PressStartFont(Game game, string text, Vector2 position,int buttonNum)
            : this(game,text,position,text)
        {
            this.num = buttonNum;
            this.centerPos = position;
        }


        public void setText(string text)
        {
            this.text = text;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(currentFont, text, this.position, fg);
        }

        /// <summary>
        /// Centres the text on the point by subtracting half of its measured size. For example, a
        /// 100×20 string centred on (400,300) is drawn from (350,290).
        /// </summary>
        public override void setPositionUsingMiddle(Vector2 position)
        {
            this.isPosAbsolute = true;
            // This needs currentFont, so it works only after LoadContent.
            this.position = position - currentFont.MeasureString(this.text) / 2;
            centerPos = position;

        }

        public void setSelected(int sel)
        {
            // Only the entry whose number equals sel gets the selected font; every other entry
            // falls back to menufont.
            this.currentFont = sel == this.num ? menuFontSelected : menufont;
            setPositionUsingMiddle(centerPos);
        }
        /// <summary>
        /// All three fonts load from the same asset through the game's own content manager, not
        /// through this.content.
        /// </summary>
        public override void LoadContent()
        {
            this.currentFont = this.game.Content.Load<SpriteFont>("Fonts\\StartToMenu");
            this.menufont = this.game.Content.Load<SpriteFont>("Fonts\\StartToMenu");
            this.menuFontSelected = this.game.Content.Load<SpriteFont>("Fonts\\StartToMenu");

            base.LoadContent();
        }

        public string getFullText()
        {
            return fulltext;
        }

        /// <summary>
        /// This override does not call the base method, so the base class unloads nothing for this
        /// text.
        /// </summary>
        public override void UnloadContent()
        {

        }
    }
}
