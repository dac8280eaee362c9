using System;
using System.Collections.Generic;
using System.Linq;
using BUTTON.Conditions.PreCondition;
using BUTTON.Conditions.CountDown;
using BUTTON.Conditions.EndCondition;

namespace BUTTON.Conditions
{
    /// <summary>
    /// Builds and hands out the sequence of conditions the game plays. A normal round is backup,
    /// precondition, countdown, end condition. Rounds are counted by end conditions, so every
    /// ordering must finish with one.
    /// </summary>
    public class ConditionManager
    {
        //set this to true to get some messages on what conditions are getting being removed
        private bool debugRemoveCond = false;

        /// <summary>
        /// Pending conditions in play order. Only whole rounds are appended, and nextCondition
        /// removes them one at a time from the front.
        /// </summary>
        private Queue<Condition> conditionQueue;

        /// <summary>
        /// Null until nextCondition has been called once.
        /// </summary>
        private Condition currentCondition;

        private Condition lastCondition;

        /// <summary>
        /// Shared by every random choice in this class: rearrangement, ticket draws and the
        /// strange-order pick.
        /// </summary>
        private Random rand;

        //this is used to always let the build method know what kind of round it is on.
        private int buildRoundNum;

        // this is used to be sure that one the initial startup of the game we will call at least two backups
        private const int MIN_QUEUE_SIZE = 64;

        //these are used for setting what types of conditions are valid based on what rounds.
        private const int COMMON_START = 2;
        /// <summary>
        /// RARE_START also keeps strange orderings out until round 4 has been reached while
        /// building.
        /// </summary>
        private const int RARE_START = 4;
        private const int SUPER_RARE_START = 5;

        //this controls whats the chance this part of the build is used 
        public const double CHANCE_REARRANGEMENT = .09;

        //lets us know the last EndCondition that ran
        private Condition lastEndCondition;

        /*******************************************************************************
         * These are the lists that hold what tickets get added to the type of condition.
         ********************************************************************************/

        private List<Type> backupTicketList;

        /// <summary>
        /// Like backupTicketList, these hold condition types, not instances. A type appears once
        /// per ticket, so its chance of being drawn grows with its ticket count.
        /// </summary>
        private List<Type> preCondTicketList;

        private List<Type> countDownTicketList;

        private List<Type> endCondTicketList;

        /*******************************************************************************
         * Debug messages for now
         ********************************************************************************/
        private bool debugConditions;
        /// <summary>
        /// Round-robin positions into each ticket list, used only when debugConditions is true.
        /// </summary>
        private int debugBackupCount;
        private int debugCountDownCount;
        private int debugPreConditionCount;
        private int debugEndConditionCount;

        private Game1 game;

        /*******************************************************************************
         * Constructor for the ConditionManader Sets up everything that is needed for
         * it to run.
         *******************************************************************************/
        public ConditionManager(Game1 game)
        {
            // Both debug flags are forced off here, so the field initializer above has no effect.
            debugConditions = false;
            debugRemoveCond = false;

            this.game = game;
            rand = new Random();

            buildRoundNum = 0;

            debugBackupCount = 0;
            debugCountDownCount = 0;
            debugPreConditionCount = 0;
            debugEndConditionCount= 0;

            conditionQueue = new Queue<Condition>();

            backupTicketList = new List<Type>();
            preCondTicketList = new List<Type>();
            countDownTicketList = new List<Type>();
            endCondTicketList = new List<Type>();

            // Demo or full is decided once, at construction. Changing GlobalVars.isDemoMode later
            // leaves the ticket lists unchanged.
            if (!GlobalVars.isDemoMode)
            {
                createFullVersionTickets();
            }
            else
            {
                createDemoVersionTickets();
            }
        }

