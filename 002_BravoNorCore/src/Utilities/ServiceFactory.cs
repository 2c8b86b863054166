/*
 * Maps each PlayType to the service injected for it under the LocalService key, and throws
 * MissingServiceException for any other type. The property injection is the only way the services
 * are set, since their getters are private.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class ServiceFactory
    {
        /// <summary>
        /// Every service is injected under the LocalService key, so this factory hands out only the
        /// local implementations bound in that context.
        /// </summary>
        [Inject(PvpContextKey.LocalService)] public EndTurnService EndTurnService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public PlayCardService PlayCardService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public MulliganService MulliganService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public EndMulliganService EndMulliganService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public SelectTargetService SelecTargetService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public SelectRandomTargetService SelectRandomTargetService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public ConcedeService ConcedeService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public StartGameService StartGameService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public ForceEndTurnService ForceEndTurnService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public EndSuperblockService EndSuperblockService { private get; set; }
        [Inject(PvpContextKey.LocalService)] public PlaySuperblockCardService PlaySuperblockCardService { private get; set; }

        /// <summary>
        /// Returns the same injected instance on each call for a type, so all callers share that
        /// service and its events. A new PlayType needs both an injected property and a case here,
        /// or the default case throws.
        /// </summary>
        public virtual Service GetService(PlayType playType)
        {
            switch (playType)
            {
                case PlayType.StartGame:
                    return StartGameService;
                case PlayType.EndTurn:
                    return EndTurnService;
                case PlayType.PlayCard:
                    return PlayCardService;
                case PlayType.Mulligan:
                    return MulliganService;
                case PlayType.EndMulligan:
                    return EndMulliganService;
                case PlayType.SelectTarget:
                    return SelecTargetService;
                case PlayType.SelectRandomTarget:
                    return SelectRandomTargetService;
                case PlayType.Concede:
                    return ConcedeService;
                case PlayType.ForceEndTurn:
                    return ForceEndTurnService;
                case PlayType.EndSuperblock:
                    return EndSuperblockService;
                case PlayType.PlaySuperblockCard:
                    return PlaySuperblockCardService;
                default:
                    throw new MissingServiceException(playType);
            }
        }
    }
}
