/*
 * A finger animation that sets fingerNum to 1 and loads a single texture into frame slot 0. It
 * creates a content manager only when none exists yet.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
	class BlackFinger : FingerAnim
	{
		public BlackFinger (Game game, Vector2 position) : 
										base (game, position)
		{
			fingerNum = 1;
		}
		

		public override void LoadContent ()
		{
			if (this.content == null)
				this.content = new ContentManager (this.game.Services, "Content");

			frame [0] = content.Load <Texture2D> ("AnimationsV2\\fingers\\fingers_owlhare_01");
		}
	}
}
