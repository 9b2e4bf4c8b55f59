using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace DALVAVAN.Tests
{
    /// <summary>Runs a command of the manifest through the host on a model file beside the tests, and answers the
    /// windows the command opens (its GetValorForm dialogs, the file dialog), in order, through their own controls.</summary>
    static class PECommand
    {
        public static string Dir => AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>Where the commands keep their settings files (PIC.get_path_app(true): the add-in folder's parent).</summary>
        public static string SettingsDir => Path.GetDirectoryName(Dir.TrimEnd('/', '\\')) + Path.DirectorySeparatorChar;

        /// <summary>Writes a command's settings file, as an earlier run would have left it.</summary>
        public static void WriteSettings(string file, params string[] lines) => File.WriteAllLines(SettingsDir + file, lines);

        /// <summary>Starts the host and opens the model, with PIC_V.V set as a command sets it, for a test that begins
        /// behind a command's check or menu.</summary>
        public static Document Open(string model)
        {
            var host = new RevitHost.Host();
            host.Start(Path.Combine(Dir, "DALVAVAN.addin"));
            Document doc = ModelFile.Open(host.Application, Path.Combine(Dir, model));
            var uiapp = new UIApplication(host.Application);
            V.UiApp = uiapp; V.App = host.Application; V.Doc = uiapp.ActiveUIDocument;
            return doc;
        }

        public static Document Run(string model, string command, out Result result, params Action<Form>[] answers)
        {
            var host = new RevitHost.Host();
            host.Start(Path.Combine(Dir, "DALVAVAN.addin"));
            Document doc = ModelFile.Open(host.Application, Path.Combine(Dir, model));
            var answered = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var open = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
                Form form = open.LastOrDefault(f => f.Visible && !answered.Contains(f));
                if (form == null) return;
                answered.Add(form);
                if (next < answers.Length) answers[next++](form);
                else form.Close();
            };
            timer.Start();
            try
            {
                string message = "";
                result = host.Run(command, ref message);
            }
            finally { timer.Stop(); timer.Dispose(); }
            return doc;
        }

        /// <summary>Calls a routine that a test begins behind a check or a menu with, pressing OK on each dialog it opens.</summary>
        public static void Answering(Action routine)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f is GetValorForm);
                if (form != null) Ok(form);
            };
            timer.Start();
            try { routine(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Runs the command as Run does, and gives what it wrote to the console (the task dialogs it showed).</summary>
        public static Document Run(string model, string command, out Result result, out string console, params Action<Form>[] answers)
        {
            var writer = new StringWriter();
            TextWriter output = Console.Out;
            Console.SetOut(writer);
            Document doc;
            try { doc = Run(model, command, out result, answers); }
            finally { Console.SetOut(output); }
            console = writer.ToString();
            return doc;
        }

        /// <summary>The dialog's control of that name (e.g. "GetVForm_chk2", "m_btn_ok").</summary>
        public static T Control<T>(this Form form, string name) where T : System.Windows.Forms.Control =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        /// <summary>Presses a GetValorForm's OK.</summary>
        public static void Ok(Form form) => ((GetValorForm)form).Control<Button>("m_btn_ok").PerformClick();

        /// <summary>Presses a ListBoxForm's OK on its first item (or the one it shows chosen).</summary>
        public static void ListOk(Form form)
        {
            var list = form.Control<ListBox>("lstItems");
            if (list.SelectedIndex < 0) list.SelectedIndex = 0;
            form.Control<Button>("btnOk").PerformClick();
        }

        /// <summary>Types a file name into the file dialog and presses Open.</summary>
        public static Action<Form> OpenFile(string path) => form =>
        {
            form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        };
    }
}
