/*
 * Four-frame crying animation played at 150 ms per frame. Both constructors set the current and
 * the stored frame interval to the same value, and only one of them sets the position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
	class OctopusSadAnim : SpriteAnimation
	{
		public OctopusSadAnim (Game game) : 
										base (game)
		{
			this.animMs = 150;
			this.orginalAnimMs = 150;

		}
		public OctopusSadAnim (Game game, Vector2 position) : 
			base (game)
		{
			this.animMs = 150;
			this.orginalAnimMs = 150;
			this.position = position;
			
		}

		/// <summary>
		/// The frame array is not allocated in this class, so loading depends on the base class
		/// providing at least four slots.
		/// </summary>
		public override void LoadContent()//the first to be called
		{
			if (this.content == null)
				this.content = new ContentManager(this.game.Services, "Content");

			frame[0] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_crying_01");
			frame[1] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_crying_02");
			frame[2] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_crying_03");
			frame[3] = content.Load<Texture2D>("AnimationsV2\\octopus\\birdie_crying_04");
		}
	}
}
