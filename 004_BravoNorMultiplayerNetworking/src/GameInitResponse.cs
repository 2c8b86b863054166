/*
 * Holds the two encoded strings from a game-init response, read by key from a JSON-style
 * dictionary. It reports whether both arrived non-empty, so the caller can choose between
 * initializing and reporting an error.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class GameInitResponse
    {
        public const string ENTITY_MODEL_KEY = "entityModel";
        public const string RNG_SEED_DATA_KEY = "rngSeedData";

        public string SerializedRngSeedData;
        public string SerializedEntityModel;

        public void SetData(Dictionary<string, object> data)
        {
            var values = new JsonValueProvider(data);
            SerializedRngSeedData = values.GetValue<string>(RNG_SEED_DATA_KEY);
            SerializedEntityModel = values.GetValue<string>(ENTITY_MODEL_KEY);
        }

        /// <summary>
        /// Only checks that both values are present; the strings are decoded later, so malformed
        /// content passes this check.
        /// </summary>
        public bool IsValid()
        {
            if (String.IsNullOrEmpty(SerializedRngSeedData) == true)
            {
                return false;
            }
            if (String.IsNullOrEmpty(SerializedEntityModel) == true)
            {
                return false;
            }
            return true;
        }
    }
}
