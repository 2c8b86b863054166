namespace BravoNor.Engine
{
    // Base of every component; an interface because callers constrain `where T : class, Component`.
    public interface Component
    {
    }
}
