/*
 * Runs each end condition in the RunCrazyCond state of a live game, with players 0 to 3 alive and
 * 4 to 7 inactive. It taps or holds the number keys as player buttons and checks which players end
 * up winning, dying or untouched. Each condition's random parameters (press counts, hold seconds,
 * player positions) are read from its private fields after init, so the scripts adapt to whatever
 * was drawn. Outcome turns the condition's winLoseNum into the state a decided player reaches: 0
 * gives WIN, anything else DIEING. Scripts begin at the main menu, skipping the boot screens.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using BUTTON.Conditions;
using BUTTON.Conditions.EndCondition;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;

namespace BUTTON.Tests
{
    /// <summary>End conditions run in the crazy phase (RunCrazyCond) with four players who joined.</summary>
    public class EndConditionTests
    {
        /// <summary>
        /// Index i is player i's button; index 4 belongs to a player who never joins, so its
        /// presses check that inactive players are ignored.
        /// </summary>
        static readonly Keys[] Buttons = { Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5 };

        /// <summary>
        /// Puts four players in, makes the given condition current, initialises it and restarts the
        /// state machine in RunCrazyCond. init runs before the state starts, so its drawn values
        /// exist when the script reads them, and two frames let the state settle before any press.
        /// </summary>
        static IEnumerable CrazyPhase(Game1 game, Condition end)
        {
            for (int i = 0; i < 8; i++)
                game.getPlayers()[i].setPlayerState(i < 4 ? PlayerActive.ALIVE : PlayerActive.INACTIVE);
            game.numActivePLayers = 4;
            Set(game.getStateInfo().getConditionManger(), "currentCondition", end);
            end.init();
            StartAt(game, new RunCrazyCond(game.getStateInfo(), game.getStateInfo().GetSpriteManager()));
            yield return In<RunCrazyCond>(game);
            yield return Frames(2);
        }

        /// <summary>
        /// Each tap waits until the game has seen both key down and key up, so consecutive presses
        /// count separately.
        /// </summary>
        static IEnumerable Presses(int player, int times)
        {
            for (int i = 0; i < times; i++)
                yield return Tap(Buttons[player]);
        }

        static PlayerActive StateOf(Game1 game, int player)
        {
            return game.getPlayers()[player].getPlayerState();
        }

        static PlayerActive Outcome(Condition end)
        {
            return Get<int>(end, "winLoseNum") == 0 ? PlayerActive.WIN : PlayerActive.DIEING;
        }

        [Fact]
        public void PressCountsDecideWhenTheyMatch()
        {
            // A longer timeout than the default, since these conditions need many taps of several
            // frames each.
            Run(game => Script(game), timeoutSeconds: 180);

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);

                // first player to press N times
                GenFirstMutliPress first = new GenFirstMutliPress();
                yield return CrazyPhase(game, first);
                int n = Get<int>(first, "buttonPresses");
                // Player 1 stops one press short, and player 4's N presses must not count because
                // that player is inactive.
                yield return Presses(1, n - 1);
                yield return Presses(4, n);                   // a player who has not joined
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 1));
                Assert.Equal(PlayerActive.INACTIVE, StateOf(game, 4));
                yield return Presses(0, n);
                Assert.Equal(Outcome(first), StateOf(game, 0));
                // getEndRoundIn is 1 once the first player reaches N; player 1 reaching N
                // afterwards leaves that player alive.
                Assert.Equal(1, first.getEndRoundIn());
                yield return Presses(1, 1);                   // N as well, but second
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 1));

                // any player who presses N times
                MultiButtonPress any = new MultiButtonPress();
                yield return CrazyPhase(game, any);
                n = Get<int>(any, "numPresses");
                // Any player can qualify: player 2 reaching N is decided while player 3, one press
                // short, stays alive.
                yield return Presses(2, n);
                yield return Presses(3, n - 1);
                Assert.Equal(Outcome(any), StateOf(game, 2));
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 3));

                // exactly N times wins, one more loses it again
                GenExactPress exact = new GenExactPress();
                yield return CrazyPhase(game, exact);
                n = Get<int>(exact, "buttonPresses");
                // Reaching exactly N gives WIN whatever winLoseNum holds, and one more press turns
                // that player to DIEING.
                yield return Presses(0, n);
                Assert.Equal(PlayerActive.WIN, StateOf(game, 0));
                yield return Presses(0, 1);
                Assert.Equal(PlayerActive.DIEING, StateOf(game, 0));
                // The round ends only once every joined player is out: with player 0 dying it
                // waits until players 1 to 3 are marked DEAD and a frame passes.
                Assert.NotEqual(1, exact.getEndRoundIn());    // players who never joined are not out
                for (int i = 1; i < 4; i++)
                    game.getPlayers()[i].setPlayerState(PlayerActive.DEAD);
                yield return Frames(1);
                Assert.Equal(1, exact.getEndRoundIn());       // everyone who joined is out

                // the words come one at a time, the rule is the count
                OneAtATime words = new OneAtATime();
                yield return CrazyPhase(game, words);
                // The message starts at the first word and advances over time; backdating time
                // makes the next frame advance at once, and three frames later the third word
                // shows.
                Assert.Equal("Any", words.getScreenMessage());
                yield return (Func<bool>)(() => words.getScreenMessage() == "player");
                Set(words, "time", DateTime.Now.AddSeconds(-1.1));   // a frame that comes late
                yield return Frames(3);
                Assert.Equal("whose", words.getScreenMessage());
                // numPresses and winLoseNum are public on OneAtATime, so they are read directly
                // instead of by reflection.
                yield return Presses(1, words.numPresses);
                Assert.Equal(words.winLoseNum == 0 ? PlayerActive.WIN : PlayerActive.DIEING, StateOf(game, 1));
            }
        }

        [Fact]
        public void HoldTimesDecideAfterTheirSeconds()
        {
            Run(game => Script(game), timeoutSeconds: 120);

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);

                // first player whose button is held H seconds
                GenHoldButton first = new GenHoldButton();
                yield return CrazyPhase(game, first);
                // Player 2 (D3) and player 0 (D1) press together, and player 1 (D2) 0.2 s later.
                // Player 2 lets go 1.3 s before reaching H, so player 0 is the first to hold H
                // seconds and player 1 only reaches it second.
                int seconds = Get<int>(first, "buttonHeld");
                Key(Keys.D3, true);
                Key(Keys.D1, true);
                yield return 0.2;
                Key(Keys.D2, true);
                yield return seconds - 1.5;
                Key(Keys.D3, false);                         // let go too early
                yield return (Func<bool>)(() => StateOf(game, 0) != PlayerActive.ALIVE);
                Assert.Equal(Outcome(first), StateOf(game, 0));
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 2));
                yield return 0.5;                             // the second one to reach H is not first
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 1));
                // Releasing every held key before the next condition keeps them from counting in
                // it.
                Key(Keys.D1, false);
                Key(Keys.D2, false);
                yield return Frames(3);

                // any player whose button is held H seconds
                GenAnyHoldButtonTime any = new GenAnyHoldButtonTime();
                yield return CrazyPhase(game, any);
                seconds = Get<int>(any, "buttonHeld");
                // Players 1 and 3 hold together: both reach H and both are decided, while player
                // 0, who never pressed, stays alive.
                Key(Keys.D2, true);
                Key(Keys.D4, true);
                yield return (Func<bool>)(() => StateOf(game, 1) != PlayerActive.ALIVE);
                yield return Frames(2);
                Assert.Equal(Outcome(any), StateOf(game, 1));
                Assert.Equal(Outcome(any), StateOf(game, 3));
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 0));
                Key(Keys.D2, false);
                Key(Keys.D4, false);
                yield return Frames(3);
            }
        }

        [Fact]
        public void PressOrderAndTimingDecideTheFirstPressConditions()
        {
            Run(game => Script(game), timeoutSeconds: 120);

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);

                // any player whose button is pressed
                GenAnyButton any = new GenAnyButton();
                yield return CrazyPhase(game, any);
                // Player 4's press comes first but is ignored, so player 2 is the one decided.
                yield return Presses(4, 1);
                yield return Presses(2, 1);
                Assert.Equal(Outcome(any), StateOf(game, 2));
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 0));
                Assert.Equal(PlayerActive.INACTIVE, StateOf(game, 4));

                // the N-th player to press
                GenWinLoseButton nth = new GenWinLoseButton();
                yield return CrazyPhase(game, nth);
                // playerNum indexes NUMBERED_WORDS for the message. Players press in order 0 to 3,
                // so the player whose index equals playerNum is the decided one.
                int order = Get<int>(nth, "playerNum");
                Assert.StartsWith(GlobalVars.NUMBERED_WORDS[order] + " player whose button is pressed", nth.getScreenMessage());
                for (int p = 0; p < 4; p++)
                    yield return Presses(p, 1);
                for (int p = 0; p < 4; p++)
                    Assert.Equal(p == order ? Outcome(nth) : PlayerActive.ALIVE, StateOf(game, p));

                // everyone but the N-th player to press
                GenAllWinLoseMinus1 allBut = new GenAllWinLoseMinus1();
                yield return CrazyPhase(game, allBut);
                int skipped = Get<int>(allBut, "playerButtNum");
                // Players press from 3 downward and stop at 3 - skipped, who is the presser at
                // position skipped counting from 0. That player is spared, and every other joined
                // player gets the outcome, including those who never pressed.
                for (int p = 3; p >= 3 - skipped; p--)
                    yield return Presses(p, 1);
                for (int p = 0; p < 4; p++)
                    Assert.Equal(p == 3 - skipped ? PlayerActive.ALIVE : Outcome(allBut), StateOf(game, p));

                // pressed when the count reaches 0
                PressNow now = new PressNow();
                yield return CrazyPhase(game, now);
                // Setting countDown to 2 sets the count directly. Player 0 pressing before it ends
                // stays alive, and player 1 pressing once "Now!" shows wins.
                now.countDown = 2;
                yield return Presses(0, 1);                   // too early
                yield return (Func<bool>)(() => now.getScreenMessage() == "Now!");
                yield return Presses(1, 1);
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 0));
                Assert.Equal(PlayerActive.WIN, StateOf(game, 1));

                // the same as last time: the last end condition's rule again
                ConditionManager manager = game.getStateInfo().getConditionManger();
                // EveryoneLoseIfbutton is queued and initialised as the last end condition, then
                // SameAsLastTime becomes current. It shows its own message but applies the
                // previous rule, so one press by player 3 sets all four to DIEING.
                NextConditions(game, new EveryoneLoseIfbutton(), new SameAsLastTime());
                manager.nextCondition();
                manager.getCondition().init();
                manager.nextCondition();
                yield return CrazyPhase(game, manager.getCondition());
                Assert.Equal("Win/loss condition is the same as it was last round", ScreenText(game));
                yield return Presses(3, 1);
                for (int p = 0; p < 4; p++)
                    Assert.Equal(PlayerActive.DIEING, StateOf(game, p));
            }
        }

        [Fact]
        public void SequenceRoundEliminatesStepByStep()
        {
            Run(game => Script(game), timeoutSeconds: 120);

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);
                Sequence1 sequence = new Sequence1();
                yield return CrazyPhase(game, sequence);

                // tap rapidly: players 1 and 3 do, 2 and 4 are too slow
                Assert.Equal("Tap your button rapidly", ScreenText(game));
                // Waits until the first frame has recorded tap times; backdating player 1's last
                // tap by 1.5 s then puts that player out at once.
                yield return (Func<bool>)(() => !Get<bool>(sequence, "firstTime"));
                Get<DateTime[]>(sequence, "prevTimes")[1] = DateTime.Now.AddSeconds(-1.5);
                yield return Frames(2);
                Assert.NotEqual(PlayerActive.ALIVE, StateOf(game, 1));    // 1.5 s since the last tap is out at once
                // Players 0 and 2 (D1 and D3) tap every eight frames until the step ends; player 3
                // never taps and is put out as well.
                while (sequence.getScreenMessage() == "Tap your button rapidly")
                {
                    Key(Keys.D1, true);
                    Key(Keys.D3, true);
                    yield return Frames(4);
                    Key(Keys.D1, false);
                    Key(Keys.D3, false);
                    yield return Frames(4);
                }
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 0));
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 2));
                Assert.NotEqual(PlayerActive.ALIVE, StateOf(game, 1));
                Assert.NotEqual(PlayerActive.ALIVE, StateOf(game, 3));

                // stop: player 3 presses anyway
                Assert.Equal("Stop, don't press your button!", sequence.getScreenMessage());
                // Two seconds into the stop step, player 2's press makes that player DIEING.
                yield return 2.0;
                yield return Presses(2, 1);
                Assert.Equal(PlayerActive.DIEING, StateOf(game, 2));

                // hold, then the first to press N times wins
                yield return (Func<bool>)(() => sequence.getScreenMessage() == "Now hold your button");
                // Player 0 holds D1 through the hold step and stays alive, releasing only once the
                // press-N step shows.
                Key(Keys.D1, true);
                yield return (Func<bool>)(() => sequence.getScreenMessage().StartsWith("First player whose button is pressed"));
                Key(Keys.D1, false);
                Assert.Equal(PlayerActive.ALIVE, StateOf(game, 0));
                yield return 1.2;                             // presses count from the start, they are checked after a second
                // Taps stop as soon as player 0 wins, so the controller's count must equal N
                // exactly, as checked below.
                int n = Get<int>(sequence, "numPresses");
                for (int i = 0; i < n + 2 && StateOf(game, 0) == PlayerActive.ALIVE; i++)
                    yield return Tap(Keys.D1);
                Assert.Equal(PlayerActive.WIN, StateOf(game, 0));
                Assert.Equal(n, game.getPlayers()[0].getController().numTimesPressed());

                // Winning ends the round in VictoryState, which shows the round-over text, gives
                // player 0 one win in a row, adds one VictoryRainbow sprite and later shows "gg".
                yield return In<VictoryState>(game);
                yield return Frames(2);
                Assert.Equal("Sequence round over", ScreenText(game));
                Assert.Equal(1, game.getPlayers()[0].getWinsInARow());
                Assert.Single(Get<System.Collections.Generic.List<BUTTON.Graphics.SpriteAnimation>>(game.getStateInfo().GetSpriteManager(), "spriteList"),
                    s => s is BUTTON.Graphics.VictoryRainbow);
                yield return (Func<bool>)(() => ScreenText(game) == "gg");
            }
        }
    }
}
