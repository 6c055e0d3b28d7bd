/*
 * Enumerates four host kinds: wall, floor and roof frames, or element-or-view.
 */
namespace VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses
{
    public enum FrameHostType
    {
        WallFrame,
        FloorFrame,
        RoofFrame,
        ElementOrView,
    }
}
