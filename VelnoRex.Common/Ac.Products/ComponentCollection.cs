using System;
using System.Collections.Generic;

namespace Ac.Products
{
    public class ComponentCollection : List<Component>
    {
        /// <summary>
        /// The component with that id (case-insensitive); null when the package has none.
        /// </summary>
        public Component GetComponent(string id)
        {
            return Find(c => string.Equals(c.Definition.Id, id, StringComparison.OrdinalIgnoreCase));
        }
    }
}
