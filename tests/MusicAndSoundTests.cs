/*
 * Checks that music themes and sound effects follow the game's state, reading the managers' fields
 * by name. The music test starts at the main menu and checks that a cue gets replaced after enough
 * time. It then sets round numbers and phases directly and compares the theme names, and finally
 * exercises strong mute. The sound test plays effects through the static SoundManager and looks
 * for them in MonoGame's pool of playing instances. It also checks that player sounds are queued
 * only for joined players and not after the sound setting is set to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;

namespace BUTTON.Tests
{
    public class MusicAndSoundTests
    {
        static string Theme(Game1 game)
        {
            return Get<string>(game.musicManager, "currentTheme");
        }

        /// <summary>
        /// The cue now playing is the element of the cue array at the current-cue index.
        /// </summary>
        static Cue Playing(Game1 game)
        {
            return Get<Cue[]>(game.musicManager, "cues")[Get<int>(game.musicManager, "currentCue")];
        }

        [Fact]
        public void MusicThemesFollowTheRoundsAndTheirPhases()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);
                MusicManager music = game.musicManager;
                Assert.Equal("Normal Wait", Theme(game));
                Assert.True(Playing(game).IsPlaying);
                // a cue is played again when its time is up
                Cue first = Playing(game);
                yield return 7.5;
                // After 7.5 seconds a different Cue object sits at the current index, so the cue
                // was replaced rather than left running.
                Assert.NotSame(first, Playing(game));
                Assert.True(Playing(game).IsPlaying);

                // Each round is paired with the theme at the same position. Rounds 1 and 2 expect
                // the normal theme, 3 and 4 slumber, 6 crazy, and 9 normal again.
                string[] expected = { "Normal Wait", "Normal Wait", "Slumber Wait", "Slumber Wait", "Crazy Wait", "Normal Wait" };
                int[] rounds = { 1, 2, 3, 4, 6, 9 };
                for (int i = 0; i < rounds.Length; i++)
                {
                    GlobalVars.setCurrentRoundNum(rounds[i]);
                    music.StartWaitMusic();
                    Assert.Equal(expected[i], Theme(game));
                }
                // Round 9 is still set, so the switch gives the normal run theme. Slow motion then
                // adds a " Slow" suffix to both the wait and run names for round 3.
                music.SwitchToCrazy();
                Assert.Equal("Normal Run", Theme(game));
                GlobalVars.setCurrentRoundNum(3);
                music.StartWaitMusic();
                music.SetSlowMo(true);
                Assert.Equal("Slumber Wait Slow", Theme(game));
                music.SwitchToCrazy();
                Assert.Equal("Slumber Run Slow", Theme(game));
                Assert.True(Playing(game).IsPlaying);

                music.PlayDancy();
                Assert.True(Get<Cue>(music, "dancy").IsPlaying);
                music.PlayCredits();
                Assert.Equal("Credits", Theme(game));

                // Strong mute disposes the current cue, and a restart while it is set leaves the
                // new cue stopped. Only after clearing it does a restart play again.
                music.SetMuteStrong(true);
                Assert.True(Playing(game).IsDisposed);
                music.RestartMusicManager();
                Assert.False(Playing(game).IsPlaying);
                music.SetMuteStrong(false);
                music.RestartMusicManager();
                Assert.True(Playing(game).IsPlaying);
            }
        }

        /// <summary>
        /// Reads MonoGame's internal static list of playing sound instances by reflection. This
        /// depends on the type and field names in the loaded MonoGame assembly.
        /// </summary>
        static IList PlayingInstances()
        {
            return GetStatic<IList>(typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool"), "_playingInstances");
        }

        /// <summary>
        /// An effect counts as playing if any pooled instance holds a reference to that same
        /// SoundEffect and reports SoundState.Playing.
        /// </summary>
        static bool IsPlaying(SoundEffect effect)
        {
            foreach (SoundEffectInstance instance in PlayingInstances())
                if (Get<SoundEffect>(instance, "_effect") == effect && instance.State == SoundState.Playing)
                    return true;
            return false;
        }

        static SoundEffect Effect(string field, int index)
        {
            return GetStatic<SoundEffect[]>(typeof(SoundManager), field)[index];
        }

        /// <summary>
        /// Reads one player's list of queued sound instances from the single SoundManager
        /// component. Single throws if there is not exactly one.
        /// </summary>
        static List<KeyValuePair<SfxType, SoundEffectInstance>> PlayerSounds(Game1 game, int player)
        {
            SoundManager sounds = game.Components.OfType<SoundManager>().Single();
            return Get<List<KeyValuePair<SfxType, SoundEffectInstance>>[]>(sounds, "activePlayerSounds")[player];
        }

        [Fact]
        public void SoundsPlayForTheirEventsUnlessMuted()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);
                // The enum members land on array slots: COUNTDOWN2 is countdowns[2] and JINGLE5 is
                // jingles[5], but BUTTON3 is pressSounds[2].
                SoundManager.PlaySound(SfxType.COUNTDOWN2, 1f);
                Assert.True(IsPlaying(Effect("countdowns", 2)));
                SoundManager.PlaySound(SfxType.JINGLE5, 1f);
                Assert.True(IsPlaying(Effect("jingles", 5)));
                SoundManager.PlaySound(SfxType.BUTTON3, 1f);
                Assert.True(IsPlaying(Effect("pressSounds", 2)));

                // a player who has not joined makes no sound; one who has, does
                Player player = game.getPlayers()[1];
                yield return Tap(Keys.D2);
                Assert.Empty(PlayerSounds(game, 1));
                player.setPlayerState(PlayerActive.ALIVE);
                yield return Tap(Keys.D2);
                Assert.Contains(PlayerSounds(game, 1), s => s.Key == SfxType.DOWN);
                // a release after a hold of a second or more
                Key(Keys.D2, true);
                yield return 1.5;
                Key(Keys.D2, false);
                // The UP sound is waited for with a predicate rather than checked after a fixed
                // delay.
                yield return (Func<bool>)(() => PlayerSounds(game, 1).Any(s => s.Key == SfxType.UP));

                player.setPlayerState(PlayerActive.DIEING);
                yield return Frames(2);
                Assert.Contains(PlayerSounds(game, 1), s => s.Key == SfxType.LOSE);
                game.getPlayers()[2].setPlayerState(PlayerActive.WIN);
                yield return Frames(2);
                Assert.Contains(PlayerSounds(game, 2), s => s.Key == SfxType.WIN);

                // With the sound setting at 0, neither the static play call nor a player's win
                // leaves anything playing. The setting is put back to 1 at the end.
                game.getSettings().SetSound(0);
                SoundManager.PlaySound(SfxType.JINGLE1, 1f);
                Assert.False(IsPlaying(Effect("jingles", 1)));
                game.getPlayers()[3].setPlayerState(PlayerActive.WIN);
                yield return Frames(2);
                Assert.DoesNotContain(PlayerSounds(game, 3), s => s.Value.State == SoundState.Playing);
                game.getSettings().SetSound(1);
            }
        }
    }
}
