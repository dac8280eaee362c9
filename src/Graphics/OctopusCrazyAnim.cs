/*
 * Loads four frames of an octopus crazy-dance animation. The two constructors differ only in
 * position, with (250, 100) used when none is given.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace BUTTON.Graphics
{
    class OctopusCrazyAnim : SpriteAnimation
    {
        public OctopusCrazyAnim(Game game) : base(game)
        {
            position = new Vector2(250, 100);
        }
        /// <summary>
        /// Neither constructor sets numAnimations or creates frame. LoadContent needs frame to
        /// exist already with at least four slots.
        /// </summary>
        public OctopusCrazyAnim(Game game, Vector2 position)
            : base(game)
        {
            this.position = position;
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services,"Content");
            }

            // Writes indices 0 to 3 directly, so a shorter frame array throws
            // IndexOutOfRangeException.
            frame[0] = content.Load<Texture2D>("AnimationsV2\\octopus\\" + "birdie_crazydance_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\octopus\\" + "birdie_crazydance_02");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\octopus\\" + "birdie_crazydance_03");
            frame[3] = content.Load<Texture2D>("AnimationsV2\\octopus\\" + "birdie_crazydance_04");
        }
    }
}
