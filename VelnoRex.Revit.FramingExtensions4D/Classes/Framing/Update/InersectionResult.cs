using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update {
    /// <summary>
    ///Contains point and information whether element that will be positioned in this points will
    ///be deleted or not
    /// </summary>
    public class InersectionResult {
        #region Properties
        /// <summary>
        /// Point where an element will be positioned.
        /// </summary>
        public XYZ Point;
        /// <summary>
        /// When true, the element created at this point must be kept when opening protection boxes
        /// clear elements.
        /// </summary>
        public bool DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;
        #endregion

        #region Constructor
        public InersectionResult(XYZ point, bool doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes) {
            Point = point;
            DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes = doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;
        }
        #endregion
    }
}
