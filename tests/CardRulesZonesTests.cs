using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Start;
using Xunit;

namespace BravoNor.Tests
{
    // The zone rules (draw, create, transform, move, return, destroy, lose by deck) from the shipped
    // cards 4001-4010, played by the local plants player in its first main phase.
    public class CardRulesZonesTests
    {
        private readonly GameSetup Setup = GameSetup.Create(1);
        private readonly StringWriter Out = new StringWriter();
        private readonly ConsoleGame Game;

        public CardRulesZonesTests()
        {
            Game = new ConsoleGame(Setup, Out);
            Setup.Start();
            Game.RunAi();
            Do("EndMulligan");
        }

        private EntityModel Model => Setup.Get<EntityModel>();
        private Entity Player(bool local = true) => Model.GetEntityById(local ? Setup.GameModel.LocalPlayerId : Setup.GameModel.OpponentPlayerId);
        private List<int> Hand(bool local = true) => PlayerUtils.GetHandFromPlayer(Player(local), Model).CardIds;
        private Entity Deck => PlayerUtils.GetDeckEntityFromPlayer(Player(), Model);
        private List<int> Pool => Deck.GetComponent<OrderedCardPool>().CardIds;
        private int Guid(int id) => Model.GetEntityById(id).GetComponent<Card>().Guid;
        private int Lane(int index) => Setup.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder()[index].Id;
        private int LaneOf(int id) => Model.GetEntityById(id).GetComponent<LaneElement>().LaneIds[0];

        private bool Do(string command)
        {
            Out.GetStringBuilder().Clear();
            bool done = Game.Execute(command);
            Game.RunAi();
            return done;
        }

        // A shipped card made by the game's factory, put in its owner's hand or in a lane.
        private int Add(int guid, int lane = -1)
        {
            Entity card = Setup.Get<CardEntityFactory>().CreateCardEntityWithDefaultOwner(guid);
            int owner = card.GetComponent<Owner>().OwnerId;
            if (lane < 0)
            {
                Setup.Get<HandModifier>().AddCard(PlayerUtils.GetHandEntityFromPlayer(Model.GetEntityById(owner), Model), card);
            }
            else
            {
                Setup.Get<LaneModifier>().PlayCardInLane(card.Id, Lane(lane), owner);
            }
            return card.Id;
        }

        private void Play(int guid, int target = -1)
        {
            int card = Add(guid);
            Assert.True(Do($"PlayCard {card} {(target < 0 ? Setup.Get<PlayableLocationEntityFinder>().FindOneTimeEffectZoneEntity().Id : target)}"), Out.ToString());
        }

        [Fact]
        public void DrawAbilityAndTurnDrawTakeTheTopCardAndAnEmptyDeckLoses()
        {
            int top = Pool[0];
            int size = Pool.Count;
            Play(4001);
            Assert.Contains(top, Hand());
            Assert.Equal(size - 1, Pool.Count);
            Assert.Contains("DrawCard CardId=" + Game.Describe(top), Out.ToString());
            foreach (int card in Pool.ToList())
            {
                Setup.Get<DeckModifier>().RemoveCard(card, Deck.Id);
            }
            Assert.True(Do("EndTurn"));
            Assert.True(Game.IsOver);
            Assert.Contains("Lose TargetId=you#", Out.ToString());
        }

        [Fact]
        public void DrawFromSubsetAddsANewCardOfTheSubset()
        {
            int size = Pool.Count;
            Play(4002);
            Assert.Equal(4010, Guid(Hand().Last()));
            Assert.Equal(size, Pool.Count);
            Assert.Contains("DrawCard CardId=Sprout#" + Hand().Last(), Out.ToString());
        }

        [Fact]
        public void CreateCardFromSubsetPlaysACardOfTheSubsetInTheChosenLane()
        {
            Play(4003, Lane(1));
            int created = Model.GetEntityById(Lane(1)).GetComponent<Lane>().GetFightersForPlayer(Player().Id).Single();
            Assert.Equal(4010, Guid(created));
            Assert.Contains("CreateCardInLane CardId=Sprout#" + created, Out.ToString());
        }

        [Fact]
        public void CreateCardInDeckAddsTheCopiesToTheDeck()
        {
            int size = Pool.Count;
            Play(4004);
            Assert.Equal(size + 2, Pool.Count);
            Assert.Equal(2, Pool.Count(c => Guid(c) == 4010));
        }

        [Fact]
        public void TransformKeepsTheFighterInPlaceAsTheNewCard()
        {
            int spitter = Add(101, 1);
            Play(4005, spitter);
            Assert.Equal(4010, Guid(spitter));
            Assert.Equal(Lane(1), LaneOf(spitter));
            Assert.Contains($"TransformIntoCardFromSubset LaneId=lane#{Lane(1)} CardId=Sprout#{spitter}", Out.ToString());
        }

        [Fact]
        public void MoveTakesTheFighterToAnotherLane()
        {
            int spitter = Add(101, 1);
            Play(4006, spitter);
            Assert.NotEqual(Lane(1), LaneOf(spitter));
            Assert.Contains($"CardMove LaneId=lane#{LaneOf(spitter)} OldLaneId=lane#{Lane(1)}", Out.ToString());
        }

        [Fact]
        public void ReturnToHandPutsTheFighterInItsOwnersHand()
        {
            int zombie = Add(201, 1);
            Play(4007, zombie);
            Assert.Contains(zombie, Hand(false));
            Assert.False(Model.GetEntityById(zombie).HasComponent<LaneElement>());
            Assert.Contains("ReturnToHandFromPlay", Out.ToString());
        }

        [Fact]
        public void DestroyDiscardsTheFighterToItsOwnersDiscardPile()
        {
            int zombie = Add(201, 1);
            Play(4008, zombie);
            int pile = Player(false).GetComponent<DiscardPileAssociation>().DiscardPileId;
            Assert.Contains(zombie, Model.GetEntityById(pile).GetComponent<DiscardPile>().CardIds);
            Assert.Matches("DestroyCard .*TargetId=Shambler#" + zombie, Out.ToString());
            Assert.Contains("DiscardFromPlay TargetId=Shambler#" + zombie, Out.ToString());
        }
    }
}
