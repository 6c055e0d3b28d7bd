/*
 * Adds two text values, Framing and FramingLayer, to the inherited mark parameters. Apply writes
 * them into the element's "Framing" and "Framing Layer" parameters before the base class applies
 * its own values.
 */
using VelnoRex.CommonControls.UI.DisplayModel;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using VelnoRex.Revit.FramingExtensions4D.Classes.Mark;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;
using Ac.Mui;
using VelnoRex.Common.Model;
using System.Windows;
using GlobalCommonConhstants = VelnoRex.GlobalConstants.GlobalCommonConstants;


namespace VelnoRex.Revit.FramingExtensions4D.Classes.Mark
{
    public class MarkParametersWithFramingLayer : MarkParameters
    {
        /// <summary>
        /// vrstva OSB/sadrokartonu (stena IM vs. Jiné než dřevo)
        /// </summary>
        public string Framing { get; set; }

        /// <summary>
        /// vrstva sádrokartonu (stěna IM vs. dřevo)
        /// </summary>
        public string FramingLayer { get; set; } = "";

        public MarkParametersWithFramingLayer() : base()
        {
        }

        /// <summary>
        /// Writes both layer parameters first, then runs the base Apply. applyFmWoodGrade is only
        /// passed through to the base.
        /// </summary>
        public void Apply(Element element, bool applyFmWoodGrade = false)
        {
            FramingParameterUtils.SetParameterValue(
                element, "Framing", Framing);
            FramingParameterUtils.SetParameterValue(
                element, "Framing Layer", FramingLayer);

            base.Apply(element, applyFmWoodGrade);
        }
    }
}
