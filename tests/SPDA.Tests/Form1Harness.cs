using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;

// Form1 keeps its project in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPDA.Tests
{
    // Tests begin behind OnFormLoad's launch-token check: Form1 is built as Main builds it, not
    // shown, and Build does what OnFormLoad does after the check, with pasta_pe a fresh folder.
    // Modal dialogs are answered through their own controls from a timer that ticks inside their
    // message loop; a dialog that no answer was queued for is cancelled and recorded.
    static class Form1Harness
    {
        public const BindingFlags AllMembers = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        static readonly List<Form> handled = new List<Form>();
        static Timer timer;

        /// <summary>Type names of the dialogs that came with no answer queued (they were cancelled).</summary>
        public static readonly List<string> Unexpected = new List<string>();

        public static Form1 Build(bool student = true, params string[] pictures)
        {
            answers.Clear();
            Unexpected.Clear();
            Form1.student = student;
            Form1.projeto_atual = Hidden(4);
            Form1.pasta_pe = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Form1.pasta_pe);
            Form1 form = new Form1();
            // The tab controls raise their page changes only once their window exists; creating
            // it does not raise Load.
            System.IntPtr handle = Control<TabControl>(form, "mainTabs").Handle;
            Form1.largura_picture = Control<PictureBox>(form, "pictureBox").Width;
            Form1.altura_picture = Control<PictureBox>(form, "pictureBox").Height;
            ComboBox combo = Control<ComboBox>(form, "projectCombo");
            combo.Items.Clear();
            foreach (string p in pictures)
            {
                combo.Items.Add(Hidden(52) + p);
            }
            combo.Items.Add(Hidden(53));
            ListBox reports = Control<ListBox>(form, "ReportSelectionList");
            reports.Items.Clear();
            reports.Items.AddRange(new object[] { "1", "2", "3" });
            foreach (string c in new[] { "projectLabel2", "projectSetting2" })
            {
                Control<Control>(form, c).Enabled = false;
                Control<Control>(form, c).Visible = false;
            }
            Call(form, "ResetProject");
            return form;
        }

        /// <summary>The program's hidden string n, as the program reads it.</summary>
        public static string Hidden(int n) => Hidden("GetString" + n);

        /// <summary>The program's hidden string under that accessor, as the program reads it.</summary>
        public static string Hidden(string accessor) =>
            (string)typeof(Form1).Assembly.GetType("Strings.StringTable").GetMethod(accessor, AllMembers).Invoke(null, null);

        public static T Control<T>(Form1 form, string name) => (T)typeof(Form1).GetField(name, AllMembers).GetValue(form);

        public static object Call(Form1 form, string method, params object[] args) =>
            typeof(Form1).GetMethod(method, AllMembers, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);

        public static void Raise(Control control, string onEvent) =>
            typeof(Control).GetMethod(onEvent, AllMembers).Invoke(control, new object[] { EventArgs.Empty });

        public static void Click(Form1 form, string button) => Raise(Control<Button>(form, button), "OnClick");

        public static void Menu(Form1 form, string item) => Control<ToolStripMenuItem>(form, item).PerformClick();

        public static int[] Selected(ListBox list)
        {
            int[] all = new int[list.SelectedIndices.Count];
            list.SelectedIndices.CopyTo(all, 0);
            return all;
        }

        /// <summary>Types into a box and leaves it, as a user tabbing on.</summary>
        public static void Type(Form1 form, string box, string text)
        {
            TextBox tb = Control<TextBox>(form, box);
            tb.Text = text;
            Raise(tb, "OnLeave");
        }

        /// <summary>A length x width x height building, N_G from the manual value 50, and its risk report.</summary>
        public static Form1 Reported(string length, string width, string height)
        {
            Form1 form = Build();
            Control<ComboBox>(form, "projectCombo").SelectedIndex = 0;
            Type(form, "projectSetting2", "50");
            Type(form, "LengthBox", length);
            Type(form, "WidthBox", width);
            Type(form, "HeightBox", height);
            Click(form, "reloadButton");
            return form;
        }

        public static string[] Report(Form1 form) => Control<RichTextBox>(form, "ReportText").Lines;

        /// <summary>Queues answers for the next modal dialogs, in the order they open.</summary>
        public static void Answer(params Action<Form>[] next)
        {
            foreach (Action<Form> a in next)
            {
                answers.Enqueue(a);
            }
            if (timer == null)
            {
                timer = new Timer { Interval = 50 };
                timer.Tick += OnTick;
            }
            timer.Start();
        }

        public static int Pending => answers.Count;

        static void OnTick(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => !(f is Form1) && f.Visible && f.Modal && !handled.Contains(f));
            if (dialog == null)
            {
                return;
            }
            handled.Add(dialog);
            if (answers.Count == 0)
            {
                Unexpected.Add(dialog.GetType().Name);
                dialog.DialogResult = DialogResult.Cancel;
                return;
            }
            answers.Dequeue()(dialog);
        }

        static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t)
                {
                    yield return t;
                }
                foreach (T inner in All<T>(c))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>A MessageBox: clicks the button of that result (Mono's own captions).</summary>
        public static Action<Form> Box(DialogResult result) => f =>
        {
            Assert.Contains("MessageBox", f.GetType().FullName);
            All<Button>(f).First(b => b.Text == result.ToString()).PerformClick();
        };

        /// <summary>An InputDialog: types text and clicks OK, or clicks Cancel for null.</summary>
        public static Action<Form> Input(string text) => f =>
        {
            Assert.IsType<InputDialog>(f);
            List<Button> buttons = All<Button>(f).OrderBy(b => b.Left).ToList();
            if (text == null)
            {
                buttons[1].PerformClick();
                return;
            }
            All<TextBox>(f).First().Text = text;
            buttons[0].PerformClick();
        };
    }
}
