using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.Extentions.Common.Controls.SortGrids
{
    public static class AutoSortGrids
    {
        /// <summary>
        /// Registers the grid updater when SortMark's AutoSortGrids switch is on, and unregisters it when off.
        /// </summary>
        public static void EnableDisableAutoSortGridsTrigger(AddInId addInId)
        {
            if (SortMarkSettings.Load().AutoSortGrids)
            {
                GridUpdater.RegisterUpdater(addInId);
            }
            else
            {
                GridUpdater.UnregisterUpdater(addInId);
            }
        }

        /// <summary>
        /// Names the grids in order: those running along Y by X as 1, 2, 3..., those running along X by Y as A, B, C...
        /// </summary>
        public static void SortGrids(Document doc)
        {
            var grids = new FilteredElementCollector(doc).OfClass(typeof(Grid)).Cast<Grid>().Where(g => g.Curve is Line).ToList();
            bool Vertical(Grid g) => System.Math.Abs(((Line)g.Curve).Direction.Y) > System.Math.Abs(((Line)g.Curve).Direction.X);
            var names = new Dictionary<Grid, string>();
            var number = 1;
            foreach (var grid in grids.Where(Vertical).OrderBy(g => g.Curve.GetEndPoint(0).X))
            {
                names[grid] = (number++).ToString();
            }

            number = 0;
            foreach (var grid in grids.Where(g => !Vertical(g)).OrderBy(g => g.Curve.GetEndPoint(0).Y))
            {
                names[grid] = Letters(number++);
            }

            // A grid may not take a name another grid holds: the grids to rename pass through unique names first.
            var renamed = names.Where(pair => pair.Key.Name != pair.Value).ToList();
            foreach (var pair in renamed)
            {
                pair.Key.Name = pair.Key.UniqueId;
            }

            foreach (var pair in renamed)
            {
                pair.Key.Name = pair.Value;
            }
        }

        private static string Letters(int index)
        {
            var name = "";
            for (index++; index > 0; index = (index - 1) / 26)
            {
                name = (char)('A' + (index - 1) % 26) + name;
            }

            return name;
        }
    }
}
