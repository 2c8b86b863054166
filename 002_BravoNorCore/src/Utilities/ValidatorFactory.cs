/*
 * Assembles validators for play-card, superpower, lane, forced-play and concede actions from
 * instances acquired through InstanceManager. Most builders fill a pooled list and wrap it in a
 * CompositeValidator with And composition. The surprise-phase part nests an Or group inside an And
 * group. Nothing is cached, so each call acquires its instances from the pool again.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class ValidatorFactory
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        public virtual Validator CreatePlayCardValidator()
        {
            // Playing a card combines the turn, surprise phase, superblock, sun, aquatic, fighter,
            // one-time effect, in-hand and unplayable checks under And composition.
            PoolableList<Validator> validators = Instances.Acquire<PoolableList<Validator>>();

            validators.Add(Instances.Acquire<PlayerTurnValidator>());
            validators.Add(CreateSurprisePhaseValidator());
            validators.Add(Instances.Acquire<SuperblockCardValidator>());
            validators.Add(Instances.Acquire<Core.Utilities.SunValidator>());
            validators.Add(Instances.Acquire<AquaticValidator>());
            validators.Add(Instances.Acquire<FighterValidator>());
            validators.Add(Instances.Acquire<OneTimeEffectValidator>());
            validators.Add(Instances.Acquire<InHandValidator>());
            validators.Add(Instances.Acquire<UnplayableValidator>());

            return CreateCompositeValidator(validators, CompositeValidator.CompositionType.And);
        }

        public virtual Validator CreatePlaySuperpowerValidator()
        {
            // Superpower plays use a smaller set with no turn, phase, superblock, sun or in-hand
            // checks.
            PoolableList<Validator> validators = Instances.Acquire<PoolableList<Validator>>();
            validators.Add(Instances.Acquire<OneTimeEffectValidator>());
            validators.Add(Instances.Acquire<FighterValidator>());
            validators.Add(Instances.Acquire<AquaticValidator>());
            validators.Add(Instances.Acquire<UnplayableValidator>());

            return CreateCompositeValidator(validators, CompositeValidator.CompositionType.And);
        }

        public virtual Validator CreateMoveCardToLaneValidator()
        {
           // Moving a card uses exactly the lane checks, which are open lane and aquatic.
           return CreateLaneValidator();
        }

        public virtual Validator CreateLaneValidator()
        {
            PoolableList<Validator> validators = Instances.Acquire<PoolableList<Validator>>();
            validators.Add(Instances.Acquire<OpenLaneValidator>());
            validators.Add(Instances.Acquire<AquaticValidator>());
            
            return CreateCompositeValidator(validators, CompositeValidator.CompositionType.And);
        }

        public virtual Validator CreateForceToPlayCardValidator()
        {
            // Forced plays keep only the aquatic, fighter, one-time effect and unplayable checks,
            // so the turn, phase, sun and in-hand checks do not apply.
            PoolableList<Validator> validators = Instances.Acquire<PoolableList<Validator>>();
            validators.Add(Instances.Acquire<AquaticValidator>());
            validators.Add(Instances.Acquire<FighterValidator>());
            validators.Add(Instances.Acquire<OneTimeEffectValidator>());
            validators.Add(Instances.Acquire<UnplayableValidator>());

            return CreateCompositeValidator(validators, CompositeValidator.CompositionType.And);
        }

        private Validator CreateSurprisePhaseValidator()
        {
            // Under the surprise-phase rule, the card must pass either the Surprise whitelist
            // check or CanPlayFighterInSurprisePhaseValidator (Or). It must also pass the
            // blacklist check (And).
            PoolableList<Validator> phaseValidators = Instances.Acquire<PoolableList<Validator>>();
            phaseValidators.Add(Instances.Acquire<CardPhaseWhiteListValidator<Surprise, SurprisePhaseBlockingEffect>>());
            phaseValidators.Add(Instances.Acquire<CanPlayFighterInSurprisePhaseValidator>());

            PoolableList<Validator> surprisePhaseValidators = Instances.Acquire<PoolableList<Validator>>();
            surprisePhaseValidators.Add(CreateCompositeValidator(phaseValidators, CompositeValidator.CompositionType.Or));
            surprisePhaseValidators.Add(Instances.Acquire<CardPhaseBlackListValidator<Surprise, MainPhaseBlockingEffect>>());

            return CreateCompositeValidator(surprisePhaseValidators, CompositeValidator.CompositionType.And);
        }

        private Validator CreateCompositeValidator(PoolableList<Validator> composits, CompositeValidator.CompositionType compositionType)
        {
            // The composite takes the pooled list itself as its set of child validators.
            CompositeValidator serviceValidator = Instances.Acquire<CompositeValidator>();
            serviceValidator.Composition = compositionType;
            serviceValidator.CompositValidators = composits;
            
            return serviceValidator;
        }

        public Validator CreateConcedeValidator()
        {
            // Conceding is checked by a single validator with no composite wrapper.
            return Instances.Acquire<ConcedeValidator>();
        }
    }
}
