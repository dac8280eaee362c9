/*
 * Runs the game in its pad build against virtual Xbox pads from Pads, pressing buttons and sticks
 * and checking menus, controller modes, joining and rumble. Each script plugs pads in before the
 * main menu appears. It then picks a controller mode through the menus and forces an
 * EveryoneLoseIfbutton round with NextConditions. Players join by pressing pad buttons, and one
 * further press ends the round for everyone. Rumble holds the last rumble values keyed by pad
 * order, which the assertions compare.
 */
using System;
using System.Collections;
using System.Linq;
using BUTTON.Conditions.EndCondition;
using BUTTON.Graphics;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;
using static BUTTON.Tests.Pads;

namespace BUTTON.Tests
{
    /// <summary>The Xbox configuration (isPcBuild false): every player reads an Xbox 360 pad.</summary>
    public class PadTests
    {
        static bool[] ActiveButtons(Game1 game)
        {
            return Get<bool[]>(State(game), "activeButtons");
        }

        static PlayerActive[] States(Game1 game)
        {
            return game.getPlayers().Select(p => p.getPlayerState()).ToArray();
        }

        /// <summary>
        /// Presses one button and checks that it brought the given player to ALIVE.
        /// </summary>
        static IEnumerable Join(Game1 game, int pad, int button, int player)
        {
            yield return Press(pad, button);
            Assert.Equal(PlayerActive.ALIVE, game.getPlayers()[player].getPlayerState());
        }

        /// <summary>
        /// With two pads, either pad drives the menus. Enter on the first controller item gives
        /// many-controller mode, in which pad 1 joins player 1 and pad 0 joins player 0. A press
        /// during the round makes both players lose and rumbles both pads. Once player 1 is dead,
        /// its pad's last rumble is (0, 0).
        /// </summary>
        [Fact]
        public void EachPlayerOnOwnPadJoinsPlaysAndRumblesOnLosing()
        {
            Run(game => Script(game), pcBuild: false);

            static IEnumerable Script(Game1 game)
            {
                yield return Plug(2);
                yield return AtMainMenu(game);
                Assert.False(GlobalVars.isKeyboard);
                Assert.Equal(2, GlobalVars.numControllers);
                Assert.False(ActiveButtons(game)[1]);         // no Epic Brawl in the demo
                yield return Press(0, A);
                yield return In<ControllerMenu>(game);
                yield return Press(0, B);
                yield return In<MainMenu>(game);
                yield return Press(1, A);
                yield return In<ControllerMenu>(game);
                yield return Frames(2);
                Assert.True(ActiveButtons(game)[0]);
                yield return Stick(1, true);
                // The stick moves the menu by one item, the same as a Right key.
                Assert.Equal(1, Get<int>(State(game), "menuLoop"));
                yield return Stick(1, false);
                yield return Press(0, A);
                yield return In<AttractState>(game);
                Assert.Equal(ControllerMode.MANY_CONTROLLER, GlobalVars.getControllerMode());
                NextConditions(game, new EveryoneLoseIfbutton());

                yield return Join(game, 1, A, 1);
                Assert.Equal(PlayerActive.INACTIVE, game.getPlayers()[0].getPlayerState());
                yield return Join(game, 0, A, 0);
                yield return In<RunCrazyCond>(game);
                yield return Frames(2);
                yield return Press(1, A);
                Assert.Equal(PlayerActive.DIEING, game.getPlayers()[0].getPlayerState());
                Assert.True(Rumble[0].low > 0 && Rumble[1].low > 0);
                yield return (Func<bool>)(() => game.getPlayers()[1].getPlayerState() == PlayerActive.DEAD);
                yield return Frames(2);
                Assert.Equal((0, 0), Rumble[1]);
            }
        }

        /// <summary>
        /// With a single pad, even a paid game has Epic Brawl inactive. The controller menu opens
        /// on item 1 with item 0 inactive, and Left from 1 jumps to 2 instead of landing on 0.
        /// One-controller mode lets X, Y, A and B join players 0 to 3. After the fourth joins, the
        /// game moves on to the start of the conditions.
        /// </summary>
        [Fact]
        public void FourPlayersShareOnePadByColour()
        {
            Run(game => Script(game), pcBuild: false, paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return Plug(1);
                yield return AtMainMenu(game);
                Assert.Equal(1, GlobalVars.numControllers);
                Assert.False(ActiveButtons(game)[1]);         // no Epic Brawl with one pad
                yield return Press(0, A);
                yield return In<ControllerMenu>(game);
                yield return Frames(2);
                Assert.False(ActiveButtons(game)[0]);
                Assert.Equal(1, Get<int>(State(game), "menuLoop"));
                yield return Stick(0, false);                 // skips the first item to Back
                Assert.Equal(2, Get<int>(State(game), "menuLoop"));
                yield return Stick(0, true);
                yield return Press(0, A);
                yield return In<AttractState>(game);
                Assert.Equal(ControllerMode.ONE_CONTROLLER, GlobalVars.getControllerMode());

                int[] colours = { X, Y, A, B };
                for (int player = 0; player < 3; player++)
                {
                    yield return Join(game, 0, colours[player], player);
                    Assert.Equal(player + 1, game.numActivePLayers);
                }
                yield return Join(game, 0, B, 3);
                yield return In<StartConditionState>(game);

                // the custom layout moves the colours
                GlobalVars.isCustomController = true;
                for (int player = 0; player < 4; player++)
                    game.getPlayers()[player].setControllerMode();
                yield return Press(0, Y);
                yield return Press(0, B);
                Assert.Equal(new[] { 1, 1, 0, 0 }, game.getPlayers().Take(4).Select(p => p.getController().numTimesPressed()));
            }
        }

