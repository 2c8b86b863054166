/*
 * Resolves the query context's SelfId to its entity through the model.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class SelfEntityProvider : ContextEntityProvider
	{
		[Inject]
		public EntityModel Model { private get; set; }

		public Entity GetEntity(EntityQueryContext context)
		{
			return Model.GetEntityById(context.SelfId);
		}
	}
}
