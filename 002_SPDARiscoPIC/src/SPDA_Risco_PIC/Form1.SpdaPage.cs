/*
 * Sets up and drives a form page that sizes down conductors and protection geometry from the
 * project's dimensions, and lets the user keep three editable, persisted class lists whose
 * contents feed a text report. OpenSpdaPage fills empty inputs from other boxes, runs both
 * calculators and reloads the three lists and their saved selections from files under pasta_pe.
 * UpdateDownConductors writes the shared Form1.xDistances list and the summary labels.
 * UpdateProtectionGeometry takes a key naming the box the user edited, and each edit handler
 * passes its own key. The list editors re-enable saveButton; SaveClassLists and
 * SaveClassSelections write the lists back, and ShowSpdaReport joins Form1.linhas with
 * BuildReportLines' output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace SPDA_Risco_PIC
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Entry point for the page; checklist item 0 blocks it with a message, otherwise it seeds
		/// defaults, recalculates, reloads the lists and leaves focus on confirmButton.
		/// </summary>
		private void OpenSpdaPage(object sender, EventArgs e)
		{
			bool flag = this.projectCheckList24.GetSelected(0);
			if (flag)
			{
				MessageBox.Show(Strings.StringTable.GetString580());
			}
			else
			{
				// Checklist items 1, 2 and 3 map to method indexes 3, 2 and 1, with the lowest
				// selected item winning; none gives 0. UpdateProtectionGeometry derives the same
				// index directly from the checklist.
				this.MethodComboBox.SelectedIndex = ((!this.projectCheckList24.GetSelected(1)) ? ((!this.projectCheckList24.GetSelected(2)) ? ((!this.projectCheckList24.GetSelected(3)) ? 0 : 1) : 2) : 3);
				this.mainTabs.SelectedIndex = 8;
				// Only a zero value is replaced, so numbers the user typed earlier survive a
				// reopen; with length 30 and width 20 this gives 600.
				flag = (str_to_num(this.PrimaryValueBox.Text) == 0.0);
				if (flag)
				{
					this.PrimaryValueBox.Text = num_to_str(str_to_num(this.LengthBox.Text) * str_to_num(this.WidthBox.Text), 2, true);
				}
				// Defaults to the perimeter, so length 30 and width 20 give (30 + 20) * 2 = 100.
				flag = (str_to_num(this.SecondaryValueBox.Text) == 0.0);
				if (flag)
				{
					this.SecondaryValueBox.Text = num_to_str((str_to_num(this.LengthBox.Text) + str_to_num(this.WidthBox.Text)) * 2.0, 2, true);
				}
				// Unlike the two boxes above, the distance is copied from the height on every
				// open.
				this.DistanceBox.Text = num_to_str(str_to_num(this.HeightBox.Text), 2, true);
				// Any value below 4, including text str_to_num reads as zero, is replaced by the
				// default string.
				flag = (str_to_num(this.ConductorTypeBox.Text) < 4.0);
				if (flag)
				{
					this.ConductorTypeBox.Text = Strings.StringTable.GetString581();
				}
				this.SetSpdaPanelEnabled(true);
				// When the options list's text equals the GetString4 value, every item is
				// selected.
				flag = this.OptionsList.Text.Trim().Equals(Strings.StringTable.GetString4());
				if (flag)
				{
					for (int i = 0; i < this.OptionsList.Items.Count; i++)
					{
						this.OptionsList.SetSelected(i, true);
					}
				}
				// Needs MethodComboBox, PrimaryValueBox, SecondaryValueBox, DistanceBox and
				// ConductorTypeBox set above, since it reads all of them.
				this.UpdateDownConductors();
				// Protection level 1 is the default; it also picks the 2.0 factor in
				// UpdateProtectionGeometry.
				flag = (this.ProtectionLevelList.SelectedIndex < 0);
				if (flag)
				{
					this.ProtectionLevelList.SelectedIndex = 1;
				}
				flag = (str_to_num(this.SecondDimensionBox.Text) == 0.0);
				if (flag)
				{
					this.SecondDimensionBox.Text = Strings.StringTable.GetString582();
				}
				flag = (str_to_num(this.FirstDimensionBox.Text) == 0.0);
				if (flag)
				{
					this.FirstDimensionBox.Text = Strings.StringTable.GetString583();
				}
				// The perimeter divided by 2π, the radius of a circle with that perimeter; a
				// perimeter of 100 gives 15.92.
				this.angleBox.Text = num_to_str(str_to_num(this.SecondaryValueBox.Text) / 6.2831853071795862, 2, true);
				// A key that matches none of the per-box checks runs the full recalculation
				// without clamping any box.
				this.UpdateProtectionGeometry(Strings.StringTable.GetString4());
				// A missing or empty file falls back to the built-in list; file lines instead get
				// the GetString605 text swapped for GetString606 in each entry.
				List<string> list = ReadDatFile(Form1.pasta_pe + Strings.StringTable.GetString584(), true);
				flag = (list == null || list.Count == 0);
				if (flag)
				{
					list = new List<string>
					{
						Strings.StringTable.GetString585(),
						Strings.StringTable.GetString586(),
						Strings.StringTable.GetString587(),
						Strings.StringTable.GetString588(),
						Strings.StringTable.GetString589(),
						Strings.StringTable.GetString590(),
						Strings.StringTable.GetString591(),
						Strings.StringTable.GetString592(),
						Strings.StringTable.GetString593(),
						Strings.StringTable.GetString594(),
						Strings.StringTable.GetString595(),
						Strings.StringTable.GetString596(),
						Strings.StringTable.GetString597(),
						Strings.StringTable.GetString598(),
						Strings.StringTable.GetString599(),
						Strings.StringTable.GetString600(),
						Strings.StringTable.GetString601(),
						Strings.StringTable.GetString602(),
						Strings.StringTable.GetString603(),
						Strings.StringTable.GetString604()
					};
				}
				else
				{
					for (int j = 0; j < list.Count; j++)
					{
						list[j] = list[j].Replace(Strings.StringTable.GetString605(), Strings.StringTable.GetString606());
					}
				}
				this.FirstClassList.Items.Clear();
				this.FirstClassList.Items.AddRange(list.ToArray());
				// The GetString607 file fills ThirdClassList and the GetString608 file fills
				// SecondClassList, the same pairing SaveClassLists writes.
				list = ReadDatFile(Form1.pasta_pe + Strings.StringTable.GetString607(), true);
				flag = (list == null || list.Count == 0);
				if (flag)
				{
					list = new List<string>
					{
						Strings.StringTable.GetString585(),
						Strings.StringTable.GetString586(),
						Strings.StringTable.GetString587(),
						Strings.StringTable.GetString588(),
						Strings.StringTable.GetString589(),
						Strings.StringTable.GetString590(),
						Strings.StringTable.GetString591(),
						Strings.StringTable.GetString592(),
						Strings.StringTable.GetString593(),
						Strings.StringTable.GetString594(),
						Strings.StringTable.GetString595(),
						Strings.StringTable.GetString596(),
						Strings.StringTable.GetString597(),
						Strings.StringTable.GetString598(),
						Strings.StringTable.GetString599(),
						Strings.StringTable.GetString600(),
						Strings.StringTable.GetString601(),
						Strings.StringTable.GetString602(),
						Strings.StringTable.GetString603(),
						Strings.StringTable.GetString604()
					};
				}
				else
				{
					for (int k = 0; k < list.Count; k++)
					{
						list[k] = list[k].Replace(Strings.StringTable.GetString605(), Strings.StringTable.GetString606());
					}
				}
				this.ThirdClassList.Items.Clear();
				this.ThirdClassList.Items.AddRange(list.ToArray());
				list = ReadDatFile(Form1.pasta_pe + Strings.StringTable.GetString608(), true);
				flag = (list == null || list.Count == 0);
				if (flag)
				{
					list = new List<string>
					{
						Strings.StringTable.GetString609(),
						Strings.StringTable.GetString610(),
						Strings.StringTable.GetString611(),
						Strings.StringTable.GetString612(),
						Strings.StringTable.GetString613(),
						Strings.StringTable.GetString614(),
						Strings.StringTable.GetString615(),
						Strings.StringTable.GetString616(),
						Strings.StringTable.GetString617(),
						Strings.StringTable.GetString618(),
						Strings.StringTable.GetString619(),
						Strings.StringTable.GetString620(),
						Strings.StringTable.GetString621(),
						Strings.StringTable.GetString622(),
						Strings.StringTable.GetString623()
					};
				}
				else
				{
					for (int l = 0; l < list.Count; l++)
					{
						list[l] = list[l].Replace(Strings.StringTable.GetString605(), Strings.StringTable.GetString606());
					}
				}
				this.SecondClassList.Items.Clear();
				this.SecondClassList.Items.AddRange(list.ToArray());
				// The selection file needs all three lines; with fewer, a default set of three
				// lines is used.
				list = ReadDatFile(Form1.pasta_pe + Strings.StringTable.GetString624(), true);
				flag = (list == null || list.Count < 3);
				if (flag)
				{
					list = new List<string>
					{
						Strings.StringTable.GetString625(),
						Strings.StringTable.GetString626(),
						Strings.StringTable.GetString625()
					};
				}
				for (int m = 0; m < 3; m++)
				{
					// Each line holds item indexes split on the GetString35 separator, matched as
					// text against each index.
					List<string> list2 = str_to_list(list[m], Strings.StringTable.GetString35());
					// Line 0 belongs to FirstClassList, line 1 to SecondClassList and line 2 to
					// ThirdClassList, the order SaveClassSelections writes.
					ListBox lb2 = this.FirstClassList;
					flag = (m == 1);
					if (flag)
					{
						lb2 = this.SecondClassList;
					}
					flag = (m == 2);
					if (flag)
					{
						lb2 = this.ThirdClassList;
					}
					// Every item is explicitly selected or cleared, so a saved index beyond the
					// list's size is simply ignored.
					for (int not = 0; not < lb2.Items.Count; not++)
					{
						lb2.SetSelected(not, list2.Contains(not.ToString()));
					}
				}
				this.confirmButton.Focus();
			}
		}
		/// <summary>
		/// Recomputes the down-conductor counts into the shared Form1.xDistances, then shows them
		/// in the summary labels and ResultBox.
		/// </summary>
		private void UpdateDownConductors()
		{
			// Spacing for each method index; MethodComboBox.SelectedIndex picks the entry, so
			// index 3 uses 20.
			List<double> list = new List<double>
			{
				10.0,
				10.0,
				15.0,
				20.0
			};
			int method = this.MethodComboBox.SelectedIndex;
			List<double> list2 = new List<double>
			{
				str_to_num(this.PrimaryValueBox.Text),
				str_to_num(this.SecondaryValueBox.Text),
				str_to_num(this.DistanceBox.Text),
				list[method]
			};
			double num = str_to_num(this.ConductorTypeBox.Text);
			// Index 1 counts from the distance, index 3 from the perimeter, each divided by the
			// spacing plus the conductor-type value; indexes 0 and 2 stay zero.
			Form1.xDistances = new List<double>
			{
				0.0,
				list2[2] / list2[3] + num,
				0.0,
				list2[1] / list2[3] + num
			};
			double num2 = 2.0;
			for (int i = 0; i < Form1.xDistances.Count; i++)
			{
				// A fractional part above 0.1 rounds up and anything smaller is dropped: 5.2
				// becomes 6, but 5.05 becomes 5.
				if (Form1.xDistances[i] - Math.Truncate(Form1.xDistances[i]) > 0.1)
				{
					Form1.xDistances[i] = Math.Truncate(Form1.xDistances[i]) + 1.0;
				}
				else
				{
					Form1.xDistances[i] = Math.Truncate(Form1.xDistances[i]);
				}
				// num2 starts at 2, so the count added at index 4 is never below 2.
				num2 = Math.Max(num2, Form1.xDistances[i]);
			}
			Form1.xDistances.Add(num2);
			// Index 5 is index 4 lowered by 2 or 1 while the perimeter divided by that count stays
			// under the spacing. With spacing 10, perimeter 60, distance 12 and type 4, indexes 1
			// and 3 are 6 and 10, index 4 is 10 and 60 / 8 = 7.5 < 10 gives 8.
			if (Form1.xDistances[4] > 3.0 && list2[1] / (Form1.xDistances[4] - 2.0) < list2[3])
			{
				Form1.xDistances.Add(Form1.xDistances[4] - 2.0);
			}
			else
			{
				// Tried only when the reduction by two does not hold.
				if (Form1.xDistances[4] > 2.0 && list2[1] / (Form1.xDistances[4] - 1.0) < list2[3])
				{
					Form1.xDistances.Add(Form1.xDistances[4] - 1.0);
				}
				else
				{
					Form1.xDistances.Add(Form1.xDistances[4]);
				}
			}
			// Label A reports the perimeter-based count at index 3 and label B the distance-based
			// count at index 1, both alongside the spacing.
			this.summaryLabelA.Text = Strings.StringTable.GetString627() + num_to_str(list2[3], 0, true) + Strings.StringTable.GetString628() + num_to_str(Form1.xDistances[3], 0, true) + Strings.StringTable.GetString92();
			this.summaryLabelB.Text = Strings.StringTable.GetString629() + num_to_str(list2[3], 0, true) + Strings.StringTable.GetString628() + num_to_str(Form1.xDistances[1], 0, true) + Strings.StringTable.GetString92();
			this.noteLabel.Text = Strings.StringTable.GetString630();
			// The result box shows the rounded maximum at index 4, not the reduced count at index
			// 5.
			this.ResultBox.Text = num_to_str(Form1.xDistances[4], 0, true);
		}
		private void RecalculateDownConductors(object sender, EventArgs e)
		{
			this.UpdateDownConductors();
		}
		/// <summary>
		/// Each format handler rewrites its box with four decimals and then recalculates, so the
		/// counts follow every edit.
		/// </summary>
		private void FormatPrimaryValue(object sender, EventArgs e)
		{
			this.PrimaryValueBox.Text = num_to_str(str_to_num(this.PrimaryValueBox.Text), 4, true);
			this.UpdateDownConductors();
		}
		private void FormatSecondaryValue(object sender, EventArgs e)
		{
			this.SecondaryValueBox.Text = num_to_str(str_to_num(this.SecondaryValueBox.Text), 4, true);
			this.UpdateDownConductors();
		}
		private void FormatDistance(object sender, EventArgs e)
		{
			this.DistanceBox.Text = num_to_str(str_to_num(this.DistanceBox.Text), 4, true);
			this.UpdateDownConductors();
		}
		/// <summary>
		/// The conductor type is reduced to an integer before recalculating.
		/// </summary>
		private void FormatConductorType(object sender, EventArgs e)
		{
			this.ConductorTypeBox.Text = str_to_int(this.ConductorTypeBox.Text).ToString();
			this.UpdateDownConductors();
		}
		private void ShowDownConductorHelp(object sender, EventArgs e)
		{
			MessageBox.Show(Strings.StringTable.GetString631(), Strings.StringTable.GetString632());
		}
		/// <summary>
		/// field names the box that changed; matching keys clamp that box, and the rest of the
		/// method decides what to derive from it.
		/// </summary>
		private void UpdateProtectionGeometry(string field)
		{
			// Same checklist-to-index mapping as in OpenSpdaPage; it later picks the MaxHeightBox
			// formula.
			int i = this.projectCheckList24.GetSelected(1) ? 3 : (this.projectCheckList24.GetSelected(2) ? 2 : (this.projectCheckList24.GetSelected(3) ? 1 : 0));
			// Dimensions and side length are kept at least 0.1 and the angle at least 0, which
			// keeps the divisions below away from zero.
			bool flag = field.Equals(Strings.StringTable.GetString633());
			if (flag)
			{
				this.SecondDimensionBox.Text = num_to_str(Math.Max(0.1, str_to_num(this.SecondDimensionBox.Text)), 4, true);
			}
			flag = field.Equals(Strings.StringTable.GetString634());
			if (flag)
			{
				this.FirstDimensionBox.Text = num_to_str(Math.Max(0.1, str_to_num(this.FirstDimensionBox.Text)), 4, true);
			}
			flag = field.Equals(Strings.StringTable.GetString635());
			if (flag)
			{
				this.SideLengthBox.Text = num_to_str(Math.Max(0.1, str_to_num(this.SideLengthBox.Text)), 4, true);
			}
			flag = field.Equals(Strings.StringTable.GetString636());
			if (flag)
			{
				this.angleBox.Text = num_to_str(Math.Max(0.0, str_to_num(this.angleBox.Text)), 4, true);
			}
			flag = field.Equals(Strings.StringTable.GetString637());
			if (flag)
			{
				this.ThirdDimensionBox.Text = num_to_str(str_to_num(this.ThirdDimensionBox.Text), 4, true);
			}
			// An edit to MaxHeightBox or ThirdDimensionBox only reformats its own box; nothing is
			// recomputed from it.
			flag = (field.Equals(Strings.StringTable.GetString638()) || field.Equals(Strings.StringTable.GetString637()));
			if (!flag)
			{
				// ReferenceLength takes the angle box value and is compared with MaxHeightBox
				// further down.
				this.ReferenceLength = str_to_num(this.angleBox.Text);
				// Only a protection-level change, to a level other than 1 while Form1.call_int1 is
				// false, shows this message.
				flag = (field == Strings.StringTable.GetString639() && this.ProtectionLevelList.SelectedIndex != 1 && !Form1.call_int1);
				if (flag)
				{
					MessageBox.Show(Strings.StringTable.GetString640(), Strings.StringTable.GetString641());
				}
				// An angle edit skips the geometry and only refreshes the note.
				flag = !field.Equals(Strings.StringTable.GetString636());
				if (flag)
				{
					List<double> list = null;
					string text = Strings.StringTable.GetString4();
					string text2 = Strings.StringTable.GetString4();
					// Editing the side length to a value other than the last one this method wrote
					// back-solves SecondDimensionBox; any other case derives the side length from
					// the two dimensions.
					bool flag2 = field.Equals(Strings.StringTable.GetString635()) && this.lastRatio > 0.0 && this.lastRatio != str_to_num(this.SideLengthBox.Text);
					if (flag2)
					{
						text = Strings.StringTable.GetString633();
						list = new List<double>
						{
							this.ProtectionLevelList.SelectedIndex,
							str_to_num(this.FirstDimensionBox.Text),
							str_to_num(this.SideLengthBox.Text)
						};
					}
					else
					{
						text = Strings.StringTable.GetString635();
						list = new List<double>
						{
							this.ProtectionLevelList.SelectedIndex,
							str_to_num(this.FirstDimensionBox.Text),
							str_to_num(this.SecondDimensionBox.Text)
						};
					}
					// The value is k * first / second with k = 1, 2 or 0.8 for levels 0, 1 and 2.
					// The formula is its own inverse, so swapping SideLength into the second slot
					// yields the dimension: level 1, first 400 and second 20 give side 40, and a
					// side edited to 50 gives second 16.
					flag2 = (list[0] == 0.0);
					if (flag2)
					{
						text2 = num_to_str(list[1] / list[2], 2, true);
					}
					else
					{
						flag2 = (list[0] == 1.0);
						if (flag2)
						{
							text2 = num_to_str(2.0 * list[1] / list[2], 2, true);
						}
						else
						{
							flag2 = (list[0] == 2.0);
							if (flag2)
							{
								text2 = num_to_str(0.8 * list[1] / list[2], 2, true);
							}
						}
					}
					// For other levels text2 keeps its GetString4 initial value and that is what
					// gets written.
					flag2 = (text == Strings.StringTable.GetString633());
					if (flag2)
					{
						this.SecondDimensionBox.Text = text2;
					}
					else
					{
						// Only a derived side length also resets MaxHeightBox; with index 0 and
						// first dimension 400, max(400 * 0.03 - 10, 5) = 5.
						this.SideLengthBox.Text = text2;
						bool flag3 = i == 0;
						if (flag3)
						{
							this.MaxHeightBox.Text = num_to_str(Math.Max(list[1] * 0.03 - 10.0, 5.0), 2, true);
						}
						else
						{
							flag3 = (i == 1);
							if (flag3)
							{
								this.MaxHeightBox.Text = num_to_str(Math.Max(list[1] * 0.02 - 11.0, 5.0), 2, true);
							}
							else
							{
								this.MaxHeightBox.Text = Strings.StringTable.GetString642();
							}
						}
					}
					// Storing the written side length lets a later call with the same value take
					// the derive path instead of back-solving.
					this.lastRatio = str_to_num(this.SideLengthBox.Text);
					// The third dimension is the larger of side length and maximum height; side 40
					// and height 5 give 40.
					this.ThirdDimensionBox.Text = num_to_str(Math.Max(this.lastRatio, str_to_num(this.MaxHeightBox.Text)), 2, true);
				}
				// Skipped only for the GetString643 key, which none of the handlers here pass.
				flag = !field.Equals(Strings.StringTable.GetString643());
				if (flag)
				{
					this.FirstNote = Strings.StringTable.GetString4();
					this.SecondNote = Strings.StringTable.GetString4();
					string text3 = Strings.StringTable.GetString644();
					// When the reference length falls short of the maximum height, FirstNote holds
					// the shortfall and SecondNote half of it; height 12 and reference 8 give 4
					// and 2.
					if (this.ReferenceLength < str_to_num(this.MaxHeightBox.Text))
					{
						this.FirstNote = num_to_str(str_to_num(this.MaxHeightBox.Text) - this.ReferenceLength, 2, true);
						this.SecondNote = num_to_str((str_to_num(this.MaxHeightBox.Text) - this.ReferenceLength) / 2.0, 2, true);
						text3 = Strings.StringTable.GetString645() + this.FirstNote + Strings.StringTable.GetString646() + this.SecondNote + Strings.StringTable.GetString647();
					}
					this.resultLabel.Text = text3;
				}
			}
		}
		/// <summary>
		/// Each change handler forwards the key that makes UpdateProtectionGeometry clamp and react
		/// to its own box.
		/// </summary>
		private void OnSecondDimensionChanged(object sender, EventArgs e)
		{
			this.UpdateProtectionGeometry(Strings.StringTable.GetString633());
		}
		private void OnFirstDimensionChanged(object sender, EventArgs e)
		{
			this.UpdateProtectionGeometry(Strings.StringTable.GetString634());
		}
		private void OnSideLengthChanged(object sender, EventArgs e)
		{
			this.UpdateProtectionGeometry(Strings.StringTable.GetString635());
		}
		private void OnMaxHeightChanged(object sender, EventArgs e)
		{
			this.UpdateProtectionGeometry(Strings.StringTable.GetString638());
		}
		private void OnAngleChanged(object sender, EventArgs e)
		{
			this.UpdateProtectionGeometry(Strings.StringTable.GetString636());
		}
		private void OnThirdDimensionChanged(object sender, EventArgs e)
		{
			this.UpdateProtectionGeometry(Strings.StringTable.GetString637());
		}
		/// <summary>
		/// Level 2 gets its own set of info texts and every other level shares one; the geometry is
		/// then recomputed for the new level.
		/// </summary>
		private void OnProtectionLevelChanged(object sender, EventArgs e)
		{
			if (this.ProtectionLevelList.SelectedIndex == 2)
			{
				this.infoLabelA.Text = Strings.StringTable.GetString648();
				this.infoLabelB.Text = Strings.StringTable.GetString649();
				this.infoLabelC.Text = Strings.StringTable.GetString650();
			}
			else
			{
				this.infoLabelA.Text = Strings.StringTable.GetString651();
				this.infoLabelB.Text = Strings.StringTable.GetString652();
				this.infoLabelC.Text = Strings.StringTable.GetString653();
			}
			this.UpdateProtectionGeometry(Strings.StringTable.GetString639());
		}
		/// <summary>
		/// saveButton is disabled first; the list editors enable it again after their next change.
		/// </summary>
		private void SaveClassLists()
		{
			this.saveButton.Enabled = false;
			// Each list goes to the same file OpenSpdaPage loads it from, so the GetString608 file
			// holds SecondClassList.
			grava_arq_dat(Form1.pasta_pe + Strings.StringTable.GetString584(), this.FirstClassList.Items.Cast<string>().ToList<string>(), true, true);
			grava_arq_dat(Form1.pasta_pe + Strings.StringTable.GetString608(), this.SecondClassList.Items.Cast<string>().ToList<string>(), true, true);
			grava_arq_dat(Form1.pasta_pe + Strings.StringTable.GetString607(), this.ThirdClassList.Items.Cast<string>().ToList<string>(), true, true);
			this.SaveClassSelections();
		}
		/// <summary>
		/// Writes one line per list, in First, Second, Third order, each holding the selected item
		/// indexes.
		/// </summary>
		private void SaveClassSelections()
		{
			List<string> list = new List<string>();
			List<ListBox> list2 = new List<ListBox>
			{
				this.FirstClassList,
				this.SecondClassList,
				this.ThirdClassList
			};
			foreach (ListBox lb in list2)
			{
				string text = Strings.StringTable.GetString4();
				for (int i = 0; i < lb.Items.Count; i++)
				{
					bool selected = lb.GetSelected(i);
					if (selected)
					{
						// Each index is preceded by the separator, so a list with items 0 and 2
						// selected builds separator, 0, separator, 2 before the trim.
						text = text + Strings.StringTable.GetString35() + i.ToString();
					}
				}
				list.Add(text.Trim());
			}
			grava_arq_dat(Form1.pasta_pe + Strings.StringTable.GetString624(), list, true, true);
		}
		/// <summary>
		/// Asks for a new entry, then re-sorts the list and selects only the new item.
		/// </summary>
		private void AddListItem(ListBox listBox, Button button)
		{
			string text = InputDialog.Show(Strings.StringTable.GetString654(), Strings.StringTable.GetString655(), Strings.StringTable.GetString4(), Strings.StringTable.GetString656(), Strings.StringTable.GetString4(), 100);
			// Rejects a cancelled dialog, input that trims to the GetString4 value and an exact
			// duplicate, leaving the list and button untouched.
			if (!(text == null || text.Trim().Equals(Strings.StringTable.GetString4()) || listBox.Items.Contains(text)))
			{
				listBox.Items.Add(text);
				button.Enabled = true;
				List<string> list = listBox.Items.Cast<string>().ToList<string>();
				list.Sort();
				listBox.Items.Clear();
				listBox.Items.AddRange(list.ToArray());
				// Sorting moves items, so the new entry's position is looked up again in the
				// sorted copy.
				for (int i = 0; i < listBox.Items.Count; i++)
				{
					listBox.SetSelected(i, i == list.IndexOf(text));
				}
			}
		}
		/// <summary>
		/// Renames the single selected item; none or several selected produces a message and no
		/// dialog.
		/// </summary>
		private void EditListItem(ListBox listBox, Button button)
		{
			List<int> list = new List<int>();
			for (int i = 0; i < listBox.Items.Count; i++)
			{
				bool selected = listBox.GetSelected(i);
				if (selected)
				{
					list.Add(i);
				}
			}
			if (list.Count == 0)
			{
				MessageBox.Show(Strings.StringTable.GetString657(), Strings.StringTable.GetString3());
			}
			else
			{
				if (list.Count > 1)
				{
					MessageBox.Show(Strings.StringTable.GetString658(), Strings.StringTable.GetString3());
				}
			}
			if (list.Count == 1)
			{
				// The dialog starts with listBox.Text, the text of the selected item.
				string text = InputDialog.Show(Strings.StringTable.GetString654(), Strings.StringTable.GetString659(), listBox.Text, Strings.StringTable.GetString660(), Strings.StringTable.GetString4(), 100);
				if (!(text == null || text.Trim().Equals(Strings.StringTable.GetString4())))
				{
					button.Enabled = true;
					// The item is replaced in place, then the list is re-sorted and only the first
					// entry equal to the new text is selected.
					listBox.Items[list[0]] = text;
					List<string> list2 = listBox.Items.Cast<string>().ToList<string>();
					list2.Sort();
					listBox.Items.Clear();
					listBox.Items.AddRange(list2.ToArray());
					for (int i = 0; i < listBox.Items.Count; i++)
					{
						listBox.SetSelected(i, i == list2.IndexOf(text));
					}
				}
			}
		}
		/// <summary>
		/// Removes every selected item after a Yes/No prompt that lists their texts.
		/// </summary>
		private void RemoveListItems(ListBox listBox, Button button)
		{
			List<int> list = new List<int>();
			List<string> list2 = new List<string>();
			for (int i = 0; i < listBox.Items.Count; i++)
			{
				bool selected = listBox.GetSelected(i);
				if (selected)
				{
					list.Add(i);
					list2.Add(listBox.Items[i].ToString());
				}
			}
			if (list.Count == 0)
			{
				MessageBox.Show(Strings.StringTable.GetString661(), Strings.StringTable.GetString3());
			}
			else
			{
				if (MessageBox.Show(Strings.StringTable.GetString662() + list_to_str(list2, Strings.StringTable.GetString36()) + Strings.StringTable.GetString36(), Strings.StringTable.GetString663(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					button.Enabled = true;
					List<string> list3 = listBox.Items.Cast<string>().ToList<string>();
					// Walking backwards keeps the remaining lower indexes valid while items are
					// removed.
					for (int i = list3.Count - 1; i >= 0; i--)
					{
						if (list.Contains(i))
						{
							list3.RemoveAt(i);
						}
					}
					list3.Sort();
					listBox.Items.Clear();
					if (list3.Count != 0)
					{
						listBox.Items.AddRange(list3.ToArray());
						// Selection stays near the first removed position, clamped to the last
						// item; removing indexes 3 and 4 from five items selects index 2.
						if (list[0] >= list3.Count)
						{
							list[0] = list3.Count - 1;
						}
						for (int i = 0; i < listBox.Items.Count; i++)
						{
							listBox.SetSelected(i, i == list[0]);
						}
					}
				}
			}
		}
		/// <summary>
		/// SelectAll and SelectNone set every item's selection on the given list.
		/// </summary>
		private void SelectAll(ListBox listBox)
		{
			for (int i = 0; i < listBox.Items.Count; i++)
			{
				listBox.SetSelected(i, true);
			}
		}
		private void SelectNone(ListBox listBox)
		{
			for (int i = 0; i < listBox.Items.Count; i++)
			{
				listBox.SetSelected(i, false);
			}
		}
		/// <summary>
		/// These handlers bind each button to its list; all editors share saveButton as the button
		/// to re-enable.
		/// </summary>
		private void SelectAllFirstClass(object sender, EventArgs e)
		{
			this.SelectAll(this.FirstClassList);
		}
		private void SelectAllSecondClass(object sender, EventArgs e)
		{
			this.SelectAll(this.SecondClassList);
		}
		private void SelectAllThirdClass(object sender, EventArgs e)
		{
			this.SelectAll(this.ThirdClassList);
		}
		private void SelectNoneFirstClass(object sender, EventArgs e)
		{
			this.SelectNone(this.FirstClassList);
		}
		private void SelectNoneSecondClass(object sender, EventArgs e)
		{
			this.SelectNone(this.SecondClassList);
		}
		private void SelectNoneThirdClass(object sender, EventArgs e)
		{
			this.SelectNone(this.ThirdClassList);
		}
		private void AddFirstClassItem(object sender, EventArgs e)
		{
			this.AddListItem(this.FirstClassList, this.saveButton);
		}
		private void AddSecondClassItem(object sender, EventArgs e)
		{
			this.AddListItem(this.SecondClassList, this.saveButton);
		}
		private void AddThirdClassItem(object sender, EventArgs e)
		{
			this.AddListItem(this.ThirdClassList, this.saveButton);
		}
		private void EditFirstClassItem(object sender, EventArgs e)
		{
			this.EditListItem(this.FirstClassList, this.saveButton);
		}
		private void EditSecondClassItem(object sender, EventArgs e)
		{
			this.EditListItem(this.SecondClassList, this.saveButton);
		}
		private void EditThirdClassItem(object sender, EventArgs e)
		{
			this.EditListItem(this.ThirdClassList, this.saveButton);
		}
		private void RemoveFirstClassItems(object sender, EventArgs e)
		{
			this.RemoveListItems(this.FirstClassList, this.saveButton);
		}
		private void RemoveSecondClassItems(object sender, EventArgs e)
		{
			this.RemoveListItems(this.SecondClassList, this.saveButton);
		}
		private void RemoveThirdClassItems(object sender, EventArgs e)
		{
			this.RemoveListItems(this.ThirdClassList, this.saveButton);
		}
		/// <summary>
		/// Writes all three lists and their selections.
		/// </summary>
		private void OnSaveListsClick(object sender, EventArgs e)
		{
			this.SaveClassLists();
		}
		private void OnAppendReportClick(object sender, EventArgs e)
		{
			this.ShowSpdaReport(false);
		}
		private void OnRebuildReportClick(object sender, EventArgs e)
		{
			this.ShowSpdaReport(true);
		}
		/// <summary>
		/// Shows the report; reset first cuts Form1.linhas back to its leading lines, otherwise the
		/// new section is appended after all of them.
		/// </summary>
		private void ShowSpdaReport(bool reset)
		{
			if (reset)
			{
				// idxRelat is reset to zero only on a rebuild.
				Form1.idxRelat = 0;
				int num = 0;
				while (num < Form1.linhas.Count && !Form1.linhas[num].StartsWith(Strings.StringTable.GetString664()))
				{
					num++;
				}
				// Stepping back from the first line that starts with the GetString664 text leaves
				// num on the line before it.
				if (num < Form1.linhas.Count && Form1.linhas[num].StartsWith(Strings.StringTable.GetString664()))
				{
					num--;
				}
				while (num >= 0 && Form1.linhas[num].Trim().Equals(Strings.StringTable.GetString4()))
				{
					num--;
				}
				if (num < 0 || num > 20)
				{
					num = 0;
				}
				List<string> list = new List<string>(Form1.linhas);
				Form1.linhas.Clear();
				for (int i = 0; i <= num; i++)
				{
					Form1.linhas.Add(list[i]);
				}
			}
			// Selections are saved before the report is built, so the files match what the report
			// shows.
			this.SaveClassSelections();
			List<string> list2 = this.BuildReportLines();
			Form1.linhasSPDA = list2;
			this.ReportText.Clear();
			// A copy is displayed, so Form1.linhas never takes in the new lines and repeated
			// appends do not stack up in it.
			List<string> list3 = new List<string>(Form1.linhas);
			if (list2 != null)
			{
				list3.AddRange(list2);
			}
			this.ReportText.Lines = list3.ToArray();
			// Puts the caret at the end and scrolls there so the newest section is visible.
			this.ReportText.SelectionStart = this.ReportText.Text.Length;
			this.ReportText.SelectionLength = 0;
			this.ReportText.ScrollToCaret();
			// Switches to the report tab once the text is in place.
			this.mainTabs.SelectedIndex = 7;
		}
	}
}
