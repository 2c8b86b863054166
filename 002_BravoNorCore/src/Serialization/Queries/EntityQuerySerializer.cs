/*
 * Serializes entity queries, giving CompositeQuery its own format and passing every other query to
 * ReferenceTypeSerializer. A composite becomes a wrapper whose $type is its assembly-qualified
 * name and whose $data holds only a "queries" list. Each child is serialized again through
 * SerializeQuery, so nested composites use the same format at any depth.
 */
using BravoNor.Core.Serialization;
using BravoNor.Engine;
using BravoNor.Engine.Queries;
using System.Collections.Generic;

namespace BravoNor.Core.Serialization.Queries
{
    public class EntityQuerySerializer : Serializer
    {
        /// <summary>
        /// Shared with CompositeQueryDeserializer, which reads the child list back under this key.
        /// </summary>
        public const string QUERIES_KEY = "queries";

        [Inject]
        public ReferenceTypeSerializer ReferenceTypeSerializer { private get; set; }

        /// <summary>
        /// A null obj is not a CompositeQuery, so it reaches ReferenceTypeSerializer, which returns
        /// null.
        /// </summary>
        public virtual Dictionary<string, object> Serialize(object obj)
        {
            var compositeQuery = obj as CompositeQuery;
            if (compositeQuery == null)
            {
                return ReferenceTypeSerializer.Serialize(obj);
            }

            return SerializeCompositeQueryProperties(compositeQuery);
        }

        private Dictionary<string, object> SerializeCompositeQueryProperties(CompositeQuery compositeQuery)
        {
            return new Dictionary<string, object>
            {
                {ReferenceTypeSerializer.TYPE_KEY, compositeQuery.GetType().AssemblyQualifiedName},
                {ReferenceTypeSerializer.DATA_KEY, SerializeCompositeQuery(compositeQuery)}
            };
        }

        private Dictionary<string, object> SerializeCompositeQuery(CompositeQuery compositeQuery)
        {
            return new Dictionary<string, object>
            {
                {QUERIES_KEY, SerializeQueries(compositeQuery)}
            };
        }

        private List<object> SerializeQueries(CompositeQuery compositeQuery)
        {
            var serializedQueries = new List<object>();
            // Children keep the order of compositeQuery.Queries. For example, a composite holding
            // query A and composite B, where B holds C, gives a queries list of [wrapper of A,
            // wrapper of B whose queries list is [wrapper of C]].
            foreach (var query in compositeQuery.Queries)
            {
                var serializedQuery = SerializeQuery(query);
                serializedQueries.Add(serializedQuery);
            }

            return serializedQueries;
        }

        private object SerializeQuery(EntityQuery query)
        {
            var compositeQuery = query as CompositeQuery;
            if (compositeQuery != null)
            {
                return SerializeCompositeQueryProperties(compositeQuery);
            }

            return ReferenceTypeSerializer.Serialize(query);
        }
    }
}
