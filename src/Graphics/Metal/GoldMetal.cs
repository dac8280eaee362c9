/*
 * A gold trophy that swaps among three textures by environment. Update resets aniIndex to 0 each
 * frame, then picks 2 for LIGHTNING or 1 for CRAZY. The frame array is sized to three, so every
 * aniIndex value has a loaded texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace BUTTON.Graphics.Metal
{
    class GoldMetal : Metal
    {
        public GoldMetal(Game game,Vector2 position,int id)
            : base(game,id)
        {
            this.position = position;
            numAnimations = 3;
            frame = new Texture2D[numAnimations];
        }
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(game.Services, "Content");
            frame[0] = content.Load<Texture2D>("AnimationsV2\\Metal\\trophy_gold_normal_01");
            frame[1] = content.Load<Texture2D>("AnimationsV2\\Metal\\trophy_gold_crazy_01");
            frame[2] = content.Load<Texture2D>("AnimationsV2\\Metal\\trophy_gold_lightning_01");
        }
        public override void Update(GameTime gameTime)
        {
            aniIndex = 0;
            // Lightning is checked first and returns early, so it takes priority over the crazy
            // texture.
            if(GlobalVars.getEvnInfo() == EnviormentInfo.LIGHTNING)
            {
                aniIndex = 2;
                return;
            }
            if(GlobalVars.getEvnInfo() == EnviormentInfo.CRAZY)
            {
                aniIndex = 1;
            }
           
        }
    }
}
