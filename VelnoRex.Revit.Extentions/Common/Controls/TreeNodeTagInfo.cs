/*
 * Holds the Revit category, family and type ids plus a preview bitmap for one tree node, as
 * settable state with no checks.
 */
using System.Drawing;
using Autodesk.Revit.DB;
 namespace VelnoRex.Revit.Extentions.Common.Controls {
    public class TreeNodeTagInfo {
        private ElementId _categoryId;
        private Bitmap _previewImage;
        private ElementId _typeId;
        private ElementId _familyId;

        /// <summary>
        /// Only a flag; nothing in this class reads it, and setting it leaves PreviewImage
        /// untouched.
        /// </summary>
        public bool NoImage { get; set; }

        /// <summary>
        /// This overload leaves the family id null until FamilyId is set.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId,ElementId typeId,Bitmap image) {
            _categoryId = catId;
            _typeId = typeId;
            _previewImage = image;
        }

        /// <summary>
        /// Family id comes before type id here, unlike the type id position in the other overload.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId famId, ElementId typeId, Bitmap image) {
            _categoryId = catId;
            _typeId = typeId;
            _familyId = famId;
            _previewImage = image;
        }

        public ElementId TypeId {
            get {
                return _typeId;
            }

            set {
                _typeId = value;
            }
        }

        public ElementId FamilyId {
            get {
                return _familyId;
            }

            set {
                _familyId = value;
            }
        }

        /// <summary>
        /// Hands back the same Bitmap reference it was given; this class never copies or disposes
        /// it.
        /// </summary>
        public Bitmap PreviewImage {
            get {
                return _previewImage;
            }

            set {
                _previewImage = value;
            }
        }

        public ElementId CategoryId {
            get {
                return _categoryId;
            }

            set {
                _categoryId = value;
            }
        }
    }
}
