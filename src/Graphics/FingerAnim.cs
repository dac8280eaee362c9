/*
 * Abstract sprite that draws its current frame bobbing up and down. Draw advances a countdown for
 * the slot chosen by fingerNum and reverses direction whenever that countdown empties. In the two
 * mega controller modes, the sprite is drawn scaled and lower; Update only defers to the base
 * class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    abstract class FingerAnim : SpriteAnimation
    {

        /// <summary>
        /// Protected index into the three per-slot arrays below; it is 1 by default, which gives a
        /// 0.7-second period starting with direction -1.
        /// </summary>
        protected int fingerNum;
        /// <summary>
        /// Per slot: the period in seconds, the time left in the current sweep, and the sweep
        /// direction of 1 or -1.
        /// </summary>
        private float[] fingerPeriods = { 0.5f, 0.7f, 0.35f, 0.6f };
        private float[] fingerTimers = { 0.5f, 0.7f, 0.35f, 0.6f };
        private int[] fingerMultipliers = { 1, -1, 1, -1 };


        public FingerAnim(Microsoft.Xna.Framework.Game game, Vector2 position) : base(game)
        {
            this.position = position;
            numAnimations = 1;
            frame = new Texture2D[numAnimations];
            fingerNum = 1;
        }


        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            int finger = 0;
            fingerTimers[fingerNum] -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (fingerTimers[fingerNum] <= 0)
            {
                fingerMultipliers[fingerNum] = -1 * fingerMultipliers[fingerNum];
                // When a sweep ends, the direction flips and the timer refills to a full period,
                // so the sprite moves back the other way.
                fingerTimers[fingerNum] = fingerPeriods[fingerNum];
            }

            float percDone = fingerTimers[fingerNum] / fingerPeriods[fingerNum];

            if (fingerMultipliers[fingerNum] == -1)
            {
                // Direction -1 inverts the fraction so it rises from 0 to 1 instead of falling.
                percDone = 1 - percDone;
            }

            // With FINGER_RANGE 18, this gives 9 - (int)(percDone * 18) - 50, running from -41 at
            // percDone 0 to -59 at 1. For example, percDone 0.5 gives -50, so p.Y is 405.
            finger = FINGER_RANGE / 2 - (int)(percDone * FINGER_RANGE) - 50;

            Vector2 p = new Vector2(position.X, 355 - finger); //355 is arbitrary

            if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
            {
                // Mega modes draw 65 pixels lower, into a rectangle scaled by MEGAMODE_SCALE.
                Rectangle rect = new Rectangle((int)p.X, (int)p.Y + 65, (int)(frame[aniIndex].Width * GlobalVars.MEGAMODE_SCALE), (int)(frame[aniIndex].Height * GlobalVars.MEGAMODE_SCALE));
                spriteBatch.Draw(frame[aniIndex], rect, new Color(255, 255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(frame[aniIndex], p, new Color(255, 255, 255, 255));
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

        }

        /// <summary>
        /// Vertical travel of the bob in pixels.
        /// </summary>
        private static int FINGER_RANGE = 18;

    }
}
