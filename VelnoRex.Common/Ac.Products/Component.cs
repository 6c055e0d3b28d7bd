using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// A component of a product package, with its key/value parameters (such as AppGuid).
    /// </summary>
    public class Component
    {
        public List<ComponentParameter> Parameters { get; set; } = new List<ComponentParameter>();
    }
}
