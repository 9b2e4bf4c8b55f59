// Stand-in for Revit's API: a project parameter.
namespace Autodesk.Revit.DB
{
    public class ParameterElement : Element
    {
        protected internal ParameterElement() { }

        /// <summary>From the model file: "@categories=OST_Conduit,...", the categories whose elements carry it (a text parameter of its name).</summary>
        internal void Bind(string categories)
        {
            var set = new CategorySet();
            foreach (string c in categories.Split(',')) set.Insert(Category.GetCategory(Document, (BuiltInCategory)System.Enum.Parse(typeof(BuiltInCategory), c.Trim())));
            Document.ParameterBindings.Insert(new InternalDefinition(Name, BuiltInParameter.INVALID) { ParameterType = ParameterType.Text }, new InstanceBinding(set));
        }
    }
}
