/*
 * Holds one dimension measurement: the line it is drawn along, the references it measures, a
 * direction and a category, with its collections ready to fill once constructed.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

using VelnoRex.Geometry.Extensions;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;

namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class MeasurementBase
    {
        public XYZ RealMeasurementDirectionInSlopedStrFraming { get; set; }
        public XYZ PerpendicularToRealMeasurementDirectionInSlopedStrFraming { get; set; }
        public bool FlipDimension { get; set; }
        public virtual Line MeasureLine { get; set; }
        public virtual ReferenceArray References { get; set; }
        public virtual Dictionary<string, Reference> DuplicateReferences { get; set; }
        public virtual XYZ Direction { get; set; }
        public MeasurementCategory MeasurementCategoryType { get; set; }
        public string Tag { get; set; }

        #region Constructors 

        /// <summary>
        /// The constructor sets starting values only for References, DuplicateReferences and
        /// Direction, so MeasureLine stays null until a caller assigns it.
        /// </summary>
        public MeasurementBase() 
        {
            Initialize();
        }

        #endregion

        #region Public Methods

        private void Initialize()
        {
            References = new ReferenceArray();
            DuplicateReferences = new Dictionary<string, Reference>();
            Direction = XYZ.Zero;
        }

        /// <summary>
        /// Replaces MeasureLine with the line the geometry extension returns, so the move applies
        /// to whichever line is set at call time.
        /// </summary>
        public virtual void MoveTo(XYZ point)
        {
            MeasureLine = MeasureLine.MoveTo(point);
        }

        /// <summary>
        /// True only when the category is Sloped; every other category returns false.
        /// </summary>
        public bool IsSlopedStrFraming()
        {
            return MeasurementCategoryType == MeasurementCategory.Sloped;
        }

        #endregion
    }
}
