using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// A window switching the dynamic update of assembly views on or off.
/// </summary>
public class cShowToolConfig : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        new DynamicUpdateWindow(new DynamicUpdateViewModel(uiApp.ActiveAddInId)).ShowDialog();
        return Result.Succeeded;
    }
}
