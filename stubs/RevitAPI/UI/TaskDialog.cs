// Stand-in for Revit's API: a task dialog. Show writes its title and texts to the console and returns its first answer
// (the first command link, else the first of its common buttons, else Close).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// Show waits for no user: command links are kept sorted by id, so CommandLink1 wins whatever
    /// the order they were added in. A common button maps to the result of the same name, so Yes|No
    /// returns Yes.
    /// </summary>
    public class TaskDialog : IDisposable
    {
        private readonly SortedDictionary<TaskDialogCommandLinkId, string> m_links = new SortedDictionary<TaskDialogCommandLinkId, string>();

        public TaskDialog(string title) { Title = title; }

        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }

        public void AddCommandLink(TaskDialogCommandLinkId id, string mainContent) => m_links[id] = mainContent;

        public TaskDialogResult Show()
        {
            Console.WriteLine("[TaskDialog] " + Title + ": " + string.Join(" | ", new[] { MainInstruction, MainContent }.Where(s => !string.IsNullOrEmpty(s))));
            foreach (var l in m_links) Console.WriteLine("[TaskDialog]   " + l.Key + ": " + l.Value);
            if (m_links.Count > 0) return (TaskDialogResult)(int)m_links.Keys.First();
            foreach (TaskDialogCommonButtons b in Enum.GetValues(typeof(TaskDialogCommonButtons)))
                if (b != TaskDialogCommonButtons.None && CommonButtons.HasFlag(b)) return (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), b.ToString());
            return TaskDialogResult.Close;
        }

        public static TaskDialogResult Show(string title, string mainInstruction) =>
            new TaskDialog(title) { MainInstruction = mainInstruction }.Show();

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons) =>
            new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();

        public void Dispose() { }
    }

    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8, CommandLink1 = 1001, CommandLink2, CommandLink3, CommandLink4 }

    public enum TaskDialogCommandLinkId { CommandLink1 = 1001, CommandLink2, CommandLink3, CommandLink4 }

    public enum TaskDialogIcon { TaskDialogIconNone, TaskDialogIconWarning, TaskDialogIconError, TaskDialogIconInformation, TaskDialogIconShield }
}
