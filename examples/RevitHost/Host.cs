// The host example: it does Revit's part and no more. It reads the add-in manifest, loads the add-in, starts its
// application, opens the stand-in model file, runs the named command on it and tells what changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public class Host
    {
        public Application Application { get; } = new Application();
        public UIControlledApplication ControlledApplication { get; }
        /// <summary>The manifest's command entries: full class name and the assembly that holds it.</summary>
        public List<Tuple<string, string>> Commands { get; } = new List<Tuple<string, string>>();

        public Host()
        {
            ControlledApplication = new UIControlledApplication(Application);
            ExternalEvent.Host = Application;
        }

        /// <summary>Loads the manifest's applications and calls their OnStartup; returns each class name with its result.</summary>
        public List<Tuple<string, Result>> Start(string manifestPath)
        {
            var started = new List<Tuple<string, Result>>();
            string dir = Path.GetDirectoryName(Path.GetFullPath(manifestPath));
            foreach (XElement addin in XDocument.Load(manifestPath).Root.Elements("AddIn"))
            {
                string asm = Path.Combine(dir, (string)addin.Element("Assembly")), cls = (string)addin.Element("FullClassName");
                if ((string)addin.Attribute("Type") == "Command") { Commands.Add(Tuple.Create(cls, asm)); continue; }
                var app = (IExternalApplication)Assembly.LoadFrom(asm).CreateInstance(cls, true);
                ModelFile.AddLoadedApplication(Application, app);
                started.Add(Tuple.Create(cls, app.OnStartup(ControlledApplication)));
            }
            return started;
        }

        /// <summary>Runs a command (by its full or short class name) on the open model.</summary>
        public Result Run(string command, ref string message)
        {
            var entry = Commands.FirstOrDefault(c => c.Item1 == command || c.Item1.EndsWith("." + command))
                ?? throw new ArgumentException("The manifest registers no command " + command);
            var cmd = (IExternalCommand)Assembly.LoadFrom(entry.Item2).CreateInstance(entry.Item1, true);
            return cmd.Execute(new ExternalCommandData(new UIApplication(Application)), ref message, new ElementSet());
        }

        public static Dictionary<long, string> Snapshot(Document doc) =>
            new FilteredElementCollector(doc).ToDictionary(e => e.Id.Value, ModelFile.Describe);

        [STAThread]
        public static int Main(string[] args)
        {
            string manifest = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DALVAVAN.addin");
            var host = new Host();
            foreach (var s in host.Start(manifest)) Console.WriteLine("Started " + s.Item1 + ": " + s.Item2);
            Document doc = args.Length > 0 ? ModelFile.Open(host.Application, args[0]) : null;
            if (doc != null) Console.WriteLine("Opened " + doc.PathName + ": " + new FilteredElementCollector(doc).GetElementCount() + " elements");
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: RevitHost <model file> [command]. Commands:");
                foreach (var c in host.Commands) Console.WriteLine("  " + c.Item1);
                return 0;
            }
            var before = Snapshot(doc);
            string message = "";
            Result r = host.Run(args[1], ref message);
            Console.WriteLine("Result: " + r);
            Console.WriteLine("Message: " + message);
            // A modeless dialog the command left open stays up, as in Revit, until it is closed; the external events
            // it raises run meanwhile, and their changes are told below.
            var modeless = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible);
            if (modeless != null) System.Windows.Forms.Application.Run(modeless);
            var after = Snapshot(doc);
            foreach (var a in after.Where(a => !before.ContainsKey(a.Key))) Console.WriteLine("Added:   " + a.Value);
            foreach (var a in after.Where(a => before.ContainsKey(a.Key) && before[a.Key] != a.Value)) Console.WriteLine("Changed: " + a.Value);
            foreach (var b in before.Where(b => !after.ContainsKey(b.Key))) Console.WriteLine("Deleted: " + b.Value);
            return r == Result.Succeeded ? 0 : 1;
        }
    }
}
