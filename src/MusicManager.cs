/*
 * Plays the game's background music from XACT sound banks by restarting cues by hand. Each start
 * method stops everything and names a theme. It then starts the stopwatch and plays that cue.
 * Update replays the theme whenever the stopwatch passes that theme's loop length from timings.
 * Themes come in Normal, Slumber and Crazy families with Wait, Run and Slow variants, and
 * StartWaitMusic moves to the next family every NUM_ROUND_FOR_SWITCH rounds. Init must run before
 * any play method, because it creates the banks and fills timings.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.Diagnostics;

namespace BUTTON {
    public class MusicManager : GameComponent {
        private Game1 game;

        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;

        Stopwatch clock;
        public static Random rand;

        /// <summary>
        /// Two slots, so a new loop can start while the previous cue, which is not stopped, still
        /// plays; Update alternates between them.
        /// </summary>
        private Cue[] cues;
        private int currentCue;
        private Cue dancy;

        private bool isStopped = true;

        private bool mutedWeak;
        private bool mutedStrong;

        private bool slowMo;

        /// <summary>
        /// Used as a key into both the sound bank and timings; any theme that becomes current needs
        /// a timings entry, or Update's lookup throws.
        /// </summary>
        private string currentTheme = "Normal Wait";
        /// <summary>
        /// Loop lengths in milliseconds, after which Update starts the theme again.
        /// </summary>
        private Dictionary<string, int> timings;

        public static float SLOWDOWN_MULTIPLIER = 1.415f;
        public static int NUM_ROUND_FOR_SWITCH = 3;

        public MusicManager(Game1 game)
            : base(game) {

            this.game = game;
            clock = new Stopwatch();
            cues = new Cue[2];
            timings = new Dictionary<string, int>();

        }

        public void Init() {

            audioEngine = new AudioEngine(@"Content\Audio\Music.xgs");
            waveBank = new WaveBank(audioEngine, @"Content\Audio\Music.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\Audio\Music.xsb");

            timings.Add("Normal Wait", 6956);
            timings.Add("Normal Run", 9275);

            timings.Add("Slumber Wait", 16000);
            timings.Add("Slumber Run", 6194);


            timings.Add("Crazy Wait", 21333);
            timings.Add("Crazy Run", 9143);

            timings.Add("Credits", 24000);

            // Slow lengths are scaled and then truncated: 6956 × 1.415 = 9842.74 becomes 9842.
            timings.Add("Normal Wait Slow", (int) (6956 * SLOWDOWN_MULTIPLIER));
            timings.Add("Normal Run Slow", (int)(9275 * SLOWDOWN_MULTIPLIER));

            timings.Add("Slumber Wait Slow", (int)(16000 * SLOWDOWN_MULTIPLIER));
            timings.Add("Slumber Run Slow", (int)(6194 * SLOWDOWN_MULTIPLIER));


            timings.Add("Crazy Wait Slow", (int)(21333 * SLOWDOWN_MULTIPLIER));
            timings.Add("Crazy Run Slow", (int)(9143 * SLOWDOWN_MULTIPLIER));


            rand = new Random(DateTime.Now.Millisecond);
        }

        public void RestartMusicManager()
        {
            // Already playing the normal wait theme, so it is left running rather than restarted.
            if (!isStopped && currentTheme.Equals("Normal Wait") )
            {
                return;
            }

            Stop();
            isStopped = false;
            currentTheme = "Normal Wait";
            // Stop has just reset the stopwatch, so it counts from zero for the new cue.
            clock.Start();
            currentCue = 0;
            cues[currentCue] = soundBank.GetCue(currentTheme);

            Play(cues[currentCue]);
        }
        
        public void StartWaitMusic() {
            Stop();
            isStopped = false;
            
           int round = GlobalVars.getCurrentRoundNum();

           // On rounds 3, 6, 9 and so on, the family moves Normal → Slumber → Crazy → Normal;
           // round 0 never switches.
           if (round > 0 && round % NUM_ROUND_FOR_SWITCH == 0)
           {
               if (currentTheme.StartsWith("Normal"))
               {
                   currentTheme = "Slumber Wait";
               }
               else if (currentTheme.StartsWith("Slumber"))
               {
                   currentTheme = "Crazy Wait";
               }
               else if (currentTheme.StartsWith("Crazy"))
               {
                   currentTheme = "Normal Wait";
               }
           }
           else
           {
               // On other rounds the family stays the same but returns to its wait cue, dropping
               // any Run or Slow suffix; Credits matches no prefix and is kept.
               if (currentTheme.StartsWith("Normal"))
               {
                   currentTheme = "Normal Wait";
               }
               else if (currentTheme.StartsWith("Slumber"))
               {
                   currentTheme = "Slumber Wait";
               }
               else if (currentTheme.StartsWith("Crazy"))
               {
                   currentTheme = "Crazy Wait";
               }

           }

            

            clock.Start();
            currentCue = 0;
            cues[currentCue] = soundBank.GetCue(currentTheme);

            Play(cues[currentCue]);
        }

        public void StartSlowmoMusic() {
            Stop();
            isStopped = false;

            // Keeps the family and moves to its slow wait cue, whose loop is 1.415 times longer.
            if (currentTheme.StartsWith("Normal"))
            {
                currentTheme = "Normal Wait Slow";
            }
            else if (currentTheme.StartsWith("Slumber"))
            {
                currentTheme = "Slumber Wait Slow";
            }
            else if (currentTheme.StartsWith("Crazy"))
            {
                currentTheme = "Crazy Wait Slow";
            }

            clock.Start();
            currentCue = 0;
            cues[currentCue] = soundBank.GetCue(currentTheme);

            Play(cues[currentCue]);
        }

        /// <summary>
        /// isStopped makes Update skip looping until a start method sets it false again.
        /// </summary>
        public void Stop() {
            isStopped = true;
            clock.Reset();

            for (int i = 0; i < 2; i++) {
                if (cues[i] != null && !cues[i].IsDisposed) {
                    cues[i].Dispose();
                }
            }

            if (dancy != null && !dancy.IsDisposed) {
                dancy.Dispose();
            }
        }

        public void PlayDancy()
        {
            // Stop leaves isStopped true, so Dancy plays once and Update never loops it.
            Stop();
            dancy = soundBank.GetCue("Dancy");
            Play(dancy);
        }

        public void PlayCredits()
        {
            Stop();
            isStopped = false;
            currentTheme = "Credits";
            clock.Start();
            currentCue = 0;
            cues[currentCue] = soundBank.GetCue(currentTheme);

            Play(cues[currentCue]);
        }

        public void SwitchToCrazy() {
            Stop();
            isStopped = false;

            // The Slow test must come before the plain prefix test, or a slow theme would lose its
            // suffix.
            if (currentTheme.StartsWith("Normal") && currentTheme.EndsWith("Slow")) {
                currentTheme = "Normal Run Slow";
            }
            else if(currentTheme.StartsWith("Normal")) {
                currentTheme = "Normal Run";
            }
            else if(currentTheme.StartsWith("Slumber") && currentTheme.EndsWith("Slow")) {
                currentTheme = "Slumber Run Slow";
            }
            else if (currentTheme.StartsWith("Slumber")) {
                currentTheme = "Slumber Run";
            }
            else if(currentTheme.StartsWith("Crazy") && currentTheme.EndsWith("Slow")) {
                currentTheme = "Crazy Run Slow";
            }
            else if (currentTheme.StartsWith("Crazy")) {
                currentTheme = "Crazy Run";
            }

            clock.Start();
            currentCue = 0;
            cues[currentCue] = soundBank.GetCue(currentTheme);

            Play(cues[currentCue]);
        }

        public override void Update(GameTime gameTime) {


            if (isStopped) {
                return;
            }

            TimeSpan t = clock.Elapsed;

            // Only the Seconds and Milliseconds parts are summed; Normal Wait, for example, starts
            // again once 6 s 956 ms have passed.
            if (t.Seconds * 1000 + t.Milliseconds >= timings[currentTheme]) {
                soundBank.GetCue(currentTheme);
                currentCue++;
                // Toggles between slot 0 and slot 1.
                if (currentCue > 1) currentCue = 0;
                cues[currentCue] = soundBank.GetCue(currentTheme);
                Play(cues[currentCue]);
                clock.Reset();
                clock.Start();
            }
        }


        private void Play(Cue c) {

            // Either mute blocks new cues; only the strong mute also silences what is playing,
            // through Stop in SetMuteStrong.
            if (mutedWeak || mutedStrong) {
                return;
            }
            
            c.Play();
        }

        /// <summary>
        /// Turning slow motion off only records the flag and leaves the current music alone.
        /// </summary>
        public void SetSlowMo(Boolean setting) {
            slowMo = setting;
            if (setting) {
                StartSlowmoMusic();
            }
        }

        public void SetMuteWeak(Boolean setting)
        {
            mutedWeak = setting;
        }

        public void SetMuteStrong(Boolean setting)
        {
            mutedStrong = setting;
            Stop();
        }
    }
}
