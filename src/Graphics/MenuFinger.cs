/*
 * A menu finger pointer built on the finger animation, with finger number 1 and a single texture
 * loaded into its first frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace BUTTON.Graphics
{
    class MenuFinger : FingerAnim
    {
    
    public MenuFinger(Game game, Vector2 position) : base(game, position)
    {
        fingerNum = 1;
    }

    public override void LoadContent()
    {
        if (content == null)
        {
            content = new ContentManager(game.Services, "Content");
        }

        frame[0] = content.Load<Texture2D>("AnimationsV2\\fingers\\fingers_menu_01");
    }

    }

}
