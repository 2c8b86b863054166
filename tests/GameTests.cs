using System;
using System.IO;
using System.Linq;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Start;
using Xunit;

namespace BravoNor.Tests
{
    // The start program's jobs through its own set-up and shipped data (Start/Data).
    public class GameTests
    {
        private class Run
        {
            public GameSetup Setup;
            public ConsoleGame Game;
            public StringWriter Out = new StringWriter();
            public int Local => Setup.GameModel.LocalPlayerId;
            public Effect Front => Setup.Get<EffectCollection>().Peek();
            public Entity Player => Setup.Get<EntityModel>().GetEntityById(Local);
            public System.Collections.Generic.List<int> Hand => PlayerUtils.GetHandFromPlayer(Player, Setup.Get<EntityModel>()).CardIds;

            public bool Do(string command)
            {
                Out.GetStringBuilder().Clear();
                bool done = Game.Execute(command);
                Game.RunAi();
                return done;
            }
        }

        private static Run Started(ulong seed = 1)
        {
            var run = new Run { Setup = GameSetup.Create(seed) };
            run.Game = new ConsoleGame(run.Setup, run.Out);
            run.Setup.Start();
            run.Game.RunAi();
            return run;
        }

        // The AI plays both sides until the local player faces the wanted decision, in the first seed that gets there.
        private static Run Reach<T>() where T : Effect
        {
            for (ulong seed = 1; seed < 40; seed++)
            {
                Run run = Started(seed);
                run.Game.AiPlaysBoth = true;
                while (!(run.Front is T && run.Game.Pending() == run.Local) && run.Game.AiStep())
                {
                }
                run.Game.AiPlaysBoth = false;
                if (!run.Game.IsOver)
                {
                    return run;
                }
            }
            Assert.Fail("no seed below 40 reaches " + typeof(T).Name);
            return null;
        }

        [Fact]
        public void StartDealsHandsAndWaitsForMulligans()
        {
            Run run = Started();
            Assert.Equal(4, run.Hand.Count);
            Assert.IsType<MulliganPhaseBlockingEffect>(run.Front);
            Assert.Equal(run.Local, run.Game.Pending());
            Assert.Contains("Your move (MulliganPhase)", run.Out.ToString());
        }

        [Fact]
        public void MulliganSwapsACardAndEndMulliganStartsTheZombiesTurn()
        {
            Run run = Started();
            int card = run.Hand[0];
            Assert.True(run.Do("Mulligan " + card));
            Assert.Contains("MulliganCard TargetId=" + run.Game.Describe(card) + " PlayerId=you#", run.Out.ToString());
            Assert.DoesNotContain(card, run.Hand);
            Assert.Equal(4, run.Hand.Count);
            Assert.False(run.Do("Mulligan " + card));
            Assert.Contains("Refused: InvalidMulliganCard", run.Out.ToString());
            Assert.True(run.Do("EndMulligan"));
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.Equal(run.Local, run.Front.TargetId);
            Assert.Contains(run.Hand, c => run.Setup.Get<EntityModel>().GetEntityById(c).HasComponent<Superpower>());
        }

        [Fact]
        public void ACommandLackingItsIdsGetsItsFormAndAnUnknownIdIsRefused()
        {
            Run run = Started();
            foreach (string command in new[] { "Mulligan", "SelectTarget", "PlaySuperblockCard " + run.Hand[0], "PlayCard " + run.Hand[0] })
            {
                Assert.False(run.Do(command));
                Assert.StartsWith("Form: " + command.Split(' ')[0] + " <", run.Out.ToString());
            }
            foreach (string command in new[] { "Mulligan 99999", "SelectTarget 99999", $"PlayCard {run.Hand[0]} 99999 0" })
            {
                Assert.False(run.Do(command));
                Assert.StartsWith("Refused: no entity 99999", run.Out.ToString());
            }
        }

