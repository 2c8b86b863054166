/*
 * Appends tag strings to a Tags component from the list that TagsSerializer writes. A missing or
 * non-List<object> value adds nothing.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class TagsDeserializer : Deserializer
    {
        public void Deserialize(object objectToPopulate, Dictionary<string, object> properties)
        {
            var tags = GetTags(properties);
            if (tags != null)
            {
                var tagsComponent = (Tags)objectToPopulate;
                foreach (var tag in tags)
                {
                    // A non-string entry makes the cast throw, and existing tags are not cleared
                    // first.
                    tagsComponent.TagList.Add((string) tag);
                }
            }
        }

        private IEnumerable<object> GetTags(IDictionary<string, object> properties)
        {
            object tags;

            properties.TryGetValue(TagsSerializer.TAGS_KEY, out tags);

            return tags as List<object>;
        }
    }
}
