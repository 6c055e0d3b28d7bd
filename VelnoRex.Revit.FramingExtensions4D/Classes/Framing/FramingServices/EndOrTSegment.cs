/*
 * Holds an end frame segment, a T-join record or both, and derives one join type from them.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses;
using VelnoRex.Revit.FramingExtensions4D.Classes.Framing.FrameEnds.T;
using VelnoRex.Revit.FramingExtensions4D.FramingJoins.JoinTypes;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.FramingServices;

public class EndOrTSegment
{
  public WallJoinType JoinType { get; }
  public EndFrameSegment EndSegment { get; }
  public TJoinInfo TJoinInfo { get; }

  public EndOrTSegment(EndFrameSegment endSegment, TJoinInfo tJoinInfo)
  {
    EndSegment = endSegment;
    TJoinInfo = tJoinInfo;
    // If both are given, the end segment's join type wins; if both are null, JoinType keeps the
    // enum's default value.
    if (endSegment is not null)
      JoinType = endSegment.JoinType;
    else if (tJoinInfo is not null)
      JoinType = WallJoinType.T;
  }
}
