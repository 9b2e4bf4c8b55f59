using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Revit
{
    namespace SDK
    {
        namespace Samples
        {
            namespace DALVAVAN.CS
            {
                public partial class GetValorForm : Form
                {
                    /// <summary>
                    /// Refills the option list of cell nCelda (1 to 25) with lstOpciones and
                    /// chooses the item to select. The control to refill depends on m_datos.m_tipNN
                    /// for that cell. TEXTO uses lstIndicesOpciones or lstIndicesOpcionesN, and CL
                    /// uses lstIndicesCobertura or lstIndicesCoberturaN; cell 1 uses the names
                    /// without a number. A non-negative nIndiceNuevo wins. A negative one keeps the
                    /// current choice if its text is in the new list, and otherwise selects the
                    /// first item. Example: with "B" selected, lstOpciones {"A","B","C"} and
                    /// nIndiceNuevo -1, the control gets A, B, C with index 1 selected. With
                    /// lstOpciones {"C","D"}, index 0 ("C") is selected instead. Nothing happens if
                    /// nCelda is outside 1 to 25, if the cell's type is neither TEXTO nor CL, or if
                    /// the matching control has no selection at the time of the call. nIndiceNuevo
                    /// is passed by value, so changes to it here never reach the caller.
                    /// </summary>
                    private void AjustarListControlConSeleccion(int nCelda, List<string> lstOpciones, int nIndiceNuevo)
                    {
                        // A null or empty list returns before any control is touched, so the old
                        // items and selection stay. Without this return, an empty list would clear
                        // the control and then throw when SelectedIndex is set to 0.
                        if (lstOpciones == null || lstOpciones.Count == 0)
                        {
                            return;
                        }

                        // The SelectedIndex >= 0 test is part of the branch condition, not a check
                        // inside the branch. When the list has no selection, this branch is
                        // skipped. No later branch matches this cell either, so the call changes
                        // nothing and the control keeps its old items. The test also keeps the
                        // Items lookup below in range.
                        if (nCelda == 1
                            && m_datos.m_tip01 == clsG.ETip.TEXTO
                            && lstIndicesOpciones.SelectedIndex >= 0)
                        {
                            // The selected text has to be read before Items.Clear further down.
                            // Clearing drops the items and resets SelectedIndex to -1, so after it
                            // the old choice can no longer be found.
                            string valorSeleccionado = lstIndicesOpciones.Items[lstIndicesOpciones.SelectedIndex].ToString();

                            // An explicit nIndiceNuevo of 0 or more takes precedence, and the old
                            // choice is then ignored. Matching uses exact, case-sensitive string
                            // equality, so "b" in the new list does not keep a selected "B". If
                            // the text occurs more than once in lstOpciones, IndexOf returns the
                            // first occurrence.
                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            // This is reached when no index was given and the old text is not in
                            // the new list. The first option is selected so the control does not
                            // end up with no selection. Index 0 always exists here because
                            // lstOpciones was checked to be non-empty at the top.
                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            // After the clear, the control holds exactly lstOpciones in the same
                            // order. Positions in lstOpciones and in the control therefore line
                            // up, and nIndiceNuevo means the same item in both.
                            lstIndicesOpciones.Items.Clear();

                            // Items are added in list order, and the index chosen above depends on
                            // that. A null entry in lstOpciones makes Items.Add throw, which
                            // leaves the control only partly filled.
                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones.Items.Add(lstOpciones[nIndex]);
                            }

                            // This is set only after the control is filled, because the index must
                            // point at an existing item. A caller-supplied nIndiceNuevo of 0 or
                            // more is used as given, so it must be less than lstOpciones.Count. A
                            // larger value makes this assignment throw
                            // ArgumentOutOfRangeException, and by then the old items are already
                            // gone. Clear left the selection at -1, so this assignment always
                            // changes it and raises SelectedIndexChanged on the control.
                            lstIndicesOpciones.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 2
                            && m_datos.m_tip02 == clsG.ETip.TEXTO
                            && lstIndicesOpciones2.SelectedIndex >= 0)
                        {
                            // Cell 2, TEXTO: same steps as cell 1, on lstIndicesOpciones2. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones2.Items[lstIndicesOpciones2.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones2.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones2.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones2.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 3
                            && m_datos.m_tip03 == clsG.ETip.TEXTO
                            && lstIndicesOpciones3.SelectedIndex >= 0)
                        {
                            // Cell 3, TEXTO: same steps as cell 1, on lstIndicesOpciones3. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones3.Items[lstIndicesOpciones3.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones3.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones3.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones3.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 4
                            && m_datos.m_tip04 == clsG.ETip.TEXTO
                            && lstIndicesOpciones4.SelectedIndex >= 0)
                        {
                            // Cell 4, TEXTO: same steps as cell 1, on lstIndicesOpciones4. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones4.Items[lstIndicesOpciones4.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones4.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones4.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones4.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 5
                            && m_datos.m_tip05 == clsG.ETip.TEXTO
                            && lstIndicesOpciones5.SelectedIndex >= 0)
                        {
                            // Cell 5, TEXTO: same steps as cell 1, on lstIndicesOpciones5. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones5.Items[lstIndicesOpciones5.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones5.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones5.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones5.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 6
                            && m_datos.m_tip06 == clsG.ETip.TEXTO
                            && lstIndicesOpciones6.SelectedIndex >= 0)
                        {
                            // Cell 6, TEXTO: same steps as cell 1, on lstIndicesOpciones6. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones6.Items[lstIndicesOpciones6.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones6.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones6.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones6.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 7
                            && m_datos.m_tip07 == clsG.ETip.TEXTO
                            && lstIndicesOpciones7.SelectedIndex >= 0)
                        {
                            // Cell 7, TEXTO: same steps as cell 1, on lstIndicesOpciones7. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones7.Items[lstIndicesOpciones7.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones7.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones7.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones7.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 8
                            && m_datos.m_tip08 == clsG.ETip.TEXTO
                            && lstIndicesOpciones8.SelectedIndex >= 0)
                        {
                            // Cell 8, TEXTO: same steps as cell 1, on lstIndicesOpciones8. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones8.Items[lstIndicesOpciones8.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones8.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones8.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones8.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 9
                            && m_datos.m_tip09 == clsG.ETip.TEXTO
                            && lstIndicesOpciones9.SelectedIndex >= 0)
                        {
                            // Cell 9, TEXTO: same steps as cell 1, on lstIndicesOpciones9. If that
                            // list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones9.Items[lstIndicesOpciones9.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones9.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones9.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones9.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 10
                            && m_datos.m_tip10 == clsG.ETip.TEXTO
                            && lstIndicesOpciones10.SelectedIndex >= 0)
                        {
                            // Cell 10, TEXTO: same steps as cell 1, on lstIndicesOpciones10. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones10.Items[lstIndicesOpciones10.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones10.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones10.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones10.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 11
                            && m_datos.m_tip11 == clsG.ETip.TEXTO
                            && lstIndicesOpciones11.SelectedIndex >= 0)
                        {
                            // Cell 11, TEXTO: same steps as cell 1, on lstIndicesOpciones11. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones11.Items[lstIndicesOpciones11.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones11.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones11.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones11.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 12
                            && m_datos.m_tip12 == clsG.ETip.TEXTO
                            && lstIndicesOpciones12.SelectedIndex >= 0)
                        {
                            // Cell 12, TEXTO: same steps as cell 1, on lstIndicesOpciones12. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones12.Items[lstIndicesOpciones12.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones12.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones12.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones12.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 13
                            && m_datos.m_tip13 == clsG.ETip.TEXTO
                            && lstIndicesOpciones13.SelectedIndex >= 0)
                        {
                            // Cell 13, TEXTO: same steps as cell 1, on lstIndicesOpciones13. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones13.Items[lstIndicesOpciones13.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones13.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones13.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones13.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 14
                            && m_datos.m_tip14 == clsG.ETip.TEXTO
                            && lstIndicesOpciones14.SelectedIndex >= 0)
                        {
                            // Cell 14, TEXTO: same steps as cell 1, on lstIndicesOpciones14. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones14.Items[lstIndicesOpciones14.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones14.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones14.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones14.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 15
                            && m_datos.m_tip15 == clsG.ETip.TEXTO
                            && lstIndicesOpciones15.SelectedIndex >= 0)
                        {
                            // Cell 15, TEXTO: same steps as cell 1, on lstIndicesOpciones15. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones15.Items[lstIndicesOpciones15.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones15.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones15.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones15.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 16
                            && m_datos.m_tip16 == clsG.ETip.TEXTO
                            && lstIndicesOpciones16.SelectedIndex >= 0)
                        {
                            // Cell 16, TEXTO: same steps as cell 1, on lstIndicesOpciones16. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones16.Items[lstIndicesOpciones16.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones16.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones16.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones16.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 17
                            && m_datos.m_tip17 == clsG.ETip.TEXTO
                            && lstIndicesOpciones17.SelectedIndex >= 0)
                        {
                            // Cell 17, TEXTO: same steps as cell 1, on lstIndicesOpciones17. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones17.Items[lstIndicesOpciones17.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones17.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones17.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones17.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 18
                            && m_datos.m_tip18 == clsG.ETip.TEXTO
                            && lstIndicesOpciones18.SelectedIndex >= 0)
                        {
                            // Cell 18, TEXTO: same steps as cell 1, on lstIndicesOpciones18. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones18.Items[lstIndicesOpciones18.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones18.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones18.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones18.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 19
                            && m_datos.m_tip19 == clsG.ETip.TEXTO
                            && lstIndicesOpciones19.SelectedIndex >= 0)
                        {
                            // Cell 19, TEXTO: same steps as cell 1, on lstIndicesOpciones19. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones19.Items[lstIndicesOpciones19.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones19.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones19.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones19.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 20
                            && m_datos.m_tip20 == clsG.ETip.TEXTO
                            && lstIndicesOpciones20.SelectedIndex >= 0)
                        {
                            // Cell 20, TEXTO: same steps as cell 1, on lstIndicesOpciones20. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones20.Items[lstIndicesOpciones20.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones20.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones20.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones20.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 21
                            && m_datos.m_tip21 == clsG.ETip.TEXTO
                            && lstIndicesOpciones21.SelectedIndex >= 0)
                        {
                            // Cell 21, TEXTO: same steps as cell 1, on lstIndicesOpciones21. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones21.Items[lstIndicesOpciones21.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones21.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones21.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones21.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 22
                            && m_datos.m_tip22 == clsG.ETip.TEXTO
                            && lstIndicesOpciones22.SelectedIndex >= 0)
                        {
                            // Cell 22, TEXTO: same steps as cell 1, on lstIndicesOpciones22. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones22.Items[lstIndicesOpciones22.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones22.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones22.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones22.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 23
                            && m_datos.m_tip23 == clsG.ETip.TEXTO
                            && lstIndicesOpciones23.SelectedIndex >= 0)
                        {
                            // Cell 23, TEXTO: same steps as cell 1, on lstIndicesOpciones23. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones23.Items[lstIndicesOpciones23.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones23.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones23.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones23.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 24
                            && m_datos.m_tip24 == clsG.ETip.TEXTO
                            && lstIndicesOpciones24.SelectedIndex >= 0)
                        {
                            // Cell 24, TEXTO: same steps as cell 1, on lstIndicesOpciones24. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones24.Items[lstIndicesOpciones24.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones24.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones24.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones24.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 25
                            && m_datos.m_tip25 == clsG.ETip.TEXTO
                            && lstIndicesOpciones25.SelectedIndex >= 0)
                        {
                            // Cell 25, TEXTO: same steps as cell 1, on lstIndicesOpciones25. If
                            // that list had no selection, this call leaves it unchanged.
                            string valorSeleccionado = lstIndicesOpciones25.Items[lstIndicesOpciones25.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesOpciones25.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesOpciones25.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesOpciones25.SelectedIndex = nIndiceNuevo;

                        }//PARA LA CELDA DE INDICES DE COBERTURA
                        else if (nCelda == 1
                            && m_datos.m_tip01 == clsG.ETip.CL
                            && lstIndicesCobertura.SelectedIndex >= 0)
                        {
                            // Coverage-index cell 1 follows the same steps as the text branch, on
                            // lstIndicesCobertura. These CL branches are tried only after none of
                            // the TEXTO branches matched. Here too, a list with no selection skips
                            // the branch and leaves the control as it was.
                            string valorSeleccionado = lstIndicesCobertura.Items[lstIndicesCobertura.SelectedIndex].ToString();

                            // As in the text branches, a given index wins. Otherwise the old
                            // coverage entry stays selected when its exact text is still offered,
                            // taking the first match if it appears twice.
                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            // Clear comes after valorSeleccionado has been read, because it drops
                            // both the items and the selection.
                            lstIndicesCobertura.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura.Items.Add(lstOpciones[nIndex]);
                            }

                            // nIndiceNuevo must be below lstOpciones.Count here too, or this
                            // assignment throws after the list was already replaced.
                            lstIndicesCobertura.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 2
                            && m_datos.m_tip02 == clsG.ETip.CL
                            && lstIndicesCobertura2.SelectedIndex >= 0)
                        {
                            // Cell 2, CL: same steps as cell 1, on lstIndicesCobertura2. This runs
                            // only while m_tip02 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura2.Items[lstIndicesCobertura2.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura2.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura2.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura2.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 3
                            && m_datos.m_tip03 == clsG.ETip.CL
                            && lstIndicesCobertura3.SelectedIndex >= 0)
                        {
                            // Cell 3, CL: same steps as cell 1, on lstIndicesCobertura3. This runs
                            // only while m_tip03 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura3.Items[lstIndicesCobertura3.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura3.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura3.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura3.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 4
                            && m_datos.m_tip04 == clsG.ETip.CL
                            && lstIndicesCobertura4.SelectedIndex >= 0)
                        {
                            // Cell 4, CL: same steps as cell 1, on lstIndicesCobertura4. This runs
                            // only while m_tip04 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura4.Items[lstIndicesCobertura4.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura4.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura4.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura4.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 5
                            && m_datos.m_tip05 == clsG.ETip.CL
                            && lstIndicesCobertura5.SelectedIndex >= 0)
                        {
                            // Cell 5, CL: same steps as cell 1, on lstIndicesCobertura5. This runs
                            // only while m_tip05 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura5.Items[lstIndicesCobertura5.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura5.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura5.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura5.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 6
                            && m_datos.m_tip06 == clsG.ETip.CL
                            && lstIndicesCobertura6.SelectedIndex >= 0)
                        {
                            // Cell 6, CL: same steps as cell 1, on lstIndicesCobertura6. This runs
                            // only while m_tip06 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura6.Items[lstIndicesCobertura6.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura6.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura6.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura6.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 7
                            && m_datos.m_tip07 == clsG.ETip.CL
                            && lstIndicesCobertura7.SelectedIndex >= 0)
                        {
                            // Cell 7, CL: same steps as cell 1, on lstIndicesCobertura7. This runs
                            // only while m_tip07 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura7.Items[lstIndicesCobertura7.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura7.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura7.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura7.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 8
                            && m_datos.m_tip08 == clsG.ETip.CL
                            && lstIndicesCobertura8.SelectedIndex >= 0)
                        {
                            // Cell 8, CL: same steps as cell 1, on lstIndicesCobertura8. This runs
                            // only while m_tip08 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura8.Items[lstIndicesCobertura8.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura8.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura8.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura8.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 9
                            && m_datos.m_tip09 == clsG.ETip.CL
                            && lstIndicesCobertura9.SelectedIndex >= 0)
                        {
                            // Cell 9, CL: same steps as cell 1, on lstIndicesCobertura9. This runs
                            // only while m_tip09 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura9.Items[lstIndicesCobertura9.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura9.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura9.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura9.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 10
                            && m_datos.m_tip10 == clsG.ETip.CL
                            && lstIndicesCobertura10.SelectedIndex >= 0)
                        {
                            // Cell 10, CL: same steps as cell 1, on lstIndicesCobertura10. This
                            // runs only while m_tip10 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura10.Items[lstIndicesCobertura10.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura10.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura10.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura10.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 11
                            && m_datos.m_tip11 == clsG.ETip.CL
                            && lstIndicesCobertura11.SelectedIndex >= 0)
                        {
                            // Cell 11, CL: same steps as cell 1, on lstIndicesCobertura11. This
                            // runs only while m_tip11 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura11.Items[lstIndicesCobertura11.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura11.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura11.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura11.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 12
                            && m_datos.m_tip12 == clsG.ETip.CL
                            && lstIndicesCobertura12.SelectedIndex >= 0)
                        {
                            // Cell 12, CL: same steps as cell 1, on lstIndicesCobertura12. This
                            // runs only while m_tip12 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura12.Items[lstIndicesCobertura12.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura12.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura12.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura12.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 13
                            && m_datos.m_tip13 == clsG.ETip.CL
                            && lstIndicesCobertura13.SelectedIndex >= 0)
                        {
                            // Cell 13, CL: same steps as cell 1, on lstIndicesCobertura13. This
                            // runs only while m_tip13 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura13.Items[lstIndicesCobertura13.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura13.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura13.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura13.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 14
                            && m_datos.m_tip14 == clsG.ETip.CL
                            && lstIndicesCobertura14.SelectedIndex >= 0)
                        {
                            // Cell 14, CL: same steps as cell 1, on lstIndicesCobertura14. This
                            // runs only while m_tip14 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura14.Items[lstIndicesCobertura14.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura14.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura14.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura14.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 15
                            && m_datos.m_tip15 == clsG.ETip.CL
                            && lstIndicesCobertura15.SelectedIndex >= 0)
                        {
                            // Cell 15, CL: same steps as cell 1, on lstIndicesCobertura15. This
                            // runs only while m_tip15 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura15.Items[lstIndicesCobertura15.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura15.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura15.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura15.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 16
                            && m_datos.m_tip16 == clsG.ETip.CL
                            && lstIndicesCobertura16.SelectedIndex >= 0)
                        {
                            // Cell 16, CL: same steps as cell 1, on lstIndicesCobertura16. This
                            // runs only while m_tip16 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura16.Items[lstIndicesCobertura16.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura16.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura16.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura16.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 17
                            && m_datos.m_tip17 == clsG.ETip.CL
                            && lstIndicesCobertura17.SelectedIndex >= 0)
                        {
                            // Cell 17, CL: same steps as cell 1, on lstIndicesCobertura17. This
                            // runs only while m_tip17 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura17.Items[lstIndicesCobertura17.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura17.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura17.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura17.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 18
                            && m_datos.m_tip18 == clsG.ETip.CL
                            && lstIndicesCobertura18.SelectedIndex >= 0)
                        {
                            // Cell 18, CL: same steps as cell 1, on lstIndicesCobertura18. This
                            // runs only while m_tip18 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura18.Items[lstIndicesCobertura18.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura18.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura18.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura18.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 19
                            && m_datos.m_tip19 == clsG.ETip.CL
                            && lstIndicesCobertura19.SelectedIndex >= 0)
                        {
                            // Cell 19, CL: same steps as cell 1, on lstIndicesCobertura19. This
                            // runs only while m_tip19 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura19.Items[lstIndicesCobertura19.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura19.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura19.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura19.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 20
                            && m_datos.m_tip20 == clsG.ETip.CL
                            && lstIndicesCobertura20.SelectedIndex >= 0)
                        {
                            // Cell 20, CL: same steps as cell 1, on lstIndicesCobertura20. This
                            // runs only while m_tip20 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura20.Items[lstIndicesCobertura20.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura20.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura20.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura20.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 21
                            && m_datos.m_tip21 == clsG.ETip.CL
                            && lstIndicesCobertura21.SelectedIndex >= 0)
                        {
                            // Cell 21, CL: same steps as cell 1, on lstIndicesCobertura21. This
                            // runs only while m_tip21 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura21.Items[lstIndicesCobertura21.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura21.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura21.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura21.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 22
                            && m_datos.m_tip22 == clsG.ETip.CL
                            && lstIndicesCobertura22.SelectedIndex >= 0)
                        {
                            // Cell 22, CL: same steps as cell 1, on lstIndicesCobertura22. This
                            // runs only while m_tip22 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura22.Items[lstIndicesCobertura22.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura22.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura22.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura22.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 23
                            && m_datos.m_tip23 == clsG.ETip.CL
                            && lstIndicesCobertura23.SelectedIndex >= 0)
                        {
                            // Cell 23, CL: same steps as cell 1, on lstIndicesCobertura23. This
                            // runs only while m_tip23 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura23.Items[lstIndicesCobertura23.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura23.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura23.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura23.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 24
                            && m_datos.m_tip24 == clsG.ETip.CL
                            && lstIndicesCobertura24.SelectedIndex >= 0)
                        {
                            // Cell 24, CL: same steps as cell 1, on lstIndicesCobertura24. This
                            // runs only while m_tip24 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura24.Items[lstIndicesCobertura24.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura24.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura24.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura24.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 25
                            && m_datos.m_tip25 == clsG.ETip.CL
                            && lstIndicesCobertura25.SelectedIndex >= 0)
                        {
                            // Cell 25, CL: same steps as cell 1, on lstIndicesCobertura25. This
                            // runs only while m_tip25 is CL and that list has a selection.
                            string valorSeleccionado = lstIndicesCobertura25.Items[lstIndicesCobertura25.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            lstIndicesCobertura25.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                lstIndicesCobertura25.Items.Add(lstOpciones[nIndex]);
                            }

                            lstIndicesCobertura25.SelectedIndex = nIndiceNuevo;
                        }
                    }
                }
            }
        }
    }
}
