/*
 * Runs a PlayerInfoCondition's query against the first player of the condition's faction.
 * FactionUtils maps the faction to a class type, PlayerEntityFinder picks the player id, and
 * EntityModel supplies the entity. Matches then runs with the caller's context. Any other
 * condition type makes the cast throw.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class PlayerInfoConditionEvaluator : ConditionEvaluator
    {
        [Inject] public PlayerEntityFinder PlayerEntityFinder { private get; set; }

        [Inject] public EntityModel EntityModel { private get; set; }

        public bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context)
        {
            var playerInfoCondition = (PlayerInfoCondition) condition;
            var entity = GetEntityFromCondition(playerInfoCondition);

            return playerInfoCondition.Query.Matches(entity, context);
        }

        private Entity GetEntityFromCondition(PlayerInfoCondition playerInfoCondition)
        {
            var factionClassType = FactionUtils.GetFactionClassType(playerInfoCondition.Faction);
            var playerId = PlayerEntityFinder.FindFirstPlayerOfFaction(factionClassType);

            return EntityModel.GetEntityById(playerId);
        }
    }
}
