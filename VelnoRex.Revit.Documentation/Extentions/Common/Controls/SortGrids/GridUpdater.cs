/*
 * The updater is keyed by the add-in id plus a fixed GUID, so Register and Unregister, given the
 * same AddInId, address the same updater. Register adds the updater and its trigger only when it
 * is not already registered, so repeated calls never add it twice. The trigger fires on any change
 * type to any Grid element, and each run renames every straight grid of the document through
 * AutoSortGrids.SortGrids.
 */
using System;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.Extentions.Common.Controls.SortGrids
{
    /// <summary>
    /// Renumbers the grids whenever a grid is added or changed.
    /// </summary>
    public class GridUpdater : IUpdater
    {
        private static readonly Guid UpdaterGuid = new Guid("3B1F3C52-6A0E-4C69-9F39-0D4B8A0C2E11");
        private readonly UpdaterId _updaterId;

        public GridUpdater(AddInId addInId)
        {
            _updaterId = new UpdaterId(addInId, UpdaterGuid);
        }

        public static void RegisterUpdater(AddInId addInId)
        {
            var updater = new GridUpdater(addInId);
            if (!UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId()))
            {
                UpdaterRegistry.RegisterUpdater(updater);
                UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), new ElementClassFilter(typeof(Grid)), Element.GetChangeTypeAny());
            }
        }

        public static void UnregisterUpdater(AddInId addInId)
        {
            // Only the id is needed to check and unregister, so no updater instance is built here.
            var id = new UpdaterId(addInId, UpdaterGuid);
            if (UpdaterRegistry.IsUpdaterRegistered(id))
            {
                UpdaterRegistry.UnregisterUpdater(id);
            }
        }

        public void Execute(UpdaterData data)
        {
            AutoSortGrids.SortGrids(data.GetDocument());
        }

        public string GetAdditionalInformation() => "Renumbers grids in order";

        public ChangePriority GetChangePriority() => ChangePriority.GridsLevelsReferencePlanes;

        public UpdaterId GetUpdaterId() => _updaterId;

        public string GetUpdaterName() => nameof(GridUpdater);
    }
}
