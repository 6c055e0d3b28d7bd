/*
 * Assigns a named line style to a detail curve. It looks the name up among the document's line
 * styles, which are fetched on first use and then reused. The style is set only when the curve
 * lists it among its own line style ids, so a null curve, an unknown name or a style the curve
 * does not offer changes nothing.
 */
using VelnoRex.ElementUtils;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace VelnoRex.Revit.SmartAssemblies.ALBEZO.DimensionSystem.DimensionComments
{
    public class DetailLineStyleSetter : IDetailLineStyleSetter
    {
        private Document _doc;
        private List<GraphicsStyle> _lineStyles;

        public DetailLineStyleSetter(Document doc)
        {
            _doc = doc;
        }

        private List<GraphicsStyle> LineStyles
        {
            get { 
                if (_lineStyles == null)
                {
                    _lineStyles = GetLineStyles();
                }
                return _lineStyles;

            }
            set { _lineStyles = value; }
        }

        private List<GraphicsStyle> GetLineStyles()
        {
            return CollectorUtils.GetLineStyles(_doc);
        }

        public void SetDetailLineStyleIfNeeded(DetailCurve line, string lineStyleName) 
        {
            if (line != null)
            {
                // Name matching is exact and case-sensitive, and the first style with that name
                // wins.
                GraphicsStyle gs = LineStyles.Find(x => x.Name == lineStyleName);
                if (gs != null && line.GetLineStyleIds().Contains(gs.Id))
                {
                    line.LineStyle = gs;
                }
            }            
        }
    }
}
