// STAND-IN for XNA's Microsoft.Xna.Framework.GamerServices (Xbox Live sign-in and
// marketplace), which MonoGame does not have. Only the members the game calls.
// Guide.IsTrialMode is the game's purchase check: it answers trial (unpaid); only a
// test's own call may set it to paid.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; set; } = true;
    }

    /// <summary>
    /// Stand-in for the Xbox Live services component: it does nothing.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
