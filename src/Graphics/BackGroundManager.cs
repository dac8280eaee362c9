/*
 * Owns the three background animations and forwards Update and Draw to whichever one matches the
 * global environment setting. LoadContent builds and loads all three and must run before Update.
 * Each Update picks the animation again, so a change in environment switches the background on the
 * next frame.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace BUTTON.Graphics
{
    public class BackGroundManager : SpriteAnimation
    {
        SpriteAnimation normalBackground;
        SpriteAnimation crazyBackground;
        SpriteAnimation currentAnimation;
        SpriteAnimation lightning;
        bool isDraw=true;
        public BackGroundManager(Game1 game) : base(game){

        }

        public override void LoadContent(){
            normalBackground = new RainbowBackGround(game);
            normalBackground.LoadContent();
            crazyBackground = new CrazyBackGround(game);
            crazyBackground.LoadContent();
            lightning = new DesertLightning(game);
            lightning.LoadContent();
            currentAnimation = null;
        }

        public RainbowBackGround GetRainbowBackground()
        {
            // The cast holds because LoadContent always stores a RainbowBackGround in this field.
            return (RainbowBackGround)normalBackground;
        }

        /// <summary>
        /// If the environment matches none of the three values, the previous choice stays in place.
        /// </summary>
        void chooseAnim(){
            if (GlobalVars.getEvnInfo()==EnviormentInfo.CRAZY){
                currentAnimation = crazyBackground;
            }else if (GlobalVars.getEvnInfo()==EnviormentInfo.NORMAL){
                currentAnimation = normalBackground;
            }else if (GlobalVars.getEvnInfo()==EnviormentInfo.LIGHTNING){
                currentAnimation = lightning;
            }
        }

        public override void Update(GameTime gameTime){
            chooseAnim();
            currentAnimation.Update(gameTime);
            base.Update(gameTime);
        }

        public void setDraw(bool isDraw)
        {
            this.isDraw = isDraw;
        }

        /// <summary>
        /// Draws nothing before the first Update has picked an animation, or while setDraw(false)
        /// is in effect.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch){
            if (currentAnimation  == null){
              return;
            }
            if(isDraw)
               currentAnimation.Draw(gameTime, spriteBatch);
        }
    }
}