        [Fact]
        public void PlayCardPaysSunAndARefusedPlayGivesItsReason()
        {
            Run run = Started();
            run.Do("EndMulligan");
            var sun = run.Setup.Get<SunCountCalculator>();
            int dear = run.Hand.First(c => run.Setup.Get<SunCostCalculator>().CalculateSunCost(run.Setup.Get<EntityModel>().GetEntityById(c).GetComponent<SunCost>()) > 1);
            var lanes = run.Setup.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder();
            Assert.False(run.Do($"PlayCard {dear} {lanes[0].Id} 0"));
            Assert.Contains("Refused: NotEnoughSun", run.Out.ToString());
            var play = run.Setup.Get<GameStateUtils>().GetValidPlays(run.Local).First(p => !run.Setup.Get<EntityModel>().GetEntityById(p.CardId).HasComponent<EffectEntities>());
            Assert.True(run.Do($"PlayCard {play.CardId} {play.Targets[0]} 0"));
            Assert.DoesNotContain(play.CardId, run.Hand);
            Assert.Equal(0, sun.GetAvailableSun(run.Player.GetComponent<SunCounter>()));
            Assert.False(run.Do($"PlayCard {dear} {lanes[1].Id} 0"));
            Assert.Contains("Refused: NotEnoughSun", run.Out.ToString());
        }

        [Fact]
        public void EndTurnAndForceEndTurnRunTheTurnToTheNextOne()
        {
            // In the first seed whose second combat draws no superblock card (that would wait for the player).
            for (ulong seed = 1; seed < 40; seed++)
            {
                Run run = Started(seed);
                Assert.True(run.Do("ForceEndTurn"));
                Assert.IsType<MainPhaseBlockingEffect>(run.Front);
                Assert.True(run.Do("EndTurn"));
                Assert.Contains("CombatPhaseEnd", run.Out.ToString());
                Assert.Equal(2, run.Setup.Get<SunCountCalculator>().GetAvailableSun(run.Player.GetComponent<SunCounter>()));
                Assert.True(run.Do("ForceEndTurn"));
                if (run.Front is SuperblockPhaseBlockingEffect)
                {
                    continue;
                }
                Assert.Contains("SunCountIncremented AmountIncremented=1 TotalSun=3", run.Out.ToString());
                Assert.Equal(run.Local, run.Game.Pending());
                return;
            }
            Assert.Fail("no seed below 40 draws no superblock card");
        }

        [Fact]
        public void SelectTargetResolvesThePendingEffect()
        {
            Run run = Reach<ChooseTargetBlockingEffect>();
            var targets = run.Setup.Get<TargetEntityFinder>().FindValidTargetsFromCurrentEffect();
            Assert.False(run.Do("SelectTarget " + run.Local));
            Assert.Contains("Refused: InvalidTarget", run.Out.ToString());
            Assert.True(run.Do("SelectTarget " + targets[0]));
            Assert.Contains("TargetId=" + run.Game.Describe(targets[0]), run.Out.ToString());
        }

        [Fact]
        public void SuperblockCardIsKeptOrPlayed()
        {
            Run run = Reach<SuperblockPhaseBlockingEffect>();
            int card = ((SuperblockPhaseBlockingEffect)run.Front).DrawnCardId;
            Assert.True(run.Do("EndSuperblock"));
            Assert.Contains("KeepSuperblock CardId=" + run.Game.Describe(card), run.Out.ToString());
            Assert.Contains(card, run.Hand);
            run = Reach<SuperblockPhaseBlockingEffect>();
            var play = run.Setup.Get<GameStateUtils>().GetValidPlaysForSuperblock(run.Local).First();
            Assert.True(run.Do($"PlaySuperblockCard {play.CardId} {play.Targets[0]}"));
            Assert.Contains("PlaySuperblock CardId=" + run.Game.Describe(play.CardId), run.Out.ToString());
            Assert.DoesNotContain(play.CardId, run.Hand);
        }

        [Fact]
        public void ConcedeEndsTheGame()
        {
            Run run = Started();
            Assert.True(run.Do("Concede"));
            Assert.True(run.Game.IsOver);
            Assert.Contains("Game over: opponent#", run.Out.ToString());
            Assert.False(run.Do("Concede"));
            Assert.Contains("Refused: RoundAlreadyOver", run.Out.ToString());
        }

        [Fact]
        public void AiPlaysBothSidesToTheEnd()
        {
            Run run = Started(3);
            run.Game.AiPlaysBoth = true;
            run.Game.RunAi();
            Assert.True(run.Game.IsOver);
            Assert.Matches("Lose TargetId=\\S+\\s+Game over: \\S+ wins", run.Out.ToString());
        }
    }
}
