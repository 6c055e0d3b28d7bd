using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartAssemblies.ViewModels;

/// <summary>
/// The dynamic update switch: on registers the assembly views updater for geometry changes of model elements,
/// off unregisters it.
/// </summary>
public class DynamicUpdateViewModel
{
    private readonly AssemblyViewsUpdater _updater;

    public DynamicUpdateViewModel(AddInId addInId)
    {
        _updater = new AssemblyViewsUpdater(addInId);
    }

    public bool IsOn
    {
        get => UpdaterRegistry.IsUpdaterRegistered(_updater.GetUpdaterId());
        set
        {
            if (value == IsOn)
            {
                return;
            }

            if (value)
            {
                UpdaterRegistry.RegisterUpdater(_updater);
                UpdaterRegistry.AddTrigger(_updater.GetUpdaterId(), new ElementIsElementTypeFilter(true), Element.GetChangeTypeGeometry());
            }
            else
            {
                UpdaterRegistry.UnregisterUpdater(_updater.GetUpdaterId());
            }
        }
    }
}
