/*
 * Lists a package's installed components; lookup by id ignores case and gives null when none
 * matches.
 */
using System;
using System.Collections.Generic;

namespace Ac.Products
{
    public class InstalledComponentCollection : List<InstalledComponent>
    {
        public InstalledComponent GetInstalledComponent(string id)
        {
            return Find(c => string.Equals(c.Id, id, StringComparison.OrdinalIgnoreCase));
        }
    }
}
