/*
 * Finds the compound-structure layer of the parent host that a part belongs to: it binds all
 * parent layers to that one part in the order given by Fv's BottomToTop flag, then returns the
 * first layer with any bound part, or null on no match or exception.
 */
using VelnoRex.CompoundStructureExtensions.Utilities;
using VelnoRex.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Host
{
    public static class FramingPartUtils
    {
        public static VelnoRex.CompoundStructureExtensions.Classes.CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost)
        {
            // The cast is outside any try, so a direct host that is not a Part throws here.
            return GetPartLayer(frameHost, (Part)frameHost.DirectFrameHost);
        }

        public static VelnoRex.CompoundStructureExtensions.Classes.CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost, Part part)
        {
            try
            {
                List<Tuple<VelnoRex.CompoundStructureExtensions.Classes.CompoundStructureLayerInfo, List<Part>>> binds = HostObjectProfileUtilities.BindLayersWithParts(
                    HostObjectProfileUtilities.GetAllLayers(frameHost.ParentHost),
                    new List<Part>() { part },
                    frameHost.Fv.BottomToTop);

                if (binds != null && binds.Any())
                {
                    // If no tuple holds a part, Find yields null and reading Item1 throws, which
                    // the empty catch turns into a null result.
                    return
                        binds.Find(x => x.Item2.Any()).Item1;
                }
            }
            catch { }

            return null;
        }
    }
}
