/*
 * Two-frame dying animation for the owl; the constructor sizes the frame array to two and
 * LoadContent fills both slots in order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BUTTON.Graphics
{
	class OwlDeath : SpriteAnimation
	{
		public OwlDeath(Game game, Vector2 position) : base(game)
		{
			this.position = position;
			this.numAnimations = 2;
			this.frame = new Texture2D[this.numAnimations];
		}
		public override void LoadContent(){
			// A manager is built only if none exists yet, so a reload keeps the same one.
			if(this.content == null){
				this.content = new ContentManager(game.Services, "Content");
			}
			
			this.frame[0] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_dying_01");
			this.frame[1] = content.Load<Texture2D>("AnimationsV2\\owl\\owlhare_dying_02");
		}
	}
}
