/*
 * Holds the main text note's formula and general settings; setting a formula runs
 * SynchronizeSelectedWithAvailabale on it at once.
 */
using VelnoRex.WorkshopDrawings.TextNote;
using VelnoRex.WorkshopDrawings.TextNote.TextNoteFormula;

namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

public class MainTextNoteSettings 
{
    private TextNoteFormula _formula;

    public TextNoteFormula Formula
    {
        get => _formula;
        set
        {
            _formula = value;
            // A null formula is stored and skips synchronization.
            _formula?.SynchronizeSelectedWithAvailabale();
        }
    }

    public TextNoteGeneralSettings TextNoteSettings { get; set; }
}
