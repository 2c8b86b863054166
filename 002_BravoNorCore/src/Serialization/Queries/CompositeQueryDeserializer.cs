/*
 * Fills a CompositeQuery from the "queries" list written by EntityQuerySerializer. Each element is
 * a $type/$data wrapper that ReferenceTypeDeserializer turns into a new object, which is cast to
 * EntityQuery and added in list order. A target that is not a CompositeQuery throws, as does a
 * missing or non-list "queries" entry.
 */
using BravoNor.Core.Serialization;
using BravoNor.Engine;
using BravoNor.Engine.Queries;
using System.Collections.Generic;

namespace BravoNor.Core.Serialization.Queries
{
    public class CompositeQueryDeserializer : Deserializer
    {
        [Inject]
        public ReferenceTypeDeserializer ReferenceTypeDeserializer { private get; set; }

        public void Deserialize(object objectToPopulate, Dictionary<string, object> properties)
        {
            CompositeQuery query = (CompositeQuery) objectToPopulate;
            foreach (var serializedQuery in GetSerializedQueries(properties))
            {
                var deserializedQuery = ReferenceTypeDeserializer.Deserialize(serializedQuery);
                query.AddQuery((EntityQuery) deserializedQuery);
            }
        }

        private IEnumerable<object> GetSerializedQueries(IDictionary<string, object> properties)
        {
            return SerializedListGetter.GetSerializedList(properties, EntityQuerySerializer.QUERIES_KEY);
        }
    }
}
