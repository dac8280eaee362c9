/*
 * Drives the running game through scripted rounds that start in the lobby. Each test hands Run a
 * static local iterator that yields steps: key taps, frame counts, waits for a state and
 * Func<bool> predicates. Between steps it asserts on screen text, player states, the global
 * environment info, music themes and private fields read or written by name through Get, GetStatic
 * and Set. NextConditions is given the round's condition objects before the players join, and the
 * texts asserted later follow from those conditions. The helpers below read the lobby counter, the
 * per-player sprite lists and the screen text for these checks.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using BUTTON.Conditions;
using BUTTON.Conditions.CountDown;
using BUTTON.Conditions.EndCondition;
using BUTTON.Conditions.PreCondition;
using BUTTON.Graphics;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;

namespace BUTTON.Tests
{
    public class RoundTests
    {
        /// <summary>
        /// Reads the text of the sprite manager's private attractCounter font, and returns an empty
        /// string when that field is null so that asserts compare text instead of throwing.
        /// </summary>
        static string LobbyText(Game1 game)
        {
            Fonts counter = Get<Fonts>(game.getStateInfo().GetSpriteManager(), "attractCounter");
            return counter == null ? "" : counter.getFullText();
        }

        /// <summary>
        /// Taps the first four number keys in turn; yielding this nested sequence lets a script
        /// join four players with one yield.
        /// </summary>
        static IEnumerable FourPlayersJoin()
        {
            foreach (Keys key in new[] { Keys.D1, Keys.D2, Keys.D3, Keys.D4 })
                yield return Tap(key);
        }

        /// <summary>
        /// Reads the private playerAnimList field, an array of sprite lists that the scripts index
        /// by player slot.
        /// </summary>
        static System.Collections.Generic.List<SpriteAnimation>[] PlayerSprites(Game1 game)
        {
            return Get<System.Collections.Generic.List<SpriteAnimation>[]>(game.getStateInfo().GetSpriteManager(), "playerAnimList");
        }

        /// <summary>
        /// Builds a predicate for a script to yield; it compares the whole screen text, so a
        /// partial match never counts.
        /// </summary>
        static Func<bool> Shows(Game1 game, string text)
        {
            return () => ScreenText(game) == text;
        }

        [Fact]
        public void LobbyAddsPlayersOnceAndStartReturnsToTheMenu()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return ToLobby(game);
                SpriteManager sprites = game.getStateInfo().GetSpriteManager();
                System.Collections.Generic.List<SpriteAnimation> screen = Get<System.Collections.Generic.List<SpriteAnimation>>(sprites, "spriteList");
                Assert.True(sprites.doesSpriteExist(typeof(PressStartFont), screen));
                // D3 joins the third player, slot 2 of getPlayers(); with one player in, the
                // counter asks for one more player instead of counting down.
                yield return Tap(Keys.D3);
                Assert.False(sprites.doesSpriteExist(typeof(PressStartFont), screen));
                Assert.Equal(1, game.numActivePLayers);
                Assert.Equal(PlayerActive.ALIVE, game.getPlayers()[2].getPlayerState());
                Assert.Equal("Waiting for 1 more player...", LobbyText(game));
                // A second tap of the same key must not add that player twice.
                yield return Tap(Keys.D3);
                Assert.Equal(1, game.numActivePLayers);
                yield return Tap(Keys.D5);                    // the fifth player has no place in this mode
                Assert.Equal(1, game.numActivePLayers);
                Assert.Equal(PlayerActive.INACTIVE, game.getPlayers()[4].getPlayerState());
                // Back with a single player still in the lobby leaves for MainMenu, and every
                // player returns to INACTIVE.
                yield return Tap(Keys.Back);
                yield return In<MainMenu>(game);
                Assert.All(game.getPlayers(), p => Assert.Equal(PlayerActive.INACTIVE, p.getPlayerState()));
            }
        }

        [Fact]
        public void TwoPlayersStartTheCountdownToARound()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return ToLobby(game);
                yield return Tap(Keys.D1);
                yield return Tap(Keys.D2);
                // Taken just after the second join, while the counter reads 7; the wait for 5 and
                // then for StartConditionState should take roughly seven seconds, which the 6 to 9
                // second range below allows for.
                DateTime start = DateTime.Now;
                Assert.Equal("Game auto starts in: 7", LobbyText(game));
                yield return Tap(Keys.Back);                  // too late to go back
                Assert.IsType<AttractState>(State(game));
                yield return (Func<bool>)(() => LobbyText(game) == "Game auto starts in: 5");
                yield return In<StartConditionState>(game);
                Assert.InRange((DateTime.Now - start).TotalSeconds, 6, 9);
                yield return Frames(2);
                Assert.Equal("Put down your controller", ScreenText(game));
            }
        }

        [Fact]
        public void ARoundRunsItsConditionsThenTheCrazyPhaseAndTheVictoryScreen()
        {
            Run(game => Script(game), timeoutSeconds: 150);

            static IEnumerable Script(Game1 game)
            {
                yield return ToLobby(game);
                // The step count of 3 is what the "Take 3 steps back" text checked later reflects.
                game.getSettings().SetNumSteps(3);
                // The screens below follow from these conditions: the steps back, the group hug, a
                // countdown ending in "Go!", and the loss on any button.
                NextConditions(game, new BackupCondition(), new GroupHug(), new NormalCountdown(), new EveryoneLoseIfbutton());
                yield return FourPlayersJoin();
                yield return In<StartConditionState>(game);  // four players start at once
                yield return Frames(2);
                Assert.Equal("Put down your controller", ScreenText(game));

                yield return In<RunConditionState>(game);
                yield return Frames(2);
                Assert.Equal("Take 3 steps back", ScreenText(game));   // no more than the settings' steps back
                // Moving the private startTime 61 seconds into the past makes the run state treat
                // its wait as over, so within five frames it shows the next text.
                Set(State(game), "startTime", DateTime.Now.AddSeconds(-61));   // updates stalled past a minute
                yield return Frames(5);
                Assert.Equal("Group hug!", ScreenText(game));
                yield return Shows(game, "3");
                yield return Shows(game, "Go!");

                yield return In<RunCrazyCond>(game);
                yield return Frames(2);
                Assert.Equal("Everybody loses if any button is pressed", ScreenText(game));
                Assert.Equal(EnviormentInfo.CRAZY, GlobalVars.getEvnInfo());
                Assert.Equal("Normal Run", Get<string>(game.musicManager, "currentTheme"));
                Assert.Equal(1, GlobalVars.getCurrentRoundNum());

                // Under EveryoneLoseIfbutton one press sets all four joined players to DIEING at
                // once and switches the environment to LIGHTNING.
                yield return Tap(Keys.D2);
                Assert.All(game.getPlayers().Take(4), p => Assert.Equal(PlayerActive.DIEING, p.getPlayerState()));
                Assert.Equal(EnviormentInfo.LIGHTNING, GlobalVars.getEvnInfo());
                Assert.Contains(PlayerSprites(game)[0], s => s is DeathLightning);
                SpriteAnimation lightning = Get<SpriteAnimation>(game.getStateInfo().GetSpriteManager().GetBGManager(), "lightning");
                // Each poll of the predicate records the lightning sprite's current frame texture
                // until the environment leaves LIGHTNING; the set keeps only distinct textures, so
                // its count is the number of frames that appeared.
                var shown = new System.Collections.Generic.HashSet<Microsoft.Xna.Framework.Graphics.Texture2D>();
                yield return (Func<bool>)(() =>
                {
                    shown.Add(Get<Microsoft.Xna.Framework.Graphics.Texture2D[]>(lightning, "frame")[lightning.getCurrentFrame()]);
                    return GlobalVars.getEvnInfo() != EnviormentInfo.LIGHTNING;
                });
                Assert.Equal(2, shown.Count);   // the lightning background flickers between its two frames
                // The victory screen is awaited only after the first player has gone from DIEING
                // to DEAD.
                yield return (Func<bool>)(() => game.getPlayers()[0].getPlayerState() == PlayerActive.DEAD);

                yield return In<VictoryState>(game);
                yield return Frames(2);
                Assert.Equal("Round over", ScreenText(game));
                Assert.Equal(EnviormentInfo.NORMAL, GlobalVars.getEvnInfo());
                yield return Shows(game, "Here's what happened:");
                yield return Shows(game, "Everyone lost if any button was pressed");

                // Back in the attract state, all players are reset, each of the four losers'
                // private lossesInArow reads 1, and the music is back on the wait theme.
                yield return In<AttractState>(game);
                Assert.All(game.getPlayers(), p => Assert.Equal(PlayerActive.INACTIVE, p.getPlayerState()));
                Assert.All(game.getPlayers().Take(4), p => Assert.Equal(1, Get<int>(p, "lossesInArow")));
                Assert.Equal("Normal Wait", Get<string>(game.musicManager, "currentTheme"));
            }
        }

        [Fact]
        public void SlowMoRoundSlowsSpritesSoundAndMusic()
        {
            Run(game => Script(game), timeoutSeconds: 150);

            static IEnumerable Script(Game1 game)
            {
                // Fetched before ToLobby and asserted on again after the round, so these checks
                // rely on it staying the same object for the whole run.
                SpriteManager sprites = game.getStateInfo().GetSpriteManager();
                yield return ToLobby(game);
                NextConditions(game, new SlowMo(), new SlowMoCount(), new EveryoneLoseIfbutton());
                yield return FourPlayersJoin();
                yield return Shows(game, "Slow-mo round");
                yield return Frames(2);
                Assert.True(sprites.isSlowMo);
                Assert.Equal("Normal Wait Slow", Get<string>(game.musicManager, "currentTheme"));
                // slowMo is a static field on SoundManager, so it is read through GetStatic and
                // not through an instance.
                Assert.True(GetStatic<bool>(typeof(SoundManager), "slowMo"));

                yield return In<RunCrazyCond>(game);
                yield return Frames(2);
                Assert.Equal("Normal Run Slow", Get<string>(game.musicManager, "currentTheme"));
                CharManager[] characters = PlayerSprites(game).Take(4)
                    .Select(list => list.OfType<CharManager>().Single()).ToArray();
                // 600 ms per frame during slow-mo against 200 ms after the round, a factor of
                // three that is undone once AttractState is reached.
                Assert.All(characters, c => Assert.Equal(600, c.getAnimMS()));
                // One tap ends the round through EveryoneLoseIfbutton; the same CharManager
                // objects gathered above are checked again after slow-mo is cleared.
                yield return Tap(Keys.D1);
                yield return In<AttractState>(game);
                Assert.False(sprites.isSlowMo);
                Assert.All(characters, c => Assert.Equal(200, c.getAnimMS()));
                Assert.False(GlobalVars.getIsSlowMoRound());
                Assert.Equal("Normal Wait", Get<string>(game.musicManager, "currentTheme"));
            }
        }

        [Fact]
        public void DanceyRoundPlaysTheDanceyCueAndCallsOutMoves()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return ToLobby(game);
                DanceyMode dancey = new DanceyMode();
                // The DanceyMode instance is kept so that the last predicate can match the screen
                // text against its POSSIBLE_MSGS.
                NextConditions(game, dancey, new ImmediateCount(), new EveryoneLoseIfbutton());
                yield return FourPlayersJoin();
                yield return In<RunConditionState>(game);
                yield return Frames(2);
                // The private dancy cue must already be playing two frames into the run state,
                // before the round's title text is awaited.
                Assert.True(Get<Microsoft.Xna.Framework.Audio.Cue>(game.musicManager, "dancy").IsPlaying);
                yield return Shows(game, "Dancy round!");
                yield return (Func<bool>)(() => dancey.POSSIBLE_MSGS.Contains(ScreenText(game)));
            }
        }
    }
}
