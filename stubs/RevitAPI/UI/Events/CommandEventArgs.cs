// Stand-in for Revit's API: the arguments of a bound command's Executed and CanExecute events.
using System;

namespace Autodesk.Revit.UI.Events
{
    public class ExecutedEventArgs : EventArgs
    {
    }

    public class CanExecuteEventArgs : EventArgs
    {
        public bool CanExecute { get; set; }
    }
}
