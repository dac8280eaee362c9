/*
 * Pause state whose hooks are all empty: the constructor ignores the sprite manager, and Update,
 * draw, onEnter and onExit do nothing.
 */
using BUTTON.Graphics;
using Microsoft.Xna.Framework;

namespace BUTTON.States {
    class PauseState : IButtonState {

        public PauseState(SpriteManager spriteManger) {

        }

        public void Update(GameTime gameTime) {
           
        }

        public void draw() {
           
        }

        public void onEnter() {

        }

        public void onExit() {

        }
    }
}
