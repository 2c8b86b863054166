/*
 * Declares storing card data under an integer card guid.
 */
namespace BravoNor.Core.Utilities
{
	public interface CardDataSetter
	{
		void SetCardData(int cardGuid, CardData data);
	}
}
