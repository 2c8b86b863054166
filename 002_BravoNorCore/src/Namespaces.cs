// Namespaces that files import and that hold nothing they use.
namespace BravoNor.Core.Events
{
}

namespace BravoNor.Core.Components
{
}
