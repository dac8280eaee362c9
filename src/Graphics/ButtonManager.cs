/*
 * Draws a player's on-screen button, picking a normal or a crazy sprite set on each update from
 * the global environment info. LoadContent builds and loads both sets. Update chooses the set and
 * a frame index from the inherited isButtonUp flag, and Draw renders that frame, scaled up in the
 * mega controller modes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using BUTTON.Controller;

namespace BUTTON.Graphics
{
    class ButtonManager : ButtonAnim
    {
        private SpriteAnimation normalButton;
        private SpriteAnimation crazyButton;
        private SpriteAnimation currentAnimation;
        private Color color;

        private bool isBeingDrawn;
        
        public ButtonManager(Game1 game, Vector2 pos, Color color)
            : base(game, pos)
        {
            this.color = color;
            position = pos;
            currentAnimation = null;
            isBeingDrawn = true;
        }

        public void setIsBeingDrawn(bool draw)
        {
            isBeingDrawn = draw;
        }

        public override void LoadContent()
        {
            normalButton = new NormalButton(game, position, color);
            crazyButton = new CrazyButton(game, position, color);
            normalButton.LoadContent();
            crazyButton.LoadContent();
            // Cleared so that Draw stays blank until the next Update picks a set from the freshly
            // loaded animations.
            currentAnimation = null;
        }

        private void chooseAnim()
        {
            // This runs on every Update, so a change in environment info switches the look on the
            // next frame without reloading content.
            if (GlobalVars.getEvnInfo() == EnviormentInfo.NORMAL)
                currentAnimation = normalButton;
            else
                currentAnimation = crazyButton;
        }

        public override void Update(GameTime gameTime)
        {
            chooseAnim();

            // This is null when Update runs before LoadContent, because chooseAnim then assigns a
            // field that is still unset.
            if (currentAnimation == null)
                return;

            // Frame 0 is shown while the button is down and frame 2 while it is up; this method
            // sets no other index.
            if (!isButtonUp)
                aniIndex = 0; 
            else if (isButtonUp)
                aniIndex = 2;

        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (currentAnimation == null)
                return;
            if (isBeingDrawn)
            {
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE)
                {
                    // Keeps the top-left corner at position and multiplies the frame's pixel size,
                    // truncated to int; with a scale of 2, a 100 by 80 frame fills 200 by 160.
                    Rectangle size = new Rectangle((int)(position.X),
                        (int)position.Y,
                        (int)(currentAnimation.getFrames()[aniIndex].Width * GlobalVars.MEGAMODE_SCALE),
                        (int)(currentAnimation.getFrames()[aniIndex].Height * GlobalVars.MEGAMODE_SCALE));

                    spriteBatch.Draw(currentAnimation.getFrames()[aniIndex], size, new Color(255, 255, 255, 255));
                }
                else if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
                {
                    Rectangle size = new Rectangle((int)(position.X),
                        (int)position.Y,
                        (int)(currentAnimation.getFrames()[aniIndex].Width * GlobalVars.MEGAMODE_SCALE),
                        (int)(currentAnimation.getFrames()[aniIndex].Height * GlobalVars.MEGAMODE_SCALE));

                    spriteBatch.Draw(currentAnimation.getFrames()[aniIndex], size, new Color(255, 255, 255, 255));
                }
                else
                {
                    spriteBatch.Draw(currentAnimation.getFrames()[aniIndex], position, new Color(255, 255, 255, 255));
                }
            }
        }

        public override void setAnimSpeedToOriginal()
        {
            // Both sets are reset, so the one not being shown is also at its original speed when
            // the environment switches.
            normalButton.setAnimSpeedToOriginal();
            crazyButton.setAnimSpeedToOriginal();
        }
    }
}