        /// <summary>
        /// Creates only the conditions that are allowed in the demo of the game (other conditions are accessible 
        /// in the full game)
        /// </summary>
        private void createDemoVersionTickets()
        {
            // Demo ticket set. In debug mode, the order of these calls is the order conditions are
            // stepped through.
            insertTickets(new backup.MoonWalk());
            insertTickets(new BackupCondition());
            insertTickets(new backup.JumpBack());

            insertTickets(new PreCondition.DemoAd1());
            insertTickets(new PreCondition.DemoAd2());
            insertTickets(new PreCondition.DemoAd3());
            insertTickets(new PreCondition.SlowMo());
            insertTickets(new PreCondition.DanceyMode());
            insertTickets(new PreCondition.LookDeeply());
            insertTickets(new PreCondition.Silent());
            insertTickets(new PreCondition.LockArms());
            insertTickets(new PreCondition.ActLikeMonkey());
            insertTickets(new PreCondition.ActLikeZombie());
            insertTickets(new PreCondition.CloseYourEyes());
            insertTickets(new PreCondition.DanceLikeAvatar());
            insertTickets(new PreCondition.DoPushUps());
            insertTickets(new PreCondition.FeelingLucky());
            insertTickets(new PreCondition.FirstToYell());
            insertTickets(new PreCondition.GroupHug());
            insertTickets(new PreCondition.HiFiveOtherPlayers());
            insertTickets(new PreCondition.JumpUpAndDown());
            insertTickets(new PreCondition.LieDown());
            insertTickets(new PreCondition.MakeAFunnySound());
            insertTickets(new PreCondition.MostIntelligentPlayer());
            insertTickets(new PreCondition.Ninja());
            insertTickets(new PreCondition.NoFeet());
            insertTickets(new PreCondition.NoTouching());
            insertTickets(new PreCondition.PoseLikeSuperHero());
            insertTickets(new PreCondition.ReciteAlphabet());
            insertTickets(new PreCondition.ReciteShakespeare());
            insertTickets(new PreCondition.RememberTotallyOk());
            insertTickets(new PreCondition.SingHappyBDay());
            insertTickets(new PreCondition.SitCrossLegged());
            insertTickets(new PreCondition.SitDownOr());
            insertTickets(new PreCondition.SpinAround());
            insertTickets(new PreCondition.StandOnOneLeg());
            insertTickets(new PreCondition.ThirdYoungest());
            insertTickets(new PreCondition.TurnAround());
            insertTickets(new PreCondition.TurnAroundSitDown());
            insertTickets(new PreCondition.WinnersStepBack());

            insertTickets(new CountDown.FalseStart());
            insertTickets(new CountDown.CountsToNegative());
            insertTickets(new CountDown.Button());
            insertTickets(new CountDown.NormalCountdown());

            insertTickets(new EndCondition.DemoEndCond());
            insertTickets(new EndCondition.GenAnyButton());
            insertTickets(new EndCondition.Sequence1());
            insertTickets(new EndCondition.Sequence4());
            insertTickets(new EndCondition.GenExactPress());
            insertTickets(new EndCondition.Sequence3());
            insertTickets(new EndCondition.GenFirstMutliPress());
            insertTickets(new EndCondition.MultiButtonPress());
            insertTickets(new EndCondition.GenWinLoseButton());
            insertTickets(new EndCondition.GenHoldButton());
        }

