/*
 * Queues reveals for face-down fighters when the reveal phase starts. Lanes are walked in combat
 * order, then each player in a lane, then that player's fighters. Every card still carrying
 * FaceDown gets its own RevealEffect placed after the current group, followed by state-check
 * effects, and RevealSystem later carries out those reveals.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class RevealPhaseSystem : EffectSystem
    {
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public Utilities.PlayableLocationEntityFinder LaneFinder { private get; set; }
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
           router.RegisterForEffect<RevealPhaseStartEffect>(ProcessEffect);
        }

        public void ProcessEffect(RevealPhaseStartEffect effect)
        {
            // The combat order of the lanes sets the order in which the reveal effects are queued.
            foreach (Entity laneEntity in LaneFinder.FindLaneEntitiesInCombatOrder())
            {
                AddRevealEffectsForCardInLane(laneEntity);
            }
        }
        
        private void AddRevealEffectsForCardInLane(Entity laneEntity)
        {
            Lane lane = laneEntity.GetComponent<Lane>();
            foreach (int playerId in lane.GetPlayersInLane())
            {
                AddRevealEffectsForEachPlayer(lane, playerId);
            }
        }

        private void AddRevealEffectsForEachPlayer(Lane lane, int playerId)
        {
            foreach (int cardId in lane.GetFightersForPlayer(playerId))
            {
                AddRevealEffectForCard(cardId);
            }
        }

        private void AddRevealEffectForCard(int cardId)
        {
            Entity card = Model.GetEntityById(cardId);
            // Face-up fighters are skipped, so they get no RevealEffect.
            if (card.HasComponent<FaceDown>())
            {
                AddRevealEffect(card);
            }
        }

        private void AddRevealEffect(Entity target)
        {
            RevealEffect effect = Instances.Acquire<RevealEffect>();
            effect.TargetId = target.Id;
            // Each reveal is followed by its own state-check effects, not by one batch at the end
            // of the phase.
            Effects.AddAfterCurrentGroup(effect);
            StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
        }
    }
}
