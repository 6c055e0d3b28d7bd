using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// One component of a package: its id, the assembly that makes it up, and its key/value parameters.
    /// </summary>
    public class Component
    {
        public Component(Definition definition, string assembly)
        {
            Definition = definition;
            Assembly = assembly;
        }

        public Definition Definition { get; }

        public string Assembly { get; }

        public List<ComponentParameter> Parameters { get; } = new List<ComponentParameter>();
    }
}
