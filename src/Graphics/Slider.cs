/*
 * A horizontal slider: a bar texture with a coloured knob that moves in whole steps from 0 to
 * steps. LoadContent works out the pixel width of one step. Update turns the current value into
 * the knob's position, and Draw renders both parts, faded when the slider is greyed out. After the
 * value changes, Update must run before Draw, or the knob is drawn at its old place.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
	public class Slider : SpriteAnimation
	{
		int steps;
		private Texture2D slideBar;
		private Vector2 absDPos;
		private int stepOffset;
		private int val = 0;
		private bool greyedOut = false;
		/// <summary>
		/// slibarColor becomes aniIndex and picks which of the six knob textures is drawn, so it
		/// must be between 0 and 5.
		/// </summary>
		public Slider (Game game, Vector2 position, int slibarColor, int steps) : 
											base (game)
		{
			this.position = position;
			this.numAnimations = 6;
			this.frame = new Texture2D [numAnimations];
			this.steps = steps;
			this.aniIndex = slibarColor;
		}

		public Slider (Game game, Vector2 position, int slibarColor, int steps, Boolean grayedOut)
			: this (game, position, slibarColor, steps)
		{
			greyedOut = grayedOut;
		}

		public override void LoadContent ()//the first to be called
		{
			if (this.content == null)
				this.content = new ContentManager (this.game.Services, "Content");

			frame [0] = content.Load <Texture2D> ("AnimationsV2\\Menu\\Slider\\slider_01");
			frame [1] = content.Load <Texture2D> ("AnimationsV2\\Menu\\Slider\\slider_02");
			frame [2] = content.Load <Texture2D> ("AnimationsV2\\Menu\\Slider\\slider_03");
			frame [3] = content.Load <Texture2D> ("AnimationsV2\\Menu\\Slider\\slider_04");
			frame [4] = content.Load <Texture2D> ("AnimationsV2\\Menu\\Slider\\slider_05");
			frame [5] = content.Load <Texture2D> ("AnimationsV2\\Menu\\Slider\\slider_06");
			slideBar = content.Load <Texture2D> ("AnimationsV2\\Menu\\Slider\\slide");
			// Pixels per step use integer division. For a 300-wide bar, a 40-wide knob and 10
			// steps, (300-40)/10 gives 26. A steps value of 0 throws a divide-by-zero error.
			stepOffset = (slideBar.Width - frame [0].Width)/steps;

		}

		public int getVal ()
		{
			return val;
		}

		/// <summary>
		/// Unlike the increment and decrement methods, this does not clamp the value, so it can put
		/// the knob outside the bar.
		/// </summary>
		public void setVal (int val)
		{
			this.val = val;
		}

		public override void Update (GameTime gameTime)
		{
			// Example: position X 100, val 3 and stepOffset 26 put the knob at X 178.
			absDPos.X = this.position.X + val * stepOffset;
			absDPos.Y = this.position.Y;
		}
		public override void Draw (GameTime gameTime, SpriteBatch spriteBatch)
		{
			
			// When greyed out, the bar is tinted grey and both textures are drawn with alpha 100
			// instead of fully opaque.
			if (!greyedOut)
			{
				spriteBatch.Draw (slideBar, position, new Color (255, 255, 255, 255));
				spriteBatch.Draw (frame [aniIndex], absDPos, new Color (255, 255, 255, 255));
			}
			else
			{
				spriteBatch.Draw (slideBar, position, new Color (128, 128, 128, 100));
				spriteBatch.Draw (frame [aniIndex], absDPos, new Color (255, 255, 255, 100));
			}

		}

		public void incrimentVal ()
		{
			val++;
			// Clamping keeps val within 0..steps inclusive, so the knob can reach the bar's far
			// end.
			if (val > steps)
			{
				val = steps;
			}
		}

		public void decrimentVal ()
		{
			val--;
			// Stops at 0, so extra decrements at the low end do nothing.
			if (val <= 0)
			{
				val = 0;
			}
		}
	}
}
