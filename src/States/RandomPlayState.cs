/*
 * A placeholder game state: the constructor ignores its arguments, and Update, draw, onEnter and
 * onExit all do nothing, so it never sets funcOrder or adds another state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BUTTON.Graphics;
using BUTTON.Conditions;
namespace BUTTON.States
{
    class RandomPlayState : IButtonState
    {
        public RandomPlayState(StateInfo stateInfo,SpriteManager spriteManger)
        {

        }
        public void Update(GameTime gameTime)
        {
           
        }
        public void draw()
        {
            
        }
        public void onEnter()
        {
           
        }
        public void onExit()
        {
            
        }
    }
}
