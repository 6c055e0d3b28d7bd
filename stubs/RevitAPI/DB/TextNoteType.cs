// Revit stand-in (not Autodesk's code): the type of text notes (TextNote.Create takes one).
namespace Autodesk.Revit.DB
{
    public class TextNoteType : ElementType
    {
    }
}
