/*
 * Instance wrapper around the static MiniJSON Json calls. Both methods are virtual so a subclass
 * can replace them, and GetInstance returns a new object on each call.
 */
using MiniJSON;

namespace BravoNor.Core.Serialization
{
    public class JsonWrapper
    {
        public static JsonWrapper GetInstance()
        {
            return new JsonWrapper();
        }

        public virtual string Serialize(object obj)
        {
            return Json.Serialize(obj);
        }

        public virtual object Deserialize(string json)
        {
            return Json.Deserialize(json);
        }
    }
}
