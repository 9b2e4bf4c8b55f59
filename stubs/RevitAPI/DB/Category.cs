// Stand-in for Revit's API: an element category; one object per category and document.
namespace Autodesk.Revit.DB
{
    public class Category
    {
        internal Category(ElementId id, string name) { Id = id; Name = name; }

        public ElementId Id { get; }
        public string Name { get; internal set; }
        public Category Parent { get; internal set; }
        public BuiltInCategory BuiltInCategory => System.Enum.IsDefined(typeof(BuiltInCategory), (int)Id.Value) ? (BuiltInCategory)(int)Id.Value : BuiltInCategory.INVALID;

        public static Category GetCategory(Document document, BuiltInCategory categoryId) => document.GetCategory(new ElementId(categoryId));
        public static Category GetCategory(Document document, ElementId categoryId) => document.GetCategory(categoryId);
    }
}
