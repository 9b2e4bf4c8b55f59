// Stand-in for Revit's API: the creation calls of a document (doc.Create); each adds elements to the in-memory model.
namespace Autodesk.Revit.Creation
{
    public class Document
    {
        internal Document(Autodesk.Revit.DB.Document document) { Doc = document; }
        internal Autodesk.Revit.DB.Document Doc { get; }
    }
}
