/*
 * Chooses a losing player and records the loss. FindLosingPlayer sorts the query's matches with
 * the caller's comparison, takes the first and returns null when there are none.
 * ProcessPotentialLoss adds a LoseEffect aimed at that player to the current effect group and a
 * LoseRecord to History. It does nothing for null.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems.Utilities
{
	public class LossProccessor
	{
		[Inject]
		public EntityFinder Finder { private get; set; }
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public EffectCollection Effects { private get; set; }
        [Inject]
        public History History { private get; set; }

	    public Entity FindLosingPlayer(EntityQuery losingPlayerQuery, Comparison<Entity> compareDeadPlayers)
	    {
	        List<Entity> losingPlayers = Finder.FindEntities(losingPlayerQuery);

	        if (losingPlayers.Count == 0)
	        {
	            return null;
	        }

	        // Sorts the list returned by the finder in place. List.Sort is unstable, so players
	        // that compare as equal may come out in either order.
	        losingPlayers.Sort(compareDeadPlayers);

	        Entity losingPlayer = losingPlayers[0];

	        return losingPlayer;
	    }

        public void ProcessPotentialLoss(Entity losingPlayer)
        {
            bool hasLosingPlayer = losingPlayer != null;

            if (!hasLosingPlayer)
            {
                return;
            }

            // A LoseEffect and a LoseRecord are created only when a player was found, one of each
            // per call.
            LoseEffect loseEffect = Instances.Acquire<LoseEffect>(true);
            loseEffect.TargetId = losingPlayer.Id;

            Effects.AddToCurrentGroup(loseEffect);

			LoseRecord loseInfo = History.AddRecord<LoseRecord>();
			loseInfo.TargetId = losingPlayer.Id;
        }
	}
}
