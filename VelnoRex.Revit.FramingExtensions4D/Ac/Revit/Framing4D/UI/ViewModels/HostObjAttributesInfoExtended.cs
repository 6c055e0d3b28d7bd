/*
 * Wraps a Revit host type for a WPF list. It holds a curtain-wall centerline flag and a 32 by 32
 * preview image made from the type's thumbnail. Whether the curtain-wall option is shown depends
 * on whether the wrapped type is a curtain wall type. The Revit type and the image are excluded
 * from XML serialization, but the flag is not.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using VelnoRex.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class HostObjAttributesInfoExtended : HostObjAttributesInfoBase
    {
        /// <summary>
        /// Releases a GDI bitmap handle such as the one returned by GetHbitmap, which the garbage
        /// collector does not free.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Here FrameHostType stays null,
        /// so IsCurtainWallSettingsVisible returns Collapsed.
        /// </summary>
        public HostObjAttributesInfoExtended()
        {
            
        }

        /// <summary>
        /// Revit native host type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public HostObjAttributes FrameHostType { get; set; }

        /// <summary>
        /// Only curtain wall types show the centerline-in-core option.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Windows.Visibility IsCurtainWallSettingsVisible =>
            FrameHostType is WallType wallFrameHostType && wallFrameHostType.Kind == WallKind.Curtain
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Collapsed;

        


        /// <summary>
        /// This property has no XmlIgnore, so it is written and read by XML serialization.
        /// </summary>
        public bool CurtainWallCenterlineIsInCoreLayer { get; set; } = false;



        /// <summary>
        /// Thumbnail is requested at 256 by 256 pixels and then scaled to 32 by 32 for the list
        /// preview.
        /// </summary>
        public HostObjAttributesInfoExtended(HostObjAttributes frameHostType, bool curtainWallCenterlineIsInCoreLayer) : base(
            frameHostType)
        {
            CurtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;
            FrameHostType = frameHostType;
            // The using declaration disposes the System.Drawing bitmap when the constructor ends,
            // after the conversion.
            using var thumbNail = frameHostType.GetPreviewImage(new System.Drawing.Size(256, 256));
            // Types without a preview image leave PreviewImage null.
            if (thumbNail != null)
            {
                // Each call creates a new GDI handle, which must be deleted explicitly.
                var hBitmap = thumbNail.GetHbitmap();
                try
                {
                    PreviewImage = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                        hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty,
                        System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(32, 32));
                }
                finally
                {
                    // Running in finally means the handle is freed even if the conversion throws.
                    DeleteObject(hBitmap);
                }
            }
        }
        /// <summary>
        /// View specific.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Windows.Media.Imaging.BitmapSource PreviewImage { get; set; }
    }
}
