/*
 * Runs a dialog-driven menu over saved parameter list files, then an editor for parameter names
 * and values, and writes the edited lines to an output file. PrintOutputMenu first loops over a
 * menu. In it the user can pick a saved list, save the current lines as a new list, copy
 * parameters to the clipboard, paste them into a list, or delete a list. Every action except
 * picking returns to the menu, and an out-of-range answer ends the method without writing the
 * output file. After a pick it reloads the lines through GetParameterLines, shows the editor until
 * it returns -1, and then writes the result. A last-used-list file links the rounds: the menu
 * reads it to preselect a list, and picking, saving, copying and pasting rewrite it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.UI;

namespace DALVAVAN
{
    internal partial class PEU //PEU = Parameter Export Utilities
    {
        #region "COLLECTION UTILITIES"
        /// <summary>
        /// Uses the grouped parameters only to pass them to GetParameterLines; the edited result
        /// goes to a file under OutputFolderPath, not back to the caller. ApplyList, FilePath and
        /// PriorListIndex are shared between the menu phase and the editing phase.
        /// </summary>
        public static void PrintOutputMenu(List<List<string>> GrupedParameters)
        {
            #region "Variable Declarations"
            // Filled from GetParameterLines by each menu action that needs the current lines; the
            // output phase reloads it before editing, so nothing built in the menu loop carries
            // over.
            Dictionary<string, List<string>> ApplyList = null;

            //If no prior output path, set to default output
            string FilePath = basicTextFunctions.CurrentLocalizedLanguage.EmptyText();
            // Index of the list last chosen in the copy or paste dialogs, passed back to
            // TextRequest so those dialogs reopen on the same list in later menu rounds.
            int PriorListIndex = 0;
            #endregion

            //Loop continuously until a terminal point has been reached.
            bool Continue = true;

            while (Continue)
            {
                // Cleared at the start of each round; only the save, copy, paste and delete
                // branches set it again, so picking a list ends the loop and moves on to the
                // output phase.
                Continue = false;

                #region "Option Variable Declarations"
                //Get the list of saved parameter lists
                List<string> ParameterLists = new List<string>();
                // Falls back to the default list directory when this lookup returns null.
                string OutputDirectory = PESharedSupportMethods.GetParameterListDirectory(true);
                if (OutputDirectory == null)
                    OutputDirectory = PESharedSupportMethods.GetDefaultParameterListDirectory(true);

                // Any error while listing the directory is swallowed, leaving the menu with only
                // the default list and the fixed options.
                try
                {
                    foreach (string fileDirectories in System.IO.Directory.GetFiles(OutputDirectory, basicTextFunctions.CurrentLocalizedLanguage.ParameterListSearchPattern()))
                    {
                        string fileName = System.IO.Path.GetFileName(fileDirectories);
                        // Names shorter than 14 characters are skipped; longer ones keep the
                        // middle part after dropping the first 9 and last 4 characters. For a
                        // 20-character file name, Substring(9, 7) keeps characters 9 through 15.
                        if (fileName.Length >= 14)
                            ParameterLists.Add(fileName.Substring(9, fileName.Length - 13));
                    }
                }
                catch { }

                if (ParameterLists == null)
                    ParameterLists = new List<string>();

                //Verify each of the parameter lists, and remove any that don't have a matching parameter list
                for (int i = ParameterLists.Count - 1; i >= 0; i--)
                {
                    // Each name is read back through ParameterListPathPrefix and
                    // ParameterListExtension, and a file that yields null or no lines is dropped
                    // from the menu. Walking the list from the end lets RemoveAt run without
                    // skipping the next entry.
                    List<string> GroupedParameters = PESharedSupportMethods.GetLinesFromFile(basicTextFunctions.CurrentLocalizedLanguage.ParameterListPathPrefix() + ParameterLists[i] + basicTextFunctions.CurrentLocalizedLanguage.ParameterListExtension());

                    if (GroupedParameters == null || GroupedParameters.Count == 0)
                    {
                        ParameterLists.RemoveAt(i);
                    }
                }

                //Find the previously set parameter list
                List<string> LastUsedList = PESharedSupportMethods.GetLinesFromFile(basicTextFunctions.CurrentLocalizedLanguage.LastUsedListPath());
                // Preselection stays on the default list unless the first line of the last-used
                // file matches a saved name, compared trimmed and case-insensitively; if several
                // names match, the last one wins.
                string PriorParameterList = basicTextFunctions.CurrentLocalizedLanguage.DefaultListName();

                if (LastUsedList != null && LastUsedList.Count > 0)
                {
                    foreach (string s in ParameterLists)
                    {
                        if (s.Trim().ToUpper() == LastUsedList[0].Trim().ToUpper())
                            PriorParameterList = s;
                    }
                }

                // Sorting after the lookup is harmless because the prior list is kept by name, not
                // by index.
                ParameterLists.Sort();
                // The default list always sits at index 0, which the branches below treat as no
                // named list: it leaves FilePath and CurrentList empty.
                ParameterLists.Insert(0, basicTextFunctions.CurrentLocalizedLanguage.DefaultListName());

                // c counts the selectable lists including the default one, so index c is save, c+1
                // copy, c+2 paste and c+3 delete. With two saved lists, c is 3 and menu answers 3
                // to 6 are the actions.
                int c = ParameterLists.Count;
                ParameterLists.Add(basicTextFunctions.CurrentLocalizedLanguage.SaveListOption());
                ParameterLists.Add(basicTextFunctions.CurrentLocalizedLanguage.CopyToClipboardOption());
                ParameterLists.Add(basicTextFunctions.CurrentLocalizedLanguage.PasteFromClipboardOption());
                // Delete is only offered when at least one saved list exists, since the default
                // entry plus the three fixed options already make four items.
                if (ParameterLists.Count > 4)
                    ParameterLists.Add(basicTextFunctions.CurrentLocalizedLanguage.DeleteListOption());

                int Result = 0;
                // Preselects the prior list, or index 0 when that name is not in the menu.
                if (ParameterLists.Contains(PriorParameterList))
                    Result = ParameterLists.IndexOf(PriorParameterList);

                Result = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.SelectListTitle(), ParameterLists, Result);
                #endregion

                // A negative answer, or one above the list size, leaves the method at once, so the
                // output file is not written.
                if (Result < 0 || Result > ParameterLists.Count) return;

                // Picking a list records it as last used. Any list other than the default also
                // keeps its name for the output file. No branch below runs, so the loop ends.
                if (Result < c)
                {
                    PriorParameterList = ParameterLists[Result];
                    PESharedSupportMethods.WriteListToFile(basicTextFunctions.CurrentLocalizedLanguage.LastUsedListPath(), new List<string>() { PriorParameterList });

                    if (Result > 0)
                        FilePath = PriorParameterList;
                }
                else if (Result == c)
                {
                    // Strips the action rows so the dialog offers only lists; index c is the first
                    // action row, so removing at c repeats until only lists remain.
                    while (c < ParameterLists.Count)
                        ParameterLists.RemoveAt(c);

                    // With only the default list there is nothing to choose, so index 0 is used
                    // directly without a dialog.
                    if (ParameterLists.Count > 1)
                        Result = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.SaveListSourceTitle(), ParameterLists, 0);
                    else
                        Result = 0;

                    if (Result >= 0 && Result < ParameterLists.Count)
                    {
                        string CurrentList = basicTextFunctions.CurrentLocalizedLanguage.EmptyText();

                        // Index 0, the default list, leaves CurrentList empty, and that empty text
                        // becomes both the last-used entry and the suggested name.
                        if (Result > 0 && Result < ParameterLists.Count)
                            CurrentList = ParameterLists[Result];

                        // Records the chosen source as last used before GetParameterLines builds
                        // the lines that will be saved.
                        PESharedSupportMethods.WriteListToFile(basicTextFunctions.CurrentLocalizedLanguage.LastUsedListPath(), new List<string>() { CurrentList });
                        ApplyList = GetParameterLines(GrupedParameters);


                        List<string> CopyToList = new List<string>();
                        for (int i = 0; i < ApplyList.Count; i++)
                        {
                            // Each saved line is the key, a ListSeparator, then all of its values
                            // joined with the same separator by ReverseConvertParameterSet.
                            CopyToList.Add(ApplyList.ElementAt(i).Key + basicTextFunctions.CurrentLocalizedLanguage.ListSeparator() + PESharedSupportMethods.ReverseConvertParameterSet(ApplyList.ElementAt(i).Value, basicTextFunctions.CurrentLocalizedLanguage.ListSeparator()));
                        }

                        //Save the current list
                        string NewName = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.SaveListTitle(), null, basicTextFunctions.CurrentLocalizedLanguage.SaveListNameLabel(), CurrentList, 30);
                        // A null or blank answer skips saving; otherwise the name is trimmed and
                        // passed through EnforceAllowedParameterInput before the file path is
                        // built.
                        if (NewName != null && NewName.Trim() != basicTextFunctions.CurrentLocalizedLanguage.EmptyText())
                        {
                            NewName = PESharedSupportMethods.EnforceAllowedParameterInput(NewName.Trim());
                            // An existing file with the same name is never overwritten; the user
                            // gets a warning and the menu reopens.
                            if (System.IO.File.Exists(OutputDirectory + basicTextFunctions.CurrentLocalizedLanguage.ParameterListFilePrefix() + NewName + basicTextFunctions.CurrentLocalizedLanguage.ParameterListExtension()))
                            {
                                TaskDialog.Show(basicTextFunctions.CurrentLocalizedLanguage.WarningTitle(), basicTextFunctions.CurrentLocalizedLanguage.ListExistsMessage() + NewName);
                            }
                            else
                            {
                                PESharedSupportMethods.WriteListToFile(OutputDirectory + basicTextFunctions.CurrentLocalizedLanguage.ParameterListFilePrefix() + NewName + basicTextFunctions.CurrentLocalizedLanguage.ParameterListExtension(), CopyToList);
                                // A newly saved list becomes the last-used one, so the next menu
                                // round preselects it.
                                PESharedSupportMethods.WriteListToFile(basicTextFunctions.CurrentLocalizedLanguage.LastUsedListPath(), new List<string>() { NewName });
                            }
                        }
                    }

                    // Returns to the menu whether or not anything was saved.
                    Continue = true;
                }
                else if (Result == c + 1)
                {
                    while (c < ParameterLists.Count)
                        ParameterLists.RemoveAt(c);

                    if (ParameterLists.Count > 1)
                        Result = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.CopyListTitle(), basicTextFunctions.CurrentLocalizedLanguage.CopyListInstruction(), ParameterLists, 0, PriorListIndex);
                    else
                        Result = 0;

                    if (Result >= 0 && Result < ParameterLists.Count)
                    {
                        PriorListIndex = Result; //Remember the prior list, in order to set it as current location

                        string CurrentList = basicTextFunctions.CurrentLocalizedLanguage.EmptyText();

                        if (Result > 0 && Result < ParameterLists.Count)
                            CurrentList = ParameterLists[Result];

                        PESharedSupportMethods.WriteListToFile(basicTextFunctions.CurrentLocalizedLanguage.LastUsedListPath(), new List<string>() { CurrentList });
                        ApplyList = GetParameterLines(GrupedParameters);


                        // The clipboard text starts with a header naming the source list. It then
                        // has one line per entry whose key starts with ClipboardParameterPrefix
                        // and that has at least one value, and only the first value is copied.
                        string ClipboardInfo = basicTextFunctions.CurrentLocalizedLanguage.ClipboardHeaderStart() + ParameterLists[Result] + basicTextFunctions.CurrentLocalizedLanguage.ClipboardHeaderEnd();
                        for (int i = 0; i < ApplyList.Count; i++)
                        {
                            if (ApplyList.ElementAt(i).Value != null && ApplyList.ElementAt(i).Value.Count > 0)
                                if (ApplyList.ElementAt(i).Key.StartsWith(basicTextFunctions.CurrentLocalizedLanguage.ClipboardParameterPrefix()))
                                    ClipboardInfo += ApplyList.ElementAt(i).Key + basicTextFunctions.CurrentLocalizedLanguage.ValueSeparator() + ApplyList.ElementAt(i).Value[0] + basicTextFunctions.CurrentLocalizedLanguage.NewLine();
                        }

                        System.Windows.Clipboard.SetText(ClipboardInfo);
                        TaskDialog.Show(basicTextFunctions.CurrentLocalizedLanguage.InformationTitle(), basicTextFunctions.CurrentLocalizedLanguage.CopiedMessageStart() + ParameterLists[Result] + basicTextFunctions.CurrentLocalizedLanguage.CopiedMessageEnd());
                    }

                    Continue = true;
                }
                else if (Result == c + 2)
                {
                    // Reads whatever text is on the clipboard, so pasted data need not come from
                    // the copy action as long as its lines have the key, ValueSeparator, value
                    // shape.
                    string ClipboardText = System.Windows.Clipboard.GetText();
                    Dictionary<string, List<string>> ClipboardDictionary = new Dictionary<string, List<string>>();

                    if (ClipboardText != null && ClipboardText.Length > 0)
                    {
                        //Separate lines
                        List<string> ClipboardLines = PESharedSupportMethods.ReverseConvertParameterSet(ClipboardText, basicTextFunctions.CurrentLocalizedLanguage.NewLine());

                        //Evaluate each line for a single parameter set for that group
                        foreach (string ParsedProfile in ClipboardLines)
                        {
                            string ChangedProfile = ParsedProfile;
                            // Drops one TrailingLineCharacter from the end of a line before it is
                            // split.
                            if (ChangedProfile.EndsWith(basicTextFunctions.CurrentLocalizedLanguage.TrailingLineCharacter()))
                                ChangedProfile = ChangedProfile.Substring(0, ChangedProfile.Length - 1);

                            List<string> Profile = PESharedSupportMethods.ReverseConvertParameterSet(ChangedProfile, basicTextFunctions.CurrentLocalizedLanguage.ValueSeparator());

                            // Keeps only lines that split into at least two parts whose first part
                            // starts with ClipboardParameterPrefix. The first occurrence of a key
                            // wins, and only the second part is stored as its value.
                            if (Profile.Count > 1 &&
                                Profile[0].StartsWith(basicTextFunctions.CurrentLocalizedLanguage.ClipboardParameterPrefix()) &&
                                !ClipboardDictionary.ContainsKey(Profile[0]))
                            {
                                ClipboardDictionary.Add(Profile[0], new List<string>() { Profile[1] });
                            }
                        }
                    }

                    // At least two parsed entries are needed to go on; zero or one entry shows the
                    // nothing-to-paste message instead, and the menu reopens.
                    if (ClipboardDictionary.Count > 1)
                    {
                        while (c < ParameterLists.Count)
                            ParameterLists.RemoveAt(c);

                        if (ParameterLists.Count > 1)
                            Result = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.PasteListTitle(), basicTextFunctions.CurrentLocalizedLanguage.PasteListInstruction(), ParameterLists, 0, PriorListIndex);
                        else
                            Result = 0;

                        if (Result >= 0 && Result < ParameterLists.Count)
                        {
                            PriorListIndex = Result; //Remember the prior list, in order to set it as current location

                            string CurrentList = basicTextFunctions.CurrentLocalizedLanguage.EmptyText();

                            if (Result > 0 && Result < ParameterLists.Count)
                                CurrentList = ParameterLists[Result];

                            PESharedSupportMethods.WriteListToFile(basicTextFunctions.CurrentLocalizedLanguage.LastUsedListPath(), new List<string>() { CurrentList });

                            // An answer of 2 from this two-option dialog starts from an empty
                            // dictionary, so the target list ends up holding only the pasted
                            // entries. Any other answer starts from the current lines, and pasted
                            // entries override matching keys.
                            if (PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.PasteListTitle(), basicTextFunctions.CurrentLocalizedLanguage.PasteListTitle(), null, basicTextFunctions.CurrentLocalizedLanguage.PasteFirstOption(), basicTextFunctions.CurrentLocalizedLanguage.PasteSecondOption(), null, null) == 2)
                                ApplyList = new Dictionary<string, List<string>>();
                            else
                                ApplyList = GetParameterLines(GrupedParameters);


                            //Apply the clipboard list to the list, overriding previous values
                            for (int i = 0; i < ClipboardDictionary.Count; i++)
                            {
                                // Keys already present get a copy of the pasted value list and new
                                // keys get the parsed list itself. Entries with a null or empty
                                // value list are skipped, though the parsing above never creates
                                // them.
                                if (ClipboardDictionary.ElementAt(i).Value != null)
                                    if (ClipboardDictionary.ElementAt(i).Value.Count != 0)
                                        if (ApplyList.ContainsKey(ClipboardDictionary.ElementAt(i).Key))
                                            ApplyList[ClipboardDictionary.ElementAt(i).Key] = new List<string>(ClipboardDictionary.ElementAt(i).Value);
                                        else
                                            ApplyList.Add(ClipboardDictionary.ElementAt(i).Key, ClipboardDictionary.ElementAt(i).Value);
                            }


                            // Index 0 writes to DefaultListPath; any other index writes back over
                            // the chosen list's own file, built from ParameterListPathPrefix and
                            // ParameterListExtension.
                            string NewName = basicTextFunctions.CurrentLocalizedLanguage.DefaultListPath();
                            if (Result > 0) NewName = basicTextFunctions.CurrentLocalizedLanguage.ParameterListPathPrefix() + ParameterLists[Result] + basicTextFunctions.CurrentLocalizedLanguage.ParameterListExtension();


                            List<string> WriteValues = new List<string>();
                            for (int i = 0; i < ApplyList.Count; i++)
                            {
                                // Entries with no values are left out of the written file.
                                if (ApplyList.ElementAt(i).Value != null && ApplyList.ElementAt(i).Value.Count > 0)
                                    WriteValues.Add(ApplyList.ElementAt(i).Key + basicTextFunctions.CurrentLocalizedLanguage.ListSeparator() + PESharedSupportMethods.ReverseConvertParameterSet(ApplyList.ElementAt(i).Value, basicTextFunctions.CurrentLocalizedLanguage.ListSeparator()));
                            }

                            PESharedSupportMethods.WriteListToFile(NewName, WriteValues);
                            TaskDialog.Show(basicTextFunctions.CurrentLocalizedLanguage.InformationTitle(), basicTextFunctions.CurrentLocalizedLanguage.PastedMessage() + ParameterLists[Result]);
                        }
                    }
                    else
                        TaskDialog.Show(basicTextFunctions.CurrentLocalizedLanguage.InformationTitle(), basicTextFunctions.CurrentLocalizedLanguage.NothingToPasteMessage());

                    Continue = true;
                }
                else if (Result == c + 3)
                {
                    while (c < ParameterLists.Count)
                        ParameterLists.RemoveAt(c);

                    // After the action rows are removed, the default list at index 0 is removed
                    // too. It can never be deleted, and the dialog's answer indexes the saved
                    // names directly.
                    ParameterLists.RemoveAt(0);

                    Result = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.DeleteListTitle(), basicTextFunctions.CurrentLocalizedLanguage.DeleteListInstruction(), ParameterLists, 0, 0);
                    // Deletes only if the matching file still exists; a failure to delete is
                    // ignored, and the menu reopens either way.
                    if (Result >= 0 && Result < ParameterLists.Count && System.IO.File.Exists(OutputDirectory + basicTextFunctions.CurrentLocalizedLanguage.ParameterListFilePrefix() + ParameterLists[Result] + basicTextFunctions.CurrentLocalizedLanguage.ParameterListExtension()))
                    {
                        try
                        {
                            System.IO.File.Delete(OutputDirectory + basicTextFunctions.CurrentLocalizedLanguage.ParameterListFilePrefix() + ParameterLists[Result] + basicTextFunctions.CurrentLocalizedLanguage.ParameterListExtension());
                        }
                        catch { }
                    }

                    Continue = true;
                }
            }


            #region "Output"
            // Empty FilePath means the default list was picked and maps to DefaultOutputFileName;
            // otherwise the list name is wrapped in ParameterListFilePrefix and
            // ParameterListExtension.
            if (FilePath == basicTextFunctions.CurrentLocalizedLanguage.EmptyText())
                FilePath = basicTextFunctions.CurrentLocalizedLanguage.DefaultOutputFileName();
            else
                FilePath = basicTextFunctions.CurrentLocalizedLanguage.ParameterListFilePrefix() + FilePath + basicTextFunctions.CurrentLocalizedLanguage.ParameterListExtension();

            // The last entry returned here is not a parameter: it holds the keys to show, in
            // order, so it is copied out and then removed. GetParameterLines must return at least
            // one entry, or ElementAt throws.
            ApplyList = GetParameterLines(GrupedParameters);
            List<string> SelectedParameterGroups = new List<string>(ApplyList.ElementAt(ApplyList.Count - 1).Value);
            // Maps each padded display row back to its parameter key; Add throws on a duplicate
            // key, so every row text must be unique.
            Dictionary<string, string> GroupSelectionNames = new Dictionary<string, string>();

            List<string> Display2 = new List<string>();
            ApplyList.Remove(ApplyList.ElementAt(ApplyList.Count - 1).Key);

            // Name column width, at least 25 and widened to the longest trimmed name among the
            // keys shown.
            int Length = 25;
            int Length2 = 0;

            foreach (string s in SelectedParameterGroups)
            {
                if (ApplyList.ContainsKey(s))
                    Length = Math.Max(Length, GetParameterName(s).Trim().Length);
            }

            // Rows follow the order of SelectedParameterGroups and skip keys that are not in
            // ApplyList.
            foreach (string s in SelectedParameterGroups)
            {
                if (ApplyList.ContainsKey(s))
                {
                    string Value = GetParameterName(s).Trim();

                    string Other = basicTextFunctions.CurrentLocalizedLanguage.EmptyText();
                    if (ApplyList[s].Count > 0)
                        Other = ApplyList[s][0].Trim();

                    // The first loop pads by string length. The second keeps padding while
                    // CharacterLength still reports less than the width.
                    while (Value.Length < Length)
                        Value = Value + basicTextFunctions.CurrentLocalizedLanguage.PaddingText();

                    while (PESharedSupportMethods.CharacterLength(Value) < Length)
                        Value = Value + basicTextFunctions.CurrentLocalizedLanguage.PaddingText();

                    // The first value is appended after ValueSeparator only when it is not blank,
                    // so a parameter without a value shows only its padded name.
                    if (Other.Trim().Length > 0)
                        Value = Value + basicTextFunctions.CurrentLocalizedLanguage.ValueSeparator() + Other;

                    Length2 = Math.Max(Length2, Value.Length);

                    Display2.Add(Value);
                    GroupSelectionNames.Add(Value, s);
                }
            }

            // Caps the widest row, passed to TextRequest as the dialog width, at 250.
            Length2 = Math.Min(Length2, 250);

            // The two action rows always come last, so with n parameter rows their indices are n
            // and n+1; AddNew and RemoveSelected compare against GroupSelectionNames.Count for
            // this reason.
            Display2.Add(basicTextFunctions.CurrentLocalizedLanguage.AddParameterOption());
            Display2.Add(basicTextFunctions.CurrentLocalizedLanguage.RemoveParametersOption());

            // Starts at -2; the editor loop runs until TextRequest returns -1.
            int DisplayResult = -2;
            
            while (DisplayResult != -1)
            {
                // After an add or remove action the selection is reset to -2, so the next dialog
                // does not open on an action row. With 4 parameter rows, results 4 and 5 are
                // reset.
                if (DisplayResult == GroupSelectionNames.Count || DisplayResult == GroupSelectionNames.Count + 1)
                    DisplayResult = -2;

                DisplayResult = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.EditParametersTitle(), Display2, DisplayResult, Length2, true);

                bool AddNew = DisplayResult == GroupSelectionNames.Count;
                bool RemoveSelected = DisplayResult == GroupSelectionNames.Count + 1;

                // Results other than -1 that are neither a parameter row nor an action row simply
                // reopen the dialog.
                if (AddNew || RemoveSelected ||  (DisplayResult >= 0 && DisplayResult < GroupSelectionNames.Count))
                {
                    string ParameterGroupMain = basicTextFunctions.CurrentLocalizedLanguage.EmptyText();

                    bool DataUpdated = false;


                    if (RemoveSelected)
                    {
                        // The removal dialog lists only the parameter rows; the two action rows
                        // are cut off the copy.
                        List<string> RemoveList = new List<string>(Display2);
                        RemoveList.RemoveAt(RemoveList.Count - 1);
                        RemoveList.RemoveAt(RemoveList.Count - 1);

                        RemoveList = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.RemoveParametersTitle(), basicTextFunctions.CurrentLocalizedLanguage.RemoveParametersInstruction(), RemoveList, true, false, true);

                        if (RemoveList != null)
                        {
                            foreach (string rl in RemoveList)
                            {
                                // Each returned entry carries a leading integer, read by
                                // GetPrefixInteger and used as an index into Display2. That row is
                                // then mapped through GroupSelectionNames to the key to remove;
                                // indices outside Display2 are ignored.
                                int xAt = PESharedSupportMethods.GetPrefixInteger(rl);

                                if (xAt >= 0 && xAt < Display2.Count)
                                {
                                    if (GroupSelectionNames.ContainsKey(Display2[xAt]))
                                    {
                                        if (ApplyList.ContainsKey(GroupSelectionNames[Display2[xAt]]))
                                        {
                                            if (ApplyList.Remove(GroupSelectionNames[Display2[xAt]]))
                                                DataUpdated = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // For Add, ParameterGroupMain stays empty; otherwise the clicked row is
                        // mapped back to its key.
                        if (!AddNew)
                            ParameterGroupMain = GroupSelectionNames[Display2[DisplayResult]];

                        List<string> GroupedList = null;

                        if (!AddNew && ApplyList.ContainsKey(ParameterGroupMain))
                            GroupedList = new List<string>(ApplyList[ParameterGroupMain]);
                        else
                            GroupedList = new List<string>();

                        // GroupedList is laid out as key, first value, further values, which fills
                        // the two fields of the edit dialog; for Add it starts as a single empty
                        // entry and is padded below.
                        GroupedList.Insert(0, ParameterGroupMain);
                        string Prepend = GetParameterName(ParameterGroupMain);

                        // A name that begins with a space gets ParameterNamePrefix in front as the
                        // first field's label; anything else, including Add's empty name, uses
                        // ParameterNameLabel.
                        if (Prepend.Length > 0 && Prepend[0] == ' ')
                        {
                            Prepend = basicTextFunctions.CurrentLocalizedLanguage.ParameterNamePrefix() + Prepend;
                        }
                        else
                        {
                            Prepend = basicTextFunctions.CurrentLocalizedLanguage.ParameterNameLabel();
                        }


                        // Makes sure the dialog has initial text for both fields.
                        while (GroupedList.Count < 2)
                        {
                            GroupedList.Add(basicTextFunctions.CurrentLocalizedLanguage.EmptyText());
                        }


                        // The name field width is the key's CharacterLength clamped to 10..150: a
                        // 4-character key gives 10, a 60-character key 60, a 200-character key
                        // 150. The value field is 150 wide.
                        List<string> GrpEdit = PESharedSupportMethods.TextRequest(basicTextFunctions.CurrentLocalizedLanguage.EditParametersTitle(), new List<string>() { Prepend, basicTextFunctions.CurrentLocalizedLanguage.ParameterValueLabel() }, GroupedList, new List<int>() { Math.Max(10, Math.Min(150, PESharedSupportMethods.CharacterLength(ParameterGroupMain))), 150 }, new List<string>() { basicTextFunctions.CurrentLocalizedLanguage.EmptyText(), basicTextFunctions.CurrentLocalizedLanguage.EmptyText() }, new List<List<string>>() { null, null });

                        if (GrpEdit != null)
                        {
                            // Nothing changes unless the dialog returns both a non-blank name and
                            // a non-blank value.
                            if (GrpEdit.Count > 1 && GrpEdit[0].Trim().Length > 0 && GrpEdit[1].Trim().Length > 0)
                            {
                                // Add starts with an empty name and a blank name is rejected
                                // above, so Add always takes this path, which inserts the new key.
                                if (!GrpEdit[0].Equals(ParameterGroupMain)) //Update parameter name
                                {
                                    // A rename onto an existing key is refused with an error and
                                    // leaves ApplyList unchanged. Otherwise the old key is dropped
                                    // when editing, and the new key gets the dialog fields that
                                    // remain once the name at index 0 is removed.
                                    if (!ApplyList.ContainsKey(GrpEdit[0]))
                                    {
                                        if (!AddNew)
                                            ApplyList.Remove(ParameterGroupMain);

                                        ParameterGroupMain = GrpEdit[0];
                                        GrpEdit.RemoveAt(0);

                                        ApplyList.Add(ParameterGroupMain, new List<string>(GrpEdit));
                                        DataUpdated = true;
                                    }
                                    else
                                    {
                                        TaskDialog.Show(basicTextFunctions.CurrentLocalizedLanguage.ErrorTitle(), basicTextFunctions.CurrentLocalizedLanguage.ParameterExistsMessage() + GrpEdit[0]);
                                    }
                                }
                                else
                                { //Update parameter selection value
                                    // Same name: only the first value is replaced, or added when
                                    // the list is empty, and any further values are kept.
                                    if (ApplyList[ParameterGroupMain].Count > 0)
                                        ApplyList[ParameterGroupMain][0] = GrpEdit[1];
                                    else
                                        ApplyList[ParameterGroupMain].Add(GrpEdit[1]);
                                    DataUpdated = true;
                                }
                            }
                        }
                    }

                    if (DataUpdated)
                    {
                        // Rebuilds the rows from every key now in ApplyList rather than from
                        // SelectedParameterGroups, so added keys appear, and the widths are
                        // recomputed.
                        GroupSelectionNames = new Dictionary<string, string>();
                        Display2 = new List<string>();

                        Length = 25;
                        Length2 = 0;
                        for (int i = 0; i < ApplyList.Count; i++)
                        {
                            Length = Math.Max(Length, GetParameterName(ApplyList.ElementAt(i).Key).Trim().Length);
                        }

                        for (int i = 0; i < ApplyList.Count; i++)
                        {
                            string Value = GetParameterName(ApplyList.ElementAt(i).Key).Trim();
                            string Other = basicTextFunctions.CurrentLocalizedLanguage.EmptyText();

                            if (ApplyList.ElementAt(i).Value.Count > 0)
                                Other = ApplyList.ElementAt(i).Value[0].Trim();

                            while (Value.Length < Length)
                                Value = Value + basicTextFunctions.CurrentLocalizedLanguage.PaddingText();

                            while (PESharedSupportMethods.CharacterLength(Value) < Length)
                                Value = Value + basicTextFunctions.CurrentLocalizedLanguage.PaddingText();


                            if (Other.Trim().Length > 0)
                                Value = Value + basicTextFunctions.CurrentLocalizedLanguage.ValueSeparator() + Other;


                            Length2 = Math.Max(Length2, Value.Length);

                            Display2.Add(Value);
                            GroupSelectionNames.Add(Value, ApplyList.ElementAt(i).Key);
                        }

                        // Sorting reorders rows by their text; GroupSelectionNames is keyed by
                        // that text, so looking up a row's key still works after the sort.
                        Display2.Sort();

                        // Points the selection at the row of the edited or added key so the next
                        // dialog opens on it; after a removal ParameterGroupMain is empty and no
                        // row matches.
                        for (int i = 0; i < GroupSelectionNames.Count; i++)
                            if (ParameterGroupMain.Equals(GroupSelectionNames.ElementAt(i).Value))
                                if (Display2.Contains(GroupSelectionNames.ElementAt(i).Key))
                                    DisplayResult = Display2.IndexOf(GroupSelectionNames.ElementAt(i).Key);


                        Length2 = Math.Min(Length2, 250);

                        // Appended after sorting so the action rows stay at indices Count and
                        // Count+1.
                        Display2.Add(basicTextFunctions.CurrentLocalizedLanguage.AddParameterOption());
                        Display2.Add(basicTextFunctions.CurrentLocalizedLanguage.RemoveParametersOption());
                    }
                }
            }

            // Writes every entry as its key followed by its values, joined by
            // ReverseConvertParameterSet with a null separator, in dictionary order. This runs
            // whenever the editor loop ends, even when nothing was changed.
            List<string> WriteList = new List<string>();
            for (int i = 0; i < ApplyList.Count; i++)
            {
                List<string> WriteLines = new List<string>(ApplyList.ElementAt(i).Value);
                WriteLines.Insert(0, ApplyList.ElementAt(i).Key);
                WriteList.Add(PESharedSupportMethods.ReverseConvertParameterSet(WriteLines, null));
            }            

            // The path is OutputFolderPath plus the name chosen in the menu phase, either
            // DefaultOutputFileName or the prefixed list name.
            PESharedSupportMethods.WriteListToFile(basicTextFunctions.CurrentLocalizedLanguage.OutputFolderPath() + FilePath, WriteList);
            #endregion
        }
        /// <summary>
        /// When DefaultListMode is true, runs the interactive menu and editor first, so their file
        /// writes finish before the lines are returned; either way the result comes from the
        /// single-argument overload.
        /// </summary>
        public static Dictionary<string, List<string>> GetParameterLines(bool DefaultListMode, List<List<string>> GrupedParameters)
        {
            if(DefaultListMode)
            {
                PEU.PrintOutputMenu(GrupedParameters);
            }

            return GetParameterLines(GrupedParameters);
        }
        #endregion
    }
}
