/*
 * Reads game data from JSON files in one directory and turns entries into typed objects by
 * reflection. Each lookup rereads and re-parses the whole file through Table. Read then takes the
 * entry by id, and Fill sets the target's public fields from the entry's keys. Value converts each
 * JSON value to the field's type, recursing into nested objects, while list fields are appended to
 * rather than replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BravoNor.Core.Data;
using BravoNor.Core.Serialization;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using MiniJSON;

namespace BravoNor.Start
{
    // The data services nothing in the game implements, read from the JSON files shipped in Data/:
    // nodes.json, decks.json, heroes.json hold {"<id>": {<public field>: value}}; an object given to a
    // field of a base type names its class in "$type".
    public class DataStore : NodeDataService, DeckDataService, HeroDataService, PlayerDataService
    {
        private readonly string Dir;

        public DataStore(string dir)
        {
            Dir = dir;
        }

        public NodeConfig GetNode(string nodeId)
        {
            return Read<NodeConfig>("nodes.json", nodeId);
        }

        public DeckData GetDeck(string deckId)
        {
            return Read<DeckData>("decks.json", deckId);
        }

        /// <summary>
        /// The player id is ignored, so every player gets the same deck for a deck id.
        /// </summary>
        public DeckData GetDeckData(string playerId, string deckId)
        {
            return GetDeck(deckId);
        }

        public HeroConfig GetHero(string heroId)
        {
            return Read<HeroConfig>("heroes.json", heroId);
        }

        public List<string> GetAllHeroIds()
        {
            return new List<string>(Table("heroes.json").Keys);
        }

        private Dictionary<string, object> Table(string file)
        {
            // The file is read and parsed anew on every call; nothing is cached.
            return (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(Path.Combine(Dir, file)));
        }

        private T Read<T>(string file, string id) where T : new()
        {
            object data;
            // A null id, or one absent from the file, gives default(T), which is null for these
            // classes; Program relies on this to reject an unknown node.
            return id != null && Table(file).TryGetValue(id, out data) ? (T)Fill(new T(), data) : default(T);
        }

        private static object Fill(object target, object data)
        {
            foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)data)
            {
                var field = target.GetType().GetField(pair.Key);
                object current = field.GetValue(target);
                // A list field keeps the instance the object's constructor made, and each JSON
                // item is converted to the list's element type and added to it.
                if (current is IList)
                {
                    foreach (object item in (List<object>)pair.Value)
                    {
                        ((IList)current).Add(Value(field.FieldType.GetGenericArguments()[0], item));
                    }
                }
                else
                {
                    field.SetValue(target, Value(field.FieldType, pair.Value));
                }
            }
            return target;
        }

        private static object Value(Type type, object data)
        {
            var dict = data as Dictionary<string, object>;
            if (dict != null)
            {
                object type0;
                // "$type" chooses the concrete class; without it, the field's declared type is
                // built. The key is removed before Fill so it is not looked up as a field.
                Type concrete = dict.TryGetValue("$type", out type0) ? SerializedTypeGetter.GetTypeFromTypeString((string)type0) : type;
                dict.Remove("$type");
                return Fill(Activator.CreateInstance(concrete), dict);
            }
            if (type == typeof(Type))
            {
                return SerializedTypeGetter.GetTypeFromTypeString((string)data);
            }
            // Enums come from their name strings, and other scalars go through Convert.ChangeType,
            // e.g. a whole JSON number converted for an int field.
            return type.IsEnum ? Enum.Parse(type, (string)data) : Convert.ChangeType(data, type);
        }
    }
}
