using VelnoRex.GeometryAnalyzer.Enums;
using VelnoRex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using VelnoRex.GeometryAnalyzer.Models;
using Autodesk.Revit.DB;

namespace VelnoRex.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts.FrontSlotCuts;

/// <summary>
/// Nothing is validated or defaulted; each Plane stays null until assigned.
/// </summary>
public class SlotBoundingProviderArgs
{
    public IParsedElement BeamM { get; set; }
    public CutInfo Cut { get; set; }
    public Plane CPP { get; set; } // ごちゃまぜ平面 (Conglomeration plane)EndAngledCutPlane，CommonFacePlane
    public Plane OCPP { get; set; } // ごちゃまぜ平面 (Conglomeration plane)OutlineEndAngledCutPlane
    public Plane LSP { get; set; } // "LeftSlotPlane"
    public Plane RSP { get; set; } // "RightSlotPlane"
    public Plane ESP  { get; set; }// "EdgeSlotPlane"
    public Plane CFP  { get; set; }// CommonFracePlane
    public Plane LSFP  { get; set; } // Left slot front plane 外形の左スロットの断面図上の線
    public Plane RSFP  { get; set; } // Right slot front plane 外形の右スロットの断面図上の線
    /// <summary>
    /// Internal setter: only this assembly can assign the end cut position; every other property is
    /// publicly writable.
    /// </summary>
    public CutPosition EndCutPosition { get; internal set; }
}
