// Revit stand-in (not Autodesk's code): the application objects, attributes and events the add-ins are handed.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public List<Document> Documents { get; } = new List<Document>();
        /// <summary>
        /// This stub uses a settable string; in Revit, Language is a read-only LanguageType value.
        /// </summary>
        public string Language { get; set; } = "English_USA";
        /// <summary>
        /// This stub returns a fixed value; Revit reports the version of the running application.
        /// </summary>
        public string VersionNumber => "2024";

        /// <summary>Reads a model file (shared/LAYOUT.md: the plain XML model) into a new open document.</summary>
        public Document OpenDocumentFile(string modelPath)
        {
            var doc = Document.Load(this, modelPath);
            Documents.Add(doc);
            return doc;
        }
    }

    public class ControlledApplication
    {
        private readonly Dictionary<string, string> _libraryPaths = new Dictionary<string, string>();
        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(_libraryPaths);
        public void SetLibraryPaths(IDictionary<string, string> paths)
        {
            _libraryPaths.Clear();
            foreach (var p in paths) _libraryPaths[p.Key] = p.Value;
        }
        public string VersionNumber => "2024";
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual = 1, ReadOnly = 2 }
    public enum RegenerationOption { Manual = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }
        public RegenerationOption Option { get; }
    }
}
