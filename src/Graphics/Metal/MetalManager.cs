/*
 * Shows the metals a player earns for a win streak. addMetal rebuilds every player's metals from
 * getWinsInARow, placing each new Metal at a slot in a precomputed position grid and tagging it
 * with the player number. removeMetals, hidePlayersMetal and showPlayersMetal find metals by that
 * tag, and Update and Draw pass through to every metal in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using BUTTON.Controller;

namespace BUTTON.Graphics.Metal
{
    class MetalManager : SpriteAnimation
    {
        /// <summary>
        /// These thresholds are inclusive streak lengths, and a streak meets every threshold at or
        /// below it, so one player can hold up to three metals.
        /// </summary>
        const int GOLD_WINS = 3;
        const int GREEN_WINS = 2;
        const int PURPLE_WINS = 1;

        const int numMetal = 3;
        /// <summary>
        /// This is the row count of the position grid; a player number of 8 or more would index
        /// past pos in addMetal.
        /// </summary>
        const int numPlayer = 8;

        Metal goldMetal;
        Metal purpleMetal;
        Metal greenMetal;

        Player[] players;

        Vector2[,] pos;

        bool[] isHiddenPlayer;

        /// <summary>
        /// It is static, so all MetalManager instances share it, and each constructor resets it to
        /// 0.
        /// </summary>
        private static int idCounter;

        List<Metal> metalList;

        public MetalManager(Game1 game, Player[] players)
            : base(game)
        {
            this.players = players;
            idCounter = 0;
            metalList = new List<Metal>();

            int xBase = 145;
            int xIdle = 250;
            int yBase = 450;
            int yIdle = 50;

            isHiddenPlayer = new bool[numPlayer];
            for (int i = 0; i < isHiddenPlayer.Count(); i++)
            {
                isHiddenPlayer[i] = false;
            }

            pos = new Vector2[numPlayer,numMetal];

            for (int x = 0; x < numPlayer; x++)
            {
                for (int y = 0; y < numMetal; y++)
                {
                    // Each player gets a column 250 pixels wide starting at x 145, and each metal
                    // slot drops 50 pixels from y 450; player 2, slot 1 lands at (645, 500).
                    int xPos = xBase + (x * xIdle);
                    int yPos = yBase + (y * yIdle);
                    pos[x,y] = new Vector2(xPos,yPos);
                }
            }
        }


        public void hidePlayersMetal(int playerNum)
        {
            // Matches on the player number that addMetal stores as each metal's id.
            for (int i = metalList.Count - 1; i >= 0; i--)
            {
                if (metalList[i].getId() == playerNum)
                {
                    metalList[i].setIsHidden(true);
                }
            }
        }

        public void showPlayersMetal(int playerNum)
        {
            for (int i = metalList.Count - 1; i >= 0; i--)
            {
                if (metalList[i].getId() == playerNum)
                {
                    metalList[i].setIsHidden(false);
                }
            }
        }

        public override void LoadContent()
        {
            goldMetal = new GoldMetal(game, new Vector2(0, 0), idCounter);
            goldMetal.LoadContent();

            purpleMetal = new PurpleMetal(game, new Vector2(0, 0), idCounter);
            purpleMetal.LoadContent();

            greenMetal = new GreenMetal(game, new Vector2(0, 0), idCounter);
            greenMetal.LoadContent();
        }

        public void addMetal()
        {
            int addOn;

            foreach (Player p in players)
            {
                addOn = 0;
                
                // Old metals are removed first, so calling addMetal again replaces a player's row
                // rather than duplicating it.
                removeMetals((int)p.getPlayerNum());

                // The checks run from highest to lowest so the best metal takes slot 0. A 3-win
                // streak gets gold, green and purple in slots 0 to 2, a 1-win streak gets only
                // purple in slot 0, and a streak of 0 gets nothing.
                if (p.getWinsInARow() >= GOLD_WINS)                             // 3 Wins = Gold
                {
                    GoldMetal gold = new GoldMetal(game, pos[(int)p.getPlayerNum(), addOn], (int)p.getPlayerNum());
                    gold.LoadContent();
                    metalList.Add(gold);

                    addOn++;
                }

                if (p.getWinsInARow() >= GREEN_WINS)                             // 2 Wins = Green
                {
                    GreenMetal green = new GreenMetal(game, pos[(int)p.getPlayerNum(), addOn], (int)p.getPlayerNum());
                    green.LoadContent();
                    metalList.Add(green);

                    addOn++;
                }

                if (p.getWinsInARow() >= PURPLE_WINS)                             // 1 Wins = Purple
                {
                    PurpleMetal purple = new PurpleMetal(game, pos[(int)p.getPlayerNum(), addOn], (int)p.getPlayerNum());
                    purple.LoadContent();
                    metalList.Add(purple);

                    addOn++;
                }
            }
        }

        public void removeMetals(int playerNum)
        {
            // Walking backwards keeps RemoveAt from shifting an unchecked item into the index just
            // visited.
            for (int i = metalList.Count-1; i >= 0; i--)
            {
                if (metalList[i].getId() == playerNum)
                {
                    metalList.RemoveAt(i);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // The list must not change during these loops, because foreach over a List throws if
            // the list is modified; addMetal and removeMetals must therefore run outside Update
            // and Draw.
            foreach (Metal m in metalList)
                m.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (Metal m in metalList)
                m.Draw(gameTime, spriteBatch);
        }

    }
}
