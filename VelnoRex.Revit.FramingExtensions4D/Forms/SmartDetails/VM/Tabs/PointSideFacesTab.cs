/*
 * Side-face counterpart of the end-face tab: same base-class wiring of weak add/remove callbacks,
 * but its own tag and localized inner image.
 */
using VelnoRex.CommonControls.UI.TreeConfiguration.Classes;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using System;
using System.Runtime.InteropServices;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointSideFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Imports GDI's DeleteObject, which frees a GDI handle and returns false when it cannot.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        #region Constructor

        public PointSideFacesTab(
            WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = nameof(PointSideFacesTab);
            // The resource folder is fixed; only the file name is localized before being appended
            // to the pack URI.
            TabInnerImage = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
        }

        #endregion // Constructor
    }
}
