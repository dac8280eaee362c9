/*
 * Base for timed sprite animations: subclasses fill the frame array in LoadContent, Update
 * advances the frame index by elapsed game time, and Draw renders the current frame at position. A
 * sprite can be tied to another with attachToSprite, after which each Update recomputes its
 * position as the parent's plus an offset until setPosition detaches it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    public abstract class SpriteAnimation
    {
        private const int DEFAULT_ANIM_SPEED = 200;

        protected int aniIndex;
        protected int frameCounter;
        /// <summary>
        /// The constructor sizes frame from this value, so a subclass that changes it must also
        /// reallocate frame.
        /// </summary>
        protected int numAnimations = 4; // based off our four player animations
        protected Texture2D[] frame;
        protected Vector2 position;
        protected Game game;

        protected int animMs = DEFAULT_ANIM_SPEED;
        protected int orginalAnimMs = DEFAULT_ANIM_SPEED;
        protected DateTime animTimeStamp;
        protected int timeSinceLastFrame;
        protected ContentManager content;
        protected Vector2 orginalPos;
        protected SpriteAnimation offsetSprite;
        protected bool isPosAbsolute;
        /// <summary>
        /// Offset added to offsetSprite's position, used only while isPosAbsolute is false.
        /// </summary>
        private Vector2 offsetPosition;

        private bool isValid;

        public SpriteAnimation(Game game)
        {
            this.animTimeStamp = DateTime.Now;
            aniIndex = 0;
            frameCounter = 0;
            this.game = game;
            timeSinceLastFrame = 0;
            this.frame = new Texture2D[numAnimations];
            isPosAbsolute = true;
            isValid = true;
        }

        public void setPosition(Vector2 position)
        {
            isPosAbsolute = true;
            this.position = position;
        }

        public Vector2 getPosition()
        {
            return this.position;
        }
        public Vector2 getOriginalPos()
        {
            return orginalPos;
        }
        public void setOriginalPos()
        {
            orginalPos.X = position.X;
            orginalPos.Y = position.Y;
        }
        public virtual void setPositionUsingMiddle(Vector2 position)
        {
            isPosAbsolute = true;
            // Needs frame[0] loaded; with integer halves, centering a 100x50 texture on (400, 300)
            // gives (350, 275).
            this.position.X = position.X - (frame[0].Width / 2);
            this.position.Y = position.Y - (frame[0].Height / 2);
        }
        public virtual void LoadContent()
        {

        }

        public virtual void UnloadContent()
        {
            // Requires LoadContent to have created content first.
            content.Unload();
        }

        public virtual int getCurrentFrame()
        {
            return this.aniIndex;
        }

        public virtual void Update(GameTime gameTime)
        {
            // Elapsed time builds up until it reaches animMs; the counter then resets to zero,
            // dropping any overshoot, and the index wraps modulo numAnimations. At 200 ms with 16
            // ms ticks the frame moves on the 13th tick (208 ms), and index 3 of 4 wraps to 0.
            this.timeSinceLastFrame += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (this.timeSinceLastFrame >= animMs)
            {
                this.timeSinceLastFrame = 0;
                ++aniIndex;
                aniIndex %= numAnimations;
            }

            if (!isPosAbsolute)
            {
                position.X = offsetSprite.getPosition().X + offsetPosition.X;
                position.Y = offsetSprite.getPosition().Y + offsetPosition.Y;
            }
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // A white tint leaves the texture colors unchanged.
            spriteBatch.Draw(frame[aniIndex], this.position, new Color(255, 255, 255, 255));
        }

        public virtual void attachToSprite(SpriteAnimation attachSprite, Vector2 offsetPosition)
        {
            this.offsetSprite = attachSprite;
            this.isPosAbsolute = false;
            this.offsetPosition = offsetPosition;
            // Placed right away, so the position is correct before the next Update.
            position.X = offsetSprite.getPosition().X + offsetPosition.X;
            position.Y = offsetSprite.getPosition().Y + offsetPosition.Y;
        }


        public bool getIsValid()
        {
            return this.isValid;
        }

        public virtual void setIsValid(bool isValid)
        {
            this.isValid = isValid;
        }

        public virtual Texture2D[] getFrames()
        {
            return frame;
        }

        public virtual void setAnimMs(int speedMs)
        {
            animMs = speedMs;
        }

        public virtual int getNumAnimations()
        {
            return numAnimations;
        }

        public virtual void setAnimFrame(int fameNum)
        {
            // Callers must pass an index inside the frame array, because Draw uses it as is.
            aniIndex = fameNum;
        }

        public int getOrginalAnimMs()
        {
            return orginalAnimMs;
        }
        public int getAnimMS()
        {
            return animMs;
        }

        public virtual void setAnimSpeedToOriginal()
        {
            animMs = orginalAnimMs;
        }
       
    }
}