        //This is where all of the conditions that need to start working are added to the ticket lists
        //above
        private void createFullVersionTickets()
        {

            //Backup conditions
            insertTickets(new backup.MoonWalk());
            insertTickets(new BackupCondition());
            insertTickets(new backup.ExactInches());
            insertTickets(new backup.JumpBack());
            insertTickets(new backup.GiantStep());
            insertTickets(new backup.BackwardsTillYouHitSomething());

            //Precondtions

            insertTickets(new PreCondition.AnothersClothes());
            insertTickets(new PreCondition.SlowMo());
            insertTickets(new PreCondition.DanceyMode());
            insertTickets(new PreCondition.LosersStrip());
            insertTickets(new PreCondition.Flirt());
            insertTickets(new PreCondition.ComplainAboutCheating());
            insertTickets(new PreCondition.WaitOnGo());
            insertTickets(new PreCondition.LookDeeply());
            insertTickets(new PreCondition.Silent());
            insertTickets(new PreCondition.LockArms());
            insertTickets(new PreCondition.FaceOpposite());
            insertTickets(new PreCondition.ActLikeAlligator());
            insertTickets(new PreCondition.ActLikeBunny());
            insertTickets(new PreCondition.ActLikeChicken());
            insertTickets(new PreCondition.ActLikeElephant());
            insertTickets(new PreCondition.ActLikeMonkey());
            insertTickets(new PreCondition.ActLikePirate());
            insertTickets(new PreCondition.ActLikeZombie());
            insertTickets(new PreCondition.AgreeOnPenalty());
            insertTickets(new PreCondition.BestPlayer());
            insertTickets(new PreCondition.CheatingForbidden());
            insertTickets(new PreCondition.ClapYourHands());
            insertTickets(new PreCondition.CloseYourEyes());
            insertTickets(new PreCondition.CutestPlayer());
            insertTickets(new PreCondition.DanceLikeAvatar());
            insertTickets(new PreCondition.DanceLikeMichaelJackson());
            insertTickets(new PreCondition.DanceLikeStripper());
            insertTickets(new PreCondition.DirtiestPlayer());
            insertTickets(new PreCondition.DoASplit());
            insertTickets(new PreCondition.DoneItSomewhere());
            insertTickets(new PreCondition.DoPushUps());
            insertTickets(new PreCondition.DoSitUps());
            insertTickets(new PreCondition.ElbowsOnly());
            insertTickets(new PreCondition.FeelingLucky());
            insertTickets(new PreCondition.FeetSmells());
            insertTickets(new PreCondition.FewestItemsOfClothes());
            insertTickets(new PreCondition.FightForWorldPeace());
            insertTickets(new PreCondition.FirstToYell());
            insertTickets(new PreCondition.GroupHug());
            insertTickets(new PreCondition.HiFiveOtherPlayers());
            insertTickets(new PreCondition.HoldHands());
            insertTickets(new PreCondition.HoldHandsWithSexy());
            insertTickets(new PreCondition.HottestsPlayer());
            insertTickets(new PreCondition.HumLikeABee());
            insertTickets(new PreCondition.ImpersonatePlayer());
            insertTickets(new PreCondition.JumpUpAndDown());
            insertTickets(new PreCondition.KneelDown());
            insertTickets(new PreCondition.LadiesFirst());
            insertTickets(new PreCondition.LastDidIt());
            insertTickets(new PreCondition.LastToToilet());
            insertTickets(new PreCondition.LaughOutLoud());
            insertTickets(new PreCondition.LieDown());
            insertTickets(new PreCondition.LookUpSpinAround());
            insertTickets(new PreCondition.LosersKissWinners());
            insertTickets(new PreCondition.MakeAFunnySound());
            insertTickets(new PreCondition.MostIntelligentPlayer());
            insertTickets(new PreCondition.Ninja());
            insertTickets(new PreCondition.NoFeet());
            insertTickets(new PreCondition.NoPushing());
            insertTickets(new PreCondition.NosePick());
            insertTickets(new PreCondition.NoTouching());
            insertTickets(new PreCondition.NotWinningIsNotLosing());
            insertTickets(new PreCondition.PlayDead());
            insertTickets(new PreCondition.PlayersWhoHaveKissed());
            insertTickets(new PreCondition.PlayersWhoStrip());
            insertTickets(new PreCondition.PoseLikeModel());
            insertTickets(new PreCondition.PoseLikeSuperHero());
            insertTickets(new PreCondition.ReciteAlphabet());
            insertTickets(new PreCondition.ReciteShakespeare());
            insertTickets(new PreCondition.RememberTotallyOk());
            insertTickets(new PreCondition.RunInPlace());
            insertTickets(new PreCondition.RunningIsForbidden());
            insertTickets(new PreCondition.SecretlyCrush());
            insertTickets(new PreCondition.SingHappyBDay());
            insertTickets(new PreCondition.SitCrossLegged());
            insertTickets(new PreCondition.SitDown());
            insertTickets(new PreCondition.SitDownOr());
            insertTickets(new PreCondition.SpinAround());
            insertTickets(new PreCondition.StandOnOneLeg());
            insertTickets(new PreCondition.StrikeAPose());
            insertTickets(new PreCondition.ThirdYoungest());
            insertTickets(new PreCondition.TouchAllPlayers());
            insertTickets(new PreCondition.TouchAMan());
            insertTickets(new PreCondition.TouchBelly());
            insertTickets(new PreCondition.TouchElbows());
            insertTickets(new PreCondition.TouchKnees());
            insertTickets(new PreCondition.TouchSameGender());
            insertTickets(new PreCondition.TouchThighs());
            insertTickets(new PreCondition.TurnAround());
            insertTickets(new PreCondition.TurnAroundCloseEyes());
            insertTickets(new PreCondition.TurnAroundSitDown());
            insertTickets(new PreCondition.TurnSideways());
            insertTickets(new PreCondition.WhatIsUnfair());
            insertTickets(new PreCondition.WinnersMakeRule());
            insertTickets(new PreCondition.WinnersStepBack());
            insertTickets(new PreCondition.YellHurray());

            //Count Down Conditions

            insertTickets(new CountDown.WaitHoldOn());
            insertTickets(new CountDown.Interrupts());
            insertTickets(new CountDown.FalseStart());
            insertTickets(new CountDown.Roman());
            insertTickets(new CountDown.CountUp());
            insertTickets(new CountDown.CountsToNegative());
            insertTickets(new CountDown.Button());
            insertTickets(new CountDown.Binary());
            insertTickets(new CountDown.NormalCountdown());

            //End Conditions
            insertTickets(new EndCondition.GenExactPress());
            insertTickets(new EndCondition.GenAnyHoldButtonTime());
            insertTickets(new EndCondition.OneAtATime());
            insertTickets(new EndCondition.GenAnyButton());
            insertTickets(new EndCondition.Sequence1());
            insertTickets(new EndCondition.Sequence4());
            insertTickets(new EndCondition.Sequence5());
            insertTickets(new EndCondition.SameAsLastTime());
            insertTickets(new EndCondition.Sequence3());
            insertTickets(new EndCondition.Sequence2());
            insertTickets(new EndCondition.PressNow());
            insertTickets(new EndCondition.GenFirstMutliPress());
            insertTickets(new EndCondition.MultiButtonPress());
            insertTickets(new EndCondition.GenWinLoseButton());
            insertTickets(new EndCondition.GenHoldButton());
            insertTickets(new EndCondition.GenAllWinLoseMinus1());
            insertTickets(new EndCondition.EveryoneLoseIfbutton());

        }

