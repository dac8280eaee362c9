/*
 * Drives the menu screens through scripted key taps and checks where each choice leads. Each test
 * passes an iterator script to Run, and the script yields waits such as AtMainMenu, Tap, In<T> and
 * predicates between its assertions. The assertions read the state's and sprite manager's members
 * by name. The tests cover main-menu navigation with and without the paid flag, the controller
 * menu, the settings sliders and how they are stored, the DIY slides, and the credits. Small
 * helpers reduce the menu counter to an item index, read the pointer sprite's position, open the
 * settings screen and sample back-buffer pixels.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BUTTON.Conditions;
using BUTTON.Graphics;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;

namespace BUTTON.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Folds the menu's running counter into an item index from 0 to 3 with Math.Abs and % 4,
        /// so a counter of 6 or of -2 both give item 2.
        /// </summary>
        static int MenuIndex(Game1 game)
        {
            return Math.Abs(Get<int>(State(game), "menuLoop")) % 4;
        }

        /// <summary>
        /// Gives the X position of the pointer sprite. The first test expects it at 150 plus 250
        /// for each item, so item 3 is at 900.
        /// </summary>
        static float FingerX(Game1 game)
        {
            return Get<SpriteAnimation>(game.getStateInfo().GetSpriteManager(), "mainMenuFinger").getPosition().X;
        }

        /// <summary>
        /// In the demo the second main-menu entry is inactive. Stepping right from item 0 goes 2,
        /// 3, 0, and stepping left goes 3, 2, 0, never landing on 1. One more Right reaches item 2,
        /// and Enter on it opens the settings.
        /// </summary>
        [Fact]
        public void MainMenuSkipsEpicBrawlInTheDemoAndOpensTheChosenItem()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);
                // This is the flag array the skip is based on: the entry at index 1 is false only
                // when not paid.
                Assert.Equal(new[] { true, false, true, true }, Get<bool[]>(State(game), "activeButtons"));
                int[] right = { 2, 3, 0 };
                foreach (int expected in right)
                {
                    yield return Tap(Keys.Right);
                    Assert.Equal(expected, MenuIndex(game));
                    Assert.Equal(150 + expected * 250, FingerX(game));
                }
                int[] left = { 3, 2, 0 };
                foreach (int expected in left)
                {
                    yield return Tap(Keys.Left);
                    Assert.Equal(expected, MenuIndex(game));
                }
                yield return Tap(Keys.Right);
                yield return Tap(Keys.Enter);
                yield return In<SettingsMenu>(game);
            }
        }

        /// <summary>
        /// With paid set, the second entry is active. One Right from item 0 selects it, Enter opens
        /// the mega controller menu, and Backspace returns to the main menu.
        /// </summary>
        [Fact]
        public void FullVersionOpensEpicBrawl()
        {
            Run(game => Script(game), paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);
                Assert.True(Get<bool[]>(State(game), "activeButtons")[1]);
                yield return Tap(Keys.Right);
                Assert.Equal(1, MenuIndex(game));
                yield return Tap(Keys.Enter);
                yield return In<MegaControllerMenu>(game);
                yield return Tap(Keys.Back);
                yield return In<MainMenu>(game);
            }
        }

        /// <summary>
        /// Enter on main-menu item 0 opens the controller menu, and Right changes its description
        /// text. The test then leaves that menu three ways: Enter on its last item, Backspace, and
        /// Enter on the first item. Only the first item starts attract mode, in many-controller
        /// mode with controller 0 registered.
        /// </summary>
        [Fact]
        public void ControllerMenuGoesToTheLobbyOrBack()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);
                yield return Tap(Keys.Enter);
                yield return In<ControllerMenu>(game);
                MenuControllerFont text = Get<MenuControllerFont>(game.getStateInfo().GetSpriteManager(), "controllerText");
                Assert.StartsWith("Each player gets their", Get<string>(text, "text"));
                yield return Tap(Keys.Right);
                Assert.StartsWith("Chaos! 4 players share", Get<string>(text, "text"));
                yield return Tap(Keys.Right);
                // The Back item is taken as the last MenuFont in the sprite list. It counts as
                // highlighted when its current font is the selected-font object.
                MenuFont back = Get<System.Collections.Generic.List<SpriteAnimation>>(game.getStateInfo().GetSpriteManager(), "menuFontList").OfType<MenuFont>().Last();
                Assert.Same(back.menuFontSelected, back.currentFont);
                yield return Tap(Keys.Enter);
                yield return In<MainMenu>(game);

                yield return Tap(Keys.Enter);
                yield return In<ControllerMenu>(game);
                yield return Tap(Keys.Back);
                yield return In<MainMenu>(game);

                yield return Tap(Keys.Enter);
                yield return In<ControllerMenu>(game);
                yield return Tap(Keys.Enter);
                yield return In<AttractState>(game);
                Assert.Equal(ControllerMode.MANY_CONTROLLER, GlobalVars.getControllerMode());
                Assert.Equal(1, GlobalVars.activeControllers[0]);
            }
        }

        /// <summary>
        /// Shared opening for the settings tests: item 2 from the main menu, then two extra frames
        /// before the sliders are read.
        /// </summary>
        static IEnumerable ToSettings(Game1 game)
        {
            yield return AtMainMenu(game);
            yield return Tap(Keys.Right);
            yield return Tap(Keys.Enter);
            yield return In<SettingsMenu>(game);
            yield return Frames(2);
        }

        /// <summary>One column of pixels of the next frame, read after everything else is drawn.</summary>
        class Column : DrawableGameComponent
        {
            readonly Rectangle area;
            public readonly Color[] Pixels;
            public bool Read;

            public Column(Game game, int x, int y, int height) : base(game)
            {
                DrawOrder = int.MaxValue;
                area = new Rectangle(x, y, 1, height);
                Pixels = new Color[height];
            }

            public override void Draw(GameTime gameTime)
            {
                GraphicsDevice.GetBackBufferData(area, Pixels, 0, Pixels.Length);
                Read = true;
            }
        }

        /// <summary>
        /// Slider order follows the settings rows: craziness, adult, steps back, music, sound.
        /// </summary>
        static Slider[] Sliders(Game1 game)
        {
            return game.getStateInfo().GetSpriteManager().getSliderArray();
        }

        /// <summary>
        /// Taps Down once and checks the settings row it lands on. Rows that are skipped show up as
        /// a jump in the expected number.
        /// </summary>
        static IEnumerable Down(Game1 game, int expectedRow)
        {
            yield return Tap(Keys.Down);
            Assert.Equal(expectedRow, Get<int>(State(game), "menuIndex"));
        }

        /// <summary>
        /// Sets craziness, steps, music and sound to their lowest values and accepts. The test then
        /// checks the stored settings, the global step limit, the muted flags on both audio
        /// managers, and that the rebuilt condition queue holds no crazy conditions. Reopening the
        /// menu must show the stored values. A change followed by Backspace is then left behind.
        /// </summary>
        [Fact]
        public void SettingsAcceptStoresTheSlidersAndRebuildsTheQueue()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return ToSettings(game);
                Assert.Equal(new[] { 1, 0, 4, 1, 1 }, Sliders(game).Select(s => s.getVal()));
                // the adult slider is greyed out in the demo: its bar is a translucent grey over the frame
                Column column = new Column(game, 800, 165, 86);
                game.Components.Add(column);
                yield return (Func<bool>)(() => column.Read);
                game.Components.Remove(column);
                // Sample 0 is taken as the bar, 60 as the greyed bar over the frame, and 85 as the
                // frame alone.
                Color bar = column.Pixels[0], greyed = column.Pixels[60], frame = column.Pixels[85];
                Assert.All(new[] { (greyed.R, bar.R, frame.R), (greyed.G, bar.G, frame.G), (greyed.B, bar.B, frame.B) },
                    c => Assert.InRange(c.Item1 - (c.Item2 * 128 * 100 / (255 * 255) + c.Item3 * 155 / 255), -3, 3));
                yield return Tap(Keys.Left);                  // craziness 0
                yield return Down(game, 2);                   // the adult row is skipped in the demo
                yield return Tap(Keys.Left);
                yield return Tap(Keys.Left);                  // 2 + 3 steps back
                yield return Down(game, 3);
                yield return Tap(Keys.Left);                  // music off
                yield return Down(game, 4);
                yield return Tap(Keys.Left);                  // sound off
                yield return Down(game, 5);
                yield return Down(game, 6);
                yield return Tap(Keys.Enter);
                yield return In<MainMenu>(game);

                Settings settings = game.getSettings();
                Assert.Equal(0, settings.crazy);
                Assert.Equal(AdultContent.CLEAN, settings.adult);
                // The steps slider went from 4 to 2, and the stored count is 5, matching the "2 +
                // 3" note at the Left taps.
                Assert.Equal(5, settings.GetNumSteps());
                Assert.Equal(5, GlobalVars.getMaxNumStepsBack());
                Assert.Equal(0, settings.GetMusic());
                Assert.Equal(0, settings.GetSound());
                Assert.True(Get<bool>(game.musicManager, "mutedStrong"));
                Assert.True(GetStatic<bool>(typeof(SoundManager), "mutedStrong"));
                Condition[] queue = Get<System.Collections.Generic.Queue<Condition>>(game.getStateInfo().getConditionManger(), "conditionQueue").ToArray();
                Assert.NotEmpty(queue);
                Assert.DoesNotContain(queue, c => c.getIsCrazy());

                // the menu shows what is stored
                yield return ToSettings(game);
                // The steps slider reads 2 again, not the stored 5, so the slider shows its own
                // value rather than the step count.
                Assert.Equal(new[] { 0, 0, 2, 0, 0 }, Sliders(game).Select(s => s.getVal()));
                yield return Tap(Keys.Right);
                yield return Tap(Keys.Back);
                yield return In<MainMenu>(game);
            }
        }

        /// <summary>
        /// Changing a slider and pressing Enter on row 7 returns without storing anything, so the
        /// defaults stay. Backspace on row 5 also returns to the main menu.
        /// </summary>
        [Fact]
        public void SettingsBackLeavesThemAsTheyWere()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return ToSettings(game);
                yield return Tap(Keys.Left);
                for (int row = 2; row <= 7; row++)
                    yield return Down(game, row);
                yield return Tap(Keys.Enter);
                yield return In<MainMenu>(game);
                Assert.Equal(GlobalVars.CRAZY_SETTING_DEFAULT, game.getSettings().crazy);
                Assert.Equal(GlobalVars.MUSIC_SETTING_DEFAULT, game.getSettings().GetMusic());

                // Backspace goes back from any row, the DIY row too
                yield return ToSettings(game);
                for (int row = 2; row <= 5; row++)
                    yield return Down(game, row);
                yield return Tap(Keys.Back);
                yield return In<MainMenu>(game);
            }
        }

        /// <summary>
        /// Enter on row 5 opens the DIY screen. Each Enter advances the slide frame from 1 to 4 and
        /// stays on that screen. The fifth Enter goes back to settings.
        /// </summary>
        [Fact]
        public void DiySlidesPageThroughAndReturnToSettings()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return ToSettings(game);
                for (int row = 2; row <= 5; row++)
                    yield return Down(game, row);
                yield return Tap(Keys.Enter);
                yield return In<DIYMenu>(game);
                SpriteAnimation slides = Get<SpriteAnimation>(game.getStateInfo().GetSpriteManager(), "diybg");
                for (int slide = 1; slide < 5; slide++)
                {
                    yield return Tap(Keys.Enter);
                    Assert.Equal(slide, slides.getCurrentFrame());
                    Assert.IsType<DIYMenu>(State(game));
                }
                yield return Tap(Keys.Enter);
                yield return In<SettingsMenu>(game);
            }
        }

        /// <summary>
        /// Left from item 0 wraps to item 3, whose Enter opens the credits. The script checks that
        /// the credits theme is playing and that the text advances in order. Backspace brings back
        /// the main-menu theme.
        /// </summary>
        [Fact]
        public void CreditsRollWithTheirMusicUntilBack()
        {
            Run(game => Script(game));

            static IEnumerable Script(Game1 game)
            {
                yield return AtMainMenu(game);
                yield return Tap(Keys.Left);
                yield return Tap(Keys.Enter);
                yield return In<CreditMenu>(game);
                yield return Frames(2);
                Assert.Equal("Credits", Get<string>(game.musicManager, "currentTheme"));
                Assert.Equal("CREDITS", ScreenText(game));
                yield return (Func<bool>)(() => ScreenText(game) == "IDEA CONCEIVED BY:");
                yield return (Func<bool>)(() => ScreenText(game) == "Harbor Play Guild");
                yield return Tap(Keys.Back);
                yield return In<MainMenu>(game);
                Assert.Equal("Normal Wait", Get<string>(game.musicManager, "currentTheme"));
            }
        }
    }
}
