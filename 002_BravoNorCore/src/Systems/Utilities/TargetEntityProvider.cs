/*
 * Resolves a query context to the entity whose id is the context's target id, through the entity
 * model.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class TargetEntityProvider : ContextEntityProvider
	{
		[Inject]
		public EntityModel Model { private get; set; }

		public Entity GetEntity(EntityQueryContext context)
		{
			return Model.GetEntityById(context.TargetId);
		}
	}
}
