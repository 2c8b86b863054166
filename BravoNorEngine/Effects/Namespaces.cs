// Namespaces that first-commit files import but take no type from; each needs one type to exist.
namespace BravoNor.Engine.Effects.Targeting
{
    internal static class NamespaceMarker
    {
    }
}

namespace BravoNor.Engine.Author.Effects
{
    internal static class NamespaceMarker
    {
    }
}
