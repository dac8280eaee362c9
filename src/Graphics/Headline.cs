using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
	/// <summary>
	/// Eight-frame animated logo that advances every 140 ms. The constructor sizes the frame array,
	/// and LoadContent fills every slot from the Headline asset folder.
	/// </summary>
	class Headline : SpriteAnimation
	{

		public Headline (Game game, Vector2 position): 
						base (game)
		{
			this.position = position;

			
			this.numAnimations = 8;
			// The array has to be allocated here because LoadContent writes indices 0 through 7
			// and does not create it.
			this.frame = new Texture2D[numAnimations];
			this.animMs = 140;//how often the animation is played

		}

		public override void LoadContent()//the first to be called
		{
			// A content manager is created only when none is set, so calling this again reuses the
			// one that already exists.
			if (this.content == null)
				this.content = new ContentManager(this.game.Services, "Content");

			frame[0] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_01");
			frame[1] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_02");
			frame[2] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_03");
			frame[3] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_04");
			frame[4] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_05");
			frame[5] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_06");
			frame[6] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_07");
			frame[7] = content.Load<Texture2D>("AnimationsV2\\Headline\\animated_buttonlogo_08");
		}
	}
}
