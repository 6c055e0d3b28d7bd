/*
 * Adds a gap value and an optional join view-model item to the segment line, segment id, beam and
 * stud type that the base class keeps.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses;
using VelnoRex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;
using Autodesk.Revit.DB;
using VelnoRex.Revit.FramingExtensions4D.Classes.Mark;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    public class ElementToSplitInfo : LineBeamAndSegmentUID
    {
        public ItemInJoinVm CustomItemRepresentingBeam { get; set; }
        public double Gap { get; set; }


        /// <summary>
        /// When omitted, the stud type defaults to StudType.INVALID and the item to null, so
        /// CustomItemRepresentingBeam may be null.
        /// </summary>
        public ElementToSplitInfo(Line segmentLine, string segmentUid, 
            FamilyInstance segmentBeam, 
            double gap, StudType typeOStud = StudType.INVALID, ItemInJoinVm item = null) : base(segmentLine,
            segmentUid, segmentBeam, typeOStud)
        {
            this.CustomItemRepresentingBeam = item;
            this.Gap = gap;
        }
    }
}
