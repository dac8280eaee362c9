/*
 * Single-frame rainbow sprite with its own Draw: in ordinary controller modes it draws the texture
 * at native size, and in either mega mode it stretches the width by MEGAMODE_SCALE while keeping
 * the native height.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BUTTON.Graphics
{
	class VictoryRainbow : SpriteAnimation
	{
		public VictoryRainbow(Game game, Vector2 position) : base(game)
		{
			this.position = position;
			this.numAnimations = 1;
			this.frame = new Texture2D[this.numAnimations];
		}
		public override void LoadContent(){
			if(this.content == null){
				this.content = new ContentManager(game.Services, "Content");
			}
			
			
			this.frame[0] = content.Load<Texture2D>("AnimationsV2\\victory_rainbow_01");
		}
		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch){
			if(GlobalVars.getControllerMode() != ControllerMode.MEGA_MODE && GlobalVars.getControllerMode() != ControllerMode.MEGA_MODE_4){
				// A full white tint draws the texture in its own colours.
				spriteBatch.Draw(this.frame[aniIndex], this.position, new Color(255,255,255,255));
			}else{
				// Only the width is scaled and truncated to int; e.g. a 200-pixel frame at scale
				// 1.5 becomes 300 wide with its height unchanged.
				Rectangle screenScale = new Rectangle((int)position.X,(int)position.Y,(int)(frame[aniIndex].Width*GlobalVars.MEGAMODE_SCALE),frame[aniIndex].Height);
				
				spriteBatch.Draw(this.frame[aniIndex], screenScale, new Color(255,255,255,255));
			}
		}
	}
}
