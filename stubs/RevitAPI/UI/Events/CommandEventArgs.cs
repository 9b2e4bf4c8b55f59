// Stand-in for Revit's API: the arguments of a bound command's Executed and CanExecute events.
using System;

namespace Autodesk.Revit.UI.Events
{
    public class ExecutedEventArgs : EventArgs
    {
        public RevitCommandId CommandId { get; internal set; }
    }

    public class CanExecuteEventArgs : EventArgs
    {
        public RevitCommandId CommandId { get; internal set; }
        public bool CanExecute { get; set; }
    }
}
