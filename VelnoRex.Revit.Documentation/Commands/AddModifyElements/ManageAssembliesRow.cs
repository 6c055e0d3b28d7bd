using Autodesk.Revit.DB;

namespace VelnoRex.Revit.Documentation.Commands.AddModifyElements;

/// <summary>
/// One assembly in the Manage Assemblies list.
/// </summary>
public class ManageAssembliesRow
{
    public ElementId Id { get; set; }
    public string Name { get; set; }
    public string Configuration { get; set; }
    public int MemberCount { get; set; }
}
