/*
 * Ends a player's mulligan by removing the Mulligan component from the target player. It then
 * removes InitialDraw from every card in that player's hand and adds an end-of-mulligan history
 * record.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
	/// <summary>
	/// Ends a player's mulligan, removing the flag as well as the InitialDraw status from their cards.
	/// </summary>
	public class EndMulliganSystem : EffectSystem
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }
		[Inject]
		public History History { private get; set; }

		public void RegisterEffectHandlers(EffectRouter router)
		{
			router.RegisterForEffect<EndMulliganEffect>(ProcessEffect);
		}

		/// <summary>
		/// The effect's TargetId is used as the player id for both the component removal and the
		/// record.
		/// </summary>
		public void ProcessEffect(EndMulliganEffect effect) {
			int playerId = effect.TargetId;
			RemoveMulliganRelatedComponents(playerId);
			RecordPlayerEndedMulligan(playerId);
		}

		private void RemoveMulliganRelatedComponents(int playerId) {
			Entity player = EntityModel.GetEntityById(playerId);
			// The player entity is used without a null check.
			player.RemoveComponent<Mulligan>();

			// Only cards currently in the hand are cleared; any card that left the hand keeps its
			// InitialDraw component.
			foreach (int cardId in PlayerUtils.GetHandFromPlayer(player, EntityModel).CardIds) {
				Entity card = EntityModel.GetEntityById(cardId);
				card.RemoveComponent<InitialDraw>();
			}
		}

		private void RecordPlayerEndedMulligan(int playerId) {
			var record = History.AddRecord<EndMulliganRecord>();
			// The player id is stored under the generic target key rather than through a typed
			// property.
			record.SetValue(RecordKey.TARGET_ID, playerId);
		}
	}
}
