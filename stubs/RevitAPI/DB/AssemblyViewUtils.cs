// Revit stand-in (not Autodesk's code): the views and sheet of an assembly, each kept associated with it.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Revit's enum has further orientations (elevations from each side); this stub has only these
    /// three, and any other value would take the horizontal detail crop below.
    /// </summary>
    public enum AssemblyDetailViewOrientation { DetailSectionA, DetailSectionB, HorizontalDetail }

    public static class AssemblyViewUtils
    {
        /// <summary>A 3D view cropped to the assembly's box.</summary>
        public static View3D Create3DOrthographic(Document document, ElementId assemblyInstanceId)
        {
            var view = View3D.CreateIsometric(document, ElementId.InvalidElementId);
            view.CropBox = Crop(document, assemblyInstanceId, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
            view.CropBoxActive = true;
            view.Name = "3D Ortho";
            view.AssociatedAssemblyInstanceId = assemblyInstanceId;
            return view;
        }

        /// <summary>A detail view through the assembly's box: A looks along Y, B along X, the horizontal detail down Z.</summary>
        public static ViewSection CreateDetailSection(Document document, ElementId assemblyInstanceId, AssemblyDetailViewOrientation viewOrientation)
        {
            var box = viewOrientation switch
            {
                AssemblyDetailViewOrientation.DetailSectionA => Crop(document, assemblyInstanceId, XYZ.BasisX, XYZ.BasisZ, -XYZ.BasisY),
                AssemblyDetailViewOrientation.DetailSectionB => Crop(document, assemblyInstanceId, XYZ.BasisY, XYZ.BasisZ, XYZ.BasisX),
                _ => Crop(document, assemblyInstanceId, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ),
            };
            var view = ViewSection.CreateDetail(document, ElementId.InvalidElementId, box);
            view.Name = viewOrientation.ToString();
            view.AssociatedAssemblyInstanceId = assemblyInstanceId;
            return view;
        }

        public static ViewSheet CreateSheet(Document document, ElementId assemblyInstanceId, ElementId titleBlockId)
        {
            var sheet = ViewSheet.Create(document, titleBlockId);
            sheet.Name = document.GetElement(assemblyInstanceId).Name;
            sheet.AssociatedAssemblyInstanceId = assemblyInstanceId;
            return sheet;
        }

        /// <summary>The assembly's box in the view's axes, centred on it.</summary>
        private static BoundingBoxXYZ Crop(Document document, ElementId assemblyInstanceId, XYZ right, XYZ up, XYZ toViewer)
        {
            var box = (document.GetElement(assemblyInstanceId) as AssemblyInstance ?? throw new Exceptions.ArgumentsInconsistentException("Not an assembly."))
                .get_BoundingBox(null) ?? new BoundingBoxXYZ();
            var t = Transform.Identity;
            t.Origin = (box.Min + box.Max) / 2;
            t.BasisX = right;
            t.BasisY = up;
            t.BasisZ = toViewer;
            var a = t.Inverse.OfPoint(box.Min);
            var b = t.Inverse.OfPoint(box.Max);
            return new BoundingBoxXYZ
            {
                Transform = t,
                Min = new XYZ(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z)),
                Max = new XYZ(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z)),
            };
        }
    }
}
