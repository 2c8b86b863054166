namespace BravoNor.Core.Services
{
    // One contract per kind of play; the local and the remote (PvP) services implement them.
    public interface StartGameService : Service
    {
    }

    public interface PlayCardService : Service
    {
    }

    public interface MulliganService : Service
    {
    }

    public interface EndMulliganService : Service
    {
    }

    public interface SelectTargetService : Service
    {
    }

    public interface EndTurnService : Service
    {
    }

    public interface ForceEndTurnService : Service
    {
    }

    public interface EndSuperblockService : Service
    {
    }

    public interface PlaySuperblockCardService : Service
    {
    }

    public interface ConcedeService : Service
    {
    }
}
