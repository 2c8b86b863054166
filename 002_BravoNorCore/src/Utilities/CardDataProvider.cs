/*
 * Declares card data lookup by integer guid, the reverse guid lookup, and bulk queries that write
 * all cards, all ids or one set's cards into caller-supplied lists.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
	public interface CardDataProvider
	{
		CardData GetCardData(int cardGuid);
		void GetAllCards(List<CardData> cards);
		void GetAllCardIds(List<int> cardIds);
		void GetAllCardsInSet(List<CardData> cards, string set);
		int GetGuid(CardData card);
	}
}
