/*
 * Combines several turn-effect factories into one, appending each child's effects in the order the
 * children were added into a single pooled list.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class CompositeTurnEffectsFactory : TurnEffectsFactory
	{
		private readonly List<TurnEffectsFactory> ChildFactories = new List<TurnEffectsFactory>();

		[Inject]
		public InstanceManager Instances { private get; set; }

		
		
		public void AddChild(TurnEffectsFactory child)
		{
			ChildFactories.Add(child);
		}

		public PoolableList<Effect> CreateTurnEffects()
		{
			PoolableList<Effect> effects = Instances.Acquire<PoolableList<Effect>>();
			
			foreach (TurnEffectsFactory childFactory in ChildFactories)
			{
				AddEffectsFromChild(childFactory, effects);
			}
			
			return effects;
		}

		private void AddEffectsFromChild(TurnEffectsFactory childFactory, List<Effect> effects)
		{
			// Each child's list is copied and then returned to the pool, so only the combined list
			// reaches the caller; with no children the result is empty.
			PoolableList<Effect> childEffects = childFactory.CreateTurnEffects();
			effects.AddRange(childEffects);

			Instances.Return(childEffects);
		}
	}
}
