// Stand-in for Revit's API: how a new text note is placed.
namespace Autodesk.Revit.DB
{
    public class TextNoteOptions
    {
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public HorizontalTextAlignment HorizontalAlignment { get; set; }
        public VerticalTextAlignment VerticalAlignment { get; set; }
        public double Rotation { get; set; }
    }
}
