/*
 * Reads a JSON object of card definitions keyed by card id strings. It parses each value into
 * CardData and hands it to CardDataSetter under its integer id.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
	public class CardDataLoaderAndMapper
	{
		private readonly JsonWrapper JsonWrapper;
        private readonly CardDataSetter CardDataSetter;

		public CardDataLoaderAndMapper()
		{
			// For dependency injection.
		}

		/// <summary>
		/// Only this constructor assigns the two readonly collaborators; the parameterless one
		/// leaves them unset.
		/// </summary>
		[Construct]
		public CardDataLoaderAndMapper(JsonWrapper jsonDeserializer, CardDataSetter cardDataSetter)
		{
			JsonWrapper = jsonDeserializer;
			this.CardDataSetter = cardDataSetter;
		}

		public virtual void LoadAndMapAllCards(string cardDataJson)
		{
			var cardDataDict = JsonWrapper.Deserialize(cardDataJson) as Dictionary<string, object>;
			// Throws when the top-level JSON value is not a string-keyed object, for example when
			// it is an array or a bare number.
			if (cardDataDict == null)
			{
				throw new Exception("Card data is malformed.");
			}
			foreach(var pair in cardDataDict)
			{
				// int.Parse throws on a key such as "12a", which stops the loop with the earlier
				// cards already set.
				var cardId = int.Parse(pair.Key);
				var cardData = CardData.ParseCardData(pair.Value as Dictionary<string, object>, cardId);
              CardDataSetter.SetCardData(int.Parse(pair.Key), cardData);
			}
		}
	}
}
