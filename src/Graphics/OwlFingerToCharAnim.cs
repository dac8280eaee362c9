/*
 * A nine-frame animation with animMs set to 80, whose textures are loaded in a loop from numbered
 * files.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace BUTTON.Graphics
{
    class OwlFingerToCharAnim : SpriteAnimation
    {
        
        public OwlFingerToCharAnim(Game game, Vector2 position) : base(game)
        {
            
            numAnimations = 9;
            frame = new Microsoft.Xna.Framework.Graphics.Texture2D[numAnimations];
            orginalAnimMs = 80;
            animMs=orginalAnimMs;
            this.position = position;
        }

        public override void LoadContent(){
            if (content == null){
                content = new ContentManager(game.Services, "Content");
            }
            for (int i = 0; i < numAnimations; i++){
                // The "{0:00}" format pads the number to two digits, so i = 0 loads ..._01 and i =
                // 8 loads ..._09.
                frame[i] = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("AnimationsV2\\owl\\finger_owlhare_explode_"+String.Format("{0:00}", i + 1));
             }

        }
    }
}
