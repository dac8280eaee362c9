/*
 * Cross-fades between the two textures held in pairing, driven by a per-update counter. Update
 * turns the counter into two alternating indices and two complementary alpha values on a sine
 * wave. Draw layers both textures with those alphas. Reset, CreditsBackground and Switch choose
 * which loaded frames fill the pair. LoadContent must run first, because it loads the frames and
 * sets the starting pair.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
namespace BUTTON.Graphics
{
    public class RainbowBackGround : Background
    {
        /// <summary>
        /// Length of one sine cycle, counted in Update calls: 720 updates, which is 12 seconds at
        /// 60 updates a second.
        /// </summary>
        double fadeTime = 12.0 * 60 ;
        int gameCounter;
        int backgroundIndex;
        int backgroundIndex2;
        double fadeInVal;
        double fadeOutVal;
        Texture2D[] pairing;
        public RainbowBackGround(Game game)
            : base(game)
        {
            numAnimations = 6;
            gameCounter = 0;
            backgroundIndex = 0;
            backgroundIndex2 = 0;
            
            frame = new Texture2D[numAnimations];
            pairing = new Texture2D[2];
        }
        public override void Update(GameTime gameTime)
        {
            ++backgroundIndex;
            ++gameCounter;
            // With two textures, backgroundIndex flips every 720 updates, and backgroundIndex2
            // flips on the same period shifted by 360.
            backgroundIndex = ((int)(gameCounter / fadeTime) % pairing.Length);
            backgroundIndex2 = ((int)((gameCounter+(fadeTime/2)) / fadeTime) % pairing.Length);
            double radianVal = (gameCounter * (2.0 * Math.PI / fadeTime)) - (Math.PI / 2.0);
            // fadeInVal runs from 0 at counter 0 to 255 at counter 360 and back to 0 at 720.
            // fadeOutVal is 255 minus it, so the two alphas always sum to 255.
            fadeInVal = (255 / 2.0) * (Math.Sin(radianVal) + 1);
            fadeOutVal = Math.Abs(255 - fadeInVal);
       
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            Rectangle screen2Rec = new Rectangle(0, 0, GlobalVars.SCREEN_WIDTH, GlobalVars.SCREEN_HEIGHT);
            // Index backgroundIndex - 1 wraps to the last entry, so the first layer shows the
            // entry opposite backgroundIndex. At counter 0 the first layer is pairing[1] at alpha
            // 0 over pairing[0] at 255; at 360 it is pairing[1] at 255.
            if (backgroundIndex- 1 >= 0)
            {
                spriteBatch.Draw(pairing[backgroundIndex - 1], screen2Rec, new Color((byte)255, (byte)255, (byte)255, (byte)fadeInVal));
            }
            else
            {
                spriteBatch.Draw(pairing[pairing.Length - 1], screen2Rec, new Color((byte)255, (byte)255, (byte)255, (byte)fadeInVal));
            }
            spriteBatch.Draw(pairing[backgroundIndex2], screen2Rec, new Color((byte)255, (byte)255, (byte)255, (byte)fadeOutVal));
            
           
        }
        public void Reset()
        {
            // The fade restarts only when the pair is not already frames 0 and 3, so repeated
            // calls leave a running fade alone.
            if (pairing[0] != frame[0] || pairing[1] != frame[3])
            {
                gameCounter = 0;
                pairing[0] = frame[0];
                pairing[1] = frame[3];

            }
        }
        public void CreditsBackground()
        {
           
                gameCounter = 0;
                pairing[0] = frame[4];
                pairing[1] = frame[5];

           
               
        }
        public void Switch()
        {
            gameCounter = 0;
            // Cycles through three pairs, (0,3) then (4,3) then (1,5) and back. Any other pair,
            // such as the credits pair, is left as it is, though the counter still restarts.
            if (pairing[0] == frame[0] && pairing[1] == frame[3])
            {
                pairing[0] = frame[4];
                pairing[1] = frame[3];
                return;
            }
          else   if (pairing[0] == frame[4] && pairing[1] == frame[3])
            {
                pairing[0] = frame[1];
                pairing[1] = frame[5];
                return;
            }
           else if (pairing[0] == frame[1] && pairing[1] == frame[5])
            {
                pairing[0] = frame[0];
                pairing[1] = frame[3];
                return;
            }
        }
        public override void LoadContent()
        {
           
            if (content == null)
                content = new ContentManager(game.Services, "Content");
            frame[0] = content.Load<Texture2D>("BackgroundV2\\bg_desert_blue_01");
            frame[1] = content.Load<Texture2D>("BackgroundV2\\bg_desert_green_01");
            frame[2] = content.Load<Texture2D>("BackgroundV2\\bg_desert_grey_01");
            frame[3] = content.Load<Texture2D>("BackgroundV2\\bg_desert_purple_01");
            frame[4] = content.Load<Texture2D>("BackgroundV2\\bg_desert_red_01");
            frame[5] = content.Load<Texture2D>("BackgroundV2\\bg_desert_yellow_01");
            
            pairing[0] = frame[0];
            pairing[1] = frame[3];

        }
      
    }
}
