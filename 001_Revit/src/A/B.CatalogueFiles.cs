/*
 * Lets the user pick, save and delete named drawing-record CSV files, then edit the entries of the
 * chosen record through pull-down and input dialogs, and writes the result back to CSV. bfn runs
 * two loops. The first chooses or manages the record file by name and re-lists the files after
 * each save-as or delete. The second shows one label per entry plus two action items and applies
 * add, edit and delete choices to an in-memory dictionary until the pull-down returns -1. The
 * list-taking A builds a dictionary in the shape bfn gets from ReadDrawData, whose last entry
 * holds the sorted key list, and the string-taking A turns one delimited value into a display
 * label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using asa;
using ChartElement = asa.auj;

namespace A
{
    /// <summary>
    /// 依照繪圖紀錄檔，製作日照繪圖表
    /// </summary>
    partial class B
    {
        /// <summary>
        /// 取得資料檔名稱，讀取檔案內容，製作日照繪圖表
        /// </summary>
        public static void bfn()
        {
            // Filled twice, each time from ReadDrawData: once for a save-as snapshot inside the
            // file loop, and again for editing after a file is chosen.
            Dictionary<string, List<string>> dicDrawData = null;
            // Keeps the ChartElement.F() value unless a listed file other than entry 0 is picked;
            // that value later selects the default path ChartElement.aim() instead of a named one.
            string strFileName = ChartElement.F();

            //---------------------------------------------
            // 如在對話框中案下切換檔案，則離開此方法，重新執行
            bool boolRepeat = true;
            // Each pass rebuilds the file list from disk, so a save-as or delete made in one pass
            // shows in the next. Choosing an entry ends the loop, and cancelling leaves bfn.
            while (boolRepeat)
            {
                boolRepeat = false;

                //---------------------------------------------
                // 取得歷史資料檔清單
                List<string> listDrawFile1 = new List<string>();
                // The assembly directory is the fallback when the system directory lookup returns
                // null.
                string drawingDir1 = MainDefine.GetSystemDirectoryPath(true);
                if (drawingDir1 == null)
                {
                    // 如不存在，再取得目前運作中的目錄路徑
                    drawingDir1 = MainDefine.GetDirectoryPathByAssembly(true);
                }
                // Any failure while listing, such as a missing directory, is swallowed and leaves
                // the list empty rather than stopping the dialog.
                try
                {
                    foreach (string strTmpPath in Directory.GetFiles(drawingDir1, ChartElement.aIL()))
                    {
                        string strTmpName = Path.GetFileName(strTmpPath);
                        if (strTmpName.Length >= 14)
                        {
                            // Keeps the middle of the file name by dropping the first 9 characters
                            // and the last 4. A 20-character name yields the 7 characters starting
                            // at index 9; names under 14 characters are skipped, so at least one
                            // character remains.
                            listDrawFile1.Add(strTmpName.Substring(9, strTmpName.Length - 13));
                        }
                    }
                }
                catch { }
                if (listDrawFile1 == null)
                {
                    listDrawFile1 = new List<string>();
                }

                // Walks backwards so RemoveAt does not shift entries still to be checked. A file
                // whose CSV reads as null or has no lines is dropped from the choices.
                for (int i = listDrawFile1.Count - 1; i >= 0; i--)
                {
                    if (MainDefine.ReadCsv($"{ChartElement.aIl()}{listDrawFile1[i]}{ChartElement.YJ()}") == null || MainDefine.ReadCsv($"{ChartElement.aIl()}{listDrawFile1[i]}{ChartElement.YJ()}").Count == 0)
                    {
                        listDrawFile1.RemoveAt(i);
                    }
                }

                //---------------------------------------------
                // 讀取目前選取檔名
                List<string> listNameRecord1 = MainDefine.ReadCsv(ChartElement.aIM());

                // 目前選取檔名
                string nowDrawFileName = ChartElement.aiH();

                // The first line of the name record is the last chosen name. It is matched
                // case-insensitively after trimming, and the listed spelling is kept so IndexOf
                // can find it below. With no match, the default entry ChartElement.aiH() stays
                // selected.
                if (listNameRecord1 != null && listNameRecord1.Count > 0)
                {
                    foreach (string tmpName in listDrawFile1)
                    {
                        if (tmpName.Trim().ToUpper() == listNameRecord1[0].Trim().ToUpper())
                        {
                            nowDrawFileName = tmpName;
                        }
                    }
                }

                // Sorting before the insert keeps the default entry at index 0 and the sorted
                // files from index 1; otherStartIndex marks where the action items begin.
                listDrawFile1.Sort();
                listDrawFile1.Insert(0, ChartElement.aiH());
                int otherStartIndex = listDrawFile1.Count;

                //---------------------------------------------
                listDrawFile1.Add(ChartElement.aih());
                // Count is 2 here only when no files were found, so the delete item is offered
                // only when at least one saved file exists. With three files the list is: default,
                // three names, save item, delete item; otherStartIndex is 4.
                if (listDrawFile1.Count > 2)
                {
                    listDrawFile1.Add(ChartElement.aiI());
                }

                int result = 0;

                // Preselects the remembered name, or index 0 when it is no longer listed.
                if (listDrawFile1.Contains(nowDrawFileName))
                {
                    result = listDrawFile1.IndexOf(nowDrawFileName);
                }

                //---------------------------------------------
                result = MainDefine.GetPullDown(ChartElement.aii(), listDrawFile1, result);

                //---------------------------------------------
                if (result < 0 || result > listDrawFile1.Count)
                {
                    // A cancelled pull-down leaves without reading or saving any drawing data.
                    return;
                }
                else if (result < otherStartIndex)
                {
                    // 改變檔名，已輸入字串優先顯示，存檔檔名，離開讀取下一筆
                    nowDrawFileName = listDrawFile1[result];

                    // Remembers the choice even for the default entry, so the next run preselects
                    // it.
                    MainDefine.SaveCsv(ChartElement.aIM(), new List<string>() { nowDrawFileName });

                    // Index 0 is the default entry, which leaves strFileName at its initial value
                    // and so selects the default path.
                    if (result > 0)
                    {
                        strFileName = nowDrawFileName;
                    }
                }
                else if (result == otherStartIndex)
                {
                    // 清除可能 新增 動作
                    while (otherStartIndex < listDrawFile1.Count)
                    {
                        // Strips the action items so the second pull-down lists only the default
                        // entry and the file names.
                        listDrawFile1.RemoveAt(otherStartIndex);
                    }

                    // 選取檔名
                    int reIndex = 0;
                    // With only the default entry left there is nothing to choose from, so index 0
                    // is used without asking.
                    if (listDrawFile1.Count > 1)
                    {
                        reIndex = MainDefine.GetPullDown(ChartElement.aiJ(), listDrawFile1, 0);
                    }
                    else
                    {
                        reIndex = 0;
                    }

                    // A negative index from the second pull-down skips saving, but the outer loop
                    // still shows the file list again.
                    if (reIndex >= 0)
                    {
                        // 存檔檔名
                        if (reIndex == 0 || reIndex < listDrawFile1.Count)
                        {
                            // Starts from ChartElement.F() and takes the listed entry when the
                            // index is in range; the chosen name becomes the default text of the
                            // name prompt below.
                            nowDrawFileName = ChartElement.F();
                            if (reIndex < listDrawFile1.Count)
                            {
                                nowDrawFileName = listDrawFile1[reIndex];
                            }

                            // Records the choice before the current drawing data is read and
                            // before a new name is asked for.
                            MainDefine.SaveCsv(ChartElement.aIM(), new List<string>() { nowDrawFileName });

                            //---------------------------------------------
                            // 讀取目前繪圖表
                            dicDrawData = ReadDrawData();

                            //---------------------------------------------
                            // 建立比對資料
                            List<string> listCheckData = new List<string>();

                            // Each snapshot line is the key, the ChartElement.ap() separator, then
                            // the values joined by MainDefine.SplitString with that same
                            // separator.
                            for (int i = 0; i < dicDrawData.Count; i++)
                            {
                                // 查詢資料
                                string insertValue = dicDrawData.ElementAt(i).Key + 
                                                    ChartElement.ap() + 
                                                    MainDefine.SplitString(dicDrawData.ElementAt(i).Value, 
                                                    ChartElement.ap());

                                listCheckData.Add($"{insertValue}");
                            }

                            //---------------------------------------------
                            string name = MainDefine.GetUserInputString(ChartElement.aij(), null,
                            ChartElement.aiK(), nowDrawFileName, 30);

                            //---------------------------------------------
                            // CSV 檔置換非法副檔名
                            if (name != null && name.Trim() != ChartElement.F())
                            {
                                // Only a non-blank name is used; it is trimmed and passed through
                                // MainDefine.ReplaceFileNameString before it becomes part of a
                                // path.
                                name = MainDefine.ReplaceFileNameString(name.Trim());

                                //---------------------------------------------
                                // 已存在的檔名，取消存擋
                                if (File.Exists($"{drawingDir1}{ChartElement.aIN()}{name}{ChartElement.YJ()}"))
                                {
                                    // An existing file is not overwritten: the user is shown the
                                    // name in a dialog, nothing is saved, and the outer loop shows
                                    // the list again.
                                    TaskDialog.Show(ChartElement.iz(), 
                                    ChartElement.aik() + name);
                                }
                                else
                                {
                                    // 不重複的檔名，則存檔案檔名
                                    MainDefine.SaveCsv(
                                        $"{drawingDir1}{ChartElement.aIN()}{name}{ChartElement.YJ()}", 
                                        listCheckData);
                                    // After a save, the new name becomes the remembered choice, so
                                    // the next pass preselects it.
                                    MainDefine.SaveCsv(ChartElement.aIM(), new List<string>() { 
                                        name });
                                }
                            }
                        }
                    }
                    // Save-as returns to the file list whether it saved, was cancelled or hit an
                    // existing name.
                    boolRepeat = true;
                }
                else if (result == otherStartIndex + 1)
                {
                    // 清除可能 新增 動作
                    while (otherStartIndex < listDrawFile1.Count)
                    {
                        // Same stripping as in the save-as branch.
                        listDrawFile1.RemoveAt(otherStartIndex);
                    }

                    // 刪除選取檔名
                    listDrawFile1.RemoveAt(0);

                    // 存檔檔名
                    result = MainDefine.GetPullDown(ChartElement.aiL(), listDrawFile1, 0);

                    // Removing index 0 (the default entry) leaves only real files, so the default
                    // record cannot be chosen for deletion. A negative result deletes nothing.
                    if (result >= 0)
                    {
                        // The file must still exist in the directory. A failed delete is reported
                        // in a dialog instead of propagating.
                        if (result < listDrawFile1.Count &&
                            File.Exists($"{drawingDir1}{ChartElement.aIN()}" +
                            $"{listDrawFile1[result]}{ChartElement.YJ()}"))
                        {
                            try
                            {
                                File.Delete($"{drawingDir1}{ChartElement.aIN()}" +
                                    $"{listDrawFile1[result]}{ChartElement.YJ()}");
                            }
                            catch
                            {
                                TaskDialog.Show(ChartElement.ail(), ChartElement.aiM());
                            }
                        }
                    }

                    // Like save-as, delete always re-lists the files.
                    boolRepeat = true;
                }
            }

            //---------------------------------------------
            // 讀取 繪圖紀錄檔，製作日照繪圖表
            if (strFileName == ChartElement.F())
            {
                // Only an entry chosen after index 0 gets the ChartElement.aIN() prefix and the
                // ChartElement.YJ() ending. The result is joined to ChartElement.vM() when saving
                // at the end.
                strFileName = ChartElement.aim();
            }
            else
            {
                strFileName = ChartElement.aIN() + 
                strFileName + ChartElement.YJ();
            }
            // The code treats the last dictionary entry as the ordered list of entry names to
            // display. It is copied into detailNames here and removed from the dictionary further
            // down, so it is neither edited nor saved as an entry.
            dicDrawData = ReadDrawData();

            // 所有詳圖檔名存為 detailNames
            List<string> detailNames = new List<string>
            (
                dicDrawData.ElementAt(dicDrawData.Count - 1).Value
            );

            // Maps each displayed label back to its dictionary key. Labels carry padding and extra
            // fields, so they cannot serve as keys directly.
            Dictionary<string, string> insertKey = new Dictionary<string, string>();

            List<string> pullDownCh = new List<string>();

            List<string> listTypeName = new List<string>();

            // maxCh is the padded width of the name column (at least 25). maxShow is the widest
            // label before its last optional field, capped at 160 later. maxMidCmd is the width of
            // the type row in the input dialog (at least 34).
            int maxCh = 25, maxShow = 0, maxMidCmd = 34;

            // 取得指定類別元件名稱
            List<Element> equipments = new FilteredElementCollector
                (DalvaVan.Doc.Document).OfCategory(
                (BuiltInCategory)(-2008143)).ToElements()
                .ToList();
            // Names of elements in the one category collected from the active document become the
            // choices for row 5. Invalid elements, blank names and repeated names are skipped.
            if (equipments != null)
            {
                foreach (Element equipment in equipments)
                {
                    if (equipment.IsValidObject && equipment.Name != null &&
                        equipment.Name.Trim() != ChartElement.F() &&
                        !listTypeName.Contains(equipment.Name))
                    {
                        listTypeName.Add(equipment.Name);
                        // Widens the type row to the longest name plus 10, as measured by
                        // MainDefine.GetStrLenth; a name measuring 30 gives 40.
                        maxMidCmd = Math.Max(maxMidCmd, 
                        MainDefine.GetStrLenth
                        (equipment.Name) + 10);
                    }
                }
            }
            listTypeName.Sort();
            // The placeholder ChartElement.aiN() sits at index 0, so a stored index of 0 never
            // maps back to a name. Every other index is a position in this sorted list.
            listTypeName.Insert(0, ChartElement.aiN());
            // Removes the name-list entry so only real entries remain; detailNames keeps its own
            // copy.
            dicDrawData.Remove(dicDrawData.ElementAt
                (dicDrawData.Count - 1).Key);

            //---------------------------------------------
            // 準備下拉顯示選項
            foreach (string tmpDetailNames in detailNames)
            {
                // Names without an entry are ignored both when sizing and when building labels.
                // The order of detailNames decides the first display order.
                if (dicDrawData.ContainsKey(tmpDetailNames))
                {
                    maxCh = Math.Max(maxCh, tmpDetailNames.Length);
                }
            }

            foreach (string tmpDetailNames in detailNames)
            {
                if (dicDrawData.ContainsKey(tmpDetailNames))
                {
                    string tmpChart = tmpDetailNames;
                    string tmpA = ChartElement.F(), tmpB = ChartElement.F(),
                    tmpC = ChartElement.F(), tmpD = ChartElement.F(), 
                    tmpE = ChartElement.F();

                    // Fields are shown only when the entry has more than four values; shorter
                    // entries show the name alone.
                    if (dicDrawData[tmpDetailNames].Count > 4)
                    {
                        tmpA = dicDrawData[tmpDetailNames][0].Trim();

                        tmpB = dicDrawData[tmpDetailNames][1].Trim();

                        tmpC = dicDrawData[tmpDetailNames][2].Trim();

                        tmpD = dicDrawData[tmpDetailNames][3].Trim();

                        tmpE = dicDrawData[tmpDetailNames][4].Trim();
                    }

                    // The first loop pads by character count. The second keeps padding while
                    // MainDefine.GetStrLenth still measures less than maxCh, so names whose
                    // measured width differs from their length also line up. A 10-character name
                    // with maxCh 25 gets 15 ChartElement.E() values in the first loop.
                    while (tmpChart.Length < maxCh)
                    {
                        tmpChart += ChartElement.E();
                    }

                    while (MainDefine.GetStrLenth(tmpChart) < maxCh)
                    {
                        tmpChart += ChartElement.E();
                    }

                    // The separators and fields are added when any of the five fields is
                    // non-blank. maxShow is taken before the last field is appended, so that field
                    // does not widen the list.
                    if ((tmpA + tmpB + tmpC).Length > 0 ||
                        tmpD.Trim().Length > 0 ||
                        tmpE.Trim().Length > 0)
                    {
                        tmpChart += ChartElement.m() + 
                        tmpA + ChartElement.ain() + tmpB + 
                        ChartElement.VP() + tmpC + 
                        ChartElement.aiO() + tmpD;

                        maxShow = Math.Max(maxShow, tmpChart.Length);

                        if (tmpE.Trim().Length > 0)
                        {
                            tmpChart += ChartElement.SY() + tmpE;
                        }
                    }
                    else
                    {
                        maxShow = Math.Max(maxShow, tmpChart.Length);
                    }
                    pullDownCh.Add(tmpChart);
                    insertKey.Add(tmpChart, tmpDetailNames);
                }
            }

            // Caps the width passed to the pull-down at 160.
            maxShow = Math.Min(maxShow, 160);

            //---------------------------------------------
            pullDownCh.Add(ChartElement.aio());
            // The two action items sit right after the entries: index insertKey.Count adds and
            // insertKey.Count + 1 deletes. With 12 entries, 12 is add and 13 is delete.
            pullDownCh.Add(ChartElement.aiP());

            //---------------------------------------------
            List<string> lastDataRecord = null;

            // -2 means no preselection. Only -1 from the pull-down ends the loop, and leaving the
            // loop always leads to the save below.
            int chResult = -2;
            while (chResult != -1)
            {
                // After an add or delete, the next pull-down does not preselect an action item.
                // After an edit, the rebuild below sets chResult to the edited entry instead.
                if (chResult == insertKey.Count || 
                    chResult == insertKey.Count + 1)
                {
                    chResult = -2;
                }
                //---------------------------------------------
                chResult = MainDefine.GetPullDown
                (ChartElement.aip(), pullDownCh, chResult, maxShow, true);

                // Captured before the dialog may switch it: an edit turns into an add when row 6
                // comes back as ChartElement.ab().
                bool boolNew = chResult == insertKey.Count;

                // Any other result, such as an index past the action items, falls through and
                // shows the pull-down again.
                if (chResult == insertKey.Count || 
                    chResult == insertKey.Count + 1 ||
                    (chResult >= 0 && chResult < insertKey.Count))
                {
                    //---------------------------------------------
                    // 新增修改
                    string oldKey = ChartElement.F();

                    // Set whenever the dictionary changes, so the labels get rebuilt; without it,
                    // pullDownCh and insertKey would point at stale entries.
                    bool boolUpDateView = false;

                    //---------------------------------------------
                    if (chResult == insertKey.Count + 1)
                    {
                        // 刪除記錄
                        List<string> deleteKey = new List<string>
                        (
                            pullDownCh
                        );

                        // Removes the two action items so only entries can be picked for deletion.
                        deleteKey.RemoveAt(deleteKey.Count - 1);

                        deleteKey.RemoveAt(deleteKey.Count - 1);

                        deleteKey = MainDefine.GetPullDownMulitSelect
                        (ChartElement.aiQ(), ChartElement.aiq(), deleteKey, 
                        true, false, true);

                        if (deleteKey != null)
                        {
                            foreach (string tmpStr in deleteKey)
                            {
                                // Each returned string is read as an index into pullDownCh.
                                // Indexes out of range, or ones landing on an action item, are
                                // ignored because they are not label keys.
                                int selectIndex = 
                                MainDefine.SingleToInt(tmpStr);

                                if (selectIndex >= 0 && 
                                    selectIndex < pullDownCh.Count && 
                                    insertKey.ContainsKey(pullDownCh
                                    [selectIndex]))
                                {
                                    // The key is removed only while still present, and only a
                                    // successful Remove marks the view for rebuilding.
                                    if (dicDrawData
                                            .ContainsKey(
                                                insertKey
                                                    [pullDownCh[
                                                        selectIndex
                                                    ]])
                                        &&
                                        dicDrawData.Remove(insertKey[pullDownCh[selectIndex]]))
                                    {
                                        boolUpDateView = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //---------------------------------------------
                        // 選取繪圖表資料
                        if (!boolNew)
                        {
                            // For an edit, the selected label is mapped back to its key; for an
                            // add, oldKey stays ChartElement.F().
                            oldKey = insertKey[pullDownCh[chResult]];
                        }

                        List<string> showValue = null;
                        if (!boolNew && 
                        dicDrawData.ContainsKey(oldKey))
                        {
                            showValue = new List<string>(dicDrawData[oldKey]);
                        }
                        else
                        {
                            showValue = new List<string>();
                        }

                        // The dialog rows are the name, four value fields, and the type at index
                        // 5, so the key goes first.
                        showValue.Insert(0, oldKey);

                        // For an add following an earlier add in this session, the previous input
                        // is reused as the starting values, and ChartElement.aiR() is appended to
                        // its name.
                        if (boolNew && 
                        lastDataRecord != null && lastDataRecord.Count > 0 && 
                        showValue.Count == 1)
                        {
                            showValue = new List<string>(lastDataRecord);

                            showValue[0] += ChartElement.aiR();
                        }

                        // Pads to seven rows so indexes up to 6 can be read and written, including
                        // the extra row the edit dialog shows.
                        while (showValue.Count < 7)
                        {
                            showValue.Add(ChartElement.F());
                        }

                        // lastDataRecord is copied before row 5 is turned back into a name, so it
                        // already holds a dropdown index. Converting it again would look up that
                        // index as a type name and lose the selection.
                        if (boolNew && 
                            lastDataRecord != null && 
                            lastDataRecord.Count > 5 && 
                            showValue[5] == lastDataRecord[5])
                        {
                            //---------------------------------------------
                            // 不變，不需實際選取
                        }
                        else
                        {
                            // Otherwise the stored type name becomes its position in listTypeName,
                            // as a string, which is the form the dropdown row takes; unknown names
                            // get ChartElement.d().
                            if (listTypeName.Contains(showValue[5]))
                            {
                                showValue[5] = 
                                listTypeName.IndexOf(showValue[5])
                                .ToString();
                            }
                            else
                            {
                                showValue[5] = ChartElement.d();
                            }
                        }

                        List<string> rusult = null;

                        // Both dialogs share the first six rows: widths 30, 7, 7, 7, 7 and
                        // maxMidCmd, ChartElement.Dx() formats on rows 1 to 3, and listTypeName as
                        // the choices for row 5. The edit dialog adds a seventh row of width 30.
                        if (boolNew)
                        {
                            //---------------------------------------------
                            // 不顯示圖形名稱，新增取消不顯示
                            rusult = MainDefine.GetUserInputString
                            (ChartElement.aip(), 
                            new List<string>() { 
                                ChartElement.air(), 
                                ChartElement.aiS(), 
                                ChartElement.ais(), 
                                ChartElement.aiT(), 
                                ChartElement.ait(), 
                                ChartElement.aiU()
                            }, 
                            showValue, 
                            new List<int>() { 30, 7, 7, 7, 7, maxMidCmd }, 
                            new List<string>() { 
                                                    ChartElement.F(), 
                                                    ChartElement.Dx(), 
                                                    ChartElement.Dx(), 
                                                    ChartElement.Dx(), 
                                                    ChartElement.F(), 
                                                    ChartElement.F() 
                                                },
                            new List<List<string>>() { null, null, null, null, null, 
                            listTypeName });
                        }
                        else
                        {
                            //---------------------------------------------
                            // 會顯示圖形名稱，新增取消會不顯示
                            rusult = MainDefine.GetUserInputString
                            (ChartElement.aip(), 
                            new List<string>() { 
                                ChartElement.air(), 
                                ChartElement.aiS(), 
                                ChartElement.ais(), 
                                ChartElement.aiT(), 
                                ChartElement.ait(), 
                                ChartElement.aiU(), 
                                ChartElement.aiu()
                            }, 
                            showValue, 
                            new List<int>() { 30, 7, 7, 7, 7, maxMidCmd, 30 }, 
                            new List<string>() { 
                                                    ChartElement.F(), 
                                                    ChartElement.Dx(), 
                                                    ChartElement.Dx(), 
                                                    ChartElement.Dx(), 
                                                    ChartElement.F(), 
                                                    ChartElement.F(),
                                                    ChartElement.F()
                                                }, 
                            new List<List<string>>() { null, null, null, null, null, 
                            listTypeName, null });
                        }

                        // A cancelled dialog, fewer than six rows or a blank name changes nothing.
                        if (rusult != null && rusult.Count >= 6)
                        {
                            if (rusult[0].Trim().Length > 0)
                            {
                                //---------------------------------------------
                                // 檢查與記錄母選項不同
                                if (boolNew)
                                {
                                    // Stored before row 5 is converted, so the next add can reuse
                                    // it as is.
                                    lastDataRecord = 
                                    new List<string>(rusult);
                                }

                                // An edit whose seventh row equals ChartElement.ab() is handled as
                                // an add: the original entry is kept and another is created.
                                if (rusult.Count > 6 && 
                                rusult[6] == ChartElement.ab())
                                {
                                    boolNew = true;
                                }
                                // For a plain edit, the seventh row is dropped so only the name
                                // and five values remain.
                                if (!boolNew)
                                {
                                    rusult.RemoveAt(rusult.Count - 1);
                                }

                                // Row 5 holds a dropdown index as text. ChartElement.d() and index
                                // 0 (the placeholder) become ChartElement.F(); 1 to Count - 1
                                // become that type name; anything else is cleared. With the
                                // placeholder plus three names, "2" maps to the second name.
                                if (rusult[5] == ChartElement.d())
                                {
                                    rusult[5] = ChartElement.F();
                                }
                                else if (
                                MainDefine.SingleToInt(rusult[5]) > 0 &&
                                            MainDefine.SingleToInt(rusult[5]) < listTypeName.Count)
                                {
                                    rusult[5] = 
                                    listTypeName[MainDefine.SingleToInt(rusult[5])];
                                }
                                else
                                {
                                    rusult[5] = ChartElement.F();
                                }

                                // A changed name is applied as remove-then-add under the new key,
                                // or refused with a message if another entry already uses it. When
                                // adding, the old entry is kept.
                                if (!rusult[0].Equals(oldKey))
                                {
                                    // 有修改名稱，檢查是否重複
                                    if (!dicDrawData.ContainsKey(rusult[0]))
                                    {
                                        // 不重複兼名稱，先刪除原資料
                                        if (!boolNew)
                                        {
                                            dicDrawData.Remove(oldKey);
                                        }

                                        // oldKey takes the new name so the rebuild below
                                        // preselects it.
                                        oldKey = rusult[0];
                                        // The stored values are every row after the name.
                                        rusult.RemoveAt(0);

                                        // 和新增資料
                                        dicDrawData.Add(oldKey, new List<string>(rusult));

                                        boolUpDateView = true;
                                    }
                                    else
                                    {
                                        // 重複兼名稱提示
                                        TaskDialog.Show(ChartElement.ak(), 
                                        ChartElement.aiV() + 
                                        rusult[0]);
                                    }
                                }
                                else
                                {
                                    //---------------------------------------------
                                    // 無修改名稱
                                    while (dicDrawData[oldKey].Count < 5)
                                    {
                                        // Short entries are padded to five values first, so the
                                        // five assignments below cannot go out of range.
                                        dicDrawData[oldKey].Add(ChartElement.F());
                                    }
                                    dicDrawData[oldKey][0]=rusult[1];
                                    dicDrawData[oldKey][1] = rusult[2];
                                    dicDrawData[oldKey][2] = rusult[3];
                                    dicDrawData[oldKey][3] = rusult[4];
                                    dicDrawData[oldKey][4] = rusult[5];

                                    boolUpDateView = true;
                                }
                            }
                        }
                    }

                    //---------------------------------------------
                    // 須更新頁面，重製下拉顯示選項
                    if (boolUpDateView)
                    {
                        // Rebuilds the labels as before the loop, except that every remaining key
                        // is shown, not only those in the original name list, and the order comes
                        // from sorting plus the pinned keys below.
                        insertKey = new Dictionary<string, string>();

                        pullDownCh = new List<string>();

                        maxCh = 25; 
                        maxShow = 0;

                        for (int i = 0; i < dicDrawData.Count; i++)
                        {
                            // maxCh starts over at 25 and grows to the longest key.
                            maxCh = Math.Max(maxCh, dicDrawData.ElementAt(i).Key.Length);
                        }

                        for (int i = 0; i < dicDrawData.Count; i++)
                        {
                            string tmpStr = dicDrawData.ElementAt(i).Key;
                            string tmpA = ChartElement.F(), 
                            tmpB = ChartElement.F(),
                            tmpC = ChartElement.F(), 
                            tmpD = ChartElement.F(), 
                            tmpE = ChartElement.F();

                            if (dicDrawData.ElementAt(i).Value.Count > 4)
                            {
                                tmpA = dicDrawData.ElementAt(i).Value[0].Trim();

                                tmpB = dicDrawData.ElementAt(i).Value[1].Trim();

                                tmpC = dicDrawData.ElementAt(i).Value[2].Trim();

                                tmpD = dicDrawData.ElementAt(i).Value[3].Trim();

                                tmpE = dicDrawData.ElementAt(i).Value[4].Trim();
                            }

                            while (tmpStr.Length < maxCh)
                            {
                                tmpStr += ChartElement.E();
                            }

                            while (MainDefine.GetStrLenth(tmpStr) < maxCh)
                            {
                                tmpStr += ChartElement.E();
                            }

                            if ((tmpA + tmpB + tmpC).Length > 0 ||
                                tmpD.Trim().Length > 0 ||
                                tmpE.Trim().Length > 0)
                            {
                                tmpStr += ChartElement.m() + 
                                tmpA + ChartElement.ain() + tmpB + 
                                ChartElement.VP() + tmpC + 
                                ChartElement.aiO() + tmpD;

                                maxShow = Math.Max(maxShow, tmpStr.Length);

                                if (tmpE.Trim().Length > 0)
                                {
                                    tmpStr += ChartElement.SY() + tmpE;
                                }
                            }
                            else
                            {
                                maxShow = Math.Max(maxShow, tmpStr.Length);
                            }

                            pullDownCh.Add(tmpStr);
                            insertKey.Add(tmpStr, 
                            dicDrawData.ElementAt(i).Key);
                        }

                        //---------------------------------------------
                        // 排序
                        pullDownCh.Sort();

                        // Keys in this list are pinned to the top in the list's own order. Walking
                        // it backwards and inserting each found label at index 0 leaves the first
                        // item on top; keys not present are skipped.
                        List<string> tmpList = new List<string>()
                        {
                            ChartElement.aIn(), ChartElement.fV(),
                            ChartElement.aIO(), 
                            ChartElement.aIo(), ChartElement.aIP(), 
                            ChartElement.aIp(), ChartElement.aIQ(), 
                            ChartElement.aIq(), ChartElement.aIR(), 
                            ChartElement.aIr()
                        };

                        for (int i = tmpList.Count - 1; i >= 0; i--)
                        {
                            for (int j = 0; j < insertKey.Count; j++)
                            {
                                if (insertKey.ElementAt(j).Value.Equals(tmpList[i]))
                                {
                                    pullDownCh.Remove(insertKey.ElementAt(j).Key);
                                    pullDownCh.Insert(0, insertKey.ElementAt(j).Key);
                                    // A key has one label, so the search stops at the first match.
                                    break;
                                }
                            }
                        }

                        //---------------------------------------------
                        // 選取圖表
                        for (int i = 0; i < insertKey.Count; i++)
                        {
                            // Preselects the label of the entry just edited or added; if none
                            // matches, chResult keeps its previous value.
                            if (oldKey.Equals(insertKey.ElementAt(i).Value))
                            {
                                if (pullDownCh.Contains(insertKey.ElementAt(i).Key))
                                {
                                    chResult = pullDownCh.IndexOf(insertKey.ElementAt(i).Key);
                                }
                            }
                        }

                        maxShow = Math.Min(maxShow, 160);

                        // The action items are appended after sorting and pinning, so they stay
                        // last.
                        pullDownCh.Add(ChartElement.aio());
                        pullDownCh.Add(ChartElement.aiP());
                    }
                }
            }

            //---------------------------------------------
            // 儲存變更，全部 key
            List<string> allDicKey = new List<string>();
            // Each entry is saved as one line: its key followed by its values, joined by
            // MainDefine.SplitString with a null separator, the same call the list-taking A uses
            // to split lines when reading.
            for (int i = 0; i < dicDrawData.Count; i++)
            {
                List<string> tmpValue = new List<string>
                (
                    dicDrawData.ElementAt(i).Value
                );
                tmpValue.Insert(0, dicDrawData.ElementAt(i).Key);

                allDicKey.Add(MainDefine.SplitString(tmpValue, (string)null));
            }

            // Written under ChartElement.vM() plus the path chosen in the first loop; the removed
            // name-list entry is not part of the saved data.
            MainDefine.SaveCsv(ChartElement.vM() + strFileName, allDicKey);
            return;
        }

        /// <summary>
        /// 依照回傳字串格式，重新包裝成顯示的選項字串
        /// </summary>
        public static string A(string instr)
        {
            //---------------------------------------------
            // 依照格式不同，做格式化轉換
            List<string> tmp = MainDefine.SplitString(instr, 
                ChartElement.CT());

            // More than four parts turns the value into a formatted label; anything else is
            // returned trimmed.
            bool boolPass = tmp.Count > 4 ? true : false;

            string theItem = instr.Trim();

            if (boolPass)
            {
                // The label starts with ChartElement.E(). Each known first part appends its fixed
                // text; the three specific values and any other first part longer than four
                // characters append that part from its fifth character plus ChartElement.aF(). A
                // first part of four characters or fewer is appended whole.
                theItem = ChartElement.E();

                if (tmp[0] == ChartElement.aiv())
                {
                    theItem += ChartElement.aiW();
                }
                else if (tmp[0] == ChartElement.aiw())
                {
                    theItem += ChartElement.aiX();
                }
                else if (tmp[0] == ChartElement.aix())
                {
                    theItem += ChartElement.aiY();
                }
                else if (tmp[0] == ChartElement.aiy())
                {
                    theItem += ChartElement.aiZ();
                }
                else if (tmp[0] == ChartElement.aiz())
                {
                    theItem += ChartElement.aJA();
                }
                else if (tmp[0] == ChartElement.aJa())
                {
                    theItem += ChartElement.aJB();
                }
                else if (tmp[0] == ChartElement.aJb())
                {
                    theItem += ChartElement.aJC();
                }
                else if (tmp[0] == ChartElement.aJc())
                {
                    theItem += ChartElement.aJD();
                }
                else if (tmp[0] == ChartElement.aJd())
                {
                    theItem += ChartElement.aJE();
                }
                else if (tmp[0] == ChartElement.aJe())
                {
                    theItem = theItem + tmp[0].Substring(4) + 
                    ChartElement.aF();
                }
                else if (tmp[0] == ChartElement.aJF())
                {
                    theItem = theItem + tmp[0].Substring(4) + 
                    ChartElement.aF();
                }
                else if (tmp[0] == ChartElement.aJf())
                {
                    theItem = theItem + tmp[0].Substring(4) + 
                    ChartElement.aF();
                }
                else if (tmp[0].Length > 4)
                {
                    theItem = theItem + tmp[0].Substring(4) +
                        ChartElement.aF();
                }
                else
                {
                    theItem = theItem + tmp[0] + ChartElement.aF();
                }

                // The second part always follows. The third is added only when it differs from the
                // second, and the fifth and sixth only when non-blank, each after
                // ChartElement.aF(). For parts P0 to P4 with an unmatched six-character P0, P1
                // equal to P2 and P4 non-blank, the label is E(), P0 from index 4, aF(), P1, aF(),
                // P4.
                theItem += tmp[1];
                if (!tmp[1].Equals(tmp[2]))
                {
                    theItem = theItem + ChartElement.aF() + tmp[2];
                }
                if (tmp[4].Trim().Length > 0)
                {
                    theItem = theItem + ChartElement.aF() + tmp[4];
                }

                if (tmp.Count > 5 && tmp[5].Trim().Length > 0)
                {
                    theItem = theItem + ChartElement.aF() + tmp[5];
                }
            }
            return theItem;
        }

        /// <summary>
        /// 讀取繪圖紀錄資料，過濾不存在選項
        /// </summary>
        public static Dictionary<string, List<string>> 
            A(List<List<string>> listAddData)
        {
            //---------------------------------------------
            // 取得歷史資料檔清單
            List<string> listDrawFile1 = new List<string>();
            // Lists saved record files the same way bfn does, but with its own pattern, and
            // upper-cases the names so the remembered name can be matched with Contains regardless
            // of case.
            string drawingDir1 = MainDefine.GetSystemDirectoryPath(true);
            if (drawingDir1 == null)
            {
                // 如不存在，再取得目前運作中的目錄路徑
                drawingDir1 = MainDefine.GetDirectoryPathByAssembly(true);
            }

            try
            {
                foreach (string strTmpPath in Directory.GetFiles(drawingDir1, ChartElement.aJG()))
                {
                    string strTmpName = Path.GetFileName(strTmpPath);
                    if (strTmpName.Length >= 14)
                    {
                        listDrawFile1.Add(strTmpName.Substring(9, strTmpName.Length - 13).ToUpper());
                    }
                }
            }
            catch { }
            if (listDrawFile1 == null)
            {
                listDrawFile1 = new List<string>();
            }

            // Files whose CSV is missing or empty are dropped, so a remembered name pointing at
            // one falls back to the default record.
            for (int i = listDrawFile1.Count - 1; i >= 0; i--)
            {
                if (MainDefine.ReadCsv($"{ChartElement.aJg()}{listDrawFile1[i]}{ChartElement.YJ()}") == null || MainDefine.ReadCsv($"{ChartElement.aJg()}{listDrawFile1[i]}{ChartElement.YJ()}").Count == 0)
                {
                    listDrawFile1.RemoveAt(i);
                }
            }

            //---------------------------------------------
            // 讀取目前選取檔名
            List<string> listNameRecord1 = MainDefine.ReadCsv(ChartElement.aJH());

            // 目前選取檔名
            string nowDrawFileName = ChartElement.F();

            // The remembered name is used in its stored spelling only if an upper-cased listed
            // file matches it. Otherwise nowDrawFileName keeps ChartElement.F() and the default
            // path ChartElement.aJh() is read.
            if (listNameRecord1 != null && 
            listNameRecord1.Count > 0 && 
            listDrawFile1.Contains(listNameRecord1[0].ToUpper()))
            {
                nowDrawFileName = listNameRecord1[0];
            }

            string drawingPath;

            if (nowDrawFileName == ChartElement.F())
            {
                drawingPath = ChartElement.aJh();
            }
            else
            {
                drawingPath = ChartElement.aJI() + nowDrawFileName;
            }

            //---------------------------------------------
            // 讀取 繪圖紀錄檔，依照檔案內容製作日照繪圖表

            // 抓檔
            Dictionary<string, List<string>> tmpDicRecord = new Dictionary<string, List<string>>();
            List<string> listCmdData = MainDefine.ReadCsv
            (ChartElement.vM() + drawingPath + ChartElement.YJ());
            // Tracks the last key added; it is reset below before the name-list key is built.
            string lastKeyString = ChartElement.F();

            if (listCmdData != null && listCmdData.Count > 0)
            {
                foreach (string strTmp in listCmdData)
                {
                    List<string> tmpList = MainDefine.SplitString(
                        strTmp, (string)null);

                    // Lines that split to null or have a blank first field are skipped, and a
                    // repeated key keeps the first line's values.
                    if (tmpList == null || 
                        tmpList[0].Trim().Length == 0 || 
                        tmpDicRecord.ContainsKey(tmpList[0]))
                    {
                        continue;
                    }

                    // Padding to two items means each stored value list has at least one element
                    // after the key is removed.
                    while (tmpList.Count < 2)
                    {
                        tmpList.Add(ChartElement.F());
                    }

                    lastKeyString = tmpList[0];

                    tmpList.RemoveAt(0);

                    tmpDicRecord.Add(lastKeyString, tmpList);
                }
            }

            // Caller pairs are added only when both key and value are non-blank and the key is not
            // already loaded, so file contents win; only patc[1] is kept as the value.
            if (listAddData != null)
            {
                foreach (List<string> patc in listAddData)
                {
                    if (patc.Count > 1 &&
                        patc[0].Trim().Length > 0 &&
                        patc[1].Trim().Length > 0 &&
                        !tmpDicRecord.ContainsKey(patc[0]))
                    {
                        tmpDicRecord.Add(patc[0], new List<string>() { patc[1] });
                    }
                }
            }
            //---------------------------------------------
            // 檔案為空，使用呼叫預設值
            if (tmpDicRecord.Count == 0)
            {
                
                // Defaults are used only when neither the file nor listAddData gave any entry.
                // They go through the same skip and padding rules as file lines.
                foreach (string voidCmd in new List<string>() {
                        ChartElement.aJi(), ChartElement.aJJ(),
                        ChartElement.aJj(), ChartElement.aJK(),
                        ChartElement.aJk(), ChartElement.aJL(),
                        ChartElement.aJl(), ChartElement.aJM(),
                        ChartElement.aJm(), ChartElement.aJN(),
                        ChartElement.aJn(), ChartElement.aJO(),
                        ChartElement.aJo(), ChartElement.aJP(),
                        ChartElement.aJp(), ChartElement.aJQ(),
                        ChartElement.aJq(), ChartElement.aJR(),
                        ChartElement.aJr()
                    })
                {
                    List<string> patc = MainDefine.SplitString(voidCmd, (string)null);
                    if (patc != null && patc[0].Trim().Length != 0)
                    {
                        if (tmpDicRecord.ContainsKey(patc[0]))
                        {
                            continue;
                        }
                        while (patc.Count < 2)
                        {
                            patc.Add(ChartElement.F());
                        }
                        lastKeyString = patc[0];
                        patc.RemoveAt(0);
                        tmpDicRecord.Add(lastKeyString, patc);
                    }
                }
            }

            // 依照名稱排序
            List<string> tmpList2 = new List<string>();
            // The key list is taken before the name-list entry is added, so it never contains its
            // own key.
            for (int i = 0; i < tmpDicRecord.Count; i++)
            {
                tmpList2.Add(tmpDicRecord.ElementAt(i).Key);
            }
            tmpList2.Sort();

            // 以不重複的空白鍵名，存入排序後的名稱清單
            lastKeyString = ChartElement.F();
            // The name-list key starts from ChartElement.F() and gets ChartElement.E() appended
            // until it no longer clashes with an entry key; if one entry already uses the starting
            // value, one E() is appended.
            while (tmpDicRecord.ContainsKey(lastKeyString))
            {
                lastKeyString += ChartElement.E();
            }
            // Added after all entries, so with no removals it is the last one enumerated; bfn
            // reads its name list from that position in the same dictionary shape.
            tmpDicRecord.Add(lastKeyString, tmpList2);

            return tmpDicRecord;
        }
    }
}
