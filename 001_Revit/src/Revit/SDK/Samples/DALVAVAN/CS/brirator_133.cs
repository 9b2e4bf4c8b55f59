/*
 * Revit command that hides schedule columns whose data cells are all blank or zero and shows the
 * rest. It picks a schedule view and unhides every field in a first transaction, so each field has
 * a body column. It then reads the body text column by column, skipping row 0, and judges each
 * column after stripping trailing zeros and a separator from its cells. A second transaction
 * applies the result, and every exit returns Succeeded.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using PIC_V;

namespace Revit.SDK.Samples.DALVAVAN.CS
{

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(JournalingMode.UsingCommandData)]

    public class brirator_133 : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            V.Doc = commandData.Application.ActiveUIDocument;
            if (V.Doc is null)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.jM());
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            V.App = commandData.Application.Application;
            V.UiApp = commandData.Application;

            Document Doc = V.Doc.Document;
            Selection Sel = V.Doc.Selection;
            View CView = Doc.ActiveView;

            // When A.a.A returns a non-empty list, its first view is used; otherwise the active
            // view stays the target.
            List<Autodesk.Revit.DB.View> Views = A.a.A(ViewType.Schedule, 2, 2, true, 3,asa.auj.mc());
            if (Views != null && Views.Count > 0)
                CView = Views[0];

            if (CView.ViewType != ViewType.Schedule)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.mD());
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            Autodesk.Revit.DB.ViewSchedule VS = CView as Autodesk.Revit.DB.ViewSchedule;
            if (VS is null)
                return Autodesk.Revit.UI.Result.Succeeded;

            ScheduleDefinition SD = VS.Definition;

            using (Transaction tr = new Transaction(Doc))
            {
                // Unhiding all fields first makes body column c line up with field index c, which
                // the later SD.GetFieldId(c) lookup relies on.
                tr.Start(asa.auj.md());

                foreach (ScheduleFieldId id in SD.GetFieldOrder())
                {
                    ScheduleField SF = SD.GetField(id);
                    if (SF != null)
                        SF.IsHidden = false;
                }   

                tr.Commit();
            }

            TableSectionData TSD = VS.GetTableData().GetSectionData(SectionType.Body);

            int RowCount = TSD.NumberOfRows;
            int ColCount = TSD.NumberOfColumns;

            List<List<string>> Values = new List<List<string>>();
            // Row 0 is skipped below, so at least two rows are needed; returning here leaves every
            // field unhidden.
            if (RowCount <= 1 || ColCount < 1)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.mE());
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            for (int c = 0; c < ColCount; c++)
            {
                List<string> ColInfo = new List<string>();
                for (int r = 1; r < RowCount; r++)
                    ColInfo.Add(VS.GetCellText(SectionType.Body, r, c));

                Values.Add(ColInfo);
            }

            List<ScheduleField> OkFields = new List<ScheduleField>();
            List<ScheduleField> NokFields = new List<ScheduleField>();

            for (int c = 0; c < Values.Count; c++)
            {
                List<string> ColInfo = Values[c];

                // Nok stays true only while no cell survives the stripping; despite the names, a
                // true Nok puts the field in OkFields, which end up hidden.
                bool Nok = true;
                // Logit appends each trimmed cell to the start value from asa.auj.F(), so it still
                // equals that value afterwards only if every trimmed cell added nothing.
                string Logit = asa.auj.F();

                foreach (string S in ColInfo)
                {
                    string Cell = S;
                    Cell = Cell.Trim();
                    Logit += Cell;

                    // Example: "12.500" becomes "12.5" and counts as data, "100" becomes "1",
                    // while "0.00" becomes "0." and then loses the separator.
                    while (Cell.Length > 0 && Cell[Cell.Length - 1] == '0')
                        Cell = Cell.Substring(0, Cell.Length - 1);
                    if (Cell.Length > 0 && (Cell[Cell.Length - 1] == '.' || Cell[Cell.Length - 1] == ','))
                        Cell = Cell.Substring(0, Cell.Length - 1);

                    // The second pass clears the zero left before a removed separator, so "0.00"
                    // ends empty; without it such cells would count as data.
                    while (Cell.Length > 0 && Cell[Cell.Length - 1] == '0')
                        Cell = Cell.Substring(0, Cell.Length - 1);

                    if (Cell.Length > 0)
                        Nok = false;
                }

                // Body column c is taken as field index c; a null id skips the column, leaving
                // that field visible.
                ScheduleFieldId FID = SD.GetFieldId(c);
                if (null == FID)
                    continue;

                ScheduleField Field = SD.GetField(FID);
                if (Field != null)
                {
                    // A name containing that text is forced into the hidden list.
                    if (Field.GetName().ToUpper().Contains(asa.auj.me()))
                        Nok = true;

                    // For these three name texts the zero rule is replaced: the field is hidden
                    // only when every trimmed cell is empty, so cells reading "0" keep it shown,
                    // and this overrides the forced hide above.
                    if (Field.GetName().Contains(asa.auj.mF())
                       || Field.GetName().Contains(asa.auj.mf())
                       || Field.GetName().Contains(asa.auj.mG()))
                    {
                        Nok = Logit == asa.auj.F();
                        if(Nok)
                            Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), asa.auj.mg() + Field.GetName() + asa.auj.mH());
                    }

                    if (Nok)
                        OkFields.Add(Field);
                    else
                        NokFields.Add(Field);
                }
            }

            // With no field holding data nothing is re-hidden, so all fields stay visible from the
            // first transaction.
            if (NokFields.Count == 0)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.mh());
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            using (Transaction tr = new Transaction(Doc))
            {
                tr.Start(asa.auj.md());

                foreach (ScheduleField SF in NokFields)
                    SF.IsHidden = false;

                foreach (ScheduleField SF in OkFields)
                    SF.IsHidden = true;

                tr.Commit();
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
