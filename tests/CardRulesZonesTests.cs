/*
 * Exercises zone rules by creating a card of a given guid and playing it through the console's
 * PlayCard command. Each test then reads the local hand, the deck's ordered card pool, lanes,
 * discard piles and the console's printed log. A new game per test reaches the local player's
 * move, and the constructor ends its mulligan.
 */
using System.Collections.Generic;
using System.Linq;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using Xunit;

namespace BravoNor.Tests
{
    // The zone rules (draw, create, transform, move, return, destroy, lose by deck) from the shipped
    // cards 4001-4010, played by the local plants player in its first main phase.
    public class CardRulesZonesTests
    {
        private readonly TestGame game = TestGame.AtLocalMove();

        public CardRulesZonesTests()
        {
            game.Do("EndMulligan");
        }

        /// <summary>
        /// The deck entity is looked up again on each read, and Pool[0] is taken as the top card.
        /// </summary>
        private Entity Deck => PlayerUtils.GetDeckEntityFromPlayer(game.E(game.Local), game.Model);
        private List<int> Pool => Deck.GetComponent<OrderedCardPool>().CardIds;

        /// <summary>
        /// A negative target sends the card to the one-time-effect zone. On failure, the console
        /// output becomes the assertion message.
        /// </summary>
        private void Play(int guid, int target = -1)
        {
            int card = game.Add(guid);
            Assert.True(game.Do($"PlayCard {card} {(target < 0 ? game.OneTimeEffectZone : target)}"), game.Out.ToString());
        }

        [Fact]
        public void DrawAbilityAndTurnDrawTakeTheTopCardAndAnEmptyDeckLoses()
        {
            // The top id and size are read before the draw, to check that the drawn card left the
            // deck.
            int top = Pool[0];
            int size = Pool.Count;
            Play(4001);
            Assert.Contains(top, game.Hand(game.Local));
            Assert.Equal(size - 1, Pool.Count);
            Assert.Contains("DrawCard CardId=" + game.Console.Describe(top), game.Out.ToString());
            // Removes every remaining card through DeckModifier, iterating a copy since the
            // removals may change the pool. The turn's draw then finds an empty deck, and the
            // local player loses.
            foreach (int card in Pool.ToList())
            {
                game.Get<DeckModifier>().RemoveCard(card, Deck.Id);
            }
            Assert.True(game.Do("EndTurn"));
            Assert.True(game.Console.IsOver);
            Assert.Contains("Lose TargetId=you#", game.Out.ToString());
        }

        [Fact]
        public void DrawFromSubsetAddsANewCardOfTheSubset()
        {
            int size = Pool.Count;
            Play(4002);
            // The drawn card is new: the deck keeps its size, and the last card in hand has guid
            // 4010.
            Assert.Equal(4010, game.Guid(game.Hand(game.Local).Last()));
            Assert.Equal(size, Pool.Count);
            Assert.Contains("DrawCard CardId=Sprout#" + game.Hand(game.Local).Last(), game.Out.ToString());
        }

        [Fact]
        public void CreateCardFromSubsetPlaysACardOfTheSubsetInTheChosenLane()
        {
            Play(4003, game.Lane(1));
            int created = game.Fighters(1, game.Local).Single();
            Assert.Equal(4010, game.Guid(created));
            Assert.Contains("CreateCardInLane CardId=Sprout#" + created, game.Out.ToString());
        }

        [Fact]
        public void CreateCardInDeckAddsTheCopiesToTheDeck()
        {
            int size = Pool.Count;
            Play(4004);
            // Two copies of guid 4010 join the deck, growing it by 2.
            Assert.Equal(size + 2, Pool.Count);
            Assert.Equal(2, Pool.Count(c => game.Guid(c) == 4010));
        }

        [Fact]
        public void TransformKeepsTheFighterInPlaceAsTheNewCard()
        {
            int spitter = game.Add(101, 1);
            Play(4005, spitter);
            // Transform keeps the entity id, so the same id now has guid 4010 and stays in lane 1.
            Assert.Equal(4010, game.Guid(spitter));
            Assert.Equal(game.Lane(1), game.LaneOf(spitter));
            Assert.Contains($"TransformIntoCardFromSubset LaneId=lane#{game.Lane(1)} CardId=Sprout#{spitter}", game.Out.ToString());
        }

        [Fact]
        public void MoveTakesTheFighterToAnotherLane()
        {
            int spitter = game.Add(101, 1);
            Play(4006, spitter);
            // The move log names both the new lane and the old one.
            Assert.NotEqual(game.Lane(1), game.LaneOf(spitter));
            Assert.Contains($"CardMove LaneId=lane#{game.LaneOf(spitter)} OldLaneId=lane#{game.Lane(1)}", game.Out.ToString());
        }

        [Fact]
        public void ReturnToHandPutsTheFighterInItsOwnersHand()
        {
            int zombie = game.Add(201, 1);
            Play(4007, zombie);
            // The opponent's fighter goes back to the opponent's hand, not to the hand of the
            // player of the trick, and leaves the lane.
            Assert.Contains(zombie, game.Hand(game.Opponent));
            Assert.False(game.E(zombie).HasComponent<LaneElement>());
            Assert.Contains("ReturnToHandFromPlay", game.Out.ToString());
        }

        [Fact]
        public void DestroyDiscardsTheFighterToItsOwnersDiscardPile()
        {
            int zombie = game.Add(201, 1);
            Play(4008, zombie);
            // The destruction must be logged both as a destroy card and as a discard from play
            // into the opponent's pile.
            Assert.Contains(zombie, game.DiscardPile(game.Opponent));
            Assert.Matches("DestroyCard .*TargetId=Shambler#" + zombie, game.Out.ToString());
            Assert.Contains("DiscardFromPlay TargetId=Shambler#" + zombie, game.Out.ToString());
        }
    }
}
