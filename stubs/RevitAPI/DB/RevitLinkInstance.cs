// Stand-in for Revit's API: a linked model placed in the document. The stand-in's model file loads no linked
// models, so a link's document is never loaded.
namespace Autodesk.Revit.DB
{
    public class RevitLinkInstance : Element
    {
        /// <summary>The linked model's document, or null when it is not loaded.</summary>
        public Document GetLinkDocument() => null;
    }
}
