/*
 * Builds a fully configured player entity from a PlayerParameters value. It runs a PlayerBuilder
 * through every setter and returns the entity that builder created.
 */
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class PlayerFactory
    {
        [Inject]
        public IInjector Injector { private get; set; }

        public virtual Entity CreatePlayer(PlayerParameters parameters)
        {
            // The builder comes from the injector, so its EntityModel is injected. Health is set
            // first, which works because the builder creates the player with Health. The deck and
            // pool exist before SetHand runs, so the hand's links to both are made there.
            var builder = Injector.binder.GetInstance<PlayerBuilder>();
            builder.SetHealth(parameters.InitialHealth);
            builder.SetFaction(parameters.Faction);
            builder.SetDeck(parameters.MinimumDeckSize, parameters.ShuffleDeckAtStartOfGame);
            builder.SetSuperpowerPool(parameters.ShuffleSuperpowerPoolAtStartOfGame);
            builder.SetHand(parameters.InitialCardsToDrawFromDeck, parameters.InitialCardsToDrawFromSuperpowerPool, parameters.NumCardsToDrawPerTurn, parameters.MaxHandSize);
            builder.SetDiscardPile();
            builder.SetSunCounter(parameters.InitialSunCount);
            builder.SetSuperBlock(parameters.SuperBlockTable, parameters.SuperBlockHealthThreshold, parameters.BlockMeterMax);
            builder.SetMulligan(parameters.MulliganAtStartOfGame);
            builder.SetDiesWhenDrawingOnEmpty(parameters.DiesWhenDrawingOnEmpty);
            builder.SetHasTimedTurns(parameters.HasTimedTurns);
            return builder.GetPlayer();
        }
    }
}
