/*
 * Recreates the views of assemblies touched by a change Revit reports to this updater. Each
 * modified element stands for itself when it is an assembly, or else for the assembly holding it.
 * AssemblyViews.Create then runs once per distinct assembly.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartAssemblies;

/// <summary>
/// The dynamic update: recreates the views of each assembly whose members, or whose membership, changed.
/// </summary>
public class AssemblyViewsUpdater : IUpdater
{
    private static readonly Guid UpdaterGuid = new Guid("9d5a3c71-4e2b-4b8f-a6d0-7c1f2e3b5a98");
    private readonly UpdaterId _id;

    public AssemblyViewsUpdater(AddInId addInId)
    {
        _id = new UpdaterId(addInId, UpdaterGuid);
    }

    public void Execute(UpdaterData data)
    {
        var doc = data.GetDocument();
        // An element in no assembly yields no AssemblyInstance, so OfType drops it, and Distinct
        // keeps several changed members from recreating one assembly twice.
        var assemblies = data.GetModifiedElementIds().Select(doc.GetElement)
            .Select(e => e as AssemblyInstance ?? doc.GetElement(e.AssemblyInstanceId)).OfType<AssemblyInstance>().Distinct().ToList();
        foreach (var assembly in assemblies)
        {
            AssemblyViews.Create(assembly);
        }
    }

    public string GetAdditionalInformation() => "Recreates an assembly's views when its members change.";

    public ChangePriority GetChangePriority() => ChangePriority.Views;

    public UpdaterId GetUpdaterId() => _id;

    public string GetUpdaterName() => "Assembly views update";
}
