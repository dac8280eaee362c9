/*
 * Nine-frame sprite animation loaded from the octopus content folder. Its frame time is set to 80
 * ms in both orginalAnimMs and animMs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BUTTON.Graphics
{
    class OctopusFingerToCharAnim : SpriteAnimation
    {

        public OctopusFingerToCharAnim(Microsoft.Xna.Framework.Game game, Vector2 position) : base(game)
        {
            numAnimations = 9;
            frame = new Texture2D[numAnimations];
            orginalAnimMs = 80;
            animMs = orginalAnimMs;
            this.position = position;
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(game.Services, "Content");
            }

            for (int i = 0; i < numAnimations; i++)
            {
                // Formats i + 1 as two digits, so the textures load as finger_birdie_explode_01
                // through _09.
                frame[i] = content.Load<Texture2D>("AnimationsV2" + "\\octopus\\" + "finger_birdie_explode_" + string.Format("{0:00}", i + 1));
            }
        }

    }
}
