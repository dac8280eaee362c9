/*
 * Plays game sound effects. The constructor loads every clip. The static PlaySound(SfxType) fires
 * one-shot countdown, jingle, button and round-end sounds. Each Update first drops finished
 * per-player instances, then starts lose, win, press and release sounds from player state changes
 * and button edges. Instances are kept per player so later checks can hold back win, press and
 * release sounds while a lose sound plays, and press and release sounds while a win sound plays.
 * The static mute flags, the slow-motion pitch and the CORRECTION volume offset are shared by all
 * callers and apply in both private PlaySound overloads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.Collections.Generic;

namespace BUTTON
{
    class SoundManager : GameComponent
    {
        #region Globals

        public static float MENU_BUTTON_VOLUME = 1f;
        /// <summary>
        /// The two mute flags are checked with OR, so clearing one still leaves sound muted while
        /// the other is set.
        /// </summary>
        private static bool mutedWeak = false;
        private static bool mutedStrong = false;
        /// <summary>
        /// While set, each newly started sound gets pitch -0.5, half an octave down on XNA's -1 to
        /// 1 pitch scale.
        /// </summary>
        private static bool slowMo = false;

        /// <summary>
        /// Read each Update for every player's current and previous state and their controller.
        /// </summary>
        private Game1 game;
        /// <summary>
        /// DownButtonSounds indexes this by player number, and slots 4–7 load the same asset names
        /// as slots 0–3. The static arrays are filled only in the constructor, so
        /// PlaySound(SfxType) needs an instance to have been built first.
        /// </summary>
        private static SoundEffect[] pressSounds; // 0,1,2,3 = button 1,2,3,4 on controller 1; 4,5,6,7 = buttons 1,2,3,4 on controller 2
        /// <summary>
        /// The release, win and lose arrays use the same eight-slot, per-player layout as
        /// pressSounds; the lose slots hold the thunder clips.
        /// </summary>
        private SoundEffect[] releaseSounds;
        private SoundEffect[] winSounds;
        private SoundEffect[] loseSounds;
        // Countdown sounds are 4-3-2-1-GO
        private static SoundEffect[] countdowns;
        private static SoundEffect symbolCrash1;
        /// <summary>
        /// Played for SfxType.ROUND_END.
        /// </summary>
        private static SoundEffect symbolCrash2;
        // 0= awesome, 1=awesome_kidding 2=bad, 3=good, 4=maybe_good_no, 5=maybe_good_yes, 6=odd
        private static SoundEffect[] jingles;

        /// <summary>
        /// Each entry tags an instance with LOSE, WIN, DOWN or UP so isSoundTypePlaying can test a
        /// category. Stopped entries are pruned at the start of each Update.
        /// </summary>
        private List<KeyValuePair<SfxType, SoundEffectInstance>>[] activePlayerSounds; // All sfx per player not yet finished
        /// <summary>
        /// Per player, holds whether last frame's hold time reached the threshold. A release sound
        /// plays only when this was true, so a tap shorter than the threshold makes no release
        /// sound.
        /// </summary>
        private bool[] playUpSound;

        /// <summary>
        /// Added to every requested volume before playback, and a negative sum is clamped to 0. At
        /// -0.0 it changes nothing; at -0.3 a request of 1.0 plays at 0.7.
        /// </summary>
        public static float CORRECTION = (float)-0.0;

        #endregion

        /// <summary>
        /// Allocates one empty instance list and a false release flag per player, applies the
        /// default sound setting, then loads all clips. Every construction reassigns the static
        /// arrays.
        /// </summary>
        public SoundManager(Game1 game)
            : base(game)
        {
            this.game = game;
            activePlayerSounds = new List<KeyValuePair<SfxType, SoundEffectInstance>>[GlobalVars.MAX_PLAYERS];
            playUpSound = new bool[GlobalVars.MAX_PLAYERS];

            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                activePlayerSounds[i] = new List<KeyValuePair<SfxType, SoundEffectInstance>>();
                playUpSound[i] = false;
            }

            // A SOUND_SETTING_DEFAULT of 0 starts with the strong mute set; any other value clears
            // it.
            if (GlobalVars.SOUND_SETTING_DEFAULT == 0)
                SetMuteStrong(true);
            else
                SetMuteStrong(false);

            countdowns = new SoundEffect[5];
            countdowns[0] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Countdown\\countdown0");
            countdowns[1] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Countdown\\countdown1");
            countdowns[2] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Countdown\\countdown2");
            countdowns[3] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Countdown\\countdown3");
            countdowns[4] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Countdown\\countdown4");

            symbolCrash1 = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\symbol_crash1");
            symbolCrash2 = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\symbol_crash2");

            jingles = new SoundEffect[7];
            jingles[0] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\awesome");
            jingles[1] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\awesome_kidding");
            jingles[2] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\bad");
            jingles[3] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\good");
            jingles[4] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\maybe_good_no");
            jingles[5] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\maybe_good_yes");
            jingles[6] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Results\\odd");

            // Slots 4–7 repeat the asset names of slots 0–3, so players 5–8 hear the same press
            // clips as players 1–4.
            pressSounds = new SoundEffect[8];
            pressSounds[0] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 1");
            pressSounds[1] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 2");
            pressSounds[2] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 3");
            pressSounds[3] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 4");
            pressSounds[4] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 1");
            pressSounds[5] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 2");
            pressSounds[6] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 3");
            pressSounds[7] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Press 4");

            releaseSounds = new SoundEffect[8];
            releaseSounds[0] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 1");
            releaseSounds[1] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 2");
            releaseSounds[2] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 3");
            releaseSounds[3] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 4");
            releaseSounds[4] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 1");
            releaseSounds[5] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 2");
            releaseSounds[6] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 3");
            releaseSounds[7] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Release 4");

            winSounds = new SoundEffect[8];
            winSounds[0] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 1");
            winSounds[1] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 2");
            winSounds[2] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 3");
            winSounds[3] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 4");
            winSounds[4] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 1");
            winSounds[5] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 2");
            winSounds[6] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 3");
            winSounds[7] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Presses\\Win 4");

            loseSounds = new SoundEffect[8];
            loseSounds[0] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 1");
            loseSounds[1] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 2");
            loseSounds[2] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 3");
            loseSounds[3] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 4");
            loseSounds[4] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 1");
            loseSounds[5] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 2");
            loseSounds[6] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 3");
            loseSounds[7] = game.Content.Load<SoundEffect>("Audio\\Sfx\\Thunder\\Thunder 4");
        }

        /// <summary>
        /// Maps a sound type to a preloaded clip and fires it through the clip overload, which
        /// applies mute, volume correction and slow motion. The clip isn't tracked in
        /// activePlayerSounds, so it never blocks per-player sounds. WIN, LOSE, UP, DOWN and
        /// THUNDER fall to the default branch and play nothing.
        /// </summary>
        public static void PlaySound(SfxType type, float volume)
        {
            switch (type)
            {
                case SfxType.BUTTON1:
                    PlaySound(pressSounds[0], volume);
                    break;
                case SfxType.BUTTON2:
                    PlaySound(pressSounds[1], volume);
                    break;
                case SfxType.BUTTON3:
                    PlaySound(pressSounds[2], volume);
                    break;
                case SfxType.BUTTON4:
                    PlaySound(pressSounds[3], volume);
                    break;
                case SfxType.COUNTDOWN0:
                    PlaySound(countdowns[0], volume);
                    break;
                case SfxType.COUNTDOWN1:
                    PlaySound(countdowns[1], volume);
                    break;
                case SfxType.COUNTDOWN2:
                    PlaySound(countdowns[2], volume);
                    break;
                case SfxType.COUNTDOWN3:
                    PlaySound(countdowns[3], volume);
                    break;
                case SfxType.COUNTDOWN4:
                    PlaySound(countdowns[4], volume);
                    break;
                case SfxType.JINGLE0:
                    PlaySound(jingles[0], volume);
                    break;
                case SfxType.JINGLE1:
                    PlaySound(jingles[1], volume);
                    break;
                case SfxType.JINGLE2:
                    PlaySound(jingles[2], volume);
                    break;
                case SfxType.JINGLE3:
                    PlaySound(jingles[3], volume);
                    break;
                case SfxType.JINGLE4:
                    PlaySound(jingles[4], volume);
                    break;
                case SfxType.JINGLE5:
                    PlaySound(jingles[5], volume);
                    break;
                case SfxType.JINGLE6:
                    PlaySound(jingles[6], volume);
                    break;
                case SfxType.ROUND_END:
                    PlaySound(symbolCrash2, volume);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pruning runs before new instances are added, so the per-player lists hold only this
        /// frame's additions plus sounds still unfinished.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            CleanUpPlayedSfx();
            DownButtonSounds();
        }

        /// <summary>
        /// Walks each list backwards so RemoveAt doesn't shift entries not yet visited. For
        /// example, with entries 1 and 2 stopped in a three-entry list, index 2 goes first and then
        /// 1, leaving index 0 untouched.
        /// </summary>
        private void CleanUpPlayedSfx()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                for (int k = activePlayerSounds[i].Count - 1; k >= 0; k--)
                {
                    if (activePlayerSounds[i][k].Value.State == SoundState.Stopped)
                        activePlayerSounds[i].RemoveAt(k);
                }
            }
        }

        /// <summary>
        /// For each player the checks run in priority order: a lose sound may start; if no lose
        /// sound is playing, a win sound may start; if no win sound is playing either, press and
        /// release sounds may start and playUpSound is refreshed. While a lose or win sound plays,
        /// playUpSound keeps its old value.
        /// </summary>
        private void DownButtonSounds()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                // In two-controller mode the loop stops at index 4, so only players 0–3 are
                // processed.
                if (GlobalVars.getControllerMode() == ControllerMode.TWO_CONTROLLER)
                    if (i >= 4)
                        break;

                //LightningBolt
                if (game.getPlayers()[i].getPlayerState() == PlayerActive.DIEING && game.getPlayers()[i].getPreviousPlayerState() != PlayerActive.DIEING)
                {
                    // Comparing current and previous state starts the thunder only on the frame
                    // the player enters DIEING, not on every frame spent there. A separate
                    // instance is created so its State can be tested later.
                    SoundEffectInstance sound = loseSounds[i].CreateInstance();
                    activePlayerSounds[i].Add(new KeyValuePair<SfxType, SoundEffectInstance>(SfxType.LOSE, sound));
                    PlaySound(sound, 1.0f);
                }

                // On a DIEING frame the lose instance started above already counts as playing.
                // When sound is muted, though, Play is never called, the instance stays Stopped,
                // and this check doesn't block.
                if (!isSoundTypePlaying(i, SfxType.LOSE)) // Don't play over the Lose sounds
                {
                    //Win
                    if (game.getPlayers()[i].getPlayerState() == PlayerActive.WIN && game.getPlayers()[i].getPreviousPlayerState() != PlayerActive.WIN)
                    {
                        // Uses the same transition test as the lose sound, so the win clip plays
                        // once per entry into WIN.
                        SoundEffectInstance sound = winSounds[i].CreateInstance();
                        activePlayerSounds[i].Add(new KeyValuePair<SfxType, SoundEffectInstance>(SfxType.WIN, sound));
                        PlaySound(sound, 1.0f);
                    }

                    if (!isSoundTypePlaying(i, SfxType.WIN))
                    {

                        if (game.getPlayers()[i].getController().isButtonUpToDown() && game.getPlayers()[i].getPlayerState() != PlayerActive.INACTIVE)
                        {
                            // A press sound needs a fresh up-to-down edge and a current state
                            // other than INACTIVE, which also excludes SPECTATOR, its alias.
                            SoundEffectInstance sound = pressSounds[i].CreateInstance();
                            activePlayerSounds[i].Add(new KeyValuePair<SfxType, SoundEffectInstance>(SfxType.DOWN, sound));
                            PlaySound(sound, 1.0f);
                        }

                        // A release sound needs last frame's playUpSound, a down-to-up edge and a
                        // previous state other than INACTIVE. Unlike the press check, this one
                        // tests the previous state.
                        if (playUpSound[i] && game.getPlayers()[i].getController().isButtonDownToUp() && game.getPlayers()[i].getPreviousPlayerState() != PlayerActive.INACTIVE)
                        {
                            playUpSound[i] = false;
                            SoundEffectInstance sound = releaseSounds[i].CreateInstance();
                            activePlayerSounds[i].Add(new KeyValuePair<SfxType, SoundEffectInstance>(SfxType.UP, sound));
                            PlaySound(sound, 1.0f);
                        }

                        // The hold threshold is 2 in two-controller mode and 1 otherwise. For
                        // example, in two-controller mode a hold of 1 leaves the flag false, so
                        // releasing on the next frame makes no release sound.
                        if (GlobalVars.getControllerMode() == ControllerMode.TWO_CONTROLLER)
                            playUpSound[i] = game.getPlayers()[i].getController().howLongButtonHeldDown() >= 2 ? true : false;
                        else
                            playUpSound[i] = game.getPlayers()[i].getController().howLongButtonHeldDown() >= 1 ? true : false;

                    }
                }
            }
        }

        /// <summary>
        /// Fire-and-forget playback. It returns early if either mute flag is set and clamps volume
        /// plus CORRECTION at 0 from below. Pitch is -0.5 in slow motion and 0 otherwise, and pan
        /// stays centred. For example, a volume of 0.2 with a CORRECTION of -0.5 sums to -0.3 and
        /// plays at 0.
        /// </summary>
        private static void PlaySound(SoundEffect sound, float volume)
        {
            if (mutedWeak || mutedStrong)
                return;

            float volumeInRange = volume + CORRECTION;
            if (volumeInRange < 0)
                volumeInRange = 0;

            float pitchInRange = 0;
            if (slowMo)
                pitchInRange = (float)-0.5;

            sound.Play(volumeInRange, pitchInRange, 0);
        }

        /// <summary>
        /// Applies the same rules to a tracked instance. Pitch is written only in slow motion, so
        /// otherwise the new instance keeps its default. When muted, Play is skipped, the instance
        /// stays Stopped, and the next Update prunes it.
        /// </summary>
        private static void PlaySound(SoundEffectInstance sound, float volume)
        {
            if (mutedWeak || mutedStrong)
                return;

            float volumeInRange = volume + CORRECTION;
            if (volumeInRange < 0)
                volumeInRange = 0;

            sound.Volume = volumeInRange;
            if (slowMo)
                sound.Pitch = (float)-0.5;

            sound.Play();
        }

        /// <summary>
        /// Affects only sounds started afterwards, because pitch is set at play time; instances
        /// already playing keep their pitch.
        /// </summary>
        public static void SetSlowMo(bool setting)
        {
            slowMo = setting;
        }

        public static void SetMuteWeak(bool setting)
        {
            mutedWeak = setting;
        }

        public static void SetMuteStrong(bool setting)
        {
            mutedStrong = setting;
        }

        /// <summary>
        /// A linear scan of one player's list. It returns true only when an entry of this type is
        /// in the Playing state, so paused or stopped entries don't count.
        /// </summary>
        private bool isSoundTypePlaying(int playerNum, SfxType type)
        {
            for (int i = 0; i < activePlayerSounds[playerNum].Count; i++)
            {
                if (activePlayerSounds[playerNum][i].Key == type)
                {
                    if (activePlayerSounds[playerNum][i].Value.State == SoundState.Playing)
                        return true;
                }
            }

            return false;
        }
    }
}