        /// <summary>
        /// Adds a condition type to the relevant condition ticket list so that the condition has a chance to be selected and run.
        /// </summary>
        /// <param name="type"> an instance of the condition to be added to the ticket list</param>
        private void insertTickets(Condition type)
        {
            // In debug mode each type gets a single entry, whatever its ticket count.
            if (debugConditions)
                DEBUG_InsertTickets(type);
            else
            {
                if (type.getConditionType() == ConditionType.BACKUP)
                {
                    // A type with 0 tickets is never added and can never be drawn. Example: 3
                    // tickets out of 30 backup entries gives a 10% chance per draw, before
                    // validity checks.
                    for (int i = 0; i < type.getTickets(); i++)
                    {
                        backupTicketList.Add(type.GetType());
                    }
                }
                if (type.getConditionType() == ConditionType.PRE_CONDITION)
                {
                    for (int i = 0; i < type.getTickets(); i++)
                    {
                        preCondTicketList.Add(type.GetType());
                    }
                }
                if (type.getConditionType() == ConditionType.COUNTDOWN)
                {

                    for (int i = 0; i < type.getTickets(); i++)
                    {
                        countDownTicketList.Add(type.GetType());
                    }
                }
                if (type.getConditionType() == ConditionType.END_CONDITION)
                {

                    for (int i = 0; i < type.getTickets(); i++)
                    {
                        endCondTicketList.Add(type.GetType());
                    }
                }
            }
        }

