// Revit stand-in (not Autodesk's code): loading a family file (a family named after the file, with one type of that name).
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>False, with no family, when the file is missing or a family of its name is loaded already.</summary>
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
