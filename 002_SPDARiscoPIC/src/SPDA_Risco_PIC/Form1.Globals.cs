/*
 * Holds the shared static state that Form1's partial class reads and writes, and starts the
 * application by running a Form1 on the UI thread. The state is mostly string lists and counters
 * that start empty, zero or filled from StringTable calls, and any code in the class can change
 * them. A resource helper loads one bitmap through a resource manager it creates on first use and
 * then reuses. A settings class exposes one synchronized shared instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Strings;
using System.Diagnostics;
using SpdaRisco.Host;
using SPDA_Risco_PIC;
using System.Reflection;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms.VisualStyles;

namespace SPDA_Risco_PIC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Main below passes no command-line arguments, so this stays null unless other code
        /// assigns it.
        /// </summary>
        public static string[] args = null;
        public static string pasta_pe = StringTable.Ox();
        public static string projeto_atual = StringTable.GetString4();

        /// <summary>
        /// Both sizes start at zero, so anything that divides by or scales with them must run only
        /// after they are set.
        /// </summary>
        public static int largura_picture = 0;
        public static int altura_picture = 0;

        /// <summary>
        /// Maps a string key to a list of string values; it starts empty, and adding a key that
        /// already exists throws.
        /// </summary>
        public static Dictionary<string, List<string>> dZonas = new Dictionary<string, List<string>>();
        public static string ZonaAtual = StringTable.GetString4();
        /// <summary>
        /// Five rows of ten give 50 entries, the same number as projectDataCount.
        /// </summary>
        public static List<string> defaultProjectData = new List<string>()
{
StringTable.OY(), StringTable.GetString10(), StringTable.ff(), StringTable.fF(), StringTable.hk(), StringTable.fF(), StringTable.hn(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(),
StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.Oy(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(),
StringTable.Oy(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString71(), StringTable.OZ(), StringTable.Oz(),
StringTable.GetString5(), StringTable.oA(), StringTable.GetString10(), StringTable.oa(), StringTable.oa(), StringTable.GetString10(), StringTable.oB(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(),
StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString10(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(),
};
        /// <summary>
        /// Three rows of ten plus six give 36 entries, the same number as nDatZona.
        /// </summary>
        public static List<string> datZonaDef = new List<string>()
{
StringTable.GJ(), StringTable.GJ(), StringTable.ob(), StringTable.GetString10(), StringTable.GetString71(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(),
StringTable.GetString71(), StringTable.GetString10(), StringTable.oB(), StringTable.GetString10(), StringTable.oB(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(),
StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString71(), StringTable.fF(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GJ(), StringTable.GetString71(),
StringTable.oC(), StringTable.fF(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(),
};
        /// <summary>
        /// Starts empty, so reading any index before it is filled throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static List<string> projectData = new List<string>();

        public static List<string> linhas = new List<string>();
        public static List<string> linhasSPDA = new List<string>();
        /// <summary>
        /// Starts with three zeroed slots so code can write to indexes 0 to 2 without adding first.
        /// </summary>
        public static List<double> xDistances = new List<double>() { 0, 0, 0 };
        public static List<double> AdEquiv = new List<double>() { 0, 0, 0 };
        /// <summary>
        /// Has only two entries, so index 2 is out of range here, unlike the three-slot double
        /// lists above.
        /// </summary>
        public static List<string> sAdEquiv = new List<string>() { StringTable.GetString4(), StringTable.GetString4() };

        /// <summary>
        /// These counts are fixed numbers and are not computed from the list lengths, so changing a
        /// list's length means updating its count by hand.
        /// </summary>
        public static int nDatZona = 36;
        public static int projectDataCount = 50;
        public static int idxRelat = 0;
        public static int idxRelatSPDA = 0;

        public static bool inCalcSPDA = false;
        public static bool call_int1 = false;
        public static bool student = true;
        public static double num_cnv = 1354.0;
        public static int int_cnv = 95;
        public static String sSepList = StringTable.oc();
    }
}

namespace SpdaRisco.Host
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for dialogs, the clipboard and
        /// drag-and-drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created, and
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the form closes, then Main returns and the process ends.
            Application.Run(new Form1());
        }
    }


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on first access and the same instance is returned after
                // that.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("A.a", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // When this is null, ResourceManager lookups use the current UI culture.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Image()
        {
            // GetObject returns null for a missing name, and the cast then returns null too; an
            // object of another type throws InvalidCastException instead.
            object obj = ResourceManager.GetObject(StringTable.oD(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// Returns the same instance on every call because defaultInstance is assigned once during
        /// type initialization.
        /// </summary>
        public static Settings Default()
        {
            return defaultInstance;
        }

        /// <summary>
        /// Synchronized wraps the new instance so that settings reads and writes from several
        /// threads are serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    }
}