        /// <summary>
        /// One entry per type, so the debug round-robin visits each type exactly once per cycle.
        /// </summary>
        private void DEBUG_InsertTickets(Condition type)
        {
            if (type.getConditionType() == ConditionType.BACKUP)
            {

                backupTicketList.Add(type.GetType());
            }
            if (type.getConditionType() == ConditionType.PRE_CONDITION)
            {

                preCondTicketList.Add(type.GetType());
            }
            if (type.getConditionType() == ConditionType.COUNTDOWN)
            {

                countDownTicketList.Add(type.GetType());

            }
            if (type.getConditionType() == ConditionType.END_CONDITION)
            {

                endCondTicketList.Add(type.GetType());
            }
        }

        /// <summary>
        /// builds a queue of conditions starting at round 0
        /// </summary>
        public void buildFreshQueue()
        {

            // Resetting the round count means the first rounds again exclude common, rare and
            // super rare conditions.
            buildRoundNum = 0;

            conditionQueue.Clear();

            buildQueue();

        }

        /// <summary>
        /// Makes sure that the queue has atleast a minimum size.
        /// </summary>
        public void buildQueue()
        {
            // Whole rounds are added until the count reaches the minimum, so the queue can
            // overshoot. Example: at 60, a six-condition strange round brings it to 66.
            while (conditionQueue.Count < MIN_QUEUE_SIZE)
            {
                double randomNum = rand.NextDouble();

                double rearrange = CHANCE_REARRANGEMENT;

                //gets rid of all crazyness.
                if (game.getSettings().crazy == GlobalVars.Crazy.OFF)
                {
                    // With crazy off, the strange order is never used.
                    rearrange = 0;
                }
                else if (game.getSettings().crazy == GlobalVars.Crazy.EXTRA) //makes crazy more likely
                {
                    // 0.09 * 5 = 0.45, so nearly half the rounds are rearranged once past the
                    // round limit.
                    rearrange *= 5;
                }

                //if debug its os much easier to read the game test if the normal
                //flow of a condition is run
                if (!debugConditions && randomNum < rearrange && buildRoundNum >= RARE_START)
                {
                    // Never in debug mode, and only once buildRoundNum is 4 or more. Settings are
                    // read on every pass, so a settings change affects only rounds built
                    // afterwards.
                    StrangeOrderOfCondition();
                }
                else
                {
                    normalOrderOfCondition();
                }
            }
        }

        /// <summary>
        /// Gets the next condition that is a part of the queue
        /// </summary>
        public void nextCondition()
        {
            // The outgoing condition is saved before it is replaced. When it was an end condition,
            // it becomes the previous round's end condition.
            if (currentCondition != null)
            {
                if (currentCondition.getConditionType() == ConditionType.END_CONDITION)
                {
                    lastEndCondition = currentCondition;
                }
            }

            lastCondition = currentCondition;



            // Throws InvalidOperationException if the queue is empty. Callers must keep it filled
            // with buildQueue.
            currentCondition = conditionQueue.Dequeue();
        }

        /// <summary>
        /// This will create a condition that follows the normal pattern of the game
        /// </summary>
        private void normalOrderOfCondition()
        {
            // This order is what the countdown lookup relies on: the queue tail is the
            // precondition of this round when the countdown is chosen.
            createCondition(ConditionType.BACKUP);
            createCondition(ConditionType.PRE_CONDITION);
            createCondition(ConditionType.COUNTDOWN);
            createCondition(ConditionType.END_CONDITION);
        }

