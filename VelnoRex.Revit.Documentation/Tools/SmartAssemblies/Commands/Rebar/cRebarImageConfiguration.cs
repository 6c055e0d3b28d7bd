using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.ViewModels;
using VelnoRex.Revit.SmartAssemblies.Views;

namespace VelnoRex.Revit.SmartAssemblies.Commands.Rebar;

/// <summary>
/// Shows the window editing the rebar images' size and line width.
/// </summary>
public class cRebarImageConfiguration : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        return new RebarImageConfigurationWindow(new RebarImageConfigurationViewModel()).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
