// Stand-in for Revit's API: a linked model placed in the document. The stand-in's model file places no links, so a
// link has no document loaded unless one is given to it.
namespace Autodesk.Revit.DB
{
    public class RevitLinkInstance : Element
    {
        internal Document LinkDocument { get; set; }

        /// <summary>The linked model's document, or null when it is not loaded.</summary>
        public Document GetLinkDocument() => LinkDocument;
    }
}