        /// <summary>
        /// One-controller mode listens only to the pad that accepted it: X on pad 0 does nothing,
        /// and X on pad 1 joins player 0.
        /// </summary>
        [Fact]
        public void OnePadModeReadsThePadThatChoseIt()
        {
            Run(game => Script(game), pcBuild: false);

            static IEnumerable Script(Game1 game)
            {
                yield return Plug(2);
                yield return AtMainMenu(game);
                yield return Press(1, A);
                yield return In<ControllerMenu>(game);
                yield return Frames(2);
                yield return Stick(1, true);
                yield return Press(1, A);
                yield return In<AttractState>(game);
                Assert.Equal(ControllerMode.ONE_CONTROLLER, GlobalVars.getControllerMode());
                yield return Press(0, X);
                Assert.Equal(PlayerActive.INACTIVE, game.getPlayers()[0].getPlayerState());
                yield return Join(game, 1, X, 0);
            }
        }

        /// <summary>
        /// With four pads, every mega controller menu item is active, and its first item gives
        /// MEGA_MODE_4. Pad p joins player 2p with X and player 2p + 1 with B, eight players in
        /// all. One press ends the round for all of them and rumbles each of the four pads.
        /// </summary>
        [Fact]
        public void EpicBrawlTwoPlayersPerPadOnFourPads()
        {
            Run(game => Script(game), pcBuild: false, paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return Plug(4);
                yield return AtMainMenu(game);
                Assert.True(ActiveButtons(game)[1]);
                yield return Stick(0, true);
                yield return Press(0, A);
                yield return In<MegaControllerMenu>(game);
                yield return Frames(2);
                Assert.Equal(new[] { true, true, true }, ActiveButtons(game));
                yield return Press(0, A);
                yield return In<AttractState>(game);
                Assert.Equal(ControllerMode.MEGA_MODE_4, GlobalVars.getControllerMode());
                NextConditions(game, new EveryoneLoseIfbutton());

                for (int pad = 0; pad < 4; pad++)
                {
                    yield return Join(game, pad, X, 2 * pad);
                    yield return Join(game, pad, B, 2 * pad + 1);
                }
                yield return In<RunCrazyCond>(game);
                yield return Frames(2);
                yield return Press(3, B);
                Assert.All(game.getPlayers(), p => Assert.Equal(PlayerActive.DIEING, p.getPlayerState()));
                Assert.Equal(4, Rumble.Count);
            }
        }

        /// <summary>
        /// With two pads, the mega controller menu opens on item 1, the four-per-pad option, with
        /// item 0 inactive. The pad that accepts takes players 0 to 3 by colour. A press on the
        /// other pad records 2 in activeControllers[0], and that pad then joins players 4 to 7. The
        /// losing press rumbles both pads.
        /// </summary>
        [Fact]
        public void EpicBrawlFourPlayersPerPadOnTheAcceptingAndTheSecondPad()
        {
            Run(game => Script(game), pcBuild: false, paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return Plug(2);
                yield return AtMainMenu(game);
                yield return Stick(1, true);
                yield return Press(1, A);
                yield return In<MegaControllerMenu>(game);
                yield return Frames(2);
                Assert.Equal(new[] { false, true, true }, ActiveButtons(game));
                Assert.Equal(1, Get<int>(State(game), "menuLoop"));
                Assert.StartsWith("4 players per controller", Get<string>(Get<MenuControllerFont>(game.getStateInfo().GetSpriteManager(), "controllerText"), "text"));
                yield return Press(1, A);
                yield return In<AttractState>(game);
                Assert.Equal(ControllerMode.MEGA_MODE, GlobalVars.getControllerMode());
                NextConditions(game, new EveryoneLoseIfbutton());

                int[] colours = { X, Y, A, B };
                for (int player = 0; player < 4; player++)
                    yield return Join(game, 1, colours[player], player);
                Assert.Equal(4, game.numActivePLayers);
                yield return Press(0, X);                     // the second pad takes players 5 - 8
                Assert.Equal(2, GlobalVars.activeControllers[0]);
                for (int player = 4; player < 8; player++)
                    yield return Join(game, 0, colours[player - 4], player);
                yield return In<RunCrazyCond>(game);
                yield return Frames(2);
                yield return Press(0, Y);
                Assert.All(game.getPlayers(), p => Assert.Equal(PlayerActive.DIEING, p.getPlayerState()));
                Assert.Equal(2, Rumble.Count);
            }
        }
    }
}
