// Stand-in for Revit's API: the application as an add-in's OnStartup sees it; command bindings are kept by command id.
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public class UIControlledApplication
    {
        internal readonly Dictionary<string, AddInCommandBinding> Bindings = new Dictionary<string, AddInCommandBinding>();

        public UIControlledApplication(Application application)
        {
            Application = application;
        }

        internal Application Application { get; }

        /// <summary>Binds the add-in to a command; a command takes one binding only.</summary>
        public AddInCommandBinding CreateAddInCommandBinding(RevitCommandId revitCommandId)
        {
            if (revitCommandId == null) throw new Autodesk.Revit.Exceptions.ArgumentException("The command id is null.");
            if (Bindings.ContainsKey(revitCommandId.Name))
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The command is already bound.");
            return Bindings[revitCommandId.Name] = new AddInCommandBinding(revitCommandId);
        }
    }
}
