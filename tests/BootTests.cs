/*
 * Drives the real game from boot through the legal screens, the logo states and the main menu with
 * scripted key taps. It also checks that Back on the last legal screen, or Escape at the main
 * menu, makes the game stop on its own. Each script is a nested enumerable that the harness
 * advances once per frame, so waits are written as predicates and frame counts rather than sleeps.
 */
using System.Collections;
using Microsoft.Xna.Framework.Input;
using BUTTON.Graphics;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;

namespace BUTTON.Tests
{
    public class BootTests
    {
        /// <summary>
        /// Walks the three legal screens. On each it checks the screen index, waits for the press
        /// prompt, backdates startTime so the prompt's wait has passed, then taps Enter. It ends on
        /// index 3 with the prompt hidden, before any tap that leaves LegalState.
        /// </summary>
        static IEnumerable ToLastLegalScreen(Game1 game)
        {
            yield return In<LegalState>(game);
            LegalState legal = (LegalState)State(game);
            SpriteManager sprites = game.getStateInfo().GetSpriteManager();
            for (int screen = 0; screen < 3; screen++)
            {
                Assert.Equal(screen, Get<int>(legal, "currentScreen"));
                yield return (System.Func<bool>)sprites.isPressAVis;
                Set(legal, "startTime", System.DateTime.Now.AddMinutes(-1));   // the prompt has waited a minute
                yield return Tap(Keys.Enter);
            }
            Assert.Equal(3, Get<int>(legal, "currentScreen"));
            Assert.False(sprites.isPressAVis());
        }

        [Fact]
        public void LegalScreensThenLogosThenMainMenu()
        {
            // Run is called without paid, so Guide reports trial mode and the main menu shows the
            // demo layout checked at the end.
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return ToLastLegalScreen(game);
                yield return Tap(Keys.Enter);
                yield return In<LogoProdState>(game);
                yield return In<LogoState>(game);
                yield return In<AlvolioState>(game);
                // Waiting for funcOrder to reach UPDATE puts the backdating after the state's
                // enter step has run.
                yield return (System.Func<bool>)(() => game.getStateInfo().funcOrder == funcToCall.UPDATE);
                Set(State(game), "startTime", System.DateTime.Now.AddSeconds(-60.5));   // updates stalled past a minute
                yield return Frames(10);
                Assert.IsType<MainMenu>(State(game));
                yield return Frames(3);
                Assert.False(Get<bool[]>(State(game), "activeButtons")[1]);   // no Epic Brawl in the demo
            }
        }

        [Fact]
        public void BackOnTheLastLegalScreenOrEscapeQuits()
        {
            // With quits set, Run fails unless the game exits before the script ends; the trailing
            // 30 frames give it time to exit.
            Run(game => Script(game), quits: true);
            Run(game => Escape(game), quits: true);

            static IEnumerable Escape(Game1 game)
            {
                yield return AtMainMenu(game);
                yield return Tap(Keys.Escape);
                yield return Frames(30);
            }

            static IEnumerable Script(Game1 game)
            {
                yield return ToLastLegalScreen(game);
                yield return Tap(Keys.Back);
                yield return Frames(30);
            }
        }
    }
}
