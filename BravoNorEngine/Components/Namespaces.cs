// Namespaces that 001_BravoNor/src/BitSmasher.17.cs imports without using anything from them.
namespace BravoNor.Engine.Components.Actions
{
    internal class NamespacePlaceholder { }
}

namespace BravoNor.Engine.Components.Cards
{
    internal class NamespacePlaceholder { }
}

namespace BravoNor.Engine.Components.Interfaces
{
    internal class NamespacePlaceholder { }
}

namespace BravoNor.Engine.Components.Interfaces.Actions
{
    internal class NamespacePlaceholder { }
}

namespace BravoNor.Engine.Components.Stats
{
    internal class NamespacePlaceholder { }
}
