/*
 * On a frenzy check, finds every card in a lane that has both Frenzy and LaneCombatHistory
 * components, ordered by location. For each one whose history says it killed a card, it queues a
 * new set of combat effects for that card after the current effect group, followed by state-check
 * effects. The query is built once per system instance and reused by every check.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class FrenzySystem : EffectSystem
    {
        private readonly EntityQuery FrenziedQuery = CreateFrenziedQuery();
        [Inject] public EntityFinder Finder { private get; set; }
        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public CombatEffectCreator CombatEffectCreator { private get; set; }
        [Inject] public LocationSorter LocationSorter { private get; set; }
        [Inject] public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }

        private static EntityQuery CreateFrenziedQuery()
        {
            CompositeAllQuery compositeQuery = new CompositeAllQuery();
            compositeQuery.AddQuery(new HasComponentQuery(typeof(Frenzy)));
            compositeQuery.AddQuery(new HasComponentQuery(typeof(LaneCombatHistory)));
            compositeQuery.AddQuery(new InLaneQuery());
            return compositeQuery;
        }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CheckFrenzyEffect>(ProcessEffect);
        }

        private void ProcessEffect(CheckFrenzyEffect effect)
        {
            foreach(var frenziedCard in FindFrenziedCards())
            {
                AddCombatEffectsForFrenziedKillers(frenziedCard);
            }
        }

        private System.Collections.Generic.IEnumerable<Entity> FindFrenziedCards()
        {
            System.Collections.Generic.List<Entity> foundEntities = Finder.FindEntities(FrenziedQuery);
            // Sorting with LocationSorter fixes the order in which frenzied cards get their extra
            // combat, so that order comes from the comparer and not from the order FindEntities
            // returns them in.
            foundEntities.Sort(LocationSorter.Compare);

            return foundEntities;
        }

        private void AddCombatEffectsForFrenziedKillers(Entity card)
        {
            if (card.GetComponent<LaneCombatHistory>().KilledACard)
            {
                AddCombatEffectsForFrienziedKiller(card);
            }
        }

        private void AddCombatEffectsForFrienziedKiller(Entity card)
        {
            PoolableList<Effect> combatEffects = CombatEffectCreator.CreateEffectsForFighter(card.Id);

            Effects.AddAfterCurrentGroup(combatEffects);
            // Called once per frenzied killer, so a check that finds two killers adds two sets of
            // combat effects and two sets of state-check effects.
            StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
        }
    }
}
