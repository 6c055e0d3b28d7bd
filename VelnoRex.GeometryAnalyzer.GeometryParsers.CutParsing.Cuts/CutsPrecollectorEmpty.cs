/*
 * Satisfies ICutsPrecollector without any analysis: it ignores the element and faces it is given
 * and returns whatever list Cuts holds, which starts empty.
 */
using System.Collections.Generic;
using VelnoRex.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using VelnoRex.GeometryAnalyzer.Models;

namespace VelnoRex.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;

public class CutsPrecollectorEmpty : ICutsPrecollector
{
    public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement,
        List<FaceInfo> allFacesCur)
    {
        // Returns the stored list itself rather than a copy, so a caller that edits the result
        // also changes Cuts.
        return Cuts;
    }
    
    public List<CutInfo> Cuts { get; set; } = new();
}
