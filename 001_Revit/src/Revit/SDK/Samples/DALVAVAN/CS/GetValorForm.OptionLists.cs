/*
 * Refills one of fifty option controls on GetValorForm with a new list of strings and keeps the
 * user's current choice where it can. One method picks the control from the cell number nCelda (1
 * to 25) and from which value the cell's ave.m_tipNN field equals: asa.auj.Cl() targets
 * GetVForm_cbxN, and asa.auj.CL() targets GetVForm_lstN. The chosen control must already have a
 * selection. Its current text is read, its items are replaced by lstOpciones in order, and the
 * selection goes to the caller's index, else to the old text's new position, else to the first
 * item. A call that matches no branch changes nothing.
 */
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
                    /// Takes a 1-based cell number, the replacement options and a preferred index,
                    /// where any negative index means no preference. It returns nothing, and its
                    /// only effect is on the one control whose branch matches. An index of zero or
                    /// more is used as it is and must be below lstOpciones.Count, because the
                    /// SelectedIndex setter throws ArgumentOutOfRangeException otherwise. For
                    /// example, with three options the valid range is 0 to 2.
                    /// </summary>
                    private void AjustarListControlConSeleccion(int nCelda, List<string> lstOpciones, int nIndiceNuevo)
                    {
                        // Returning here keeps the control's old items and selection. Without this
                        // check, an empty list would clear the control and then set SelectedIndex
                        // to 0 on an empty collection, which throws.
                        if (lstOpciones == null || lstOpciones.Count == 0)
                        {
                            return;
                        }

                        // One if/else-if chain covers all fifty cases, so at most one control
                        // changes per call. The first 25 tests compare the cell's ave.m_tipNN
                        // field with asa.auj.Cl() and target GetVForm_cbxN. The 25 after the
                        // existing coverage comment compare it with asa.auj.CL() and target
                        // GetVForm_lstN. Because the Cl() tests come first, a cell that fails its
                        // cbx test (for example because cbx1 has no selection) is still tried
                        // against its lst test further down. A cell number outside 1 to 25 matches
                        // nothing.
                        if (nCelda == 1
                            && ave.m_tip01 == asa.auj.Cl()
                            && GetVForm_cbx1.SelectedIndex >= 0)
                        {
                            // The current text must be read now, because Items.Clear below
                            // discards both the items and the selection. Each item is compared
                            // through ToString(), so an item that is not a string is matched by
                            // its text.
                            string valorSeleccionado = GetVForm_cbx1.Items[GetVForm_cbx1.SelectedIndex].ToString();

                            // Runs only when the caller gave no index. Contains and IndexOf use
                            // ordinary string equality, so the match is case-sensitive, and with
                            // duplicates IndexOf returns the first one. Example: the control shows
                            // "B" and lstOpciones is ["C","B","D"]. nIndiceNuevo goes from -1 to
                            // 1, so "B" stays selected at its new position.
                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                // The position found here is final for this call, since the next
                                // check leaves any value of zero or more alone.
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            // Falls back to the first option when the caller gave no index and the
                            // old text is gone. Example: old text "B" and new options ["X","Y"].
                            // nIndiceNuevo stays -1 after the lookup and becomes 0, which selects
                            // "X".
                            if (nIndiceNuevo < 0)
                            {
                                // Zero is a valid index here because the guard at the top ensured
                                // lstOpciones has at least one element.
                                nIndiceNuevo = 0;
                            }

                            // Clearing before adding makes the control hold exactly lstOpciones.
                            // Positions in the control then equal indexes in the list, so the
                            // index found above points at the right item.
                            GetVForm_cbx1.Items.Clear();

                            // Items are added in list order, one per element and including
                            // duplicates. Nothing is sorted or filtered here.
                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                // lstOpciones[nIndex] is the same string the lookup above
                                // compared, so each text and its position in the control agree.
                                GetVForm_cbx1.Items.Add(lstOpciones[nIndex]);
                            }

                            // The index is set last so that the item is selected only after the
                            // full list is in place. Handlers attached to the control's
                            // SelectedIndexChanged event may run at this point.
                            GetVForm_cbx1.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 2
                            && ave.m_tip02 == asa.auj.Cl()
                            && GetVForm_cbx2.SelectedIndex >= 0)
                        {
                            // Cell 2 is handled exactly like cell 1. It is reached when nCelda is
                            // 2, ave.m_tip02 equals asa.auj.Cl() and GetVForm_cbx2 has a
                            // selection. Example: cbx2 shows "10", lstOpciones is ["5","10","15"]
                            // and nIndiceNuevo is -1, so after the refill index 1 is selected.
                            string valorSeleccionado = GetVForm_cbx2.Items[GetVForm_cbx2.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx2.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx2.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx2.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 3
                            && ave.m_tip03 == asa.auj.Cl()
                            && GetVForm_cbx3.SelectedIndex >= 0)
                        {
                            // Cell 3 uses ave.m_tip03 and GetVForm_cbx3. A caller index of zero or
                            // more wins over the old text. With old text "A", options ["A","B"]
                            // and nIndiceNuevo 1, "B" is selected even though "A" still exists.
                            string valorSeleccionado = GetVForm_cbx3.Items[GetVForm_cbx3.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx3.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx3.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx3.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 4
                            && ave.m_tip04 == asa.auj.Cl()
                            && GetVForm_cbx4.SelectedIndex >= 0)
                        {
                            // Cell 4 uses ave.m_tip04 and GetVForm_cbx4. If cbx4 has no selection,
                            // this test fails and the chain moves on, so cell 4 can still reach
                            // its GetVForm_lst4 test below. If that test also fails, no control
                            // changes.
                            string valorSeleccionado = GetVForm_cbx4.Items[GetVForm_cbx4.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx4.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx4.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx4.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 5
                            && ave.m_tip05 == asa.auj.Cl()
                            && GetVForm_cbx5.SelectedIndex >= 0)
                        {
                            // Cell 5 uses ave.m_tip05 and GetVForm_cbx5. Duplicates in lstOpciones
                            // are kept, and the lookup picks the first one. Old text "A" with
                            // options ["A","B","A"] gives index 0.
                            string valorSeleccionado = GetVForm_cbx5.Items[GetVForm_cbx5.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx5.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx5.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx5.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 6
                            && ave.m_tip06 == asa.auj.Cl()
                            && GetVForm_cbx6.SelectedIndex >= 0)
                        {
                            // Cell 6 uses ave.m_tip06 and GetVForm_cbx6. Matching is
                            // case-sensitive. Old text "abc" with options ["ABC","DEF"] finds
                            // nothing, so index 0 ("ABC") is selected.
                            string valorSeleccionado = GetVForm_cbx6.Items[GetVForm_cbx6.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx6.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx6.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx6.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 7
                            && ave.m_tip07 == asa.auj.Cl()
                            && GetVForm_cbx7.SelectedIndex >= 0)
                        {
                            // Cell 7 uses ave.m_tip07 and GetVForm_cbx7. The caller's index must
                            // fit the new list. With four options, nIndiceNuevo 4 passes both
                            // checks unchanged, and the SelectedIndex assignment throws after the
                            // items have already been replaced.
                            string valorSeleccionado = GetVForm_cbx7.Items[GetVForm_cbx7.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx7.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx7.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx7.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 8
                            && ave.m_tip08 == asa.auj.Cl()
                            && GetVForm_cbx8.SelectedIndex >= 0)
                        {
                            // Cell 8 uses ave.m_tip08 and GetVForm_cbx8. Any negative nIndiceNuevo
                            // means no preference, not only -1. A value of -5 triggers the same
                            // lookup and fallback as -1.
                            string valorSeleccionado = GetVForm_cbx8.Items[GetVForm_cbx8.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx8.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx8.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx8.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 9
                            && ave.m_tip09 == asa.auj.Cl()
                            && GetVForm_cbx9.SelectedIndex >= 0)
                        {
                            // Cell 9 uses ave.m_tip09 and GetVForm_cbx9. A one-element list always
                            // ends with index 0 when no index is given, whether or not the old
                            // text matches, since 0 is the only position.
                            string valorSeleccionado = GetVForm_cbx9.Items[GetVForm_cbx9.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx9.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx9.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx9.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 10
                            && ave.m_tip10 == asa.auj.Cl()
                            && GetVForm_cbx10.SelectedIndex >= 0)
                        {
                            // Cell 10 uses ave.m_tip10 and GetVForm_cbx10. Passing the same list
                            // the control already holds, with nIndiceNuevo -1, keeps the visible
                            // choice, because the old text is found at its old position. The
                            // exception is when that text also appears earlier as a duplicate.
                            string valorSeleccionado = GetVForm_cbx10.Items[GetVForm_cbx10.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx10.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx10.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx10.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 11
                            && ave.m_tip11 == asa.auj.Cl()
                            && GetVForm_cbx11.SelectedIndex >= 0)
                        {
                            // Cell 11 uses ave.m_tip11 and GetVForm_cbx11. The old text comes from
                            // Items at SelectedIndex, so the preserved value is always one of the
                            // control's items from before the refill.
                            string valorSeleccionado = GetVForm_cbx11.Items[GetVForm_cbx11.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx11.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx11.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx11.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 12
                            && ave.m_tip12 == asa.auj.Cl()
                            && GetVForm_cbx12.SelectedIndex >= 0)
                        {
                            // Cell 12 uses ave.m_tip12 and GetVForm_cbx12. Example with a new
                            // entry: cbx12 shows "B", options are ["A","B","C","D"] and
                            // nIndiceNuevo is -1. The lookup gives 1, and the control ends with
                            // four items and "B" selected.
                            string valorSeleccionado = GetVForm_cbx12.Items[GetVForm_cbx12.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx12.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx12.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx12.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 13
                            && ave.m_tip13 == asa.auj.Cl()
                            && GetVForm_cbx13.SelectedIndex >= 0)
                        {
                            // Cell 13 uses ave.m_tip13 and GetVForm_cbx13. Shrinking the list:
                            // cbx13 held five items with index 4 ("E") selected. The options
                            // ["A","B"] lack "E", so the selection falls back to 0.
                            string valorSeleccionado = GetVForm_cbx13.Items[GetVForm_cbx13.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx13.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx13.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx13.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 14
                            && ave.m_tip14 == asa.auj.Cl()
                            && GetVForm_cbx14.SelectedIndex >= 0)
                        {
                            // Cell 14 uses ave.m_tip14 and GetVForm_cbx14. A nIndiceNuevo of 0 is
                            // a real choice, not a missing one. It skips the lookup and selects
                            // the first option even if the old text sits at a later position.
                            string valorSeleccionado = GetVForm_cbx14.Items[GetVForm_cbx14.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx14.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx14.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx14.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 15
                            && ave.m_tip15 == asa.auj.Cl()
                            && GetVForm_cbx15.SelectedIndex >= 0)
                        {
                            // Cell 15 uses ave.m_tip15 and GetVForm_cbx15. Each test pairs the
                            // cell number with that cell's own field and controls, so a call with
                            // nCelda 15 never touches the controls of any other cell.
                            string valorSeleccionado = GetVForm_cbx15.Items[GetVForm_cbx15.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx15.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx15.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx15.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 16
                            && ave.m_tip16 == asa.auj.Cl()
                            && GetVForm_cbx16.SelectedIndex >= 0)
                        {
                            // Cell 16 uses ave.m_tip16 and GetVForm_cbx16. lstOpciones is only
                            // read, never changed, and the control receives its elements one by
                            // one.
                            string valorSeleccionado = GetVForm_cbx16.Items[GetVForm_cbx16.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx16.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx16.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx16.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 17
                            && ave.m_tip17 == asa.auj.Cl()
                            && GetVForm_cbx17.SelectedIndex >= 0)
                        {
                            // Cell 17 uses ave.m_tip17 and GetVForm_cbx17. Whitespace counts in
                            // the match. Old text "A " does not equal option "A", so the selection
                            // falls back to index 0.
                            string valorSeleccionado = GetVForm_cbx17.Items[GetVForm_cbx17.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx17.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx17.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx17.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 18
                            && ave.m_tip18 == asa.auj.Cl()
                            && GetVForm_cbx18.SelectedIndex >= 0)
                        {
                            // Cell 18 uses ave.m_tip18 and GetVForm_cbx18. Example with a caller
                            // index: options ["P","Q","R"] and nIndiceNuevo 2. Both checks are
                            // skipped, and "R" is selected whatever cbx18 showed before.
                            string valorSeleccionado = GetVForm_cbx18.Items[GetVForm_cbx18.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx18.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx18.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx18.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 19
                            && ave.m_tip19 == asa.auj.Cl()
                            && GetVForm_cbx19.SelectedIndex >= 0)
                        {
                            // Cell 19 uses ave.m_tip19 and GetVForm_cbx19. The branch needs an
                            // existing selection, so a first fill of an empty cbx19 cannot go
                            // through it.
                            string valorSeleccionado = GetVForm_cbx19.Items[GetVForm_cbx19.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx19.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx19.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx19.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 20
                            && ave.m_tip20 == asa.auj.Cl()
                            && GetVForm_cbx20.SelectedIndex >= 0)
                        {
                            // Cell 20 uses ave.m_tip20 and GetVForm_cbx20. Reordered options keep
                            // the choice: old text "Y" with options ["Z","Y","X"] moves the
                            // selection to index 1.
                            string valorSeleccionado = GetVForm_cbx20.Items[GetVForm_cbx20.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx20.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx20.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx20.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 21
                            && ave.m_tip21 == asa.auj.Cl()
                            && GetVForm_cbx21.SelectedIndex >= 0)
                        {
                            // Cell 21 uses ave.m_tip21 and GetVForm_cbx21. Only this control's
                            // items and selection change. The other 49 controls are left as they
                            // were, and ave is only read.
                            string valorSeleccionado = GetVForm_cbx21.Items[GetVForm_cbx21.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx21.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx21.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx21.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 22
                            && ave.m_tip22 == asa.auj.Cl()
                            && GetVForm_cbx22.SelectedIndex >= 0)
                        {
                            // Cell 22 uses ave.m_tip22 and GetVForm_cbx22. The list is copied item
                            // by item, so the cost grows with lstOpciones.Count. The Contains and
                            // IndexOf lookup may also scan the list up to twice.
                            string valorSeleccionado = GetVForm_cbx22.Items[GetVForm_cbx22.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx22.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx22.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx22.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 23
                            && ave.m_tip23 == asa.auj.Cl()
                            && GetVForm_cbx23.SelectedIndex >= 0)
                        {
                            // Cell 23 uses ave.m_tip23 and GetVForm_cbx23. Example where the old
                            // text is last: cbx23 shows "Z", options are ["X","Y","Z"] and
                            // nIndiceNuevo is -1. The lookup gives 2, the largest valid index for
                            // three items.
                            string valorSeleccionado = GetVForm_cbx23.Items[GetVForm_cbx23.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx23.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx23.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx23.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 24
                            && ave.m_tip24 == asa.auj.Cl()
                            && GetVForm_cbx24.SelectedIndex >= 0)
                        {
                            // Cell 24 uses ave.m_tip24 and GetVForm_cbx24. If ave.m_tip24 equals
                            // asa.auj.CL() instead, this test fails and the later GetVForm_lst24
                            // branch gets its chance.
                            string valorSeleccionado = GetVForm_cbx24.Items[GetVForm_cbx24.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx24.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx24.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx24.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 25
                            && ave.m_tip25 == asa.auj.Cl()
                            && GetVForm_cbx25.SelectedIndex >= 0)
                        {
                            // Cell 25, the last cbx case, uses ave.m_tip25 and GetVForm_cbx25. A
                            // call that fails here goes on to the lst tests, which start again
                            // from cell 1, so nCelda 25 can match only the final one.
                            string valorSeleccionado = GetVForm_cbx25.Items[GetVForm_cbx25.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_cbx25.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_cbx25.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_cbx25.SelectedIndex = nIndiceNuevo;

                        }//PARA LA CELDA DE INDICES DE COBERTURA
                        else if (nCelda == 1
                            && ave.m_tip01 == asa.auj.CL()
                            && GetVForm_lst1.SelectedIndex >= 0)
                        {
                            // Cell 1 of the second group. It is reached when nCelda is 1,
                            // ave.m_tip01 equals asa.auj.CL(), GetVForm_lst1 has a selection, and
                            // the earlier cbx1 test did not match. The steps are the same as in
                            // the cbx branches, now applied to GetVForm_lst1.
                            string valorSeleccionado = GetVForm_lst1.Items[GetVForm_lst1.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            // As in the cbx branches, the list control is emptied first so that
                            // its positions line up with lstOpciones.
                            GetVForm_lst1.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst1.Items.Add(lstOpciones[nIndex]);
                            }

                            // This assignment is the only place this branch changes the selection.
                            // When the caller passed a negative index, the value here is always
                            // between 0 and lstOpciones.Count minus 1.
                            GetVForm_lst1.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 2
                            && ave.m_tip02 == asa.auj.CL()
                            && GetVForm_lst2.SelectedIndex >= 0)
                        {
                            // Cell 2 uses ave.m_tip02 against asa.auj.CL() and GetVForm_lst2.
                            // Example: lst2 shows "M", options are ["L","M"] and nIndiceNuevo is
                            // -1. The lookup gives 1, and "M" stays selected.
                            string valorSeleccionado = GetVForm_lst2.Items[GetVForm_lst2.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst2.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst2.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst2.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 3
                            && ave.m_tip03 == asa.auj.CL()
                            && GetVForm_lst3.SelectedIndex >= 0)
                        {
                            // Cell 3 uses ave.m_tip03 and GetVForm_lst3. If lst3 has no selected
                            // item, this test fails. The chain continues, but no later test can
                            // match nCelda 3, so nothing changes.
                            string valorSeleccionado = GetVForm_lst3.Items[GetVForm_lst3.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst3.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst3.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst3.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 4
                            && ave.m_tip04 == asa.auj.CL()
                            && GetVForm_lst4.SelectedIndex >= 0)
                        {
                            // Cell 4 uses ave.m_tip04 and GetVForm_lst4. The old text is read
                            // before Items.Clear, because after Clear the control has no items and
                            // no selection to read.
                            string valorSeleccionado = GetVForm_lst4.Items[GetVForm_lst4.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst4.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst4.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst4.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 5
                            && ave.m_tip05 == asa.auj.CL()
                            && GetVForm_lst5.SelectedIndex >= 0)
                        {
                            // Cell 5 uses ave.m_tip05 and GetVForm_lst5. Caller index example:
                            // options ["1","2","3","4"] and nIndiceNuevo 3. "4" is selected
                            // without looking at the old text.
                            string valorSeleccionado = GetVForm_lst5.Items[GetVForm_lst5.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst5.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst5.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst5.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 6
                            && ave.m_tip06 == asa.auj.CL()
                            && GetVForm_lst6.SelectedIndex >= 0)
                        {
                            // Cell 6 uses ave.m_tip06 and GetVForm_lst6. When the old text is
                            // missing from the new list, the first option wins: old "Q" with
                            // options ["R","S"] gives index 0.
                            string valorSeleccionado = GetVForm_lst6.Items[GetVForm_lst6.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst6.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst6.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst6.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 7
                            && ave.m_tip07 == asa.auj.CL()
                            && GetVForm_lst7.SelectedIndex >= 0)
                        {
                            // Cell 7 uses ave.m_tip07 and GetVForm_lst7. With duplicates, the
                            // first copy is selected. Old text "R" with options ["S","R","R"]
                            // gives index 1, even if the earlier selection was on a later copy.
                            string valorSeleccionado = GetVForm_lst7.Items[GetVForm_lst7.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst7.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst7.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst7.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 8
                            && ave.m_tip08 == asa.auj.CL()
                            && GetVForm_lst8.SelectedIndex >= 0)
                        {
                            // Cell 8 uses ave.m_tip08 and GetVForm_lst8. The refill does not merge
                            // with the old items, so anything not in lstOpciones disappears from
                            // lst8.
                            string valorSeleccionado = GetVForm_lst8.Items[GetVForm_lst8.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst8.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst8.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst8.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 9
                            && ave.m_tip09 == asa.auj.CL()
                            && GetVForm_lst9.SelectedIndex >= 0)
                        {
                            // Cell 9 uses ave.m_tip09 and GetVForm_lst9. Neither check corrects an
                            // index at or past lstOpciones.Count, so callers must keep it below
                            // the count. With two options, only 0 and 1 are valid.
                            string valorSeleccionado = GetVForm_lst9.Items[GetVForm_lst9.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst9.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst9.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst9.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 10
                            && ave.m_tip10 == asa.auj.CL()
                            && GetVForm_lst10.SelectedIndex >= 0)
                        {
                            // Cell 10 uses ave.m_tip10 and GetVForm_lst10. Numbers stored as text
                            // compare as text. Old "1.0" does not match option "1", so index 0 is
                            // chosen.
                            string valorSeleccionado = GetVForm_lst10.Items[GetVForm_lst10.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst10.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst10.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst10.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 11
                            && ave.m_tip11 == asa.auj.CL()
                            && GetVForm_lst11.SelectedIndex >= 0)
                        {
                            // Cell 11 uses ave.m_tip11 and GetVForm_lst11. When the caller passed
                            // a negative index, the final index always lies between 0 and Count
                            // minus 1, since both the lookup result and the fallback fall in that
                            // range.
                            string valorSeleccionado = GetVForm_lst11.Items[GetVForm_lst11.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst11.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst11.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst11.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 12
                            && ave.m_tip12 == asa.auj.CL()
                            && GetVForm_lst12.SelectedIndex >= 0)
                        {
                            // Cell 12 uses ave.m_tip12 and GetVForm_lst12. Example growing the
                            // list: lst12 held ["A"] with "A" selected. Options ["B","A","C"]
                            // place it at index 1.
                            string valorSeleccionado = GetVForm_lst12.Items[GetVForm_lst12.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst12.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst12.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst12.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 13
                            && ave.m_tip13 == asa.auj.CL()
                            && GetVForm_lst13.SelectedIndex >= 0)
                        {
                            // Cell 13 uses ave.m_tip13 and GetVForm_lst13. The list order decides
                            // the display order, since items go in exactly as lstOpciones holds
                            // them.
                            string valorSeleccionado = GetVForm_lst13.Items[GetVForm_lst13.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst13.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst13.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst13.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 14
                            && ave.m_tip14 == asa.auj.CL()
                            && GetVForm_lst14.SelectedIndex >= 0)
                        {
                            // Cell 14 uses ave.m_tip14 and GetVForm_lst14. nIndiceNuevo is a
                            // by-value parameter, so rewriting it here does not reach the caller.
                            string valorSeleccionado = GetVForm_lst14.Items[GetVForm_lst14.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst14.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst14.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst14.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 15
                            && ave.m_tip15 == asa.auj.CL()
                            && GetVForm_lst15.SelectedIndex >= 0)
                        {
                            // Cell 15 uses ave.m_tip15 and GetVForm_lst15. A caller that wants the
                            // old choice kept passes a negative index, and one that wants a fixed
                            // position passes that position.
                            string valorSeleccionado = GetVForm_lst15.Items[GetVForm_lst15.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst15.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst15.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst15.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 16
                            && ave.m_tip16 == asa.auj.CL()
                            && GetVForm_lst16.SelectedIndex >= 0)
                        {
                            // Cell 16 uses ave.m_tip16 and GetVForm_lst16. Example: old text "C",
                            // options ["A","B","C"] and nIndiceNuevo -1. The lookup yields 2, the
                            // last valid index.
                            string valorSeleccionado = GetVForm_lst16.Items[GetVForm_lst16.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst16.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst16.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst16.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 17
                            && ave.m_tip17 == asa.auj.CL()
                            && GetVForm_lst17.SelectedIndex >= 0)
                        {
                            // Cell 17 uses ave.m_tip17 and GetVForm_lst17. The same ave.m_tip17
                            // field decides between GetVForm_cbx17 and this control. Which one
                            // changes depends on whether the field equals Cl() or CL() and on
                            // which control has a selection.
                            string valorSeleccionado = GetVForm_lst17.Items[GetVForm_lst17.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst17.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst17.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst17.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 18
                            && ave.m_tip18 == asa.auj.CL()
                            && GetVForm_lst18.SelectedIndex >= 0)
                        {
                            // Cell 18 uses ave.m_tip18 and GetVForm_lst18. Replacing the items
                            // with an identical list and nIndiceNuevo -1 restores the old choice,
                            // unless an equal text appears at an earlier position.
                            string valorSeleccionado = GetVForm_lst18.Items[GetVForm_lst18.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst18.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst18.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst18.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 19
                            && ave.m_tip19 == asa.auj.CL()
                            && GetVForm_lst19.SelectedIndex >= 0)
                        {
                            // Cell 19 uses ave.m_tip19 and GetVForm_lst19. Example with a zero
                            // index: options ["U","V"], nIndiceNuevo 0 and old text "V". "U" is
                            // selected because the lookup is skipped.
                            string valorSeleccionado = GetVForm_lst19.Items[GetVForm_lst19.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst19.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst19.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst19.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 20
                            && ave.m_tip20 == asa.auj.CL()
                            && GetVForm_lst20.SelectedIndex >= 0)
                        {
                            // Cell 20 uses ave.m_tip20 and GetVForm_lst20. Between Clear and the
                            // final assignment, lst20 briefly has no selection. The new index is
                            // applied only once all options are in.
                            string valorSeleccionado = GetVForm_lst20.Items[GetVForm_lst20.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst20.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst20.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst20.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 21
                            && ave.m_tip21 == asa.auj.CL()
                            && GetVForm_lst21.SelectedIndex >= 0)
                        {
                            // Cell 21 uses ave.m_tip21 and GetVForm_lst21. Example of a lost
                            // value: old "W", options ["A","B","C"] and nIndiceNuevo -1. Contains
                            // is false, so the result is 0.
                            string valorSeleccionado = GetVForm_lst21.Items[GetVForm_lst21.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst21.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst21.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst21.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 22
                            && ave.m_tip22 == asa.auj.CL()
                            && GetVForm_lst22.SelectedIndex >= 0)
                        {
                            // Cell 22 uses ave.m_tip22 and GetVForm_lst22. A match at position k
                            // sets nIndiceNuevo to k. Because the control is refilled in the same
                            // order, k is always a valid index for it.
                            string valorSeleccionado = GetVForm_lst22.Items[GetVForm_lst22.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst22.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst22.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst22.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 23
                            && ave.m_tip23 == asa.auj.CL()
                            && GetVForm_lst23.SelectedIndex >= 0)
                        {
                            // Cell 23 uses ave.m_tip23 and GetVForm_lst23. Example: lst23 shows
                            // "2", options are ["1","2","3"] and nIndiceNuevo is -1. The result is
                            // 1, so "2" remains selected.
                            string valorSeleccionado = GetVForm_lst23.Items[GetVForm_lst23.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst23.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst23.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst23.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 24
                            && ave.m_tip24 == asa.auj.CL()
                            && GetVForm_lst24.SelectedIndex >= 0)
                        {
                            // Cell 24 uses ave.m_tip24 and GetVForm_lst24. This branch is reached
                            // only after every earlier test has failed, including the cbx24 test.
                            string valorSeleccionado = GetVForm_lst24.Items[GetVForm_lst24.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst24.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst24.Items.Add(lstOpciones[nIndex]);
                            }

                            GetVForm_lst24.SelectedIndex = nIndiceNuevo;
                        }
                        else if (nCelda == 25
                            && ave.m_tip25 == asa.auj.CL()
                            && GetVForm_lst25.SelectedIndex >= 0)
                        {
                            // Cell 25, the last test in the chain, uses ave.m_tip25 and
                            // GetVForm_lst25. If it fails too, the method ends having done nothing
                            // beyond the null and empty check, and no control changes.
                            string valorSeleccionado = GetVForm_lst25.Items[GetVForm_lst25.SelectedIndex].ToString();

                            if (nIndiceNuevo < 0 && lstOpciones.Contains(valorSeleccionado))
                            {
                                nIndiceNuevo = lstOpciones.IndexOf(valorSeleccionado);
                            }

                            if (nIndiceNuevo < 0)
                            {
                                nIndiceNuevo = 0;
                            }

                            GetVForm_lst25.Items.Clear();

                            for (int nIndex = 0; nIndex < lstOpciones.Count; nIndex++)
                            {
                                GetVForm_lst25.Items.Add(lstOpciones[nIndex]);
                            }

                            // After this assignment, GetVForm_lst25 shows exactly lstOpciones with
                            // one item selected, and the method returns.
                            GetVForm_lst25.SelectedIndex = nIndiceNuevo;
                        }
                    }
                }
            }
        }
    }
}
