/*
 * Declares setting a detail curve's line style, given the style's name.
 */
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartAssemblies.ALBEZO.DimensionSystem.DimensionComments
{
    public interface IDetailLineStyleSetter
    {
        void SetDetailLineStyleIfNeeded(DetailCurve line, string lineStyleName);
    }
}
