/*
 * Holds one key/value pair of a package component, as read from its Parameter element.
 */
namespace Ac.Products
{
    public class ComponentParameter
    {
        public ComponentParameter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }
}
