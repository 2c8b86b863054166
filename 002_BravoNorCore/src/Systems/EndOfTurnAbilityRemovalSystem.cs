using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
	/// <summary>
	/// At the end of each turn, removes the counters of active grantable abilities marked with
	/// <see cref="EffectDuration.UNTIL_END_OF_TURN"/> from entities in lanes and from players,
	/// then tries to remove the abilities themselves.
	/// </summary>
	public class EndOfTurnAbilityRemovalSystem : EffectSystem
	{
		[Inject] public InstanceManager						Instances				{ private get; set; } = null!;
		[Inject] public EntityFinder						EntityFinder			{ private get; set; } = null!;	
		[Inject] public GrantableAbilityRemover 			GrantableAbilityRemover { private get; set; } = null!;

		private readonly EntityQuery PotentialTargetsQuery = CreatePotentialTargets();

		private static EntityQuery CreatePotentialTargets() {
			var query = new CompositeAnyQuery();
			query.AddQuery(new InLaneQuery());
			query.AddQuery(new HasComponentQuery(typeof(Player)));
			return query;
		}

		public void RegisterEffectHandlers(EffectRouter router) {
			router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
		}

		public void ProcessEffect(TurnEndEffect effect) {
			foreach (Entity target in EntityFinder.FindEntities(PotentialTargetsQuery)) {
				RemoveExpiredAbilities(target);
			}
		}

		private void RemoveExpiredAbilities(Entity entity) {
			PoolableList<Component> grantableAbilities = entity.GetComponents<GrantableAbility>();
			foreach (GrantableAbility ability in grantableAbilities) {
				if (ability.IsActive()) {
					ability.RemoveAllCountersForDuration(EffectDuration.UNTIL_END_OF_TURN);
					GrantableAbilityRemover.TryRemoveAbility(entity, ability);
				}
			}
			Instances.Return(grantableAbilities);
		}
	}
}
