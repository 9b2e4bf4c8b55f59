/*
 * Drives the zone page of Form1 through the shared harness. Every test builds a form, opens main
 * tab 6, and queues dialog answers with Answer before clicking the button that shows the dialog.
 * Zones are checked both on screen and in the static store Form1.dZonas. That store maps a zone
 * name to a list of field texts by index. Several checks of the store first switch to tab 5.
 */
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    public class ZoneTests
    {
        /// <summary>
        /// The flag picks the student edition in Build. Tab index 6 is the zone page these tests
        /// work on.
        /// </summary>
        static Form1 OnZonePage(bool student)
        {
            Form1 form = Build(student);
            Control<TabControl>(form, "mainTabs").SelectedIndex = 6;
            return form;
        }

        static void AddZone(Form1 form, string name)
        {
            // The name is queued before the click, so the input dialog raised by the store button
            // takes it.
            Answer(Input(name));
            Click(form, "storeZoneButton");
        }

        [Fact]
        public void EachZoneKeepsItsValuesAndShowsThemAgainWhenSwitchedTo()
        {
            Form1 form = OnZonePage(false);
            AddZone(form, "A");
            // "12.4" reads back as "12" (see below), while field 10's "0.5" reads back as
            // "0.5000", so these two fields are formatted differently.
            Type(form, "zoneSetting0", "12.4");
            Type(form, "zoneSetting10", "0.5");
            // The chosen index is kept in the store as the text "2" at position 11.
            Control<ListBox>(form, "zoneListB11").SelectedIndex = 2;

            AddZone(form, "B");
            // A new zone starts from the defaults in datZonaDef, not from the values of the zone
            // shown before it.
            Assert.Equal(Form1.datZonaDef[10], Control<TextBox>(form, "zoneSetting10").Text);
            Type(form, "zoneSetting0", "7");

            ListBox zones = Control<ListBox>(form, "zoneList");
            zones.SelectedIndex = 0;
            Assert.Equal("12", Control<TextBox>(form, "zoneSetting0").Text);
            Assert.Equal("0.5000", Control<TextBox>(form, "zoneSetting10").Text);
            Assert.Equal(2, Control<ListBox>(form, "zoneListB11").SelectedIndex);
            // B's edit reached the store once zone A was selected.
            Assert.Equal("7", Form1.dZonas["B"][0]);
            // Each zone's list holds nDatZona entries.
            Assert.Equal(Form1.nDatZona, Form1.dZonas["A"].Count);
            Assert.Equal("2", Form1.dZonas["A"][11]);
        }

        // The store keeps a multiple choice as its joined indices: an option group comes back
        // whole, and a free multiple choice item by item.
        [Fact]
        public void ChoicesOfSeveralItemsComeBackWhenTheZoneIsShownAgain()
        {
            Form1 form = OnZonePage(false);
            AddZone(form, "A");
            // Picking item 4 of list 12 selects its whole group, 3 to 6. Item 3 of list 17 brings
            // in 3 and 4. The optionsList picks stay separate.
            Control<ListBox>(form, "zoneCheckList12").SetSelected(4, true);
            Control<ListBox>(form, "zoneCheckList17").SetSelected(3, true);
            Control<ListBox>(form, "optionsList").SetSelected(1, true);
            Control<ListBox>(form, "optionsList").SetSelected(2, true);
            Assert.Equal(new[] { 3, 4, 5, 6 }, Selected(Control<ListBox>(form, "zoneCheckList12")));

            AddZone(form, "B");
            // The new zone B shows list 12's default group, 0 to 2.
            Assert.Equal(new[] { 0, 1, 2 }, Selected(Control<ListBox>(form, "zoneCheckList12")));
            Control<ListBox>(form, "zoneList").SelectedIndex = 0;
            Assert.Equal(new[] { 3, 4, 5, 6 }, Selected(Control<ListBox>(form, "zoneCheckList12")));
            Assert.Equal(new[] { 3, 4 }, Selected(Control<ListBox>(form, "zoneCheckList17")));
            Assert.Equal(new[] { 1, 2 }, Selected(Control<ListBox>(form, "optionsList")));
        }

        [Fact]
        public void CopyRenameAndDeleteKeepTheListAndTheStoreInStep()
        {
            Form1 form = OnZonePage(false);
            ListBox zones = Control<ListBox>(form, "zoneList");
            AddZone(form, "A");
            AddZone(form, "B");
            Type(form, "zoneSetting0", "5");

            // The copy takes the fields as they stand, edits not yet stored included.
            Answer(Input("C"));
            // C is copied from B's fields as they stand, including the unstored "5".
            Click(form, "copyZoneButton");
            Assert.Equal("5", Control<TextBox>(form, "zoneSetting0").Text);
            Type(form, "zoneSetting0", "9");

            // Rename (the button the designer calls addZoneButton): the values move to the new key.
            Answer(Input("D"));
            // The rename puts D where C stood and leaves A and B in place.
            Click(form, "addZoneButton");
            Assert.Equal(new object[] { "A", "B", "D" }, new System.Collections.ArrayList(zones.Items).ToArray());
            // Tab 5 is shown before the store is read here, as it is again below.
            Control<TabControl>(form, "mainTabs").SelectedIndex = 5;
            Assert.False(Form1.dZonas.ContainsKey("C"));
            Assert.Equal("9", Form1.dZonas["D"][0]);
            Assert.Equal("5", Form1.dZonas["B"][0]);

            // Deleting B moves to the zone after it, whose values are shown and stay its own.
            Control<TabControl>(form, "mainTabs").SelectedIndex = 6;
            // This selects B, the second entry.
            zones.SelectedIndex = 1;
            // Yes confirms the delete prompt.
            Answer(Box(DialogResult.Yes));
            Click(form, "deleteZoneButton");
            // The selection moves to D, the zone that followed B.
            Assert.Equal("D", zones.Text);
            Assert.Equal("9", Control<TextBox>(form, "zoneSetting0").Text);
            Control<TabControl>(form, "mainTabs").SelectedIndex = 5;
            Assert.Equal(new[] { "A", "D" }, new System.Collections.Generic.List<string>(Form1.dZonas.Keys).ToArray());
            Assert.Equal("9", Form1.dZonas["D"][0]);

            // Answering No keeps the zone.
            Control<TabControl>(form, "mainTabs").SelectedIndex = 6;
            Answer(Box(DialogResult.No));
            Click(form, "deleteZoneButton");
            Assert.Equal(2, zones.Items.Count);
            Assert.Empty(Unexpected);
        }

        [Fact]
        public void ANewProjectKeepsNoZoneOfTheOldOneWhenTheZonePageIsVisited()
        {
            Form1 form = OnZonePage(false);
            AddZone(form, "A");
            Answer(Box(DialogResult.No));
            // No answers the prompt that the new-project menu raises. The test then visits the
            // zone page and leaves it before checking the store.
            Menu(form, "newProjectMenuItem");

            Control<TabControl>(form, "mainTabs").SelectedIndex = 6;
            Control<TabControl>(form, "mainTabs").SelectedIndex = 5;
            Assert.Empty(Form1.dZonas);
            Assert.Equal(0, Pending);
        }

        // Deleting the last zone leaves no rename (the designer's addZoneButton), which would
        // have no zone to rename.
        [Fact]
        public void DeletingTheLastZoneDisablesRename()
        {
            Form1 form = OnZonePage(false);
            AddZone(form, "A");
            Answer(Box(DialogResult.Yes));
            Click(form, "deleteZoneButton");
            Assert.Empty(Control<ListBox>(form, "zoneList").Items);
            Assert.False(Control<Button>(form, "addZoneButton").Enabled);
        }

        [Fact]
        public void StudentEditionRefusesASecondZoneAndKeepsTheFirstZonesValues()
        {
            Form1 form = OnZonePage(true);
            AddZone(form, "A");
            Type(form, "zoneSetting0", "3");
            // Two answers are queued: the name for the input dialog, then OK for the message box
            // that refuses a second zone.
            Answer(Input("B"), Box(DialogResult.OK));
            Click(form, "storeZoneButton");
            Answer(Input("C"), Box(DialogResult.OK));
            // A copy is refused the same way, so A stays the only zone.
            Click(form, "copyZoneButton");

            Assert.Single(Control<ListBox>(form, "zoneList").Items);
            Control<TabControl>(form, "mainTabs").SelectedIndex = 5;
            Assert.Equal(new[] { "A" }, new System.Collections.Generic.List<string>(Form1.dZonas.Keys).ToArray());
            // A's stored value is not overwritten by the refused attempts.
            Assert.Equal("3", Form1.dZonas["A"][0]);
            Assert.Equal(0, Pending);
        }
    }
}
