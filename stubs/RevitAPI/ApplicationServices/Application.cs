// Stand-in for Revit's API: the running application: its open documents and the add-ins loaded into it.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        internal readonly List<Document> DocumentList = new List<Document>();
        internal readonly List<Autodesk.Revit.UI.IExternalApplication> LoadedApplications = new List<Autodesk.Revit.UI.IExternalApplication>();

        public Application() { }

        /// <summary>The stand-in's own build: the version of its assembly.</summary>
        public string VersionBuild => typeof(Application).Assembly.GetName().Version.ToString();

        private readonly Dictionary<string, DefinitionFile> m_sharedFiles = new Dictionary<string, DefinitionFile>();

        public string SharedParametersFilename { get; set; } = "";
        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();
        /// <summary>The user interface's language.</summary>
        public LanguageType Language { get; set; } = LanguageType.English_USA;

        /// <summary>The shared-parameter file named by SharedParametersFilename (its definitions are kept in memory); null if it does not exist.</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename) || !System.IO.File.Exists(SharedParametersFilename)) return null;
            string key = System.IO.Path.GetFullPath(SharedParametersFilename);
            return m_sharedFiles.TryGetValue(key, out DefinitionFile f) ? f : m_sharedFiles[key] = new DefinitionFile();
        }

        /// <summary>Opens a project: the stand-in reads its own model file format (see StandIn/ModelFile.cs).</summary>
        public Document OpenDocumentFile(string fileName)
        {
            if (!System.IO.File.Exists(fileName)) throw new Autodesk.Revit.Exceptions.FileNotFoundException("The file does not exist: " + fileName);
            return Autodesk.Revit.StandIn.ModelFile.Open(this, fileName);
        }
    }
}
