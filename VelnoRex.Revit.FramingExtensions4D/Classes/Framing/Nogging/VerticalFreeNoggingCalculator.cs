/*
 * Collects the vertical lines and beams used for vertical free nogging, taken from the given frame
 * itself or from the main frame it aligns with. GetMainFrameLines reads the frame's vertical free
 * nogging settings and passes their fetch settings and the host's document to
 * TotalFrameUtils.GetVerticalLinesAndBeams.
 */
using System.Collections.Generic;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses;
using VelnoRex.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using VelnoRex.Revit.FramingExtensions4D.Classes.Services.GetFrameElement.FetchSettings;
using VelnoRex.SplitExtentions;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Nogging;

public class VerticalFreeNoggingCalculator
{
    private readonly FramingHost _frameHost;
    private readonly TotalFrame _frame;
    private TwoArrayNoggingsManager _twoArrayManager;

    public VerticalFreeNoggingCalculator(FramingHost frameHost, TotalFrame frame)
    {
        _frameHost = frameHost;
        _frame = frame;
    }


    public List<LineBeamAndSegmentUID> GetMainFrameLines(bool isByCurrentFrame)
    {
        var lines = new List<LineBeamAndSegmentUID>();

        try
        {
            TotalFrame mainFrame;
            // When isByCurrentFrame is false, the main frame is looked up through the host. A null
            // result leaves the list empty.
            if (isByCurrentFrame)
                mainFrame = _frame;
            else
                mainFrame = TotalFrameUtils.GetMainFrameForAlignWithMainFrame(_frameHost, _frame);

            // Lines are fetched only when the stored settings are a VerticalFreeNogingInfo. Any
            // other settings type also returns the empty list.
            if (mainFrame != null && _frame.VerticalFreeNoggingManager.Settings.Settings is DefaultConfig
                    .VerticalFreeNogingInfo settings)
            {
                var fetchSettings = settings.Settings;
                // DontTakeBuildInPlace is set to false on the settings object before the fetch.
                fetchSettings.OpeningSettings.DontTakeBuildInPlace = false;
                lines = TotalFrameUtils.GetVerticalLinesAndBeams(mainFrame, _frameHost.Document, null,
                    fetchSettings, true);
            }
        }
        catch
        {
        }

        // Any exception during the lookup or fetch is swallowed, so callers get an empty list
        // instead of an error.
        return lines;
    }
}
