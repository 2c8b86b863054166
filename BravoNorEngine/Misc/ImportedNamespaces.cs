// Namespaces that first-commit files import but take no type from; each needs one type to exist.
namespace BravoNor.Engine.Entities
{
    /// <summary>
    /// Internal, static and without members, so it cannot be created and nothing outside this
    /// assembly can name it.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Systems
{
    /// <summary>
    /// Every copy shares the name NamespacePlaceholder without a clash, because each one is
    /// declared in a different namespace.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Quests
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Networking
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.GameStates
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.EventArgs
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Actions.TargetingPriorities
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Effects.Targeting
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Author.Effects
{
    /// <summary>
    /// Author.Effects is a namespace of its own, apart from BravoNor.Engine.Effects, so it needs
    /// its own copy whatever Engine.Effects holds.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Components.Actions
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Components.Cards
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Components.Interfaces
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Components.Interfaces.Actions
{
    /// <summary>
    /// The nested namespace gets its own copy, since a type in a parent namespace does not make a
    /// child namespace exist.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace BravoNor.Engine.Components.Stats
{
    internal static class NamespacePlaceholder
    {
    }
}