        /// <summary>
        /// This will create a condition that will appear out of the sequence of the normal queue of conditions.  It may appear early or
        /// appear at a normal time but the next round will be messed up
        /// </summary>
        private void StrangeOrderOfCondition()
        {
            // Next(0, 5) returns 0 to 4. Values 0, 1 and 4 each come up 20% of the time, and the
            // many-preconditions case 40%.
            int randomNum = rand.Next(0, 5);

            if (randomNum == 0) //end condition only
            {
                // This round has no backup, precondition or countdown, but it still advances the
                // round count.
                createCondition(ConditionType.END_CONDITION);
            }
            else if (randomNum == 1) // backup condition and an end condition only
            {
                createCondition(ConditionType.BACKUP);
                createCondition(ConditionType.END_CONDITION);
            }
            else if (randomNum == 2 || randomNum == 3) //a lot of pre conditions
            {
                createCondition(ConditionType.BACKUP);
                createCondition(ConditionType.PRE_CONDITION);
                createCondition(ConditionType.PRE_CONDITION);
                createCondition(ConditionType.PRE_CONDITION);
                createCondition(ConditionType.COUNTDOWN);
                createCondition(ConditionType.END_CONDITION);
            }
            else if (randomNum == 4) //a pre condition comes after the countdown
            {
                createCondition(ConditionType.BACKUP);
                createCondition(ConditionType.PRE_CONDITION);
                createCondition(ConditionType.COUNTDOWN);
                createCondition(ConditionType.PRE_CONDITION);
                createCondition(ConditionType.END_CONDITION);

            }
            else
            {
                normalOrderOfCondition();
            }
        }

        /// <summary>
        /// Inserts a condition of the specified type into the condition queue and then
        /// increments the round count
        /// </summary>
        /// <param name="conType">condition type to be inserted into the queue</param>
        private void createCondition(ConditionType conType)
        {
            conditionQueue.Enqueue(findAValidCondition(conType));

            // The round count advances only when an end condition is queued. Every condition in a
            // round is therefore checked against the same round number.
            if (conType == ConditionType.END_CONDITION)
            {

                buildRoundNum++;

                if (debugRemoveCond)
                {
                    System.Console.WriteLine("You are build condition " + buildRoundNum);
                }
            }
        }

        /// <summary>
        /// Uses the ticket system to find the next condition that is valid to be selected.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Condition findAValidCondition(ConditionType type)
        {

            // Debug selection skips every validity, settings and repetition check.
            if (debugConditions)
            {
                return DEBUG_findAValidCondition(type);
            }

            Condition returnCondition;

            int randomNum = 0;

            bool found = false;

            // Draws repeat until one passes. Each list must hold at least one type that can pass
            // at the current round and settings, or this never returns.
            while (!found)
            {

                if (type == ConditionType.BACKUP)
                {
                    // Next(0, 0) returns 0, so an empty list throws ArgumentOutOfRangeException
                    // when indexed.
                    randomNum = rand.Next(0, backupTicketList.Count);

                    //creates an instance of a condition from the list of condition types.
                    returnCondition = (Condition)Activator.CreateInstance(backupTicketList[randomNum]);

                    //condition has to be valid if shows up correctly in the round
                    if (returnCondition.isValid() && buildRoundNum >= returnCondition.getWhatRoundValid() && isConditionValidWithSettings(returnCondition))
                    {
                        // Every draw creates a fresh instance through its parameterless
                        // constructor. Rejected instances are simply dropped.
                        return returnCondition;
                    }
                }
                if (type == ConditionType.PRE_CONDITION)
                {
                    randomNum = rand.Next(0, preCondTicketList.Count);

                    //creates an instance of a condition from the list of condition types.
                    returnCondition = (Condition)Activator.CreateInstance(preCondTicketList[randomNum]);

                    //condition has to be valid if shows up correctly in the round 
                    if (returnCondition.isValid() && buildRoundNum >= returnCondition.getWhatRoundValid() && isConditionValidWithSettings(returnCondition))
                    {
                        return returnCondition;
                    }
                }
                if (type == ConditionType.COUNTDOWN)
                {

                    // The queue is never empty here, because every ordering queues at least a
                    // backup before a countdown. The last element is the most recently queued
                    // condition.
                    Condition[] temp = new Condition[conditionQueue.Count];
                    conditionQueue.CopyTo(temp, 0);

                    //this condition type is the visual indicator that slow mo is comeing
                    if (temp[temp.Length - 1] is PreCondition.SlowMo)
                    {
                        // SlowMo and DanceyMode force their matching countdown. These bypass the
                        // ticket list and all validity checks.
                        return new CountDown.SlowMoCount();
                    }
                    if (temp[temp.Length - 1] is PreCondition.DanceyMode)
                    {
                        return new CountDown.ImmediateCount();
                    }

                    randomNum = rand.Next(0, countDownTicketList.Count);

                    //creates an instance of a condition from the list of condition types.
                    returnCondition = (Condition)Activator.CreateInstance(countDownTicketList[randomNum]);



                    //condition has to be valid if shows up correctly in the round 
                    if (returnCondition.isValid() && buildRoundNum >= returnCondition.getWhatRoundValid() && isConditionValidWithSettings(returnCondition))
                    {
                        return returnCondition;
                    }
                }
                if (type == ConditionType.END_CONDITION)
                {

                    randomNum = rand.Next(0, endCondTicketList.Count);

                    //creates an instance of a condition from the list of condition types.
                    returnCondition = (Condition)Activator.CreateInstance(endCondTicketList[randomNum]);

                    //condition has to be valid if shows up correctly in the round 
                    if (returnCondition.isValid() && buildRoundNum >= returnCondition.getWhatRoundValid() && isConditionValidWithSettings(returnCondition))
                    {
                        return returnCondition;
                    }
                }

            }

            System.Console.Write("this should NEVER happen");

            return new EndCondition.MultiButtonPress();

        }

