using System.Collections;
using Microsoft.Xna.Framework.Input;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;

namespace BUTTON.Tests
{
    public class BootTests
    {
        [Fact]
        public void LoadsContentAndEntersTheLegalScreen()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return Frames(5);
                Assert.IsType<LegalState>(State(game));
            }
        }
    }
}
