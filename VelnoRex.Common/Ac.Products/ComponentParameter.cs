namespace Ac.Products
{
    public class ComponentParameter
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
