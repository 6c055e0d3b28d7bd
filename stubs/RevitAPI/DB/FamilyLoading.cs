// Revit stand-in (not Autodesk's code): loading a family file into a document. The stand-in reads no family content:
// a family file (such as a blank placeholder .rfa) loads by its file name, as a family named after the file holding one
// symbol of the same name; a family of that name already in the document is left, and false is returned.
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public bool LoadFamily(string filename) => LoadFamily(filename, out _);

        public bool LoadFamily(string filename, out Family family)
        {
            CheckModifiable();
            family = null;
            var name = Path.GetFileNameWithoutExtension(filename);
            if (!File.Exists(filename) || Elements.OfType<Family>().Any(f => f.Name == name)) return false;
            family = AddElement(new Family { Name = name });
            AddElement(new FamilySymbol { Name = name, FamilyName = name });
            return true;
        }
    }
}
