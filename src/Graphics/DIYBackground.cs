/*
 * Holds the five DIY slides as a full-screen background. Update is emptied, so no slide advances
 * with time, and the shown frame changes only when another caller sets it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class DIYBackground: Background
    {
        public DIYBackground(Game game)
            : base(game)
        {
            numAnimations = 5;
            frame = new Texture2D[numAnimations];
        }
        public override void Update(GameTime gameTime)
        {
   
        }

        /// <summary>
        /// Creates the content manager on the first load only, then fills all five slots; DIYMenu
        /// also builds an instance without loading it, just to read the slide count.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }
            //get the textures for my animtions
            frame[0] = content.Load<Texture2D>("BackgroundV2\\DIY\\diy_slide_01");
            frame[1] = content.Load<Texture2D>("BackgroundV2\\DIY\\diy_slide_02");
            frame[2] = content.Load<Texture2D>("BackgroundV2\\DIY\\diy_slide_03");
            frame[3] = content.Load<Texture2D>("BackgroundV2\\DIY\\diy_slide_04");
            frame[4] = content.Load<Texture2D>("BackgroundV2\\DIY\\diy_slide_05");
           
        }
    }
}
