// Stand-in for Revit's API: a text note in a view, at its point, with its leaders.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class TextNote : Element
    {
        private string m_text = "";
        internal List<Leader> Leaders = new List<Leader>();
        protected internal TextNote() { }

        public string Text { get => m_text; set { var o = m_text; Log(() => m_text = o); m_text = value; } }
        public XYZ Coord => (Location as LocationPoint)?.Point;

        public IList<Leader> GetLeaders() => Leaders.ToArray();

        public Leader AddLeader(TextNoteLeaderTypes leaderType)
        {
            var l = new Leader(Coord);
            Log(() => Leaders.Remove(l));
            Leaders.Add(l);
            return l;
        }

        /// <summary>A note of the text at the point of the view, of the options' type.</summary>
        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options)
        {
            if (!(document.GetElement(options.TypeId) is TextNoteType type)) throw new Autodesk.Revit.Exceptions.ArgumentException("The options name no text note type.");
            var n = new TextNote { Category = document.GetCategory(new ElementId(BuiltInCategory.OST_TextNotes)), OwnerViewId = viewId, m_text = text };
            n.SetName(type.Name);
            n.SetTypeId(type.Id);
            n.Location = new LocationPoint(position, options.Rotation);
            return document.AddElement(n);
        }
    }
}