        /// <summary>
        /// Determines if a Condition is valid based on the settings of the game (Crazy, Physical, and Adult)
        /// </summary>
        /// <param name="cond"> The Condition to be tested </param>
        /// <returns>If the Condition is valid based on the settings of the game</returns>
        private bool isConditionValidWithSettings(Condition cond)
        {
            bool returnValue = true;
            // The adult setting must be at least the condition's adult level for the condition to
            // pass.
            if (game.getSettings().adult < cond.getIsAdultContent())
            {
                if (debugRemoveCond)
                {
                    System.Console.WriteLine("Not Valid Adult " + cond.GetType().ToString());
                }
                returnValue = false;
            }
            // All checks run even after one fails; any single failure rejects the condition.
            if (game.getSettings().crazy == GlobalVars.Crazy.OFF && cond.getIsCrazy())
            {
                if (debugRemoveCond)
                {
                    System.Console.WriteLine("Not Valid Crazy " + cond.GetType().ToString());
                }
                returnValue = false;
            }
            if (game.getSettings().physical == GlobalVars.Physical.OFF && cond.getIsPhysical())
            {
                if (debugRemoveCond)
                {
                    System.Console.WriteLine("Not Valid Physical " + cond.GetType().ToString());
                }
                
                returnValue = false;
            }

            /** ROUND RESTRICTIONS **/
            if (cond.getCondFreq() == CondFreq.BACKUP_COMMON || cond.getCondFreq() == CondFreq.CDOWN_COMMON ||
                cond.getCondFreq() == CondFreq.ENDCON_COMMON || cond.getCondFreq() == CondFreq.PRECON_COMMON)
            {
                // Common needs round 2 or more, rare 4 or more, super rare 5 or more. Example: at
                // round 3, rare and super rare are rejected.
                if (buildRoundNum < COMMON_START)
                {
                    if (debugRemoveCond)
                    {
                        System.Console.WriteLine("Common Removed " + cond.GetType().ToString());
                    }
                    returnValue = false;
                }
            }
            if (cond.getCondFreq() == CondFreq.BACKUP_RARE || cond.getCondFreq() == CondFreq.CDOWN_RARE ||
                cond.getCondFreq() == CondFreq.ENDCON_RARE || cond.getCondFreq() == CondFreq.PRECON_RARE)
            {
                if (buildRoundNum < RARE_START)
                {
                    if (debugRemoveCond)
                    {
                        System.Console.WriteLine("Rare Removed " + cond.GetType().ToString());
                    }
                    returnValue = false;
                }
            }
            if (cond.getCondFreq() == CondFreq.BACKUP_SUPER_RARE || cond.getCondFreq() == CondFreq.CDOWN_SUPER_RARE ||
                cond.getCondFreq() == CondFreq.ENDCON_SUPER_RARE || cond.getCondFreq() == CondFreq.PRECON_SUPER_RARE)
            {
                if (buildRoundNum < SUPER_RARE_START)
                {
                    if (debugRemoveCond)
                    {
                        System.Console.WriteLine("SUPER Rare Removed " + cond.GetType().ToString());
                    }
                    returnValue = false;
                }
            }


            /** CONDITION REPETITION RESTRICTIONS **/

            for (int i = conditionQueue.Count - 1; i >= 0; i--)
            {
                // BackupCondition and NormalCountdown are exempt from the repetition checks and
                // may follow themselves.
                if ((cond is BackupCondition) || (cond is CountDown.NormalCountdown))
                {
                    break;
                }


                // Queue indexing runs from oldest to newest. Counting down from Count - 1
                // therefore finds the most recently queued condition of the same kind first.
                Condition condToCheck = conditionQueue.ElementAtOrDefault(i);


                if (condToCheck.getConditionType() == cond.getConditionType())
                {
                    if (cond is SameAsLastTime) // this is an intersting condition because its so easy to repeat two back to back times
                    {
                        // SameAsLastTime cannot directly follow a sequence or PressNow end
                        // condition.
                        if ((condToCheck is SeqCondition) || (condToCheck is PressNow))
                        {
                            returnValue = false;
                            break;
                        }
                    }

                    // Good basic test to prevent a condition from repeating
                    if (cond.GetType() == condToCheck.GetType())
                    {
                        returnValue = false;

                        if (debugRemoveCond)
                        {
                            System.Console.WriteLine("+++++Repeat condition removed" + cond.GetType().ToString());
                        }
                        // this could be a problem we needed a line in here to test that we are not getting all we want but for now will
                        // allow it.

                        break;
                    }

                    // Only the nearest earlier condition of the same kind is compared. Older
                    // repeats are allowed.
                    break;
                }
            }

            return returnValue;

        }

