/*
 * Groups externally supplied dependencies, here a card data provider, into one struct.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Application
{
    public struct ExternalBindings
    {
        public CardDataProvider CardDataProvider;
    }
}
