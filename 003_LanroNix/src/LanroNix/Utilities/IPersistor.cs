/*
 * Key-value persistence: write an object, check for a key, read it back.
 */
namespace LanroNix.Utilities
{
    public interface IPersistor
    {
        void Write(string key, object obj);

        bool Has(string key);

        object Read(string key);
    }
}
