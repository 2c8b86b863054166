/*
 * Resets the LaneCombatHistory component on every entity that has one, visiting them in
 * LocationSorter order. The search uses a pooled HasComponentQuery that is acquired from the
 * InstanceManager and handed back before the result list is returned.
 */
using System.Collections.Generic;

using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class ResetLaneCombatHistorySystem : EffectSystem
    {
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EntityFinder Finder { private get; set; }
        [Inject] public LocationSorter LocationSorter { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ResetLaneCombatHistoryEffect>(ProcessEffect);
        }

        private void ProcessEffect(ResetLaneCombatHistoryEffect effect)
        {
            foreach (Entity card in FindEntitiesWithLaneCombatHistory())
            {
                card.GetComponent<LaneCombatHistory>().Reset();
            }
        }

        private IEnumerable<Entity> FindEntitiesWithLaneCombatHistory()
        {
            HasComponentQuery hasComponentQuery = HasComponentQuery.GetInstance<LaneCombatHistory>(Instances);
            List<Entity> foundEntities = Finder.FindEntities(hasComponentQuery);
            foundEntities.Sort(LocationSorter.Compare);
            // The query is returned as soon as the result list exists, since the list already
            // holds the found entities and the query is not used again.
            Instances.Return(hasComponentQuery);
            return foundEntities;
        }
    }
}
