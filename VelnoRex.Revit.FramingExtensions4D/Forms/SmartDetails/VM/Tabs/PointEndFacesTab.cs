/*
 * Defines the tree-view tab for point end faces. Its constructor passes the weak add/remove
 * callbacks and their can-run checks to the base class, then sets the tab's tag and inner image.
 */
using VelnoRex.CommonControls.UI.TreeConfiguration.Classes;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using System;
using System.Runtime.InteropServices;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointEndFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Win32 GDI call that releases a GDI object handle; it returns false if the release fails.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        #region Constructor

        public PointEndFacesTab(
            WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            // The tag is the class name itself, so it follows a rename.
            TAG = nameof(PointEndFacesTab);
            // Pack URI into this assembly's embedded resources; the image loaded is whichever file
            // name LocalizedFileNameProvider returns for the given base name.
            TabInnerImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
        }

        #endregion // Constructor
    }
}
