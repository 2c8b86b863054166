/*
 * Namespaces that 003 files import but that hold nothing the project uses.
 */
namespace Lanronix.BravoNor.Analytics.Copernicus
{
}

namespace NimbleBridgeUtils
{
}

namespace Multiplayer
{
}
