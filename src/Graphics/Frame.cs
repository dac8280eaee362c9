/*
 * Loops a seven-texture frame animation drawn into a rectangle. The size is either given to the
 * constructor or, when the -1 sentinels are left, taken from the first texture at load time.
 * Update steps the texture index on a fixed interval, and Draw stretches the current texture over
 * the rectangle. setPositionUsingMiddle rebuilds the rectangle so it centres on a point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    class Frame : SpriteAnimation
    {

        int width, height;
            Rectangle rectangle;

        /// <summary>
        /// Fixed-size form: the chained constructor runs first and sets width and height to -1, and
        /// these are then overwritten, so LoadContent keeps the given size.
        /// </summary>
        public Frame(Game game, Vector2 position, int width, int height)
            : this(game, position)
        {
            this.position = position;
            this.numAnimations = 7;
            this.frame = new Texture2D[this.numAnimations];
            this.height = height;
            this.width = width;
            this.rectangle = new Rectangle((int)position.X, (int)position.Y, width, height);
        }

        public Frame(Game game, Vector2 position) : base(game)
        {
            this.position = position;
            this.numAnimations = 7;
            this.frame = new Texture2D[this.numAnimations];
            this.height = -1;
            this.width = -1;


            // Each of the 7 textures stays up for 135 ms, about 0.95 s per loop.
            this.animMs = 135;
            this.orginalAnimMs = animMs;
        }
        

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(game.Services, "Content");

            this.frame[0] = content.Load<Texture2D>("AnimationsV2\\Frame\\animated_frame_01");
            this.frame[1] = content.Load<Texture2D>("AnimationsV2\\Frame\\animated_frame_02");
            this.frame[2] = content.Load<Texture2D>("AnimationsV2\\Frame\\animated_frame_03");
            this.frame[3] = content.Load<Texture2D>("AnimationsV2\\Frame\\animated_frame_04");
            this.frame[4] = content.Load<Texture2D>("AnimationsV2\\Frame\\animated_frame_05");
            this.frame[5] = content.Load<Texture2D>("AnimationsV2\\Frame\\animated_frame_06");
            this.frame[6] = content.Load<Texture2D>("AnimationsV2\\Frame\\animated_frame_07");
            // -1 means no size was given, so the first texture's own size is used.
            if (height == -1)
            {
                height = frame[0].Height;
                width = frame[0].Width;
                this.rectangle = new Rectangle((int)position.X, (int)position.Y, width, height);
            }
        }
        

       

        public override  void Update(GameTime gameTime)
        {
            this.timeSinceLastFrame += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (this.timeSinceLastFrame >= this.animMs)
            {
                // Leftover time is dropped on each step: at 16 ms per update the frame changes
                // after 9 updates (144 ms), and the extra 9 ms is lost.
                this.timeSinceLastFrame = 0;
                aniIndex++;
                aniIndex %= this.numAnimations;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Stretched into rectangle, so the fixed-size form scales every texture to width by
            // height.
            spriteBatch.Draw(this.frame[this.aniIndex], rectangle, new Color(255, 255, 255, 255));
        }

       
        public override void setPositionUsingMiddle(Vector2 position)
        {
            // Integer division: a 101-pixel-wide frame shifts left by 50. The rectangle must be
            // rebuilt because Draw uses it, not position.
            this.position.X = position.X - (width / 2);
            this.position.Y = position.Y - (height / 2);
            this.rectangle = new Rectangle((int)this.position.X, (int)this.position.Y, width, height);
        }
    }
}
