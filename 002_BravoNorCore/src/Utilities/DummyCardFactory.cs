/*
 * Makes placeholder cards whose stats come from AiGameStateScoringValues. CreateDummyCard builds a
 * bare entity with Card, SunCost and Unplayable components. DummifyCard strips a card's effect
 * entities and grantable abilities and gives it attack and health from a single configured value.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Core.AI;

namespace BravoNor.Core.Utilities
{
    public class DummyCardFactory
    {
		[Inject] public EntityModel EntityModel {set; private get;}
		[Inject] public AiGameStateScoringValues AiValues {set; private get;}

		public virtual Entity CreateDummyCard()
        {
			Entity card = EntityModel.CreateEntity();
			card.AddComponent<Card> ();
			card.AddComponent<SunCost>();
			card.AddComponent<Unplayable>();
			return card;
        }

        public void DummifyCard(Entity card)
        {
			// Remove abilities and replace with gravestone.
			card.RemoveComponent<EffectEntities>();
			foreach(Component component in card.GetComponents<GrantableAbility>())
			{
				card.RemoveComponent(component.GetType());
			}
			// Attack and Health are removed and then added again, so the new components carry only
			// the base value set here. For example, a value of 1 yields a 1/1 card.
			card.RemoveComponent<Attack>();
			card.RemoveComponent<Health>();
            card.AddComponent<Attack>().AttackValue.BaseValue = AiValues.GetDummyGravestoneAttackHealthStat();
            card.AddComponent<Health>().MaxHealth.BaseValue = AiValues.GetDummyGravestoneAttackHealthStat();
        }
    }
}
