/*
 * Merges two lists of alternating key and value entries into one dictionary keyed by the trimmed
 * key. Each key holds a pair of values: a settings value and a library value. The user then picks
 * a key and edits both values, repeating until they cancel. After each accepted edit, the
 * dictionary is split back into two alternating lists, which are passed to global::A.a.b under the
 * same keys used to fetch them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;

namespace A {
    partial class B {
        public static void C() {
            List<string> settingsList = global::A.a.g(asa.auj.aKA());
            List<string> libraryList = global::A.a.g(asa.auj.aKa());
            Dictionary<string, List<string>> info = new Dictionary<string, List<string>>();

            //ADD SETTINGS INFO TO DICTIONARY
            if (settingsList != null) {
                // Stepping by two up to Count - 1 pairs each key with the next entry and ignores
                // an odd trailing entry; five entries give the pairs (0,1) and (2,3).
                for (int i = 0; i < settingsList.Count - 1; i = i + 2) {
                    // The first occurrence of a key wins, and keys equal to asa.auj.F() are
                    // skipped.
                    if (!settingsList[i].Trim().Equals(asa.auj.F()) && !info.ContainsKey(settingsList[i].Trim())) {
                        // A settings pair is kept only if its value matches one of two accepted
                        // strings. The key itself fills the library slot until library data
                        // overwrites it.
                        if (settingsList[i + 1].Trim().Equals(asa.auj.d()) || settingsList[i + 1].Trim().Equals(asa.auj.ab())) {
                            info.Add(settingsList[i].Trim(), new List<string>() { settingsList[i + 1].Trim(), settingsList[i].Trim() });
                        }
                    }                    
                }
            }

            //ADD LIBRARY INFO TO DICTIONARY
            if (libraryList != null) {
                for (int i = 0; i < libraryList.Count - 1; i = i + 2) {
                    if (!libraryList[i].Trim().Equals(asa.auj.F()) && !libraryList[i+1].Trim().Equals(asa.auj.F())) {
                        // Unlike settings, a later library duplicate overwrites the library slot.
                        if (info.ContainsKey(libraryList[i].Trim())) {
                            info[libraryList[i].Trim()][1] = libraryList[i+1].Trim();
                        }                        
                        else {
                            // Keys found only in the library get asa.auj.d() as their settings
                            // value.
                            info.Add(libraryList[i].Trim(), new List<string>() { asa.auj.d(), libraryList[i+1].Trim() });
                        }
                    }
                }
            }

            if (info.Count == 0) {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aKB());
                return;
            }

            //IF THE SETTING DICTIONARY IS NOT EMPTY
            //PROMPT USER TO MODIFY THE LIST
            List<string> revitVersions = new List<string>();
            // Sorted key copies let the index picked by the user map back into info.
            for (int i = 0; i < info.Count; i++) {
                revitVersions.Add(info.ElementAt(i).Key);
            }
            revitVersions.Sort();
                            
            int prefVersionIndex = -1;
            while (true) {
                // The previous pick is passed back each round, and any index outside the list ends
                // the command; this is the only exit from the loop.
                prefVersionIndex = PIC.get_list(asa.auj.aKb(), asa.auj.F(), revitVersions, 0, prefVersionIndex);
                if (prefVersionIndex < 0 || prefVersionIndex >= revitVersions.Count || !info.ContainsKey(revitVersions[prefVersionIndex])) {
                    //CANCEL, END COMMAND
                    return;
                }

                //EDIT SETTING INPUT
                List<string> settingsOutput = global::A.a.A(asa.auj.PU(),
                                              new List<string>() { asa.auj.aKC() + revitVersions[prefVersionIndex], asa.auj.aKc(), asa.auj.aKD() },
                                              new List<string>() { revitVersions[prefVersionIndex], info[revitVersions[prefVersionIndex]][1], info[revitVersions[prefVersionIndex]][0] },
                                              new List<int>() { 0, 15, 13 },
                                              null,
                                              new List<List<string>>() { null, null, new List<string>() { asa.auj.aKd(), asa.auj.ZW() } });
                // A null or short result leaves info unchanged and returns to the picker.
                if (settingsOutput != null) {
                    if (settingsOutput.Count >= 3) {
                        //GATHER UP THE INFO ENTERED BY THE USER
                        info[revitVersions[prefVersionIndex]][0] = settingsOutput[2];
                        info[revitVersions[prefVersionIndex]][1] = settingsOutput[1];
                        //REWRITE THE SETTINGS FILE WITH THE NEW SETTINGS
                        settingsList = new List<string>();
                        libraryList = new List<string>();
                        // Both lists are built in the same dictionary order, key then value,
                        // matching the layout they were parsed from.
                        for (int i = 0; i < info.Count; i++) {
                            settingsList.Add(info.ElementAt(i).Key);
                            settingsList.Add(info.ElementAt(i).Value[0]);
                            libraryList.Add(info.ElementAt(i).Key);
                            libraryList.Add(info.ElementAt(i).Value[1]);
                        }
                        global::A.a.b(asa.auj.aKA(), settingsList);
                        global::A.a.b(asa.auj.aKa(), libraryList);
                    }
                }
            }
        }
    }
}
