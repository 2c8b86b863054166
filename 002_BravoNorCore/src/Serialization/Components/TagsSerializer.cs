/*
 * Writes a Tags component as a dictionary holding a copy of its tag strings under the tags key.
 * The copy keeps the output independent of later changes to the component.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class TagsSerializer : Serializer
    {
        public const string TAGS_KEY = "tags";
        
        public Dictionary<string, object> Serialize(object obj)
        {
            return new Dictionary<string, object>
            {
                { TAGS_KEY, SerializeTags((Tags)obj) }
            };
        }

        private List<string> SerializeTags(Tags tags)
        {
            var serializedTags = new List<string>();
            serializedTags.AddRange(tags.TagList);
            return serializedTags;
        }
    }
}
