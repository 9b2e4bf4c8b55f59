/*
 * Hides each column of a Revit schedule whose body cells are all blank or zero, and shows the
 * other columns. Execute takes the first view returned by PIC.get_open_view, or the active view if
 * none is returned. It then unhides every field in a first transaction and reads the body cell
 * text column by column. A second transaction matches each column position to the field at the
 * same index and sets IsHidden from that scan. The field named "Comprimento Calculado" is always
 * hidden.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class Hide_col_tab_PE : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            // These assignments happen before the PIC.get_open_view call and before both
            // transactions, which open on PIC_V.V.Doc.Document.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;

            Document doc = PIC_V.V.Doc.Document;
            // The active view is the fallback when the returned list is null or empty.
            View op_view = doc.ActiveView;
            List<View> view_list = PIC.get_open_view(ViewType.Schedule, 2, 2, true, 3, "Planilha a ajustar as colunas:");
            if(view_list != null && view_list.Count > 0)
            {
                op_view = view_list[0];
            }
            if (op_view.ViewType != ViewType.Schedule)
            {
                TaskDialog.Show("Alerta", "É necessário estar em uma planilha!");
                // No transaction has started at this point, so returning Succeeded after the alert
                // leaves the document unchanged.
                return Result.Succeeded;
            }
            else
            {
                ViewSchedule sch_view = op_view as ViewSchedule;
                if (sch_view != null)
                {
                    ScheduleDefinition sch_def = sch_view.Definition;
                    // This transaction is committed before the table is read, so fields that were
                    // hidden appear as body columns and the column positions scanned below line up
                    // with the field indices.
                    using (Transaction trans2 = new Transaction(PIC_V.V.Doc.Document))
                    {
                        trans2.Start("tabela");                        
                        foreach (ScheduleFieldId op_field in sch_def.GetFieldOrder())
                        {
                            ScheduleField sch_field = sch_def.GetField(op_field);
                            if(sch_field != null)
                            {
                                sch_field.IsHidden = false;
                            }
                        }
                        trans2.Commit();
                    }

                    TableSectionData table_sect = sch_view.GetTableData().GetSectionData(SectionType.Body);
                    // The read loop skips row 0, so row_count is the last body row index. A body
                    // with a single row gives 0 and is reported as empty.
                    int row_count = table_sect.NumberOfRows - 1;
                    int column_count = table_sect.NumberOfColumns - 1;
                    List<List<string>> lista_col_valor = new List<List<string>>();
                    if (row_count <= 0 || column_count < 0)
                    {
                        TaskDialog.Show("Alerta", "Planilha vazia!");
                        return Result.Succeeded;
                    }
                    // Each inner list holds one column's cell texts from row 1 to row_count, so
                    // lista_col_valor[pos] is the column at position pos.
                    for (int col = 0; col <= column_count; col++)
                    {
                        List<string> lista_valor = new List<string>();
                        for (int row = 1; row <= row_count; row++)
                        {
                            lista_valor.Add(sch_view.GetCellText(SectionType.Body, row, col));
                        }
                        lista_col_valor.Add(lista_valor);
                    }
                    using (Transaction trans = new Transaction(PIC_V.V.Doc.Document))
                    {
                        trans.Start("tabela");
                        for (int pos = 0; pos < lista_col_valor.Count; pos++)
                        {
                            List<string> lista_plan = lista_col_valor[pos];
                            // status starts true, meaning hide, and stays true only if every cell
                            // in the column reduces to an empty string.
                            bool status = true;
                            for (int l_pos = 0; l_pos < lista_plan.Count; l_pos++)
                            {
                                string valor = lista_plan[l_pos];
                                valor = valor.Trim();
                                // Trailing zeros, then one trailing '.' or ',', then trailing
                                // zeros again are stripped. For example, "0.00" becomes "0." then
                                // "0" then "", which is blank. "12,500" becomes "12,5", which is
                                // kept. "10.0" becomes "10." then "10" then "1", which is also
                                // kept.
                                while (valor.Length > 0 && valor[valor.Length - 1] == '0')
                                {
                                    valor = valor.Substring(0, valor.Length - 1);
                                }
                                if (valor.Length > 0 && (valor[valor.Length - 1] == '.' || valor[valor.Length - 1] == ','))
                                {
                                    valor = valor.Substring(0, valor.Length - 1);
                                }
                                while (valor.Length > 0 && valor[valor.Length - 1] == '0')
                                {
                                    valor = valor.Substring(0, valor.Length - 1);
                                }
                                if (valor.Length > 0)
                                {
                                    // A single cell with anything left after stripping, text
                                    // included, keeps the whole column visible.
                                    status = false;
                                }
                            }

                            // pos is a body column position. It is used as a field index, which
                            // relies on the unhiding done in the first transaction.
                            ScheduleFieldId sel_col_id = sch_def.GetFieldId(pos);

                            if (!(null == sel_col_id))
                            {
                                ScheduleField sel_field = sch_def.GetField(sel_col_id);
                                if (sel_field != null)
                                {
                                    // This override runs after the cell scan. The field named
                                    // "Comprimento Calculado" is hidden whatever its cells hold.
                                    if (sel_field.GetName() == "Comprimento Calculado")
                                    {
                                        status = true;
                                    }
                                    // true hides a column whose cells were all blank or zero;
                                    // false shows any other column, including one that was hidden
                                    // before.
                                    sel_field.IsHidden = status;
                                }
                            }
                        }
                        trans.Commit();

                    }


                }

                // Succeeded is returned on every path, including the paths that show an alert.
                return Result.Succeeded;
            }

        }

    }
}
