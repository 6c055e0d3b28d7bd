using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses;

namespace VelnoRex.Revit.FramingExtensions4D
{
    /// <summary>
    /// Process-wide state the tools share: the kind of host the framing tools work on.
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static FrameHostType FRAME_HOST_TYPE { get; set; }
    }
}
