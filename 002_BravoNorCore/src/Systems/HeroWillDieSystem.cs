/*
 * On each DamageEffect aimed at an entity with a Player component, works out whether the damage
 * will take that player's health to zero or below. The result is stored in WillKillHero. Other
 * targets leave the flag untouched.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Entities;
using BravoNor.Engine.Queries;
using BravoNor.Core.Components;
using BravoNor.Engine.Utils;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class HeroWillDieSystem : EffectSystem
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<DamageEffect>( this.ProcessEffect );
        }

        public void ProcessEffect(DamageEffect effect)
        {
            Entity target = EntityModel.GetEntityById( effect.TargetId );

            if(target != null && target.HasComponent<Player>())
            {
                Health health = target.GetComponent<Health>();
                // The test includes zero. With health 5 and damage 5, 5 - 5 = 0 sets the flag,
                // while damage 4 leaves it false.
                effect.WillKillHero = health.CalculateHealth() - effect.DamageAmount <= 0;
            }
        }
    }
}
