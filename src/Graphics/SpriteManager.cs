/*
 * Owns the on-screen sprites for every game and menu screen: a general list for full-screen items,
 * one list per player slot, a list of wrapped condition-text lines and a list of menu labels, plus
 * a background manager and a metal manager that are drawn first. Screen-building methods fill
 * these lists, mostly through addUniqueSprite or addUniqueSpriteToHead so that one instance per
 * runtime type is reused, and then call cleanUpSpriteList to drop whatever is still marked
 * invalid. The usual order is: markForClearScreen, then a draw method that revives or adds the
 * sprites it needs, then cleanup. Update picks layout values from the controller mode on every
 * frame and advances all sprites. Draw renders through a scale matrix that maps design coordinates
 * to the viewport. Button presses reach it through a static queue per player, which Draw drains
 * one entry per player per frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;
using BUTTON.Graphics.Metal;
using System.Linq;
namespace BUTTON.Graphics
{
    ///The drawable component in charge of Sprites
    public class SpriteManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
               
        /// <summary>
        /// Created in LoadContent, so Draw must not run before LoadContent.
        /// </summary>
        SpriteBatch spriteBatch;
        /// <summary>
        /// Used to build every sprite and, in drawVictory and downButtonSpecialAnim, to read each
        /// player's state.
        /// </summary>
        Game1 game;
        /// <summary>
        /// Holds the Frame returned by addUniqueSprite in drawNormalCondition, which may be an
        /// existing Frame that was revived rather than the new one.
        /// </summary>
        SpriteAnimation frame;
        
        /// <summary>
        /// Shared Y for VictoryRainbow and DeathLightning. It is negative, so those sprites are
        /// placed above the top of the design screen.
        /// </summary>
        const int rainbowLightingYPos = -35;
        /// <summary>
        /// Anchor for the headline area. Headline and Frame sit here, BrutalTextImage sits 70
        /// higher, the controller sprites use its Y, and condition text is centred around 55 + 2 +
        /// 177 = 234.
        /// </summary>
        static Vector2 headlinePos = new Vector2(150, 55);
        
        //constant to center the buildn press A on the screen
        const int megaImageX = 400;

        /// These Lists hold the various onscreen objects
        List<SpriteAnimation> spriteList = new List<SpriteAnimation>();
        /// <summary>
        /// One list per player slot, indexed by player number. It holds the character, the button,
        /// fingers, rainbows, lightning and win/lose text, and Draw shifts everything in a slot's
        /// list when that player presses the button.
        /// </summary>
        List<SpriteAnimation>[] playerAnimList;
        

        /// List for holding menu fonts, a list rather than an array because too much hard coding
        List<SpriteAnimation> menuFontList ;
        /// <summary>
        /// Lines produced by formatAndDisplayConditionText. Each line keeps the full unwrapped
        /// string, so a repeated call with the same text can be detected.
        /// </summary>
        List<Fonts> condList;

        /// Used to scale to higher res -----------------------------
        float screenscaleWidth;
        /// <summary>
        /// Viewport size divided by design size. For example, a viewport twice the design width
        /// gives a horizontal factor of 2.
        /// </summary>
        float screenscaleHeight;
        /// <summary>
        /// Passed to spriteBatch.Begin so every sprite is placed in design coordinates. It is
        /// computed once, from the viewport at construction time.
        /// </summary>
        Matrix SpriteScale;

        /// <summary>
        /// Pixels added to the Y of a player's non-button sprites while that player's button is
        /// held: 31 in the two mega modes and 37 otherwise.
        /// </summary>
        const int downButtonOffsetMM = 31;
        const int downButtonOffsetNorm = 37;
        /// <summary>
        /// Current offset, chosen again by Update on every frame from the controller mode.
        /// </summary>
        int downButtonOffset = downButtonOffsetNorm;
        Vector2 framePos = new Vector2(25, 15);
        /// Button and Player Y Vals and Constant to position faster
        
        int buttonYNorm = 570;
        /// <summary>
        /// Button-row Y values: 590 in the mega modes and 570 otherwise. Update copies the right
        /// one into buttonYVal.
        /// </summary>
        int buttonYMega = 590;
        /// <summary>
        /// Y for newly created button sprites. Update and drawMainMenu reset it, so sprites keep
        /// whatever value was current when they were built.
        /// </summary>
        int buttonYVal = 570;
        /// <summary>
        /// Character Y values per layout. charYNorm also places menu fingers, 36 pixels lower.
        /// </summary>
        const int charYNorm = 374;
        const int charYMega = 440;
        /// <summary>
        /// Starts at the normal value because the constructor builds the characters before any
        /// Update has run.
        /// </summary>
        int charYVal = charYNorm;

        /// Colors used to draw the background rectangle for the count down
        Color[] colorArray;
        /// <summary>
        /// Two colours that alternate by i % 2, giving blue, red, blue, red... across the eight
        /// buttons in MEGA_MODE_4.
        /// </summary>
        Color[] colorArrayMegaMode4;

        /// control the state of the buttons for each players.  Flag is used to determine whether or not the designer is using seated mode buttons or mega buttons
        /// if seated it is true, means that the button counts as down and up right away
        /// if mega then both up and down need to go off at once.  
        public static Queue<bool>[] isButtonDownState;   //true is ButtonDown false is up

        /// Metals
        MetalManager metalMan;

        /// BackGround
        BackGroundManager bgMan;

        /// used to show the number counting down to game start
        SpriteAnimation attractCounter;

        /// Legal Background Image
        SpriteAnimation legalscreen;

        /// <summary>
        /// Non-null exactly while a Press A sprite added by addPressA has not been removed through
        /// removePressA, which is what isPressAVis reports.
        /// </summary>
        LegalPressA legalPressA;

        //BackGround
        DIYBackground diybg;
        /// <summary>
        /// Index of the DIY frame on show. drawDIY resets it to 0 and nextDIYFrame advances it.
        /// </summary>
        int diyFrameNum;

        /// <summary>
        /// Written only by setSlowMo and setNormalMo in this class.
        /// </summary>
        public bool isSlowMo;

        /// Items needed for the menu Screen
        SpriteAnimation mainMenuFinger;
        /// <summary>
        /// Shared Y for the row of labels on the main menu and the controller-select screens.
        /// </summary>
        const int MENU_FONT_Y_VAL = 545;
        /// <summary>
        /// Assigned a NormalMenuController or a MegaControllersSprite by the two controller-select
        /// screens. moveFingerMenu updates the controller graphic only while this is non-null.
        /// </summary>
        SpriteAnimation mc;
        /// <summary>
        /// Label created by doControllerFonts or doMegaMenuFonts. setControllerText writes through
        /// it, so one of those screens must have been drawn first.
        /// </summary>
        MenuControllerFont controllerText;
        Vector2 controllerTextLoc = new Vector2(150,100);
        
        /// Menu items needed for the settings menu
        MenuFont naughty;
        /// <summary>
        /// Shows 3 plus the value of the third slider. Update refreshes it on every frame.
        /// </summary>
        MenuFont stepBack;
        /// <summary>
        /// Five sliders built by drawSettingSelect. Update treats a non-null slot 0 as a sign that
        /// the settings screen exists, and then reads slots 1 and 2.
        /// </summary>
        Slider[] settingSliders = new Slider[5];
        /// <summary>
        /// Selection marker on the settings screen, moved by moveStar.
        /// </summary>
        StarSelect star;

        /// For fonts on the screen
        const int stringMax = 19;
        /// <summary>
        /// Normal-layout X centres for each player slot.
        /// </summary>
        float[] charNormCenterX;
        /// <summary>
        /// Current X centres. Update points this at either the normal or the mega array on every
        /// frame, so it is shared rather than copied.
        /// </summary>
        float[] charCenterX;
        /// <summary>
        /// Mega-layout X centres, spaced evenly.
        /// </summary>
        float[] charMegaCenterX;
        
        /// <summary>
        /// Builds the layout tables, the colour tables, the per-player lists and the static button
        /// queues, creates a character sprite in every slot, and computes the scale matrix. Indices
        /// 0 to 7 are written directly, so GlobalVars.MAX_PLAYERS must be at least 8.
        /// </summary>
        public SpriteManager(Game1 game) : base(game)
        {
            this.game = game;
            this.charCenterX = new float[GlobalVars.MAX_PLAYERS];
            this.charNormCenterX = new float[GlobalVars.MAX_PLAYERS];
            this.charMegaCenterX = new float[GlobalVars.MAX_PLAYERS];
            this.condList = new List<Fonts>();
            charYVal = charYNorm;
            // In the normal layout, slots 0–3 sit 250 apart at 150, 400, 650 and 900, and slots
            // 4–7 are shifted 100 to the right, at 250 to 1000, so the two groups interleave.
            charCenterX[0] = 150;
            charCenterX[1] = 400;
            charCenterX[2] = 650;
            charCenterX[3] = 900;
            charCenterX[4] = 250;
            charCenterX[5] = 500;
            charCenterX[6] = 750;
            charCenterX[7] = 1000;
            // Mega X = 120 + i * 125. Slot 0 lands at 120 and slot 7 at 120 + 875 = 995.
            int startLoc = 120;
            int offset = 125;
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                // Copies the normal values into their own array before Update first reassigns
                // charCenterX to one of the two layout arrays.
                charNormCenterX[i] = charCenterX[i];
                charMegaCenterX[i] = startLoc+i*offset;
            }

            this.colorArray = new Color[GlobalVars.MAX_PLAYERS];
            this.colorArray[0] = Color.Blue;
            this.colorArray[1] = Color.Yellow;
            this.colorArray[2] = Color.Green;
            this.colorArray[3] = Color.Red;
            this.colorArray[4] = Color.Blue;
            this.colorArray[5] = Color.Yellow;
            this.colorArray[6] = Color.Green;
            this.colorArray[7] = Color.Red;

            this.colorArrayMegaMode4 = new Color[2];
            this.colorArrayMegaMode4[0] = Color.Blue;
            this.colorArrayMegaMode4[1] = Color.Red;
            
            playerAnimList = new List<SpriteAnimation>[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerAnimList[i] = new List<SpriteAnimation>();
            }
            // These queues are static, so constructing the manager again replaces every queue and
            // drops any presses still queued.
            SpriteManager.isButtonDownState = new Queue<bool>[GlobalVars.MAX_PLAYERS];
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                SpriteManager.isButtonDownState[i] = new Queue<bool>();
            }

            metalMan = new MetalManager(game, GlobalVars.getGame().getPlayers());
            bgMan = new BackGroundManager(game);
            // Loaded here, not in this component's LoadContent, so the background is ready before
            // the first Update.
            bgMan.LoadContent();

            // A character sprite is created for every slot, whatever the player count.
            // setOriginalPos records the rest position that Draw returns to when the button is
            // released.
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                SpriteAnimation tmp = new CharManager(game, (LJPlayerIndex)i, new Vector2(charCenterX[i], charYVal));
                tmp = addUniqueSprite(tmp, playerAnimList[i]);
                tmp.setOriginalPos();
            }

            // Ratios use float division. With a viewport equal to the design size, both factors
            // are 1 and the matrix changes nothing.
            this.screenscaleWidth = (float)game.GraphicsDevice.Viewport.Width / GlobalVars.SCREEN_WIDTH;
            this.screenscaleHeight = (float)game.GraphicsDevice.Viewport.Height / GlobalVars.SCREEN_HEIGHT;
            this.SpriteScale = Matrix.CreateScale(screenscaleWidth, screenscaleHeight, 1);
        }
        public BackGroundManager GetBGManager()
        {
            return bgMan;
        }
        /// Handles the fonts associated with condition text, this is a general use method but is purely used for condition text
        /// change the values of the spots on the screen when adding more lines of text to the screen to ensure that there is enough
        /// space between lines of text.  Also there were cases of words that would run off the screen, now that shouldn't happen.
        public void formatAndDisplayConditionText(string text)
        {
            string fullText = text;
            // 55 + 2 + 177 = 234, the Y around which the block of lines is centred.
            int lineStart = (int)(SpriteManager.headlinePos.Y + 2 + 177);
            foreach (Fonts f in condList)
            {
                if (text.Equals(f.getFullText()))
                {
                    return;
                }
            }
            condList.Clear();
            // Text that contains a newline is not wrapped and becomes a single line. Other text
            // longer than 19 characters is cut at spaces.
            if (!text.Contains('\n'))
            {
                // Example: "Press the button when the light turns green". The first space at or
                // after index 19 is at 21, so the first line is "Press the button when " (22
                // characters). The remaining 21 characters contain no space at index 19 or later,
                // so the loop ends and that remainder becomes the last line.
                while (text.Length > stringMax)
                {
                    int lastIndexOfSpace = findWhereToSpace(text);
                    // With no space at or after index 19, the rest of the text becomes the final
                    // line, even when it is longer than the threshold.
                    if (lastIndexOfSpace == -1)
                    {
                        break;
                    }
                    Fonts tmp = new Fonts(game, text.Substring(0, lastIndexOfSpace), new Vector2(), fullText);
                    tmp.LoadContent();
                    tmp.setPositionUsingMiddle(new Vector2(GlobalVars.SCREEN_WIDTH / 2, 0));
                    tmp.setOriginalPos();
                    condList.Add(tmp);
                    // Removes the emitted line together with its trailing space, so the next line
                    // starts on a word.
                    text = text.Remove(0, lastIndexOfSpace);
                }
            }
            // The final line is always added, so empty text still yields one empty line.
            Fonts tmp2 = new Fonts(game, text, new Vector2(), fullText);
            tmp2.LoadContent();
            tmp2.setPositionUsingMiddle(new Vector2(GlobalVars.SCREEN_WIDTH / 2, 0));
            tmp2.setOriginalPos();
            condList.Add(tmp2);
            // Line height is measured from this last line's font, which assumes all lines share
            // one font.
            centerOnYAixisConditionText(lineStart, tmp2);
        }
        ///Aligns all of the fonts that were created by formatAndDisplayConditionText around the given Y Value
        private void centerOnYAixisConditionText(int y, Fonts f)
        {
            float offset = f.font.MeasureString("test").Y - 8;
            float top = -(offset * ((condList.Count - 1f) / 2f)) + y;
            int yDisplayStart = (int)top;
            if(!doesSpriteExist(typeof(Frame), spriteList)){
                yDisplayStart -= 50;
            }
            foreach (Fonts f2 in condList)
            {
                // setOriginalPos records the position left by both calls, so button-press offsets
                // and slow motion do not move the text away from it.
                f2.setPosition(new Vector2(GlobalVars.SCREEN_WIDTH / 2, yDisplayStart));
                f2.setPositionUsingMiddle(new Vector2(GlobalVars.SCREEN_WIDTH / 2, yDisplayStart));
                f2.setOriginalPos();
                yDisplayStart += (int)offset;
            }
        }

        /// This method allows strings to be seperated at spaces
        private int findWhereToSpace(String text)
        {
            char[] textChar = text.ToCharArray();
            for (int i = stringMax; i < textChar.Length; i++)
            {
                if (textChar[i] == ' ')
                {
                    return i + 1;
                }
            }
            return -1;
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Loads any sprites already in the general list. Sprites added through addUniqueSprite
        /// were loaded when they were added.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(this.Game.GraphicsDevice);
            foreach (SpriteAnimation i in spriteList)
            {
                i.LoadContent();
            }
            base.LoadContent();
        }

        /// <summary>
        /// The four layout values are re-derived from the controller mode on every frame. Sprites
        /// built before a mode change keep the positions they were given when they were created.
        /// The managers, the general list and the player lists advance in that order, and then
        /// state-driven effects and the settings labels follow.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            charCenterX = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? charMegaCenterX : charNormCenterX;
            charYVal = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? charYMega : charYNorm;
            buttonYVal = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? buttonYMega : buttonYNorm;
            downButtonOffset = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? downButtonOffsetMM : downButtonOffsetNorm;
            bgMan.Update(gameTime);
             // Indexed loops read Count on each pass, so a sprite appended while this loop runs is
             // updated in the same frame.
             for (int a = 0; a < spriteList.Count; a++)
             {
                 spriteList[a].Update(gameTime);
             }
             for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
             {
                 for (int j = 0; j < playerAnimList[i].Count; j++)
                 {
                     playerAnimList[i][j].Update(gameTime);
                 }
             }
            // Compares each player's current and previous state to start or remove the rainbow and
            // lightning effects.
            downButtonSpecialAnim();
            metalMan.Update(gameTime);
            // A non-null first slider means the settings screen has been built. When the second
            // slider's value is 2, the adult-content label shows "Naughty!", and the step-back
            // label shows 3 plus the third slider's value, so a value of 2 displays "5".
            if (settingSliders[0] != null)
            {
                if (settingSliders[1].getVal() == 2)
                {
                    naughty.setText("Naughty!");
                }
                else
                {
                    naughty.setText("");

                }
                int tmp = 3 + settingSliders[2].getVal();
                stepBack.setText(tmp.ToString());
            }
            base.Update(gameTime);
        }

        ///Buttons being pressed down are handled by special surgery in this method
        public override void Draw(GameTime gameTime)
        {
            // While paused, only the first sprite of the general list is drawn, with default Begin
            // settings and no scale matrix. The list must therefore be non-empty whenever the game
            // is paused.
            if (GlobalVars.getIsPaused())
            {
                spriteBatch.Begin();
                spriteList[0].Draw(gameTime, spriteBatch);
                spriteBatch.End();
                return;
            }
            // Immediate mode draws in call order, so later groups cover earlier ones: background,
            // metals, general list, player lists, menu labels, then condition text.
            // NonPremultiplied blending expects textures with straight alpha.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, null, SpriteScale);
            bgMan.Draw(gameTime, spriteBatch);
            metalMan.Draw(gameTime, spriteBatch);
             for (int a = 0; a < spriteList.Count; a++)
             {
                 spriteList[a].Draw(gameTime, spriteBatch);

             }
             for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
             {
                 if (playerAnimList[i].Count < 0)
                 {
                     break;
                 }
                 // At most one queued event per player is consumed per Draw. A down and an up
                 // queued in the same frame therefore show as pressed for one frame and released
                 // on the next.
                 if (SpriteManager.isButtonDownState[i].Count > 0)
                 {
                     bool buttonState = SpriteManager.isButtonDownState[i].Dequeue();
                     if (buttonState)
                     {
                         // Button sprites switch to their pressed state. Every other sprite in the
                         // slot is placed downButtonOffset below its recorded original position,
                         // so each sprite needs setOriginalPos called beforehand.
                         for (int j = 0; j < playerAnimList[i].Count; j++)
                         {
                            if (playerAnimList[i][j] is ButtonAnim)
                            {
                                ButtonAnim l = (ButtonAnim)playerAnimList[i][j];
                                l.buttonDown();
                            }
                            else
                            {
                                playerAnimList[i][j].setPosition(new Vector2(playerAnimList[i][j].getOriginalPos().X, playerAnimList[i][j].getOriginalPos().Y + downButtonOffset));

                            }
                         }
                     }
                     else if (buttonState == false)
                     {
                         // On release, each sprite returns to its recorded original position
                         // rather than moving back by the offset, so repeated presses never drift.
                         for (int j = 0; j < playerAnimList[i].Count; j++)
                         {
                            if (playerAnimList[i][j] is ButtonAnim)
                            {
                                ButtonAnim l = (ButtonAnim)playerAnimList[i][j];
                                l.buttonUp();
                            }
                            else
                            {
                                playerAnimList[i][j].setPosition(new Vector2(playerAnimList[i][j].getOriginalPos().X, playerAnimList[i][j].getOriginalPos().Y));
                            }
                         }
                     }
                 }

             }
             // Player sprites are drawn after the press handling, so a shift shows in the same
             // frame it was dequeued.
             for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
             {
                 for (int j = 0; j < playerAnimList[i].Count; j++)
                 {
                     playerAnimList[i][j].Draw(gameTime, spriteBatch);
                 }
             }

            // menuFontList stays null until a menu screen has been built.
            if (menuFontList != null)
            {
                for (int i = 0; i < menuFontList.Count; i++)
                {
                    menuFontList[i].Draw(gameTime, spriteBatch);
                }
                
            }
            for (int i = 0; i < condList.Count; i++)
            {
                condList[i].Draw(gameTime, spriteBatch);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// Removes all visible items from the screen marked for deletion
        public void markForClearScreen()
        {
            for (int i = 0; i < spriteList.Count; i++)
            {
                spriteList[i].setIsValid(false);
            }
            for (int i = 0; i < condList.Count; i++)
            {
                condList[i].setIsValid(false);
            }

            foreach (SpriteAnimation s in menuFontList)
            {
                s.setIsValid(false);
            }
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                for (int k = 0; k < playerAnimList[i].Count; k++)
                {
                    playerAnimList[i][k].setIsValid(false);
                }
            }

        }
        /// <summary>
        /// Matches the exact runtime type, so subclasses of the given type stay valid.
        /// </summary>
        public void markSpriteTypeForClear(List<SpriteAnimation> list, Type type)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].GetType() == type)
                {
                    list[i].setIsValid(false);
                }
            }
        }

        /// This method is for clearing  the array as a whole rather than finer clean up
        public void clearScreen()
        {
            spriteList.Clear();
            condList.Clear();
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerAnimList[i].Clear();
            }
            
        }
         
        ///Use this to add a new sprite to the screen, method makes sure there are no duplicates
        public SpriteAnimation addUniqueSprite(SpriteAnimation sprite, List<SpriteAnimation> listToAdd)
        {
            bool unique = false;
            for (int c = 0; c < listToAdd.Count;c++){
            
                if(listToAdd[c].GetType() ==  sprite.GetType()){
                   unique =true;
                   listToAdd[c].setIsValid(true);
                   listToAdd[c].setPosition(sprite.getPosition());
                   return listToAdd[c];
                }
            }
            // Add a base image
            if(!unique){
              listToAdd.Add(sprite);
              sprite.LoadContent();
            }
            return  sprite;
        }

        /// <summary>
        /// Same matching as addUniqueSprite, but the result always ends up at index 0. The front of
        /// a player's list draws first, so a button placed there sits beneath that player's
        /// character and fingers.
        /// </summary>
        public SpriteAnimation addUniqueSpriteToHead(SpriteAnimation sprite, List<SpriteAnimation> listToAdd)
        {
            bool unique = false;
            for (int c = 0; c < listToAdd.Count; c++)
            {

                if (listToAdd[c].GetType() == sprite.GetType())
                {
                    unique = true;
                    listToAdd[c].setIsValid(true);
                    // so that old sprites are used, otherwise this just creates whole new sprites
                    listToAdd[c].setPosition(sprite.getPosition());
                    // Removing and reinserting the existing sprite moves it to index 0 without
                    // creating a new instance.
                    SpriteAnimation tmp = listToAdd[c];
                    listToAdd.RemoveAt(c);
                    listToAdd.Insert(0, tmp);
                    return tmp;
                }
            }
            // Add a base image
            if (!unique)
            {
                listToAdd.Insert(0, sprite);
                sprite.LoadContent();
            }
            return sprite;
        }

        /// Cleans the sprite lists of any non valid sprites
        public void cleanUpSpriteList()
        {
            for (int a = spriteList.Count -1; a >= 0 ; a--)
            {
                if(!spriteList[a].getIsValid()){
                    spriteList.RemoveAt(a);
                }
            }
            for (int a = condList.Count - 1; a >= 0; a--)
            {
                if (!condList[a].getIsValid())
                {
                    condList.RemoveAt(a);
                }
            }
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                 for (int k = playerAnimList[i].Count - 1; k >= 0; k--)
                 {
                     if (!playerAnimList[i][k].getIsValid())
                     {
                         playerAnimList[i].RemoveAt(k);
                     }
                 }
            }
            for (int i = menuFontList.Count - 1; i >= 0; i--)
            {
                if (!menuFontList[i].getIsValid())
                {
                    menuFontList.RemoveAt(i);
                }
            }
        }

        public void clearPLayers()
        {
           for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                playerAnimList[i].Clear();
            }
        }

        /// <summary>
        /// Uses "is", so subclasses of Background are removed too, unlike the exact-type match in
        /// removeTypeOfSprite.
        /// </summary>
        public void clearBackground()
        {
            for (int a = spriteList.Count - 1; a >= 0; a--)
            {
                if (spriteList[a] is Background)
                {
                    spriteList.RemoveAt(a);
                }
            }
        }
        /// <summary>
        /// True if any sprite in the general list is a Background or derives from it.
        /// </summary>
        public bool isBackground(){
            bool isBackground = false;
            for (int a = 0; a < spriteList.Count; a++)
            {
                if (spriteList[a] is Background)
                {
                    isBackground =  true;
                }
            }
            return isBackground;
        }
        /// <summary>
        /// Queues a press for this player's slot. Draw consumes it on a later frame, and the slot
        /// index comes from the player number.
        /// </summary>
        public void buttonDown(Player player)
        {
            int index = (int)player.getPlayerNum();
            SpriteManager.isButtonDownState[index].Enqueue(true);
        }
        public void buttonUp(Player player)
        {
            int index = (int)player.getPlayerNum();
            SpriteManager.isButtonDownState[index].Enqueue(false);
        }
         
        ///Not as simple as random access delete, this provides functionality for deleting the remaining indexes within the array
        public bool removeTypeOfSprite(Type image)
        {
            bool deleted = false;
            for (int a = spriteList.Count - 1; a >= 0; a--)
            {
                if (spriteList[a].GetType() == image)
                {
                    spriteList[a].UnloadContent();
                    spriteList.RemoveAt(a);
                    deleted = true;
                }
            }
            return deleted;
        }

        /// <summary>
        /// Unloads and removes FingerAnim sprites, subclasses included, from the player's slot,
        /// then shows that player's metal whether or not a finger was found.
        /// </summary>
        public bool removeFinger(Player player)
        {
            bool deleted = false;
            int index = (int)player.getPlayerNum();
            for (int b = 0; b < playerAnimList[index].Count; b++)
            {
                if (playerAnimList[index][b] is FingerAnim)
                {
                    playerAnimList[index][b].UnloadContent();
                    playerAnimList[index].RemoveAt(b);
                    deleted = true;
                }
            }
            metalMan.showPlayersMetal((int)player.getPlayerNum());
            return deleted;
        }

        /// <summary>
        /// Exact-type removal within one player's slot, unloading each match. Returns whether any
        /// was removed.
        /// </summary>
        public bool removePlayerSprite(Type image, Player player)
        {
            bool deleted = false;
            int index = (int)player.getPlayerNum();
            for (int b = 0; b < playerAnimList[index].Count; b++)
            {
                if (playerAnimList[index][b].GetType() == image)
                {
                    playerAnimList[index][b].UnloadContent();
                    playerAnimList[index].RemoveAt(b);
                    deleted = true;
                }
            }
            return deleted;
        }

        
        /// Uses the sprite list (Generally for fullscreen type items)

        /// Adds the legal screen
        public void drawLegal()
        {
            bgMan.setDraw(false);
            legalscreen = new NewLegal(game);
            spriteList.Add(legalscreen);
            legalscreen.LoadContent();
        }

        ///This method allows the legal screen to alter its frames
        public void changeLegalScreen(int frameNum)
        {
            // Needs drawLegal to have run, because legalscreen is only assigned there.
            legalscreen.setAnimFrame(frameNum);
        }

        public void addPressA()
        {
            // The sprite goes in the general list, and the field lets isPressAVis and removePressA
            // track it.
            legalPressA = new LegalPressA(game, new Vector2());
            spriteList.Add(legalPressA);
            legalPressA.LoadContent();
        }
        public bool isPressAVis()
        {
            if (legalPressA != null)
            {
                return true;
            }
            return false;
        }
        public void removePressA()
        {
            // Removes every LegalPressA in the general list, then clears the field, so isPressAVis
            // turns false.
            if (legalPressA != null)
            {
                removeTypeOfSprite(typeof(LegalPressA));
            }
            legalPressA = null;
        }
        /// <summary>
        /// The new DIY sprite is valid, so the cleanup at the end keeps it and drops only sprites
        /// marked invalid earlier.
        /// </summary>
        public void drawDIY()
        {
            bgMan.setDraw(false);
            diybg = new DIYBackground(game);
            spriteList.Add(diybg);
            diybg.LoadContent();
            diyFrameNum = 0;
            cleanUpSpriteList();
        }
        /// <summary>
        /// The counter keeps rising but the frame stops at the last one. With 3 frames, successive
        /// calls show 1 and 2, and after that nothing changes.
        /// </summary>
        public void nextDIYFrame()
        {
            diyFrameNum++;
            if (diyFrameNum >= diybg.getFrames().Length)
            {
                return;
            }
            else
            {
                diybg.setAnimFrame(diyFrameNum);
            }
        }

        /// Removes the legal screen from the list marking it for deletion
        public bool removeLegal()
        {
            // The background stays hidden after the legal screen is removed. removeDIY, by
            // contrast, turns it back on.
            bgMan.setDraw(false);
            return removeTypeOfSprite(typeof(NewLegal));
        }
        public bool removeDIY()
        {
            bgMan.setDraw(true);
            return removeTypeOfSprite(typeof(DIYBackground));
        }

        /// Draws the logo used at the beginning of the game
        public void drawRenvatraLogo()
        {
            // Each splash method hides the managed background and appends a new sprite on every
            // call, with no duplicate check. The matching remove method unloads every sprite of
            // that exact type.
            bgMan.setDraw(false);
            SpriteAnimation logo = new LogoBackground(game);
            spriteList.Add(logo);
            logo.LoadContent();
        }
        public void drawRenvatraProdLogo()
        {
            bgMan.setDraw(false);
           SpriteAnimation logo = new LogoProductions(game);
            spriteList.Add(logo);
            logo.LoadContent();
        }
        public void drawAlvolio()
        {
            bgMan.setDraw(false);
           SpriteAnimation logo = new TaltaLio(game);
            spriteList.Add(logo);
            logo.LoadContent();
        }

        /// <summary>
        /// Of the splash removals, this one turns the managed background back on. The others leave
        /// it off or unchanged.
        /// </summary>
        public bool removeAlvolio()
        {
            bgMan.setDraw(true);
            return removeTypeOfSprite(typeof(TaltaLio));
        }

        public bool removeRenvatraLogo()
        {
            bgMan.setDraw(false);
            return removeTypeOfSprite(typeof(LogoBackground));
        }
        public bool removeRenvatraProdLogo()
        {
            return removeTypeOfSprite(typeof(LogoProductions));
        }
        #region Condition Specific Methods
        /// Draws the background Animation for Normal mode
        public void drawAttractMode()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                metalMan.hidePlayersMetal(i);
            }
            SpriteAnimation newNormalBG = new Headline(game, SpriteManager.headlinePos);
            newNormalBG = addUniqueSprite(newNormalBG, spriteList);
            newNormalBG = new BrutalTextImage(game, new Vector2(SpriteManager.headlinePos.X, SpriteManager.headlinePos.Y - 70));
            newNormalBG = addUniqueSprite(newNormalBG, spriteList);
            // 8 slots in either mega mode and 4 otherwise. In the mega modes, slots 4–7 must
            // exist.
            int numButtons = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? 8 : 4;
            for (int i = 0; i < numButtons; i++)
            {
                // The colour is chosen by overwriting: white stays only in MANY_CONTROLLER, other
                // modes use colorArray[i], and MEGA_MODE_4 uses the alternating blue/red pair.
                // Only the last instance built is passed on.
                newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), Color.White);
                if (GlobalVars.getControllerMode() != ControllerMode.MANY_CONTROLLER)
                {
                    newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArray[i]);
                }
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
                {
                    newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArrayMegaMode4[i%2]);
                }
                newNormalBG = addUniqueSpriteToHead(newNormalBG, playerAnimList[i]);
            }
            // The four finger types sit in slots 2, 1, 0 and 3 at Y 0, 400, 410 and 410. Being in
            // a player's list, they shift with that player's presses.
            newNormalBG = new PinkFinger(game, new Vector2(charCenterX[2], 0));
            addUniqueSprite(newNormalBG, playerAnimList[2]);
            newNormalBG.setOriginalPos();

            newNormalBG = new GreyFinger(game, new Vector2(charCenterX[1], 400));
            addUniqueSprite(newNormalBG, playerAnimList[1]);
            newNormalBG.setOriginalPos();

            newNormalBG = new BlueFinger(game, new Vector2(charCenterX[0], 410));
            addUniqueSprite(newNormalBG, playerAnimList[0]);
            newNormalBG.setOriginalPos();

            newNormalBG = new BlackFinger(game, new Vector2(charCenterX[3], 410));
            addUniqueSprite(newNormalBG, playerAnimList[3]);
            newNormalBG.setOriginalPos();
            // In the mega modes, the same four finger types repeat in slots 6, 5, 4 and 7.
            if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
            {
                newNormalBG = new PinkFinger(game, new Vector2(charCenterX[6], 0));
                addUniqueSprite(newNormalBG, playerAnimList[6]);
                newNormalBG.setOriginalPos();

                newNormalBG = new GreyFinger(game, new Vector2(charCenterX[5], 400));
                addUniqueSprite(newNormalBG, playerAnimList[5]);
                newNormalBG.setOriginalPos();

                newNormalBG = new BlueFinger(game, new Vector2(charCenterX[4], 410));
                addUniqueSprite(newNormalBG, playerAnimList[4]);
                newNormalBG.setOriginalPos();

                newNormalBG = new BlackFinger(game, new Vector2(charCenterX[7], 410));
                addUniqueSprite(newNormalBG, playerAnimList[7]);
                newNormalBG.setOriginalPos();
            }
            String precountdown = "(Press start to return to the main menu)";
            PressStartFont preCountDown = new PressStartFont(this.game, precountdown, new Vector2(), precountdown);
            preCountDown.LoadContent();
            this.spriteList.Add(preCountDown);
            preCountDown.setPositionUsingMiddle(new Vector2(GlobalVars.SCREEN_WIDTH / 2, 370));
            preCountDown.setOriginalPos();
            cleanUpSpriteList();

             
        }

        /// On top of the background is the countdown phase until gameplay
        public void gameCountDownText(String text)
        {

            if (attractCounter != null)
            {
                spriteList.Remove(attractCounter);
                removeTypeOfSprite(typeof(Headline));
                removeTypeOfSprite(typeof(BrutalTextImage));
            }

            attractCounter = new Fonts(game, text, new Vector2(), text);
            spriteList.Add(attractCounter);
            attractCounter.LoadContent();
            attractCounter.setPositionUsingMiddle(new Vector2(GlobalVars.SCREEN_WIDTH / 2, 150));
            attractCounter.setOriginalPos();
        }
        /// <summary>
        /// Revives or creates the character in this player's slot at the current layout position
        /// and records it as the rest position.
        /// </summary>
        public void addPlayer(Player player)
        {
            int index = (int)player.getPlayerNum();
            SpriteAnimation logo = new CharManager(game, player.getPlayerNum(), new Vector2(charCenterX[index], charYVal));
            logo = addUniqueSprite(logo, playerAnimList[index]);
            logo.setOriginalPos();
        }
        /// <summary>
        /// Draws only the row of buttons. It uses the same colour rules and slot count as
        /// drawAttractMode.
        /// </summary>
        public void drawCrazyCondition()
        {

            int numButtons = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? 8 : 4;
            for (int i = 0; i < numButtons; i++)
            {
                SpriteAnimation newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), Color.White);
                if (GlobalVars.getControllerMode() != ControllerMode.MANY_CONTROLLER)
                {
                    newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArray[i]);
                }
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
                {
                    newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArrayMegaMode4[i%2]);
                }
                newNormalBG = addUniqueSpriteToHead(newNormalBG, playerAnimList[i]);
            }
            
            cleanUpSpriteList();
        }
        public void removeCrazyLightningBackground()
        {
            removeTypeOfSprite(typeof(DesertLightning));
        }
        /// <summary>
        /// Adds or revives the Frame before the buttons. Its presence keeps condition text at its
        /// unshifted Y in centerOnYAixisConditionText.
        /// </summary>
        public void drawNormalCondition()
        {

            frame = new Frame(game, SpriteManager.headlinePos);
            frame = addUniqueSprite(frame, spriteList);
            int numButtons = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? 8 : 4;
            for (int i = 0; i < numButtons; i++)
            {
                SpriteAnimation newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), Color.White);
                if (GlobalVars.getControllerMode() != ControllerMode.MANY_CONTROLLER)
                {
                    newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArray[i]);
                }
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
                {
                    newNormalBG = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArrayMegaMode4[i%2]);
                }
                newNormalBG = addUniqueSpriteToHead(newNormalBG, playerAnimList[i]);
            }
            cleanUpSpriteList();
        }
        /// <summary>
        /// Adds a VictoryRainbow above each winning player among the active slots, then rebuilds
        /// the buttons. The rainbows go in the general list, so button presses do not shift them.
        /// </summary>
        public void drawVictory()
        {
            SpriteAnimation victory; 
            int numButtons = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? 8 : 4;
            for (int i = 0; i < numButtons; i++)
            {
                if (this.game.getPlayers()[i].getPlayerState() == PlayerActive.WIN)
                {
                    victory = new VictoryRainbow(game, new Vector2(charCenterX[i], rainbowLightingYPos));
                    spriteList.Add(victory);
                    victory.LoadContent();
                    victory.setOriginalPos();
                }
            }
            numButtons = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? 8 : 4;
            for (int i = 0; i < numButtons; i++)
            {
                 victory = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), Color.White);
                if (GlobalVars.getControllerMode() != ControllerMode.MANY_CONTROLLER)
                {
                    victory = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArray[i]);
                }
                if (GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4)
                {
                    victory = new ButtonManager(game, new Vector2(charCenterX[i], buttonYVal), colorArrayMegaMode4[i%2]);
                }
                victory = addUniqueSpriteToHead(victory, playerAnimList[i]);
            }
            // Metals are added only outside the two mega modes.
            if (GlobalVars.getControllerMode() != ControllerMode.MEGA_MODE && GlobalVars.getControllerMode() != ControllerMode.MEGA_MODE_4)
            {
                metalMan.addMetal();
            }
            cleanUpSpriteList();
        }
        public void removeMetals()
        {
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                metalMan.removeMetals(i);
            }
        }
        #endregion
        /// <summary>
        /// The label defaults to "Draw". WIN shows "Win", DEAD shows "Lose", and SAD or any other
        /// state keeps "Draw". It is added to the player's list without a duplicate check, centred
        /// at Y 300, and moves with that player's presses.
        /// </summary>
        public void displayWinLoseDrawText(Player player)
        {
            SpriteAnimation compText = new Fonts(game, "Draw", new Vector2(), "Draw");
            int index = (int)player.getPlayerNum();
            if (player.getPlayerState() == PlayerActive.WIN)
            {
                    compText = new Fonts(game, "Win", new Vector2(), "Win");
            }
            else if (player.getPlayerState() == PlayerActive.DEAD)
            {
                    compText = new Fonts(game, "Lose", new Vector2(), "Lose");
            }
            else if (player.getPlayerState() == PlayerActive.SAD)
            {
                compText = new Fonts(game, "Draw", new Vector2(), "Draw");
            }
            playerAnimList[index].Add(compText);
            compText.LoadContent();
            compText.setPositionUsingMiddle(new Vector2(charCenterX[index], 300));
            compText.setOriginalPos();
        }
        /// <summary>
        /// Passes 600 to setAnimMs on every general and player sprite. Menu labels, condition text
        /// and any sprite added later keep their own speed.
        /// </summary>
        public void setSlowMo()
        {
            this.isSlowMo = true;
            for (int a = 0; a < spriteList.Count; a++)
            {
                spriteList[a].setAnimMs(600);
            }
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                for (int j = playerAnimList[i].Count - 1; j >= 0; j--)
                {
                    playerAnimList[i][j].setAnimMs(600);
                }
            }

        }
        /// <summary>
        /// Restores each general and player sprite's original animation speed. As in setSlowMo,
        /// sprites added later are not touched.
        /// </summary>
        public void setNormalMo()
        {
            this.isSlowMo = false;
            for (int a = 0; a < spriteList.Count; a++)
            {
                spriteList[a].setAnimSpeedToOriginal();
            }
            for (int i = 0; i < GlobalVars.MAX_PLAYERS; i++)
            {
                for (int j = playerAnimList[i].Count - 1; j >= 0; j--)
                {
                    playerAnimList[i][j].setAnimSpeedToOriginal();
                }
            }
        }
#region Menu Code
        /// <summary>
        /// The Frame keeps the credit text, which is placed through formatAndDisplayConditionText,
        /// from being shifted up 50.
        /// </summary>
        public void drawCreditMenu()
        {
            SpriteAnimation creditBackground = new Frame(game, SpriteManager.headlinePos);
            creditBackground = addUniqueSprite(creditBackground, spriteList);

        }
        public void changeCreditText(String text)
        {
            formatAndDisplayConditionText(text);
        }
        /// <summary>
        /// Builds the main menu: headline images, buttons at 150 + i × 250 (green, or gray where
        /// activeButtons[i] is false), a finger in slot 0 and the label row. When activeButtons is
        /// given, it must hold at least numMenuButtons entries. The buttons are appended without a
        /// duplicate check.
        /// </summary>
        public void drawMainMenu(int numMenuButtons, bool[] activeButtons)
        {
            // just like attract image
            SpriteAnimation mainMenuHL = new BrutalTextImage(game, new Vector2(SpriteManager.headlinePos.X, SpriteManager.headlinePos.Y - 70));
            mainMenuHL = addUniqueSprite(mainMenuHL, spriteList);
            
           mainMenuHL = new Headline(game, SpriteManager.headlinePos);
           mainMenuHL = addUniqueSprite(mainMenuHL, spriteList);
           int xstart = 150;
           int xoffset = 250;
           // Recomputed here so the buttons use the current mode even if Update has not run since
           // the mode changed.
           buttonYVal = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? buttonYMega : buttonYNorm;
           for (int i = 0; i < numMenuButtons; i++)
           {
               mainMenuHL = new NormalButton(game, new Vector2(xstart+ (i * xoffset), buttonYVal), Color.Green);
               if (activeButtons != null)
               {
                   if (!activeButtons[i])
                   {
                       mainMenuHL = new NormalButton(game, new Vector2(xstart + (i * xoffset), buttonYVal), Color.Gray);
                   }
               }
                mainMenuHL.LoadContent();
               spriteList.Add(mainMenuHL);
            }

           // The finger lives in slot 0's list, so player 0's presses move it down by the press
           // offset.
           mainMenuFinger = new MenuFinger(game, new Vector2(xstart, charYNorm+ 36));
           mainMenuFinger = addUniqueSprite(mainMenuFinger, playerAnimList[0]);
           mainMenuFinger.setOriginalPos();
            doMainMenuFonts(xstart,xoffset);
            cleanUpSpriteList();
        }
        /// <summary>
        /// Replaces menuFontList with a new list, so earlier labels are dropped without being
        /// marked or unloaded. Each label is centred 115 to the right of its button's X, giving
        /// 265, 515, 765 and 1015. The last constructor argument is the label's menu index, which
        /// setSelected compares against.
        /// </summary>
        private void doMainMenuFonts(int xstart, int xoffset){

             
            menuFontList = new List<SpriteAnimation>();
            
            int fontYStart = MENU_FONT_Y_VAL;
            int fontXStart = xstart;
            int fontXOffset = xoffset;
            int fontOffsetFromEdge = 115;
            MenuFont loadFont = new MenuFont(game, "Play", new Vector2(230, fontYStart), 0);
            loadFont.LoadContent();
            // The position given to the constructor is replaced by this centred placement.
            loadFont.setPositionUsingMiddle(new Vector2(fontXStart + fontOffsetFromEdge, fontYStart));
            loadFont.setOriginalPos();
            menuFontList.Add(loadFont);

            loadFont = new MenuFont(game, "Epic Brawl", new Vector2(0, fontYStart), 1);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(fontXStart + fontOffsetFromEdge + fontXOffset, fontYStart));
            loadFont.setOriginalPos();
            
            loadFont = new MenuFont(game, "Settings", new Vector2(836, fontYStart), 2);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(fontXStart + fontOffsetFromEdge + fontXOffset*2, fontYStart));
            loadFont.setOriginalPos();

            loadFont = new MenuFont(game, "Credits", new Vector2(1026, fontYStart), 3);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(fontXStart + fontOffsetFromEdge + fontXOffset*3, fontYStart));
            loadFont.setOriginalPos();
            
            // Starts with the first entry selected.
            moveFingerMenu(0);
        }

        /// <summary>
        /// Places the finger at 150 + position × 250 on the button row, so position 2 gives X 650.
        /// It updates the controller graphic if one exists and passes the selected index to every
        /// label. mainMenuFinger must already be set.
        /// </summary>
        public void moveFingerMenu(int position)
        {
            int xstart = 150;
            int xoffset = 250;
            this.mainMenuFinger.setPosition(new Vector2(xstart + (position * xoffset), buttonYVal));
            if (mc != null)
            {

                changeControllerGraphic(position);

            }
            foreach (SpriteAnimation f in menuFontList)
            {
                if (f is MenuFont)
                {
                    ((MenuFont)f).setSelected(position);
                }
            }
        }

        /// <summary>
        /// Builds the controller-mode screen. The controller graphic is loaded before the duplicate
        /// check, so if one of that type already exists, the new loaded instance is discarded.
        /// Buttons sit at 175 + i × 333, with the last one red. For example, 3 buttons give X 175,
        /// 508 and 841.
        /// </summary>
        public void drawControlerSelect(int numButton, bool[] activeButtons)
        {
            mc = new NormalMenuController(game, new Vector2(400, headlinePos.Y));
            mc.LoadContent();
            mc.setOriginalPos();
            mc = addUniqueSprite(mc, spriteList);
            SpriteAnimation buttons; 
            int numButtons = numButton;
            int xstart = 175;
            int xoffset = 333;
            for (int i = 0; i < numButtons; i++)
            {
                Color color = i == numButtons - 1 ? Color.Red : Color.Green;
                buttons = new NormalButton(game, new Vector2(xstart + (i * xoffset), buttonYVal), color);
                if (activeButtons != null)
                {
                    if (!activeButtons[i])
                    {
                        buttons = new NormalButton(game, new Vector2(xstart + (i * xoffset), buttonYVal), Color.Gray);
                    }
                }
                buttons.LoadContent();
                spriteList.Add(buttons);
            }

            mainMenuFinger = new MenuFinger(game, new Vector2(xstart, charYNorm + 36));
            mainMenuFinger = addUniqueSprite(mainMenuFinger, playerAnimList[0]);
            mainMenuFinger.setOriginalPos();

            doControllerFonts(xstart, xoffset);
            cleanUpSpriteList();
        }
        /// <summary>
        /// Labels are centred at 290, 623 and 956, 115 to the right of each button. The status
        /// label gets index -5, outside the 0–2 range used by the buttons.
        /// </summary>
        private void doControllerFonts(int xstart, int xoffset)
        {
            int controllerXStart = xstart;
            int controllerXOffset = xoffset;
            menuFontList = new List<SpriteAnimation>();
            int controllerFontYStart = MENU_FONT_Y_VAL;
            int controllerOffsetFromEdge = 115;

            MenuFont loadFont = new MenuFont(game, "2-4 Joypads", new Vector2(230, controllerFontYStart), 0);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(controllerOffsetFromEdge + controllerXStart, controllerFontYStart));
            loadFont.setOriginalPos();
            menuFontList.Add(loadFont);

            loadFont = new MenuFont(game, "1 Joypad", new Vector2(0, controllerFontYStart), 1);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(controllerOffsetFromEdge + controllerXStart + controllerXOffset, controllerFontYStart));
            loadFont.setOriginalPos();

            loadFont = new MenuFont(game, "Back", new Vector2(836, controllerFontYStart), 2);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(controllerOffsetFromEdge + controllerXStart + controllerXOffset * 2, controllerFontYStart));
            loadFont.setOriginalPos();

            controllerText = new MenuControllerFont(game, 
                "you are in 0", 
                controllerTextLoc, 
                -5);
            menuFontList.Add(controllerText);
            controllerText.LoadContent();

            moveFingerMenu(0);
        }

        public void setControllerText(String text)
        {
            controllerText.setText(text);
        }
        /// <summary>
        /// Same build as drawControlerSelect, but with the mega controller graphic and mega labels.
        /// </summary>
        public void drawControlerMegaSelect(int numButtons, bool[] activeButtons)
        {
            mc = new MegaControllersSprite(game, new Vector2(400, headlinePos.Y));
            mc.LoadContent();
            mc.setOriginalPos();
            mc = addUniqueSprite(mc, spriteList);
            SpriteAnimation buttonsMega;
            int xstart = 175;
            int xoffset = 333;
            for (int i = 0; i < numButtons; i++)
            {
                Color color = i == numButtons-1 ? Color.Red : Color.Green;
                buttonsMega = new NormalButton(game, new Vector2(xstart + (i * xoffset), buttonYVal), color);
                if (activeButtons != null)
                {
                    if (!activeButtons[i])
                    {
                        buttonsMega = new NormalButton(game, new Vector2(xstart + (i * xoffset), buttonYVal), Color.Gray);
                    }
                }
                buttonsMega.LoadContent();
                spriteList.Add(buttonsMega);
            }

            mainMenuFinger = new MenuFinger(game, new Vector2(xstart, charYNorm + 36));
            mainMenuFinger = addUniqueSprite(mainMenuFinger, playerAnimList[0]);
            mainMenuFinger.setOriginalPos();
             
            doMegaMenuFonts(xstart, xoffset);
            cleanUpSpriteList();
        }
        /// <summary>
        /// The mega label list has the same layout as doControllerFonts, with different joypad
        /// counts.
        /// </summary>
        private void doMegaMenuFonts(int xstart, int xoffset)
        {
            menuFontList = new List<SpriteAnimation>();
            
            int fontYStart = MENU_FONT_Y_VAL;
            int fontOffsetFromEdge = 115;

            MenuFont loadFont;

            loadFont = new MenuFont(game, "3-4 Joypads", new Vector2(230, fontYStart), 0);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(fontOffsetFromEdge + xstart, fontYStart));
            loadFont.setOriginalPos();
            menuFontList.Add(loadFont);

            loadFont = new MenuFont(game, "2 Joypads", new Vector2(0, fontYStart), 1);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(fontOffsetFromEdge + xstart + xoffset, fontYStart));
            loadFont.setOriginalPos();

            loadFont = new MenuFont(game, "Back", new Vector2(585, fontYStart), 2);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont.setPositionUsingMiddle(new Vector2(fontOffsetFromEdge + xstart + xoffset * 2, fontYStart));
            loadFont.setOriginalPos();
            controllerText = new MenuControllerFont(game, 
                "you are in 0", 
                controllerTextLoc, 
                -5);
            menuFontList.Add(controllerText);
            controllerText.LoadContent();

            moveFingerMenu(0);
        }
        /// <summary>
        /// Uses the controller-screen spacing of 175 and 333, so position 1 gives X 508. mc is read
        /// without a null check, so a controller-select screen must have been drawn first.
        /// </summary>
        public void moveFingerMegaControllerSelect(int position)
        {
            int xstart = 175;
            int xoffset = 333;
            this.mainMenuFinger.setPosition(new Vector2(xstart + (position * xoffset), buttonYVal));
            // Switches the graphic only when the sprite's animation count differs from the chosen
            // position.
            if(mc.getNumAnimations() != position)
            {
                changeControllerGraphic(position);
            }
            foreach (SpriteAnimation f in menuFontList)
            {
                if (f is MenuFont)
                {
                    ((MenuFont)f).setSelected(position);
                }
            }
        }

        /// <summary>
        /// Passes the menu position to whichever of the two controller sprite types mc holds. Any
        /// other type, or null, is ignored.
        /// </summary>
        public void changeControllerGraphic(int num)
        {
            if (mc != null)
            {
                if (mc is NormalMenuController)
                {
                    ((NormalMenuController)mc).setMenuPosition(num);
                }
                if (mc is MegaControllersSprite)
                {
                    ((MegaControllersSprite)mc).setMenuPosition(num);
                }
            }
        }
        /// <summary>
        /// Builds the settings screen: a 1200 × 680 Frame, five sliders at X 650 and Y 155 + 60 × i
        /// (155, 215, 275, 335 and 395), all set to 0, a selection star and the labels.
        /// </summary>
        public void drawSettingSelect()
        {
            SpriteAnimation guiBackground = new Frame(game, new Vector2(40,25), 1200, 680);
            addUniqueSprite(guiBackground, spriteList);

            int ystart = 155;
            int yoffset = 60;
            int slidersx = 650;

            int sliderIndex = 0;
            settingSliders[sliderIndex] = new Slider(game, new Vector2(slidersx, ystart + yoffset * sliderIndex), sliderIndex, 1);
            spriteList.Add(settingSliders[sliderIndex]);
            settingSliders[sliderIndex].LoadContent();
            settingSliders[sliderIndex].setVal(0);
            sliderIndex++;
            settingSliders[sliderIndex] = new Slider(game, new Vector2(slidersx, ystart + yoffset * sliderIndex), sliderIndex, 2);
            // In demo mode, the second slider is built with the extra true argument.
            if (GlobalVars.isDemoMode)
            {
                settingSliders[sliderIndex] = new Slider(game, new Vector2(slidersx, ystart + yoffset * sliderIndex), sliderIndex, 2, true);
            }
            spriteList.Add(settingSliders[sliderIndex]);
            settingSliders[sliderIndex].LoadContent();
            settingSliders[sliderIndex].setVal(0);
            sliderIndex++;
            settingSliders[sliderIndex] = new Slider(game, new Vector2(slidersx, ystart + yoffset * sliderIndex), sliderIndex, 4 );
            spriteList.Add(settingSliders[sliderIndex]);
            settingSliders[sliderIndex].LoadContent();
            settingSliders[sliderIndex].setVal(0);
            sliderIndex++;
            settingSliders[sliderIndex] = new Slider(game, new Vector2(slidersx, ystart + yoffset * sliderIndex), sliderIndex, 1);
            spriteList.Add(settingSliders[sliderIndex]);
            settingSliders[sliderIndex].LoadContent();
            settingSliders[sliderIndex].setVal(0);
            sliderIndex++;
            settingSliders[sliderIndex] = new Slider(game, new Vector2(slidersx, ystart + yoffset * sliderIndex), sliderIndex, 1);
            spriteList.Add(settingSliders[sliderIndex]);
            settingSliders[sliderIndex].LoadContent();
            settingSliders[sliderIndex].setVal(0);

            star = new StarSelect(game, new Vector2(574, ystart));
            addUniqueSprite(star, spriteList);
            doSettingFonts();
            cleanUpSpriteList();
        }
        /// <summary>
        /// Labels sit at X 315 and Y 179 + 60 × row. Rows 5–7 are shifted and Accept/Back share one
        /// row. Labels with index -1 only display values. The text of naughty and stepBack is
        /// rewritten by Update. Ends with moveFingerMenu(0), so mainMenuFinger must already exist.
        /// </summary>
        private void doSettingFonts()
        {
            menuFontList = new List<SpriteAnimation>();
            int ystart = 179;
            int yoffset = 60;
            int xoffset = 315;
            MenuFont loadFont;
            loadFont = new MenuFont(game, "Craziness", new Vector2(xoffset, ystart), 0);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont = new MenuFont(game, "Adult content", new Vector2(xoffset, ystart + yoffset), 1);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont = new MenuFont(game, "Max # steps back", new Vector2(xoffset, ystart + yoffset * 2), 2);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont = new MenuFont(game, "Music volume", new Vector2(xoffset, ystart + yoffset * 3), 3);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont = new MenuFont(game, "Sound volume", new Vector2(xoffset, ystart + yoffset * 4), 4);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont = new MenuFont(game, "Disable XBox button !?", new Vector2(xoffset + 310, ystart + yoffset * 5+22), 5);
            menuFontList.Add(loadFont);
            loadFont.LoadContent(); 
            loadFont = new MenuFont(game, "Accept", new Vector2(xoffset + 180, ystart + yoffset * 6+32), 6);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();
            loadFont = new MenuFont(game, "Back", new Vector2(xoffset + 460, ystart + yoffset * 6+32), 7);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();

            

            loadFont = new MenuFont(game, "None                                 High", new Vector2(824, ystart-59), -1);
            menuFontList.Add(loadFont);
            loadFont.LoadContent();

            naughty = new MenuFont(game, "", new Vector2(1103, ystart+yoffset), -1);
            naughty.isNaughtyTextField = true;
            menuFontList.Add(naughty);
            naughty.LoadContent();

            stepBack = new MenuFont(game, "3", new Vector2(1034, ystart+yoffset*2), -1);
            menuFontList.Add(stepBack);
            stepBack.LoadContent();

            moveFingerMenu(0);
        }
        /// <summary>
        /// Places the star at X 574, Y 155 + 60 × index, so index 3 gives Y 335. Indices 5, 6 and 7
        /// use fixed spots: (304, 476), (360, 547) and (661, 547), with Accept and Back side by
        /// side. The settings list holds only MenuFont objects, which the cast in the loop relies
        /// on.
        /// </summary>
        public void moveStar(int index)
        {
            int ystart = 155;
            int yoffset = 60;
            
            star.setPosition(new Vector2(574, ystart + yoffset * index));
            if (index == 5)
            {
                star.setPosition(new Vector2(304, ystart + yoffset * 5+21));
            }
            else if (index == 6)
            {
                star.setPosition(new Vector2(360, ystart+yoffset*6+32));
            }
            else if (index == 7)
            {
                star.setPosition(new Vector2(661, ystart + yoffset * 6 + 32));
            }
            foreach (MenuFont f in menuFontList)
            {
                f.setSelected(index);
            }
        }
        /// <summary>
        /// Returns the live array, so callers read and change the on-screen sliders directly.
        /// </summary>
        public Slider[] getSliderArray()
        {
            return settingSliders;
        }
        #endregion
        /// <summary>
        /// Fires on state changes for each active slot. Entering WIN puts a WinningRainbow at the
        /// front of the slot. Entering DIEING removes the rainbow and adds DeathLightning. Entering
        /// DEAD removes the lightning. If a state pair stays the same over several frames, the head
        /// insert reuses the existing sprite rather than adding another.
        /// </summary>
        private void downButtonSpecialAnim()
        {
            SpriteAnimation rainbow = null;
            int numButtons = GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE || GlobalVars.getControllerMode() == ControllerMode.MEGA_MODE_4 ? 8 : 4;
            for (int i = 0; i < numButtons; i++)
            {
                if (this.game.getPlayers()[i].getPlayerState() == PlayerActive.WIN && this.game.getPlayers()[i].getPreviousPlayerState()!=PlayerActive.WIN)
                {
                    rainbow = new WinningRainbow(this.game, new Vector2(charCenterX[i], -40));
                    rainbow = addUniqueSpriteToHead(rainbow, playerAnimList[i]);
                    rainbow.setOriginalPos();
                }
               if (this.game.getPlayers()[i].getPlayerState() == PlayerActive.DIEING && this.game.getPlayers()[i].getPreviousPlayerState()!=PlayerActive.DIEING)
                {
                    removePlayerSprite(typeof(WinningRainbow),GlobalVars.getGame().getPlayers()[i]);
                    rainbow = new DeathLightning(this.game, new Vector2(charCenterX[i], rainbowLightingYPos));
                    rainbow = addUniqueSpriteToHead(rainbow, playerAnimList[i]);
                    rainbow.setOriginalPos();
                }
               if (this.game.getPlayers()[i].getPlayerState() == PlayerActive.DEAD && this.game.getPlayers()[i].getPreviousPlayerState() != PlayerActive.DEAD)
               {
                   removePlayerSprite(typeof(DeathLightning), GlobalVars.getGame().getPlayers()[i]);
               }
                 
            }
        }
        /// <summary>
        /// Exact runtime-type match over the whole list, with no early exit.
        /// centerOnYAixisConditionText uses it to test for a Frame.
        /// </summary>
        public bool doesSpriteExist(Type sprite, List<SpriteAnimation> list)
        {
            bool exists = false;
            foreach (SpriteAnimation f in list)
            {
                if (f.GetType() == sprite)
                {
                    exists = true;
                }
            }
            return exists;
        }
    }
}
