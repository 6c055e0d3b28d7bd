/*
 * Maps a RevitAssemblyViewType to a ViewTypeAbstarct position, first through the
 * AssemblyViewTypeUtiltes category checks and then through a fixed table of stud sections.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop;

namespace VelnoRex.Revit.SmartAssemblies.ALBEZO
{
    public static class ViewTypeAbstarctUtilities
    {
        /// <summary>
        /// Returns INVALID instead of throwing when no rule fits, so callers must check for that
        /// value.
        /// </summary>
        public static ViewTypeAbstarct GetViewPosition(RevitAssemblyViewType assViewType)
        {
            if (AssemblyViewTypeUtiltes.IsDetailSectionA(assViewType))
            {
                return ViewTypeAbstarct.FrontBack;
            }
            else if (AssemblyViewTypeUtiltes.IsDetailSectionB(assViewType))
            {
                return ViewTypeAbstarct.LeftRight;
            }
            else if (AssemblyViewTypeUtiltes.IsPlanDetail(assViewType))
            {
                return ViewTypeAbstarct.TopBottom;
            }
            else
            {
                // Reached only when none of the three checks above matched, so those checks take
                // precedence over this table.
                switch (assViewType)
                {
                    case RevitAssemblyViewType.SectionBottomStud:
                    case RevitAssemblyViewType.SectionTopStud:
                        return ViewTypeAbstarct.FrontBack;
                    // Left and right stud sections map to TopBottom, not LeftRight, while east and
                    // west map to LeftRight.
                    case RevitAssemblyViewType.SectionLeftStud:
                    case RevitAssemblyViewType.SectionRightStud:
                        return ViewTypeAbstarct.TopBottom;
                    case RevitAssemblyViewType.SectionEastStud:
                    case RevitAssemblyViewType.SectionWestStud:
                        return ViewTypeAbstarct.LeftRight;
                    default:
                        return ViewTypeAbstarct.INVALID;
                }
            }
        }
    }
}
