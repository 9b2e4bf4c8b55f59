// Stand-in for Revit's API: the base of element types (family symbols, conduit types, view types...).
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        protected internal ElementType() { }
        public string FamilyName { get; internal set; } = "";

        /// <summary>A new type of the same class and category, with this one's values, under a new name (unique among them).</summary>
        public virtual ElementType Duplicate(string name)
        {
            if (Document.AllElements.Any(e => e.GetType() == GetType() && e.Category == Category && e.Name == name))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The name is already in use.");
            var copy = (ElementType)CloneElement();
            copy.SetName(name);
            return Document.AddElement(copy);
        }
    }
}
