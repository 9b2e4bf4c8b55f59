// Stand-in for Revit's API: a parameter's definition (its name); InternalDefinition names the built-in one behind it.
namespace Autodesk.Revit.DB
{
    public abstract class Definition
    {
        public string Name { get; internal set; }
    }

    public class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, BuiltInParameter bip) { Name = name; BuiltInParameter = bip; }
        public BuiltInParameter BuiltInParameter { get; }
    }
}
