/*
 * At each turn start, lanes are created from entities that carry a CreateLane component scheduled
 * for the current turn. A pooled query finds the candidates and is returned afterwards. Each
 * matching component creates one lane and sets that lane's combat order. It also adds a history
 * record linking the new lane to the component's asset.
 */
using System.Collections.Generic;

using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
	public class CreateLaneSystem : EffectSystem
	{
		[Inject] public InstanceManager				Instances				{ private get; set; } = null!;
		[Inject] public EntityModel					Model					{ private get; set; } = null!;
		[Inject] public EntityFinder				Finder					{ private get; set; } = null!;
		[Inject] public TurnCountGetter				TurnCountGetter			{ private get; set; } = null!;
		[Inject] public History						History					{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router) {
			router.RegisterForEffect<TurnStartEffect>(ProcessEffect);
		}

		private void ProcessEffect(TurnStartEffect effect) {
			// The query comes from the instance pool and must be returned after use; the return
			// happens at the end of this method.
			var query = HasComponentQuery.GetInstance<CreateLane>(Instances);
			var lanesToCreate = Finder.FindEntities(query);
			CreateLanesForEntities(lanesToCreate);
			Instances.Return(query);
		}

		private void CreateLanesForEntities(IEnumerable<Entity> entities) {
			int turnCount = TurnCountGetter.GetTurnCount();
			foreach (Entity entity in entities) {
				CreateLane createLaneComponent = entity.GetComponent<CreateLane>();
				// Only an exact match creates a lane. For example, TurnNumber 3 fires only when
				// the turn count is 3, never on a later turn.
				if (turnCount == createLaneComponent.TurnNumber) {
					CreateLane(createLaneComponent);
				}
			}
		}

		private void CreateLane(CreateLane createLaneComponent) {
			Entity lane = LaneUtils.CreateLane(Model, createLaneComponent.LaneType);
			// LaneIndex sets the new lane's place in combat order.
			lane.GetComponent<Lane>().CombatOrderIndex = createLaneComponent.LaneIndex;
			// The record ties the created lane id to the asset id from the component.
			var record = History.AddRecord<CreateLaneRecord>();
			record.LaneId = lane.Id;
			record.AssetId = createLaneComponent.AssetId;
		}
	}
}
