/*
 * Interprets the command string attached to a numbered button of GetValorForm, splitting it into
 * items and acting on each against the shared state in this.ave. A leading option-name marker
 * makes the whole string depend on ave.m_iniciou. A position-control item records the button in
 * ave.press_button, calls StoreValues and closes the dialog with OK, while an option-end item
 * calls StoreValues and carries on. Any other item is a two-branch rule: the checkbox whose number
 * equals the button picks a branch, and that branch's value names row numbers handed to
 * SetRowEnabled. The three-argument overload skips all this and forwards to CheckBeneficio.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Summary description for GetValorForm.
    /// </summary>
    public partial class GetValorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles the command string bound to button botao and returns nothing, so its only
        /// effects are on ave, on StoreValues, on the dialog result and on row enabled states.
        /// Items are acted on left to right. Row changes made by earlier rules are therefore
        /// already applied when a later item stores values or closes the dialog. Any early return
        /// leaves all later items unprocessed.
        /// </summary>
        private void createControlsRecursive(int botao, string currentKey)
        {
            // PIC.str_to_list splits on the comma separator token. The result is tested for null
            // as well as for empty below, and either one means there is nothing to do.
            System.Collections.Generic.List<string> subStrings = PIC.str_to_list(currentKey, global::DALVAVAN.Enuns.Comandos.getTokenVirgulaSeparador());
            if (subStrings == null || subStrings.Count == 0)
            {
                // A null or empty split ends the call before any state is touched.
                return;
            }           
            
            // The option-name marker is checked only in the first position. The loop below has no
            // case for it, so anywhere else in the list it is handled like any other item.
            if (subStrings[0].Equals(global::DALVAVAN.Enuns.Comandos.getOptionName()))//opcao1
            {
                // The marker is dropped here so the loop never sees it as an item of its own.
                subStrings.RemoveAt(0);//Tira 
                if (!this.ave.m_iniciou)
                {
                    // While the form is not yet initialised, a string that starts with the marker
                    // is ignored entirely. This includes any option-end item in it that would
                    // otherwise have called StoreValues.
                    return;
                }
            }

            

            // Items run in list order. Every return inside this loop ends the whole method, not
            // just the current item, so the items after it are never seen.
            foreach (string item in subStrings)
            {
                // Zero-length items are skipped without effect.
                if (item.Length > 0)
                {
                    // The position-control item only acts once ave.m_iniciou is set. Before that
                    // it falls through to the checks below, and unless it equals the option-end
                    // token it does nothing there, because the rule branch is gated on the same
                    // flag.
                    if (item == global::DALVAVAN.Enuns.Comandos.getTokenPosicaoControle() && this.ave.m_iniciou)//posicaoControle
                    {
                        // The triggering button number is written to the shared ave state before
                        // the values are stored.
                        this.ave.press_button = botao;
                        // StoreValues runs before DialogResult is assigned, so the values are
                        // stored before the form closes.
                        this.StoreValues();

                        // For a form shown with ShowDialog, assigning DialogResult closes it, and
                        // OK is the value returned to the caller.
                        this.DialogResult = DialogResult.OK;
                        // Returning here means that no item after the position-control token is
                        // ever evaluated.
                        return;
                    }
                    else if (item.Equals(global::DALVAVAN.Enuns.Comandos.getOptionEnd()))
                    {
                        // Unlike position-control, option-end stores values without closing the
                        // form and the loop continues. It is not gated on ave.m_iniciou here, so
                        // it also runs when the string did not start with the option marker.
                        this.StoreValues();
                    }
                    else
                    {
                        // Any other item is read as a rule with two branches. Before ave.m_iniciou
                        // is set, such items are skipped quietly rather than ending the loop.
                        if(this.ave.m_iniciou)
                        {
                            // Splitting on the split identifier yields the two branches at indexes
                            // 0 and 1. Any parts beyond the second are never read.
                            List<String> strCondition = PIC.str_to_list(item, global::DALVAVAN.Enuns.Comandos.getSplitIdentificater());

                            //  CONDICAO ->>>>       SE_VALOR_TRUE;               SE_VALOR_FALSE.

                            if(strCondition.Count<2)
                                return; // Proceda valor em erro

                            // Each branch is split again into a head at index 0, later compared
                            // with the If or Else key, and a value at index 1. Any parts after
                            // those two are ignored.
                            List<String> trueValue = PIC.str_to_list(strCondition[0], global::DALVAVAN.Enuns.Comandos.getSubTokenIfCondition());
                            // The second branch is parsed the same way. It is tested after the
                            // first one below, which decides which value wins when both match.
                            List<String> falseValue = PIC.str_to_list(strCondition[1], global::DALVAVAN.Enuns.Comandos.getSubTokenIfCondition());

                            // A malformed branch returns from the whole method. The rest of the
                            // item list is abandoned along with this rule.
                            if(trueValue.Count < 2)
                                return; // Proceda valor em erro

                            // The second branch needs the same two parts, and a shortfall here
                            // likewise abandons every remaining item.
                            if(falseValue.Count < 2)
                                return; // Proceda valor em erro

                            // The false key serves as the "no branch chosen" value. It stays in
                            // place when neither branch head fits the checkbox state, and the row
                            // update below is then skipped.
                            String retunrValue = global::DALVAVAN.Enuns.Comandos.getFalseKey();// Retorna falso

                            // key is the on/off state that selects a branch. It stays false when
                            // no case below matches botao.
                            bool key = false;

                            if (this.ave.m_iniciou)        
                            {// caso  5
                                /* ************************************\
                                 *                 1                  *
                                 **************************************/
                                if (botao == 1)
                                {
                                    // Each botao from 1 to 25 reads the checkbox with the same
                                    // number. Any other value matches no case, which leaves key
                                    // false, so only a branch headed by the Else key can then be
                                    // taken.
                                    key = this.GetVForm_chk1.Checked;
                                }
                                /* ************************************\
                                 *                 2                  *
                                 **************************************/
                                else if (botao == 2)
                                {
                                    key = this.GetVForm_chk2.Checked;
                                }
                                /* ************************************\
                                 *                 3                  *
                                 **************************************/
                                else if (botao == 3)
                                {
                                    key = this.GetVForm_chk3.Checked;
                                }
                                /* ************************************\
                                 *                 4                  *
                                 **************************************/
                                else if (botao == 4)
                                {
                                    key = this.GetVForm_chk4.Checked;
                                }
                                /* ************************************\
                                 *                 5                  *
                                 **************************************/
                                else if (botao == 5)
                                {
                                    key = this.GetVForm_chk5.Checked;
                                }
                                /* ************************************\
                                 *                 6                  *
                                 **************************************/
                                else if (botao == 6)
                                {
                                    key = this.GetVForm_chk6.Checked;
                                }
                                /* ************************************\
                                 *                 7                  *
                                 **************************************/
                                else if (botao == 7)
                                {
                                    key = this.GetVForm_chk7.Checked;
                                }
                                /* ************************************\
                                 *                 8                  *
                                 **************************************/
                                else if (botao == 8)
                                {
                                    key = this.GetVForm_chk8.Checked;
                                }
                                /* ************************************\
                                 *                 9                  *
                                 **************************************/
                                else if (botao == 9)
                                {
                                    key = this.GetVForm_chk9.Checked;
                                }
                                /* ************************************\
                                 *                 10                  *
                                 **************************************/
                                else if (botao == 10)
                                {
                                    key = this.GetVForm_chk10.Checked;
                                }
                                /* ************************************\
                                 *                 11                  *
                                 **************************************/
                                else if (botao == 11)
                                {
                                    key = this.GetVForm_chk11.Checked;
                                }
                                /* ************************************\
                                 *                 12                  *
                                 **************************************/
                                else if (botao == 12)
                                {
                                    key = this.GetVForm_chk12.Checked;
                                }
                                /* ************************************\
                                 *                 13                  *
                                 **************************************/
                                else if (botao == 13)
                                {
                                    key = this.GetVForm_chk13.Checked;
                                }

                                /* ************************************\
                                 *                 14                  *
                                 **************************************/
                                else if (botao == 14)
                                {
                                    key = this.GetVForm_chk14.Checked;
                                }
                                /* ************************************\
                                 *                 15                  *
                                 **************************************/
                                else if (botao == 15)
                                {
                                    key = this.GetVForm_chk15.Checked;
                                }
                                /* ************************************\
                                 *                 16                  *
                                 **************************************/
                                else if (botao == 16)
                                {
                                    key = this.GetVForm_chk16.Checked;
                                }
                                /* ************************************\
                                 *                 17                  *
                                 **************************************/
                                else if (botao == 17)
                                {
                                    key = this.GetVForm_chk17.Checked;
                                }
                                /* ************************************\
                                 *                 18                  *
                                 **************************************/
                                else if (botao == 18)
                                {
                                    key = this.GetVForm_chk18.Checked;
                                }
                                /* ************************************\
                                 *                 19                  *
                                 **************************************/
                                else if (botao == 19)
                                {
                                    key = this.GetVForm_chk19.Checked;
                                }
                                /* ************************************\
                                 *                 20                  *
                                 **************************************/
                                else if (botao == 20)
                                {
                                    key = this.GetVForm_chk20.Checked;
                                }
                                else if (botao == 21)
                                {
                                    key = this.GetVForm_chk21.Checked;
                                }
                                else if (botao == 22)
                                {
                                    key = this.GetVForm_chk22.Checked;
                                }
                                else if (botao == 23)
                                {
                                    key = this.GetVForm_chk23.Checked;
                                }
                                else if (botao == 24)
                                {
                                    key = this.GetVForm_chk24.Checked;
                                }
                                else if (botao == 25)
                                {
                                    key = this.GetVForm_chk25.Checked;
                                }

                            }
                            else
                            {// caso 6
                                /* ************************************\
                                 *                 1                  *
                                 **************************************/
                                if (botao == 1)
                                {
                                    key = (this.ave.m_val01 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 2                  *
                                 **************************************/
                                else if (botao == 2)
                                {
                                    key = (this.ave.m_val02 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 3                  *
                                 **************************************/
                                else if (botao == 3)
                                {
                                    key = (this.ave.m_val03 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 4                  *
                                 **************************************/
                                else if (botao == 4)
                                {
                                    key = (this.ave.m_val04 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 5                  *
                                 **************************************/
                                else if (botao == 5)
                                {
                                    key = (this.ave.m_val05 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 6                  *
                                 **************************************/
                                else if (botao == 6)
                                {
                                    key = (this.ave.m_val06 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 7                  *
                                 **************************************/
                                else if (botao == 7)
                                {
                                    key = (this.ave.m_val07 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 8                  *
                                 **************************************/
                                else if (botao == 8)
                                {
                                    key = (this.ave.m_val08 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 9                  *
                                 **************************************/
                                else if (botao == 9)
                                {
                                    key = (this.ave.m_val09 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 10                  *
                                 **************************************/
                                else if (botao == 10)
                                {
                                    key = (this.ave.m_val10 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 11                  *
                                 **************************************/
                                else if (botao == 11)
                                {
                                    key = (this.ave.m_val11 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 12                  *
                                 **************************************/
                                else if (botao == 12)
                                {
                                    key = (this.ave.m_val12 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 13                  *
                                 **************************************/
                                else if (botao == 13)
                                {
                                    key = (this.ave.m_val13 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 14                  *
                                 **************************************/
                                else if (botao == 14)
                                {
                                    key = (this.ave.m_val14 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 15                  *
                                 **************************************/
                                else if (botao == 15)
                                {
                                    key = (this.ave.m_val15 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 16                  *
                                 **************************************/
                                else if (botao == 16)
                                {
                                    key = (this.ave.m_val16 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 17                  *
                                 **************************************/
                                else if (botao == 17)
                                {
                                    key = (this.ave.m_val17 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 18                  *
                                 **************************************/
                                else if (botao == 18)
                                {
                                    key = (this.ave.m_val18 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 19                  *
                                 **************************************/
                                else if (botao == 19)
                                {
                                    key = (this.ave.m_val19 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                /* ************************************\
                                 *                 20                  *
                                 **************************************/
                                else if (botao == 20)
                                {
                                    key = (this.ave.m_val20 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                else if (botao == 21)
                                {
                                    key = (this.ave.m_val21 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                else if (botao == 22)
                                {
                                    key = (this.ave.m_val22 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                else if (botao == 23)
                                {
                                    key = (this.ave.m_val23 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                else if (botao == 24)
                                {
                                    key = (this.ave.m_val24 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                else if (botao == 25)
                                {
                                    key = (this.ave.m_val25 == global::DALVAVAN.Enuns.Comandos.getTrueKey());
                                }
                                

                            }
                            
                            // A branch is chosen when its head, upper-cased but not trimmed,
                            // equals the If key while key is true, or the Else key while key is
                            // false. A head with a leading space never matches. Example: with
                            // checkbox 3 checked and botao 3, a first branch whose head is the If
                            // key sets retunrValue to that branch's second part.
                            if((key && trueValue[0].ToUpper() == global::DALVAVAN.Enuns.Comandos.getConditionKeyIf()) ||
                                (!key && trueValue[0].ToUpper() == global::DALVAVAN.Enuns.Comandos.getConditionKeyElse()))
                                                                retunrValue = trueValue[1];                            
                            // The second branch is tested after the first. If both heads select
                            // the same key state, the second branch's value replaces the first's.
                            // If neither head matches, retunrValue keeps the false key.
                            if((key && falseValue[0].ToUpper() == global::DALVAVAN.Enuns.Comandos.getConditionKeyIf()) || 
                                (!key && falseValue[0].ToUpper() == global::DALVAVAN.Enuns.Comandos.getConditionKeyElse())) 
                                                                retunrValue = falseValue[1];

                            // A chosen value that is itself equal to the false key cannot be told
                            // apart from no match, and it also causes no row change.
                            if(retunrValue != global::DALVAVAN.Enuns.Comandos.getFalseKey())
                            {
                                // The chosen value is split once more, into a leading mode part
                                // followed by row numbers.
                                List<String> subRetun = PIC.str_to_list(retunrValue, global::DALVAVAN.Enuns.Comandos.getSubTokenEnableValue());

                                // At least one row number has to follow the mode part. A value
                                // that holds only the mode part changes nothing.
                                if(subRetun.Count >= 2)
                                {
                                    // atrib is false only when the mode part, trimmed and
                                    // upper-cased, equals the switch token, and any other mode
                                    // text gives true. Example: a value that splits into a
                                    // non-switch mode followed by 3 and 7 calls SetRowEnabled(3,
                                    // true) and then SetRowEnabled(7, true).
                                    bool atrib = (subRetun[0].Trim().ToUpper() != global::DALVAVAN.Enuns.Comandos.getSwitchToken());                            
                                    // The mode part is removed so that only row numbers remain for
                                    // the loop.
                                    subRetun.RemoveAt(0); // remove 1;
                                    foreach (string number in subRetun) 
                                    {                                
                                        // Convert.ToInt32 accepts surrounding whitespace but
                                        // throws FormatException for non-numeric text and
                                        // OverflowException outside the int range. Nothing here
                                        // catches either one, so rows listed before a bad entry
                                        // are already updated when the exception propagates. The
                                        // row number is passed on without any range check.
                                        this.SetRowEnabled(System.Convert.ToInt32(number), atrib); 
                                    }
                                }
                            }                    
                        }                    
                    }
                }
            }
        }

        /// <summary>
        /// This three-argument overload does none of the parsing above. It forwards botao,
        /// currentKey and statusControle to CheckBeneficio, passing null and false for that
        /// method's last two arguments.
        /// </summary>
        private void createControlsRecursive(int botao, string currentKey, int statusControle)//recursivo
        {
            this.CheckBeneficio(botao, currentKey, statusControle, null, false);
        }
    }
}