        /// <summary>
        /// This method insures lets us step through the tickets one by one for debug purposes.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Condition DEBUG_findAValidCondition(ConditionType type)
        {


            Condition returnCondition;


            bool found = false;

            while (!found)
            {

                if (type == ConditionType.BACKUP)
                {
                    // Takes the entry at the current position, then moves on.
                    returnCondition = (Condition)Activator.CreateInstance(backupTicketList[debugBackupCount++]);
                    // Wraps back to the start once the end of the list is passed. Example: with 4
                    // entries, position 4 becomes 0.
                    debugBackupCount %= backupTicketList.Count;
                    return returnCondition;
                }
                if (type == ConditionType.PRE_CONDITION)
                {
                    returnCondition = (Condition)Activator.CreateInstance(preCondTicketList[debugPreConditionCount++]);
                    debugPreConditionCount %= preCondTicketList.Count;
                    return returnCondition;
                }
                if (type == ConditionType.COUNTDOWN)
                {
                    returnCondition = (Condition)Activator.CreateInstance(countDownTicketList[debugCountDownCount++]);
                    debugCountDownCount %= countDownTicketList.Count;
                    return returnCondition;
                }
                if (type == ConditionType.END_CONDITION)
                {
                    returnCondition = (Condition)Activator.CreateInstance(endCondTicketList[debugEndConditionCount++]);
                    debugEndConditionCount %= endCondTicketList.Count;
                    return returnCondition;
                }
            }

            System.Console.Write("this should NEVER happen");

            return new EndCondition.MultiButtonPress();

        }

        /// <summary>
        /// Null until nextCondition has been called.
        /// </summary>
        public Condition getCondition()
        {
            return currentCondition;
        }

        /// <summary>
        /// Null until an end condition has been current and nextCondition has moved past it.
        /// </summary>
        public Condition getLastEndCondition()
        {
            return lastEndCondition;
        }

        public int getConditionQueueSize()
        {
            return conditionQueue.Count;
        }

        /// <summary>
        /// The threshold buildQueue fills up to. The queue may hold more than this.
        /// </summary>
        public int getMinQueueSize()
        {
            return MIN_QUEUE_SIZE;
        }

    }
}
