/*
 * Holds a Revit Dimension and an IndependentTag together as one mutable pair, so both can be
 * passed or returned as one value.
 */
using Autodesk.Revit.DB;


namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers {

    public class DimensionAndTag {

        #region Properties

        public Dimension Dimension { get; set; }
        
        public IndependentTag Tag { get; set; }
        #endregion


        #region Constructor

        /// <summary>
        /// Stores both arguments as given, without null checks, and either property can be replaced
        /// later.
        /// </summary>
        public DimensionAndTag(Dimension dimension, IndependentTag tag) {
            Dimension = dimension;
            Tag = tag;
        }

        #endregion
    }
}
