// Stand-in for Revit's API: the id of a command by its name. The stand-in holds no list of Revit's own commands,
// so every name looks up to an id of that name.
namespace Autodesk.Revit.UI
{
    public class RevitCommandId
    {
        private RevitCommandId(string name) { Name = name; }

        public string Name { get; }
        public static RevitCommandId LookupCommandId(string name) => name == null ? null : new RevitCommandId(name);
    }
}
