/*
 * Rejects plays of cards that carry the Unplayable component by adding an Unplayable failure and
 * returning false. Every other card passes this check.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class UnplayableValidator: Validator, Poolable
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }
        
        /// <summary>
        /// Left empty because the validator holds no per-call state.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public bool Validate(Play play, PoolableList<BravoNor.Engine.ServiceFailure> errors)
        {
            // The card id must resolve to an entity, because the result is used without a null
            // check.
            bool hasUnplayableComponent = EntityModel.GetEntityById(play.CardId).HasComponent<Unplayable>();
            
            if(hasUnplayableComponent)
            {
                errors.Add(ServiceFailure.Unplayable);
            }

            return !hasUnplayableComponent;
        }
    }
}
