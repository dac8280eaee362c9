/*
 * Checks how ConditionManager builds its queue of conditions inside a running game. It covers
 * which ticket lists the demo and paid builds draw from, and how the craziness, physical and adult
 * settings and the round number filter candidates. It also checks that no condition repeats the
 * previous one of its type. Private members are reached by reflection through Call, Get and Set,
 * and the rand field is swapped for a FixedRandom so every random draw returns one constant. Each
 * script first yields one frame so the game has initialised before the manager is refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BUTTON.Conditions;
using BUTTON.Conditions.CountDown;
using BUTTON.Conditions.EndCondition;
using BUTTON.Conditions.PreCondition;
using BUTTON.States;
using Xunit;
using static BUTTON.Tests.Harness;

namespace BUTTON.Tests
{
    public class ConditionManagerTests
    {
        /// <summary>A Random whose NextDouble always answers the same.</summary>
        class FixedRandom : Random
        {
            readonly double value;
            public FixedRandom(double value) { this.value = value; }
            public override double NextDouble() { return value; }
        }

        /// <summary>
        /// A pre-condition with the super rare frequency that is always valid and always runs, used
        /// to probe the round gate for that frequency alone.
        /// </summary>
        class SuperRarePreCondition : Condition
        {
            public SuperRarePreCondition() { type = ConditionType.PRE_CONDITION; freqType = CondFreq.PRECON_SUPER_RARE; }
            public override bool isValid() { return true; }
            public override bool run() { return true; }
        }

        /// <summary>
        /// Invokes a private instance method by name; a misspelt name makes GetMethod return null,
        /// so the call throws NullReferenceException instead of quietly skipping the check.
        /// </summary>
        static object Call(ConditionManager manager, string method, params object[] args)
        {
            return typeof(ConditionManager).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, args);
        }

        /// <summary>
        /// ToArray copies the private queue front to back, so later changes to the queue leave the
        /// returned array as it was.
        /// </summary>
        static Condition[] Queue(ConditionManager manager)
        {
            return Get<Queue<Condition>>(manager, "conditionQueue").ToArray();
        }

        static bool Valid(ConditionManager manager, Condition condition)
        {
            return (bool)Call(manager, "isConditionValidWithSettings", condition);
        }

        /// <summary>
        /// Rebuilds the manager so its ticket lists follow the current trial or paid state and
        /// settings, then returns what the state info now holds.
        /// </summary>
        static ConditionManager Refreshed(Game1 game)
        {
            game.getStateInfo().refreshConditionManger();
            return game.getStateInfo().getConditionManger();
        }

        static string TypeOrder(IEnumerable<Condition> conditions)
        {
            // Maps each condition to one character by indexing "BPC-E" with its type's integer
            // value, so a queue reads as a string such as "BPCEBPCE" and its order can be checked
            // with string asserts.
            return string.Concat(conditions.Select(c => "BPC-E"[(int)c.getConditionType()]));
        }

        [Fact]
        public void DemoAndFullVersionsDrawFromTheirOwnLists()
        {
            // The same script runs first in trial mode and then paid, and demo mode must follow
            // Guide.IsTrialMode each time.
            Run(game => Script(game, true));
            Run(game => Script(game, false), paid: true);

            static IEnumerable Script(Game1 game, bool demo)
            {
                yield return null;
                Assert.Equal(demo, GlobalVars.isDemoMode);
                ConditionManager manager = Refreshed(game);
                List<Type> pre = Get<List<Type>>(manager, "preCondTicketList");
                List<Type> end = Get<List<Type>>(manager, "endCondTicketList");
                Assert.Equal(demo, pre.Contains(typeof(DemoAd1)));
                Assert.Equal(demo, end.Contains(typeof(DemoEndCond)));
                Assert.Equal(!demo, pre.Contains(typeof(LosersStrip)));
                Assert.Equal(!demo, end.Contains(typeof(OneAtATime)));
                // tickets follow the frequency: an often condition holds more than a common one
                Assert.True(end.Count(t => t == typeof(MultiButtonPress)) > end.Count(t => t == typeof(GenAnyButton)));
                // A fresh queue holds at least the minimum size and opens with four unbroken
                // cycles of the four types.
                manager.buildFreshQueue();
                Assert.True(manager.getConditionQueueSize() >= manager.getMinQueueSize());
                Assert.StartsWith("BPCEBPCEBPCEBPCE", TypeOrder(Queue(manager)));
            }
        }

        [Fact]
        public void CrazinessDecidesCrazyConditionsAndRearrangements()
        {
            Run(game => Script(game), paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return null;
                ConditionManager manager = Refreshed(game);
                Settings settings = game.getSettings();

                // a draw of 0.2 is above the normal chance of a rearrangement (0.09) and below five times it
                Set(manager, "rand", new FixedRandom(0.2));
                // With crazy at 1 the draw of 0.2 misses the chance, so the whole queue keeps the
                // plain repeating order.
                settings.crazy = 1;
                manager.buildFreshQueue();
                Assert.Matches("^(BPCE)+$", TypeOrder(Queue(manager)));

                // At EXTRA the same draw falls under the raised chance, so the first four cycles
                // stay in order but later groups may be rearranged.
                settings.crazy = GlobalVars.Crazy.EXTRA;
                manager.buildFreshQueue();
                string order = TypeOrder(Queue(manager));
                Assert.StartsWith("BPCEBPCEBPCEBPCE", order);
                // Substring(16, 4) is the fifth group of four, the first group past the fixed
                // opening cycles.
                Assert.DoesNotMatch("^(BPCE)+", order.Substring(16, 4));

                // no craziness: never rearranged, even on a draw of 0, and no crazy condition
                settings.crazy = GlobalVars.Crazy.OFF;
                // The SlowMo checks below test validity directly and do not depend on the queue
                // just built.
                Set(manager, "rand", new FixedRandom(0.0));
                manager.buildFreshQueue();
                Assert.Matches("^(BPCE)+$", TypeOrder(Queue(manager)));
                // SlowMo is valid only while craziness is on, so validity follows the current
                // settings, not the queue built earlier.
                Assert.False(Valid(manager, new SlowMo()));
                settings.crazy = 1;
                Assert.True(Valid(manager, new SlowMo()));
            }
        }

        [Fact]
        public void PhysicalAndAdultSettingsFilter()
        {
            Run(game => Script(game), paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return null;
                ConditionManager manager = Refreshed(game);
                Settings settings = game.getSettings();
                // Round 10 is past every frequency gate in the round test, so only the settings
                // decide validity here.
                Set(manager, "buildRoundNum", 10);

                Assert.True(Valid(manager, new LieDown()));
                // With physical OFF, LieDown is filtered out but GroupHug still passes, so the
                // setting removes some conditions and not all.
                settings.physical = GlobalVars.Physical.OFF;
                Assert.False(Valid(manager, new LieDown()));
                Assert.True(Valid(manager, new GroupHug()));

                // Adult levels gate in steps: CLEAN drops both conditions, DIRTY admits
                // TouchSameGender only, and the highest level admits LosersStrip as well.
                settings.adult = AdultContent.CLEAN;
                Assert.False(Valid(manager, new TouchSameGender()));
                Assert.False(Valid(manager, new LosersStrip()));
                settings.adult = AdultContent.DIRTY;
                Assert.True(Valid(manager, new TouchSameGender()));
                Assert.False(Valid(manager, new LosersStrip()));
                settings.adult = AdultContent.SKULL_FUCK;
                Assert.True(Valid(manager, new LosersStrip()));
            }
        }

        [Fact]
        public void RoundsGateCommonRareAndSuperRareConditions()
        {
            Run(game => Script(game), paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return null;
                ConditionManager manager = Refreshed(game);
                // One condition of each gated frequency: common, rare, and the always-valid super
                // rare probe.
                Condition common = new LieDown(), rare = new WhatIsUnfair(), superRare = new SuperRarePreCondition();
                int[] rounds = { 1, 2, 3, 4, 5 };
                // Expected validity per round: nothing in round 1, common from round 2, rare from
                // round 4, super rare from round 5.
                bool[][] expected = {
                    new[] { false, false, false }, new[] { true, false, false }, new[] { true, false, false },
                    new[] { true, true, false }, new[] { true, true, true } };
                for (int i = 0; i < rounds.Length; i++)
                {
                    Set(manager, "buildRoundNum", rounds[i]);
                    Assert.Equal(expected[i], new[] { Valid(manager, common), Valid(manager, rare), Valid(manager, superRare) });
                }

                // the first rounds of a fresh queue draw no common end condition
                manager.buildFreshQueue();
                // Eight entries make two cycles of the four types; SlowMo and DanceyMode are then
                // kept out of the first twelve entries, three cycles.
                Condition[] firstRounds = Queue(manager).Take(8).ToArray();
                Assert.DoesNotContain(firstRounds, c => c.getCondFreq() == CondFreq.ENDCON_COMMON || c.getCondFreq() == CondFreq.PRECON_COMMON);
                Assert.DoesNotContain(Queue(manager).Take(12), c => c is SlowMo || c is DanceyMode);
            }
        }

        [Fact]
        public void NoConditionFollowsItselfAndSlowMoAndDanceyPickTheirCountdowns()
        {
            Run(game => Script(game), paid: true);

            static IEnumerable Script(Game1 game)
            {
                yield return null;
                ConditionManager manager = Refreshed(game);
                // Round 10 lifts the frequency gates, so only the no-repeat rule can make a
                // condition invalid.
                Set(manager, "buildRoundNum", 10);
                Queue<Condition> queue = Get<Queue<Condition>>(manager, "conditionQueue");

                // The queue is edited by hand: validity compares a candidate with the last queued
                // condition of the same type.
                queue.Clear();
                queue.Enqueue(new GroupHug());
                Assert.False(Valid(manager, new GroupHug()));
                Assert.True(Valid(manager, new LockArms()));
                queue.Enqueue(new NormalCountdown());
                Assert.False(Valid(manager, new GroupHug()));     // the last pre-condition counts, not the last condition
                queue.Enqueue(new LockArms());
                Assert.True(Valid(manager, new GroupHug()));
                // NormalCountdown and BackupCondition may follow themselves: both are accepted
                // right after an equal one.
                Assert.True(Valid(manager, new NormalCountdown()));
                queue.Enqueue(new BackupCondition());
                Assert.True(Valid(manager, new BackupCondition()));

                // createCondition appends a countdown, which must be SlowMoCount after SlowMo and
                // ImmediateCount after DanceyMode.
                queue.Clear();
                queue.Enqueue(new SlowMo());
                Call(manager, "createCondition", ConditionType.COUNTDOWN);
                Assert.IsType<SlowMoCount>(queue.Last());
                queue.Enqueue(new DanceyMode());
                Call(manager, "createCondition", ConditionType.COUNTDOWN);
                Assert.IsType<ImmediateCount>(queue.Last());

                manager.buildFreshQueue();
                Condition[] built = Queue(manager);
                // For each built entry, finds the latest earlier entry of the same type and
                // requires a different class. BackupCondition and NormalCountdown are skipped
                // because they may repeat.
                for (int i = 1; i < built.Length; i++)
                {
                    Condition before = built.Take(i).LastOrDefault(c => c.getConditionType() == built[i].getConditionType());
                    if (before != null && !(built[i] is BackupCondition) && !(built[i] is NormalCountdown))
                        Assert.NotEqual(before.GetType(), built[i].GetType());
                }
            }
        }
    }
}
