/*
 * At the end of a turn, and only while the AI is simulating, an EndOfTurnBlockingEffect is queued
 * behind the current effect group. Outside simulation, ending a turn adds nothing.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;

using BravoNor.Core.AI;

namespace BravoNor.Core.Systems
{
	public class EndOfTurnBlockForAiSystem : EffectSystem
	{
		[Inject] public InstanceManager 					InstanceManager			{ private get; set; } = null!;
		[Inject] public AiContext 							AiContext				{ private get; set; } = null!;
		[Inject] public EffectCollection					EffectCollection		{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router) {
			router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
		}

		public void ProcessEffect(TurnEndEffect effect) {
			// A depth of zero means no simulation, and the turn end passes without a blocking
			// effect.
			if (AiContext.GetSimulationDepth() > 0) {
				QueueBlockingEffect();
			}
		}

		private void QueueBlockingEffect() {
			var newEffect = InstanceManager.Acquire<EndOfTurnBlockingEffect>(true);
			// The effect is placed after the current group, not inside it, so effects already
			// queued for this turn end resolve first.
			EffectCollection.AddAfterCurrentGroup(new Effect[] { newEffect });
		}
	}
}
