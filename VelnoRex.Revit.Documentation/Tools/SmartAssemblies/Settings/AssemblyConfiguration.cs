using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartAssemblies.Settings;

/// <summary>
/// A named set of assembly views; its categories are those Auto Create makes assemblies of.
/// </summary>
public class AssemblyConfiguration
{
    public string Name { get; set; } = "";
    public List<AssemblyViewKind> Views { get; set; } = new List<AssemblyViewKind>();
    public List<BuiltInCategory> Categories { get; set; } = new List<BuiltInCategory>();
}
