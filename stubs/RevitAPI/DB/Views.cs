// Revit stand-in (not Autodesk's code): views, sheets, viewports and links, held as elements of the document.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    public enum ViewType { Undefined, FloorPlan, CeilingPlan, Elevation, ThreeD, Schedule, DrawingSheet, ProjectBrowser, Report, DraftingView, Legend, SystemBrowser, EngineeringPlan, AreaPlan, Section, Detail, CostReport, LoadsReport, PresureLossReport, ColumnSchedule, PanelSchedule, Walkthrough, Rendering, SystemsAnalysisReport, Internal }

    public enum ViewFamily { Invalid, ThreeDimensional, Walkthrough, ImageView, Schedule, CostReport, LoadsReport, PressureLossReport, Legend, PanelSchedule, GraphicalColumnSchedule, StructuralPlan, Elevation, Section, Detail, FloorPlan, CeilingPlan, AreaPlan, Drafting, Sheet, SystemsAnalysisReport }

    public class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; set; }
        protected internal override void ReadXml(XElement x) { base.ReadXml(x); ViewFamily = (ViewFamily)Enum.Parse(typeof(ViewFamily), (string)x.Attribute("viewFamily") ?? "Invalid"); }
        protected internal override void WriteXml(XElement x) { base.WriteXml(x); x.SetAttributeValue("viewFamily", ViewFamily); }
    }

    public class View : Element
    {
        private BoundingBoxXYZ _cropBox;

        public View() { Category = Category.Of(BuiltInCategory.OST_Views); }

        /// <summary>
        /// Settable here, while Revit's ViewType is read-only and fixed when the view is made.
        /// </summary>
        public ViewType ViewType { get; set; } = ViewType.FloorPlan;
        public int Scale { get; set; } = 100;
        public bool IsTemplate { get; set; }
        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;
        public ElementId AssociatedAssemblyInstanceId { get; internal set; } = ElementId.InvalidElementId;
        public bool CropBoxActive { get; set; }
        public bool CropBoxVisible { get; set; } = true;
        public XYZ Origin => CropBox?.Transform.Origin ?? XYZ.Zero;
        public XYZ ViewDirection => CropBox?.Transform.BasisZ ?? XYZ.BasisZ;
        public XYZ UpDirection => CropBox?.Transform.BasisY ?? XYZ.BasisY;
        public XYZ RightDirection => CropBox?.Transform.BasisX ?? XYZ.BasisX;
        public HashSet<ElementId> HiddenElementIds { get; } = new HashSet<ElementId>();
        public string Title => Name;

        /// <summary>The crop box, in the view's own coordinates (its Transform maps them to the model).</summary>
        public BoundingBoxXYZ CropBox
        {
            get => _cropBox == null ? null : new BoundingBoxXYZ { Min = _cropBox.Min, Max = _cropBox.Max, Transform = new Transform(_cropBox.Transform) };
            set { Document?.CheckModifiable(); _cropBox = value; Touch(); }
        }

        /// <summary>
        /// Neither method checks that the document can be modified, unlike Revit, which throws
        /// outside an open transaction.
        /// </summary>
        public void HideElements(ICollection<ElementId> ids) { foreach (var id in ids) HiddenElementIds.Add(id); Touch(); }
        public void UnhideElements(ICollection<ElementId> ids) { foreach (var id in ids) HiddenElementIds.Remove(id); Touch(); }
        internal override bool DependsOnAny(HashSet<ElementId> ids) => base.DependsOnAny(ids) || ids.Contains(AssociatedAssemblyInstanceId);

        /// <summary>
        /// Whether the view shows the element: no type, not owned by another view, not hidden, and in the active crop box;
        /// a linked model's element (placement: the link's transform) also when it is no view's own.
        /// </summary>
        internal bool Shows(Element e, Transform placement = null)
        {
            if (e is ElementType || e is View || placement == null && HiddenElementIds.Contains(e.Id)) return false;
            if (e.ViewSpecific) return placement == null && e.OwnerViewId == Id;
            if (this is ViewSheet || ViewType == ViewType.DraftingView || ViewType == ViewType.Legend) return false;
            if (!CropBoxActive || _cropBox == null) return true;
            var box = e.get_BoundingBox(null);
            if (box == null) return true;
            var inv = _cropBox.Transform.Inverse;
            var corners = new[] { box.Min, box.Max, new XYZ(box.Min.X, box.Max.Y, box.Min.Z), new XYZ(box.Max.X, box.Min.Y, box.Max.Z) }
                .Select(p => inv.OfPoint(placement?.OfPoint(p) ?? p)).ToList();
            bool Overlap(Func<XYZ, double> c, double min, double max) => corners.Max(c) >= min - 1e-9 && corners.Min(c) <= max + 1e-9;
            return Overlap(p => p.X, _cropBox.Min.X, _cropBox.Max.X) && Overlap(p => p.Y, _cropBox.Min.Y, _cropBox.Max.Y) &&
                   (ViewType == ViewType.FloorPlan || ViewType == ViewType.ThreeD || Overlap(p => p.Z, _cropBox.Min.Z, _cropBox.Max.Z));
        }

        protected internal override void ReadXml(XElement x)
        {
            base.ReadXml(x);
            ViewType = (ViewType)Enum.Parse(typeof(ViewType), (string)x.Attribute("viewType") ?? ViewType.ToString());
            Scale = (int)ModelXml.Double(x, "scale", 100);
            IsTemplate = ModelXml.Bool(x, "template");
            ViewTemplateId = ModelXml.Id(x, "viewTemplate");
            AssociatedAssemblyInstanceId = ModelXml.Id(x, "associatedAssembly");
            CropBoxActive = ModelXml.Bool(x, "cropActive");
            foreach (var id in ModelXml.ParseIds((string)x.Attribute("hidden"))) HiddenElementIds.Add(id);
            if (x.Element("CropBox") is XElement c)
            {
                var t = Transform.Identity;
                t.Origin = ModelXml.Xyz(c, "origin", XYZ.Zero);
                t.BasisX = ModelXml.Xyz(c, "basisX", XYZ.BasisX);
                t.BasisY = ModelXml.Xyz(c, "basisY", XYZ.BasisY);
                t.BasisZ = ModelXml.Xyz(c, "basisZ", XYZ.BasisZ);
                _cropBox = new BoundingBoxXYZ { Min = ModelXml.Xyz(c, "min"), Max = ModelXml.Xyz(c, "max"), Transform = t };
            }
        }

        protected internal override void WriteXml(XElement x)
        {
            base.WriteXml(x);
            x.SetAttributeValue("viewType", ViewType);
            x.SetAttributeValue("scale", Scale);
            if (IsTemplate) x.SetAttributeValue("template", true);
            ModelXml.SetId(x, "viewTemplate", ViewTemplateId);
            ModelXml.SetId(x, "associatedAssembly", AssociatedAssemblyInstanceId);
            if (CropBoxActive) x.SetAttributeValue("cropActive", true);
            if (HiddenElementIds.Count > 0) x.SetAttributeValue("hidden", ModelXml.Ids(HiddenElementIds));
            if (_cropBox != null)
                x.Add(new XElement("CropBox",
                    new XAttribute("min", ModelXml.Format(_cropBox.Min)), new XAttribute("max", ModelXml.Format(_cropBox.Max)),
                    new XAttribute("origin", ModelXml.Format(_cropBox.Transform.Origin)),
                    new XAttribute("basisX", ModelXml.Format(_cropBox.Transform.BasisX)),
                    new XAttribute("basisY", ModelXml.Format(_cropBox.Transform.BasisY)),
                    new XAttribute("basisZ", ModelXml.Format(_cropBox.Transform.BasisZ))));
        }
    }

    public class ViewPlan : View
    {
    }

    public class ViewDrafting : View
    {
        public ViewDrafting() { ViewType = ViewType.DraftingView; }
        public static ViewDrafting Create(Document document, ElementId viewFamilyTypeId) =>
            document.AddElement(new ViewDrafting { TypeId = viewFamilyTypeId, Name = "Drafting View" });
    }

    public class View3D : View
    {
        public View3D() { ViewType = ViewType.ThreeD; }
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId) =>
            document.AddElement(new View3D { TypeId = viewFamilyTypeId, Name = "{3D}" });
    }

    public class ViewSection : View
    {
        public ViewSection() { ViewType = ViewType.Section; }

        /// <summary>A section whose crop box is the given box (its Transform places it in the model).</summary>
        public static ViewSection CreateSection(Document document, ElementId viewFamilyTypeId, BoundingBoxXYZ sectionBox)
        {
            var v = document.AddElement(new ViewSection { TypeId = viewFamilyTypeId, Name = "Section " + document.Elements.OfType<ViewSection>().Count() });
            v.CropBox = sectionBox;
            v.CropBoxActive = true;
            return v;
        }

        public static ViewSection CreateDetail(Document document, ElementId viewFamilyTypeId, BoundingBoxXYZ sectionBox)
        {
            var v = CreateSection(document, viewFamilyTypeId, sectionBox);
            v.ViewType = ViewType.Detail;
            return v;
        }
    }

    public class ViewSheet : View
    {
        public ViewSheet() { ViewType = ViewType.DrawingSheet; Category = Category.Of(BuiltInCategory.OST_Sheets); }

        /// <summary>
        /// A number that another sheet already has is accepted here, while Revit rejects duplicate
        /// sheet numbers.
        /// </summary>
        public string SheetNumber
        {
            get => LookupParameter("Sheet Number")?.AsString() ?? "";
            set => AddParameter("Sheet Number", StorageType.String).Set(value);
        }

        public override string Name
        {
            get => LookupParameter("Sheet Name")?.AsString() ?? base.Name;
            set { base.Name = value; AddParameter("Sheet Name", StorageType.String).Set(value); }
        }

        /// <summary>A new sheet, numbered with the first number no other sheet has.</summary>
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            // The title block type is ignored, so no title block is placed, unlike Revit, which
            // puts one of that type on the new sheet.
            var sheet = document.AddElement(new ViewSheet());
            var n = 1;
            while (document.Elements.OfType<ViewSheet>().Any(s => s.SheetNumber == "A" + n.ToString("000"))) n++;
            sheet.SheetNumber = "A" + n.ToString("000");
            sheet.Name = "Unnamed";
            return sheet;
        }

        public ISet<ElementId> GetAllPlacedViews() =>
            new HashSet<ElementId>(GetAllViewports().Select(id => ((Viewport)Document.GetElement(id)).ViewId));

        public ICollection<ElementId> GetAllViewports() =>
            Document.Elements.OfType<Viewport>().Where(v => v.SheetId == Id).Select(v => v.Id).ToList();
    }

    public class Viewport : Element
    {
        private XYZ _center = XYZ.Zero;

        public Viewport() { Category = Category.Of(BuiltInCategory.OST_Viewports); }

        public ElementId SheetId { get; private set; } = ElementId.InvalidElementId;
        public ElementId ViewId { get; private set; } = ElementId.InvalidElementId;

        /// <summary>A view goes on one sheet only, and a sheet is no view to place.</summary>
        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId) =>
            document.GetElement(viewSheetId) is ViewSheet && document.GetElement(viewId) is View v && !(v is ViewSheet) && !v.IsTemplate &&
            !document.Elements.OfType<Viewport>().Any(p => p.ViewId == viewId);

        /// <summary>
        /// CanAddViewToSheet refuses any view already on a sheet, legends too, whereas Revit lets a
        /// legend go on many sheets.
        /// </summary>
        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            if (!CanAddViewToSheet(document, viewSheetId, viewId))
                throw new Exceptions.ArgumentsInconsistentException("The view cannot be added to the sheet.");
            var vp = document.AddElement(new Viewport { SheetId = viewSheetId, ViewId = viewId, _center = point, OwnerViewId = viewSheetId });
            var n = document.Elements.OfType<Viewport>().Count(p => p.SheetId == viewSheetId);
            vp.AddParameter("Detail Number", StorageType.String, n.ToString());
            return vp;
        }

        public XYZ GetBoxCenter() => _center;
        public void SetBoxCenter(XYZ point) { Document?.CheckModifiable(); _center = point; Touch(); }

        internal override bool DependsOnAny(HashSet<ElementId> ids) => base.DependsOnAny(ids) || ids.Contains(ViewId);

        protected internal override void ReadXml(XElement x)
        {
            base.ReadXml(x);
            SheetId = ModelXml.Id(x, "sheet"); ViewId = ModelXml.Id(x, "view"); _center = ModelXml.Xyz(x, "center", XYZ.Zero);
        }

        protected internal override void WriteXml(XElement x)
        {
            base.WriteXml(x);
            ModelXml.SetId(x, "sheet", SheetId); ModelXml.SetId(x, "view", ViewId); x.SetAttributeValue("center", ModelXml.Format(_center));
        }
    }

    /// <summary>A linked model: the model file at path (relative to this one), placed by its offset and rotation about Z.</summary>
    public class RevitLinkInstance : Element
    {
        private Document _linkDocument;

        public RevitLinkInstance() { Category = Category.Of(BuiltInCategory.OST_RvtLinks); }

        public string LinkPath { get; set; }
        public XYZ Offset { get; set; } = XYZ.Zero;
        public double Rotation { get; set; }

        public Document GetLinkDocument() => _linkDocument;
        public Transform GetTotalTransform()
        {
            var t = Transform.CreateRotation(XYZ.BasisZ, Rotation);
            t.Origin = Offset;
            return t;
        }
        public Transform GetTransform() => GetTotalTransform();

        protected internal override void ReadXml(XElement x)
        {
            base.ReadXml(x);
            LinkPath = (string)x.Attribute("path");
            Offset = ModelXml.Xyz(x, "offset", XYZ.Zero);
            Rotation = ModelXml.Double(x, "linkRotation");
            var full = LinkPath == null ? null : Path.Combine(Document.LoadFolder ?? "", LinkPath);
            if (full != null && File.Exists(full))
            {
                _linkDocument = Document.Load(Document.Application, full);
                _linkDocument.IsLinked = true;
            }
        }

        protected internal override void WriteXml(XElement x)
        {
            base.WriteXml(x);
            x.SetAttributeValue("path", LinkPath);
            x.SetAttributeValue("offset", ModelXml.Format(Offset));
            if (Rotation != 0) x.SetAttributeValue("linkRotation", ModelXml.Format(Rotation));
        }
    }
}
