/*
 * Keeps the main form's project page and its zones in step with their saved text file. The project
 * page is stored in projectData, a string list with one fixed index per control, and each zone in
 * dZonas, one string list per zone name. ZonaAtual names the zone whose values are in the zone
 * controls at the moment, so a switch must store those controls under the old name before loading
 * the new zone. isLoading makes the zone list's selection handler ignore selections set by code.
 * Saving writes the project line, the selected zone name, the zone count and one line per zone,
 * and opening reads the same layout back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Drawing2D;

namespace SPDA_Risco_PIC
{
    /// <summary>
    /// Classe que representa a interface gráfica principal do programa.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Inicialização

        /// <summary>
        /// Modifica o ativamento dos controles, caso a página selecionada seja ou não a página de Analisar e Proteger.
        /// </summary>
        private void ApplyZonePageState()
        {
            // Index 6 of mainTabs is the zone page; without any zone its editing controls are
            // disabled, and zoneDirty is still raised so leaving the page later stores the
            // controls.
            if (mainTabs.SelectedIndex == 6 && zoneList.Items.Count == 0)
            {
                copyZoneButton.Enabled = false;
                addZoneButton.Enabled = false;
                deleteZoneButton.Enabled = false;
                zoneTabs.Enabled = false;
                zoneOptionsGroup.Enabled = false;
                zoneNameLabel.Enabled = false;
                zoneLabel3.Enabled = false;
                zoneLabel2.Enabled = false;
                zoneLabel1.Enabled = false;
                zoneSetting0.Enabled = false;
                zoneSetting1.Enabled = false;
                zoneSetting2.Enabled = false;
                zoneSetting3.Enabled = false;
                zoneCheck8.Enabled = false;
                zoneDirty = true;
                return;
            }

            // On the zone page with at least one zone, the same controls are enabled again.
            if (mainTabs.SelectedIndex == 6)
            {
                copyZoneButton.Enabled = true;
                addZoneButton.Enabled = true;
                deleteZoneButton.Enabled = true;
                zoneTabs.Enabled = true;
                zoneOptionsGroup.Enabled = true;
                zoneNameLabel.Enabled = true;
                zoneLabel3.Enabled = true;
                zoneLabel2.Enabled = true;
                zoneLabel1.Enabled = true;
                zoneSetting0.Enabled = true;
                zoneSetting1.Enabled = true;
                zoneSetting2.Enabled = true;
                zoneSetting3.Enabled = true;
                zoneCheck8.Enabled = true;
                zoneDirty = true;
                return;
            }

            // When called while another tab is shown, a pending edit is flushed into dZonas once
            // and the flag is lowered, so further calls store nothing.
            if (zoneDirty)
            {
                StoreCurrentZone();
                zoneDirty = false;
            }
        }

        /// <summary>
        /// Redefine o programa, de uma forma similar ao carregamento do programa.
        /// </summary>
        private void ResetProject()
        {
            // zoneDirty and ZonaAtual are reset before the zone list is cleared, so
            // StoreCurrentZone finds no name and the old zone's controls are never written into
            // the new, empty dictionary.
            zoneDirty = false;
            ZonaAtual = Strings.StringTable.GetString4();
            // isLoading stays raised until the default zone values are shown, so selection events
            // caused by the clearing and by the tab changes are ignored by the zone list handler.
            isLoading = true;

            dZonas.Clear();
            zoneList.Items.Clear();

            mainTabs.SelectedIndex = 0;
            zoneTabs.SelectedIndex = 0;

            // A copy of the defaults is taken, and padding to projectDataCount keeps
            // LoadProjectFields from indexing past the end of a short default list.
            projectData = new List<string>(defaultProjectData);
            while (projectData.Count < projectDataCount) { projectData.Add(Strings.StringTable.GetString4()); }
            LoadProjectFields();

            // datZonaDef is passed itself, not copied, and LoadZoneFields writes indexes 25 and 31
            // of the list it gets, so those default entries are rewritten here.
            LoadZoneFields(datZonaDef);
            isLoading = false;

            // Each of the eight saved-selection lists is emptied and its reload flag lowered, so
            // no selection from the previous project carries over.
            savedSelections1 = new List<int>();
            selectionsNeedReload1 = false;
            savedSelections2 = new List<int>();
            selectionsNeedReload2 = false;
            savedSelections3 = new List<int>();
            selectionsNeedReload3 = false;
            savedSelections4 = new List<int>();
            selectionsNeedReload4 = false;
            savedSelections5 = new List<int>();
            selectionsNeedReload5 = false;
            savedSelections6 = new List<int>();
            selectionsNeedReload6 = false;
            savedSelections7 = new List<int>();
            selectionsNeedReload7 = false;
            savedSelections8 = new List<int>();
            selectionsNeedReload8 = false;

            saveProjectButton.Enabled = false;
            saveAsButton.Enabled = false;
            openProjectButton.Enabled = false;
            newProjectButton.Enabled = false;

            // The SPDA panel, report lines, report text and the first three AdEquiv values are
            // also cleared, and the window title is reset, which finishes the reset of whatever an
            // open project had shown.
            SetSpdaPanelEnabled(false);
            linhas = new List<string>();
            zoneNotesBox.Text = Strings.StringTable.GetString4();
            ReportText.Text = Strings.StringTable.GetString4();
            int1_linhas(ReportSelectionList);
            AdEquiv[0] = 0.0;
            AdEquiv[1] = 0.0;
            AdEquiv[2] = 0.0;
            ProjectNameBox.Focus();
            this.Text = Strings.StringTable.GetString77();
        }

        /// <summary>
        /// Seleciona um valor de um ListBox, caso ele esteja dentro do índice total de itens do ListBox.
        /// </summary>
        /// <param name="lb">ListBox do qual se deseja selecionar o item</param>
        /// <param name="i">Índice do dado a ser selecionado no ListBox</param>
        private void SelectListIndex(ListBox lb, int i)
        {
            // An index outside the list, such as the -1 saved for a list with nothing selected,
            // leaves the current selection as it is, and any exception from the selection is
            // swallowed.
            try
            {
                if (i >= 0 && i < lb.Items.Count)
                {
                    lb.SelectedIndex = i;
                }
            }
            catch { ;}
        }
        #endregion

        #region Save e Load de Arquivos

        /// <summary>
        /// Carregas dados da página de projeto
        /// </summary>
        private void LoadProjectFields()
        {
            // Each index read here must match the index BuildProjectData writes for the same
            // control, or values land in the wrong fields after a save and open.
            ProjectNameBox.Text = projectData[0];
            // Unlike the list boxes below, this combo box index is assigned without a range check.
            projectCombo.SelectedIndex = str_to_int(projectData[1]);
            projectSetting2.Text = projectData[2];
            projectSetting3.Text = projectData[3];
            LengthBox.Text = projectData[4];
            WidthBox.Text = projectData[5];
            HeightBox.Text = projectData[6];
            projectSetting7.Text = projectData[7];
            projectSetting8.Text = projectData[8];
            projectSetting9.Text = projectData[9];
            projectSetting10.Text = projectData[10];
            projectSetting11.Text = projectData[11];
            projectSetting12.Text = projectData[12];
            // Single-selection lists go through SelectListIndex, so a stored index that is out of
            // range is ignored.
            SelectListIndex(projectListA13, str_to_int(projectData[13]));
            SelectListIndex(projectListA14, str_to_int(projectData[14]));
            SelectListIndex(projectListA15, str_to_int(projectData[15]));
            projectSetting16.Text = projectData[16];
            SelectListIndex(projectListB17, str_to_int(projectData[17]));
            SelectListIndex(projectListB18, str_to_int(projectData[18]));
            SelectListIndex(projectListB19, str_to_int(projectData[19]));
            projectSetting20.Text = projectData[20];
            SelectListIndex(projectListC21, str_to_int(projectData[21]));
            SelectListIndex(projectListC22, str_to_int(projectData[22]));
            SelectListIndex(projectListC23, str_to_int(projectData[23]));
            // These checked lists receive one index each, parsed by str_to_int from the stored
            // text.
            SelectListItem(projectCheckList24, projectData[24]);
            SelectListItem(projectCheckList25, projectData[25]);
            SelectListItem(projectCheckList26, projectData[26]);
            projectSetting27.Text = projectData[27];
            projectSetting28.Text = projectData[28];
            // The Tt table is refreshed right after its two inputs are set, and the Ty table
            // likewise after 29 and 30, so each table shows values computed from the loaded
            // fields; the handlers are called with null sender and arguments.
            UpdateTableTt(null, null);
            projectSetting29.Text = projectData[29];
            projectSetting30.Text = projectData[30];
            UpdateTableTy(null, null);
            projectSetting31.Text = projectData[31];
            SelectListIndex(projectListD32, str_to_int(projectData[32]));
            SelectListItem(projectCheckList33, projectData[33]);
            SelectListItem(projectCheckList34, projectData[34]);
            // The method index is parsed and checked against the item count inline before it is
            // applied.
            if (str_to_int(projectData[35]) >= 0 && str_to_int(projectData[35]) < MethodComboBox.Items.Count)
                MethodComboBox.SelectedIndex = str_to_int(projectData[35]);
            SelectListItem(OptionsList, projectData[36]);
            PrimaryValueBox.Text = projectData[37];
            SecondaryValueBox.Text = projectData[38];
            DistanceBox.Text = projectData[39];
            ConductorTypeBox.Text = projectData[40];
            ResultBox.Text = projectData[41];
            // call_int1 is true only while the protection level is selected and is lowered right
            // after, so it marks that one selection as made during loading.
            call_int1 = true;
            SelectListIndex(ProtectionLevelList, str_to_int(projectData[42]));
            call_int1 = false;
            SecondDimensionBox.Text = projectData[43];
            FirstDimensionBox.Text = projectData[44];
            SideLengthBox.Text = projectData[45];
            MaxHeightBox.Text = projectData[46];
            angleBox.Text = projectData[47];
            ThirdDimensionBox.Text = projectData[48];
            SelectListItem(ReportSelectionList, projectData[49]);
        }

        /// <summary>
        /// Salva os dados do projeto em um vetor de string.
        /// </summary>   
        /// <param name="retornarResultado">Informa se deve retornar o resultado (true) ou se deve passá-lo na variável projectData (false)</param>        
        /// <returns>Presente vetor, caso retornarResultado seja true. Caso seja false, retorna null.</returns>
        private List<string> BuildProjectData(bool retornarResultado)
        {
            // The list starts as a copy of the defaults padded to projectDataCount, so any entry
            // beyond index 49 keeps its default value.
            List<string> dados = new List<string>(defaultProjectData);

            while (dados.Count < projectDataCount) { dados.Add(Strings.StringTable.GetString4()); }
            dados[0] = ProjectNameBox.Text;
            // SelectedIndex is stored as text, so a control with nothing selected is saved as
            // "-1", which SelectListIndex later skips.
            dados[1] = projectCombo.SelectedIndex.ToString();
            dados[2] = projectSetting2.Text;
            dados[3] = projectSetting3.Text;
            dados[4] = LengthBox.Text;
            dados[5] = WidthBox.Text;
            dados[6] = HeightBox.Text;
            dados[7] = projectSetting7.Text;
            dados[8] = projectSetting8.Text;
            dados[9] = projectSetting9.Text;
            dados[10] = projectSetting10.Text;
            dados[11] = projectSetting11.Text;
            dados[12] = projectSetting12.Text;
            dados[13] = projectListA13.SelectedIndex.ToString();
            dados[14] = projectListA14.SelectedIndex.ToString();
            dados[15] = projectListA15.SelectedIndex.ToString();
            dados[16] = projectSetting16.Text;
            dados[17] = projectListB17.SelectedIndex.ToString();
            dados[18] = projectListB18.SelectedIndex.ToString();
            dados[19] = projectListB19.SelectedIndex.ToString();
            dados[20] = projectSetting20.Text;
            dados[21] = projectListC21.SelectedIndex.ToString();
            dados[22] = projectListC22.SelectedIndex.ToString();
            dados[23] = projectListC23.SelectedIndex.ToString();
            // Multi-selection lists are stored as their joined selected indexes instead of a
            // single index.
            dados[24] = JoinSelectedIndices(projectCheckList24);
            dados[25] = JoinSelectedIndices(projectCheckList25);
            dados[26] = JoinSelectedIndices(projectCheckList26);
            dados[27] = projectSetting27.Text;
            dados[28] = projectSetting28.Text;
            dados[29] = projectSetting29.Text;
            dados[30] = projectSetting30.Text;
            dados[31] = projectSetting31.Text;
            dados[32] = projectListD32.SelectedIndex.ToString();
            dados[33] = JoinSelectedIndices(projectCheckList33);
            dados[34] = JoinSelectedIndices(projectCheckList34);
            dados[35] = MethodComboBox.SelectedIndex.ToString();
            dados[36] = JoinSelectedIndices(OptionsList);
            dados[37] = PrimaryValueBox.Text;
            dados[38] = SecondaryValueBox.Text;
            dados[39] = DistanceBox.Text;
            dados[40] = ConductorTypeBox.Text;
            dados[41] = ResultBox.Text;
            dados[42] = ProtectionLevelList.SelectedIndex.ToString();
            dados[43] = SecondDimensionBox.Text;
            dados[44] = FirstDimensionBox.Text;
            dados[45] = SideLengthBox.Text;
            dados[46] = MaxHeightBox.Text;
            dados[47] = angleBox.Text;
            dados[48] = ThirdDimensionBox.Text;
            dados[49] = JoinSelectedIndices(ReportSelectionList);

            // With true, the new list is returned and projectData is left alone, which lets
            // salvarPrj compare the current form against the defaults and the file without
            // changing state.
            if (retornarResultado) return dados;

            // The old list is emptied in place before projectData is pointed at the new one.
            if (projectData != null) { projectData.Clear(); }

            projectData = dados;
            return null;
        }

        /// <summary>
        /// Carrega os dados da zona selecionada nos controles
        /// </summary>
        private void LoadSelectedZone()
        {
            // zoneList.Text is the selected zone's name; a name missing from dZonas, such as when
            // nothing is selected, leaves the controls unchanged.
            string zona = zoneList.Text;
            if (!dZonas.ContainsKey(zona))
                return;
            LoadZoneFields(dZonas[zona]);
        }

        /// <summary>
        /// Carrega os dados de uma zona nos controles
        /// </summary>
        /// <param name="datZona">Vetor de variáveis a ser carregado</param>
        private void LoadZoneFields(List<string> datZona)
        {
            // A null list, or one with fewer than nDatZona entries, is ignored as a whole, so no
            // field is loaded partly.
            if (datZona == null || datZona.Count < nDatZona)
                return;

            zoneSetting0.Text = datZona[0];
            zoneSetting1.Text = datZona[1];
            zoneSetting2.Text = datZona[2];
            zoneSetting3.Text = datZona[3];
            // A box is checked only when the trimmed entry equals the GetString71 value that
            // CollectZoneFields writes for a checked box; any other text means unchecked.
            zoneCheck4.Checked = datZona[4].Trim().Equals(Strings.StringTable.GetString71());
            // Each check is followed by its handler so the controls tied to that box are enabled
            // or disabled to match the loaded state.
            SetWbEnabledFromCheck(null, null);
            zoneCheck5.Checked = datZona[5].Trim().Equals(Strings.StringTable.GetString71());
            SetWoEnabledFromCheck(null, null);
            zoneCheck6.Checked = datZona[6].Trim().Equals(Strings.StringTable.GetString71());
            SetWlEnabledFromCheck(null, null);
            zoneCheck7.Checked = datZona[7].Trim().Equals(Strings.StringTable.GetString71());
            SetWgEnabledFromCheck(null, null);
            zoneCheck8.Checked = datZona[8].Trim().Equals(Strings.StringTable.GetString71());

            // optionsList can hold several selections, so the whole stored set is applied through
            // SelectListItems.
            SelectListItems(optionsList, datZona[9]);
            zoneSetting10.Text = datZona[10];
            SelectListIndex(zoneListB11, str_to_int(datZona[11]));
            SelectListItem(zoneCheckList12, datZona[12]);
            SelectListIndex(zoneListC13, str_to_int(datZona[13]));
            SelectListItem(zoneCheckList14, datZona[14]);
            SelectListIndex(zoneListD15, str_to_int(datZona[15]));
            SelectListIndex(zoneListE16, str_to_int(datZona[16]));
            SelectListItem(zoneCheckList17, datZona[17]);
            SelectListIndex(zoneListG18, str_to_int(datZona[18]));
            SelectListIndex(zoneListF19, str_to_int(datZona[19]));
            SelectListIndex(zoneListI20, str_to_int(datZona[20]));
            SelectListIndex(zoneListH21, str_to_int(datZona[21]));
            SelectListIndex(zoneListN22, str_to_int(datZona[22]));
            SelectListIndex(zoneListM23, str_to_int(datZona[23]));
            zoneSetting24.Text = datZona[24];
            // Entries 25 and 31 are both set to the larger of their two numbers, formatted by
            // num_to_str with 5 and true; for example, 2 in entry 25 and 3 in entry 31 both become
            // num_to_str(3, 5, true). The list passed in is changed, so a list from dZonas is
            // updated as well.
            datZona[25] = num_to_str(Math.Max(str_to_num(datZona[25]), str_to_num(datZona[31])), 5, true);
            datZona[31] = datZona[25];
            zoneSetting25.Text = datZona[25];
            SelectListIndex(zoneListL26, str_to_int(datZona[26]));
            zoneSetting27.Text = datZona[27];
            zoneSetting28.Text = datZona[28];
            zoneSetting29.Text = datZona[29];
            zoneSetting30.Text = datZona[30];
            zoneSetting31.Text = datZona[31];
            zoneSetting32.Text = datZona[32];
            SelectListIndex(zoneListK33, str_to_int(datZona[33]));
            SelectListIndex(zoneListO34, str_to_int(datZona[34]));
            SelectListIndex(zoneListJ35, str_to_int(datZona[35]));
        }

        /// <summary>
        /// Salva dados de uma zona, dos controles em um vetor de String
        /// </summary>   
        /// <returns>Vetor de dados da zona</returns>
        private List<string> CollectZoneFields()
        {
            // Entries are added in the same order LoadZoneFields reads them, 36 in all: four
            // texts, five check states, then indexes 9 to 35.
            List<string> dados = new List<string>();

            dados.Add(zoneSetting0.Text);
            dados.Add(zoneSetting1.Text);
            dados.Add(zoneSetting2.Text);
            dados.Add(zoneSetting3.Text);
            // An unchecked box is written as the GetString10 value, which LoadZoneFields reads as
            // unchecked because it differs from GetString71.
            if (zoneCheck4.Checked) dados.Add(Strings.StringTable.GetString71()); else dados.Add(Strings.StringTable.GetString10());
            if (zoneCheck5.Checked) dados.Add(Strings.StringTable.GetString71()); else dados.Add(Strings.StringTable.GetString10());
            if (zoneCheck6.Checked) dados.Add(Strings.StringTable.GetString71()); else dados.Add(Strings.StringTable.GetString10());
            if (zoneCheck7.Checked) dados.Add(Strings.StringTable.GetString71()); else dados.Add(Strings.StringTable.GetString10());
            if (zoneCheck8.Checked) dados.Add(Strings.StringTable.GetString71()); else dados.Add(Strings.StringTable.GetString10());

            dados.Add(JoinSelectedIndices(optionsList));
            dados.Add(zoneSetting10.Text);
            dados.Add(zoneListB11.SelectedIndex.ToString());
            dados.Add(JoinSelectedIndices(zoneCheckList12));
            dados.Add(zoneListC13.SelectedIndex.ToString());
            dados.Add(JoinSelectedIndices(zoneCheckList14));
            dados.Add(zoneListD15.SelectedIndex.ToString());
            dados.Add(zoneListE16.SelectedIndex.ToString());
            dados.Add(JoinSelectedIndices(zoneCheckList17));
            dados.Add(zoneListG18.SelectedIndex.ToString());
            dados.Add(zoneListF19.SelectedIndex.ToString());
            dados.Add(zoneListI20.SelectedIndex.ToString());
            dados.Add(zoneListH21.SelectedIndex.ToString());
            dados.Add(zoneListN22.SelectedIndex.ToString());
            dados.Add(zoneListM23.SelectedIndex.ToString());
            dados.Add(zoneSetting24.Text);
            dados.Add(zoneSetting25.Text);
            dados.Add(zoneListL26.SelectedIndex.ToString());
            dados.Add(zoneSetting27.Text);
            dados.Add(zoneSetting28.Text);
            dados.Add(zoneSetting29.Text);
            dados.Add(zoneSetting30.Text);
            dados.Add(zoneSetting31.Text);
            dados.Add(zoneSetting32.Text);
            dados.Add(zoneListK33.SelectedIndex.ToString());
            dados.Add(zoneListO34.SelectedIndex.ToString());
            dados.Add(zoneListJ35.SelectedIndex.ToString());
            return dados;
        }

        /// <summary>
        /// Multiseleciona em um ListBox. Os itens a serem multi-selecionados encontram-se separados pelo separador de lista na variável entrada.
        /// </summary>
        /// <param name="lb">ListBox do qual se deseja multisselecionar</param>
        /// <param name="entrada">String com os índices separados, que indicam os itens a serem marcados.</param>
        private void SelectListItems(ListBox lb, string entrada)
        {
            // The stored text is split on the GetString35 separator, the same one
            // JoinSelectedIndices writes, and each part is parsed as an index.
            List<string> lst = str_to_list(entrada, Strings.StringTable.GetString35());
            List<int> sels = new List<int>();
            for (int i = 0; i < lst.Count; i++) sels.Add(str_to_int(lst[i]));

            // suppressSelectionEvents is raised only for the loop, so handlers that check it can
            // skip the per-item selection changes.
            suppressSelectionEvents = true;
            // Every item is set, so items missing from the stored text end up unselected; stored
            // indexes with no matching item are ignored, and a repeated index has no further
            // effect.
            for (int i = 0; i < lb.Items.Count; i++) lb.SetSelected(i, sels.Contains(i));
            suppressSelectionEvents = false;
        }

        /// <summary>
        /// Seleciona o item de um ListBox cujo índice é indicado pela String entrada. Caso tal item não exista, nada é alterado.
        /// </summary>
        /// <param name="lb">ListBox do qual se deseja selecionar o item</param>
        /// <param name="entrada">String com o índice do item a ser selecionado.</param>
        private void SelectListItem(ListBox lb, string entrada)
        {
            // Indexes outside the list, including -1, return without changing anything.
            int i = str_to_int(entrada);
            if (i < 0 || i >= lb.Items.Count)
                return;
            // An item that is already selected is cleared first, so selecting it again is a real
            // change in the selection; other selected items are not cleared.
            if (lb.GetSelected(i))
                lb.SetSelected(i, false);
            lb.SetSelected(i, true);
        }

        /// <summary>
        /// Retorna os índices dos itens selecionados (caso possam ter multisseleção) de um ListBox, com a saída separada pelo separador de lista.
        /// </summary>
        /// <param name="lb">ListBox do qual se deseja extrair a informação</param>
        /// <returns>String com os índices dos itens selecionados em "lb"</returns>
        private string JoinSelectedIndices(ListBox lb)
        {
            // Each selected index is added behind the GetString35 separator; with items 1 and 3
            // selected the text is the separator, 1, the separator and 3 before Trim, and with
            // none selected only the trimmed starting string is left.
            string msg = Strings.StringTable.GetString4();
            for (int i = 0; i < lb.Items.Count; i++)
            {
                if (lb.GetSelected(i))
                    msg += Strings.StringTable.GetString35() + i.ToString();
            }

            return msg.Trim();
        }
        #endregion

        #region Métodos de Zona

        /// <summary>
        /// Troca a zona atual, salvando e carregando as informações necessárias.
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnZoneListSelectionChanged(object sender, EventArgs e)
        {
            // Selections made while isLoading is set are ignored, and so is a selection of the
            // zone already named by ZonaAtual; without that check a selection set by code would
            // store the controls again.
            if (isLoading || ZonaAtual.Length > 0 && zoneList.SelectedIndex == zoneList.Items.IndexOf(ZonaAtual))
                return;

            // The tabs stay disabled during the swap so no other page can be used between storing
            // the old zone and loading the new one.
            mainTabs.Enabled = false;
            // Storing has to happen before ZonaAtual changes; done after, the old zone's controls
            // would be filed under the new zone's name.
            StoreCurrentZone();
            ZonaAtual = zoneList.Text;
            LoadSelectedZone();
            mainTabs.Enabled = true;
            zoneList.Focus();
        }

        /// <summary>
        /// Salva a zona atual, em um dicionário.
        /// </summary>
        private void StoreCurrentZone()
        {
            // With no current zone name, as after a reset or during a delete, nothing is stored.
            if (ZonaAtual.Length > 0)
            {                
                // An existing entry is replaced by a fresh list and a missing one is added, so
                // calling this twice leaves a single entry per name.
                if (dZonas.ContainsKey(ZonaAtual))
                    dZonas[ZonaAtual] = CollectZoneFields();
                else
                    dZonas.Add(ZonaAtual, CollectZoneFields());
            }
        }

        /// <summary>
        /// Insere um novo item na caixa de zonas.
        /// </summary>
        /// <param name="nova_zona">Nome da nova zona.</param>
        /// <returns>True caso a nova zona tenha sido inserida. Caso a versão do programa seja "estudante" e já exista ao menos uma zona, false será retornado.</returns>
        private bool TryAddZone(string nova_zona)
        {
            // When student is set, only one zone is allowed; the message is shown and the caller
            // learns that nothing was added.
            if (student && zoneList.Items.Count >= 1)
            {
                MessageBox.Show(Strings.StringTable.GetString78(), Strings.StringTable.GetString79());
                return false;
            }
            // Only the visible list is changed; each caller adds the matching dZonas entry itself
            // when this returns true.
            zoneList.Items.Add(nova_zona);
            return true;
        }
        #endregion
        #region Menus

        /// <summary>
        /// Adicionar uma nova zona (e ativar a mesma)
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnAddZoneClick(object sender, EventArgs e)
        {
            // A null result, or text that is blank after trimming, cancels the add.
            string nova_zona = InputDialog.Show(Strings.StringTable.GetString80(), Strings.StringTable.GetString81(), Strings.StringTable.GetString82(), Strings.StringTable.GetString4(), Strings.StringTable.GetString4(), 0);
            if (nova_zona == null || nova_zona.Trim().Equals(Strings.StringTable.GetString4()))
                return;

            // The duplicate check is made on the untrimmed name, exactly as entered.
            if (dZonas.ContainsKey(nova_zona))
            {
                MessageBox.Show(Strings.StringTable.GetString83());
                return;
            }
            mainTabs.Enabled = false;
            // The current zone's controls are stored before the new zone is selected, and only
            // when that zone already has an entry.
            if (ZonaAtual.Length > 0 && dZonas.ContainsKey(ZonaAtual))
                dZonas[ZonaAtual] = CollectZoneFields();
            // isLoading is raised so that selecting the new item below does not run the switch
            // handler, which would store the old controls and load the new zone before its entry
            // exists.
            isLoading = true;
            if (TryAddZone(nova_zona))
            {
                zoneList.SelectedIndex = zoneList.Items.IndexOf(nova_zona);
                // The new zone starts from a copy of the defaults, so later edits do not touch
                // datZonaDef.
                dZonas.Add(nova_zona, new List<string>(datZonaDef));
            }
            
            // With a zone now in the list, the zone page controls are enabled if that page is
            // shown.
            ApplyZonePageState();
            LoadSelectedZone();
            // ZonaAtual is set last, so the next switch stores the fields under the new zone's
            // name; a zone the student limit refused leaves the selected one current.
            ZonaAtual = zoneList.Text;
            mainTabs.Enabled = true;
            isLoading = false;
        }

        /// <summary>
        /// Duplicar uma zona (e ativar a mesma)
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnCopyZoneClick(object sender, EventArgs e)
        {
            // The proposed name is the current zone's name followed by the GetString86 suffix.
            string nova_zona = InputDialog.Show(Strings.StringTable.GetString84(), Strings.StringTable.GetString85(), ZonaAtual + Strings.StringTable.GetString86(), Strings.StringTable.GetString4(), Strings.StringTable.GetString4(), 0);
            if (nova_zona == null || nova_zona.Trim().Equals(Strings.StringTable.GetString4()))
                return;

            if (dZonas.ContainsKey(nova_zona))
            {
                MessageBox.Show(Strings.StringTable.GetString83());
                return;
            }
            // The fields still hold the source zone, edits included; they are stored before the
            // copy is taken.
            StoreCurrentZone();
            // isLoading keeps the selection below from running the switch handler while ZonaAtual
            // still names the source zone.
            isLoading = true;
            if (TryAddZone(nova_zona))
            {
                zoneList.SelectedIndex = zoneList.Items.IndexOf(nova_zona);
                // ZonaAtual still names the source zone here; its stored list is copied, not
                // shared, so the two zones stay independent.
                if (dZonas.ContainsKey(ZonaAtual)) 
                    dZonas.Add(nova_zona, new List<string>(dZonas[ZonaAtual]));
                else
                    dZonas.Add(nova_zona, new List<string>(datZonaDef));
            }
            
            // The selected zone's data is then shown and ZonaAtual follows the selection, which is
            // the copy when it was added and the source zone otherwise.
            ApplyZonePageState();
            LoadSelectedZone();
            ZonaAtual = zoneList.Text;
            isLoading = false;
        }

        /// <summary>
        /// Renomear uma zona
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnRenameZoneClick(object sender, EventArgs e)
        {
            // The current name is offered for editing; a cancelled or blank answer, or the same
            // name after trimming, changes nothing.
            string nova_zona = InputDialog.Show(Strings.StringTable.GetString87(), Strings.StringTable.GetString88(), ZonaAtual, Strings.StringTable.GetString4(), Strings.StringTable.GetString4(), 0);
            if (nova_zona == null || nova_zona.Trim().Equals(Strings.StringTable.GetString4()) || nova_zona.Trim().Equals(ZonaAtual.Trim()))
                return;

            if (dZonas.ContainsKey(nova_zona))
            {
                MessageBox.Show(Strings.StringTable.GetString89());
                return;
            }
            // isLoading keeps the replacement of the list item from running the switch handler.
            isLoading = true;
            // The item is replaced at the selected position, so the zone keeps its place in the
            // list.
            zoneList.Items[zoneList.SelectedIndex] = nova_zona;
            // The data is copied under the new key before the old key is removed, and ZonaAtual
            // follows so later stores use the new name.
            dZonas.Add(nova_zona, new List<string>(dZonas[ZonaAtual]));
            dZonas.Remove(ZonaAtual);
            ZonaAtual = nova_zona;
            isLoading = false;
        }

        /// <summary>
        /// Eliminar uma zona (caso haja mais de uma). Siga para a anterior
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnDeleteZoneClick(object sender, EventArgs e)
        {
            // A zone is removed only if the user answers Yes to the confirmation.
            if (zoneList.Items.Count == 0)
                return;
            if (MessageBox.Show(Strings.StringTable.GetString90() + zoneList.Text + Strings.StringTable.GetString91(), Strings.StringTable.GetString90() + zoneList.Text + Strings.StringTable.GetString92(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            deleteZoneButton.Enabled = false;
            // ZonaAtual is cleared first, so a selection change caused by the removal stores
            // nothing and the deleted zone is not written back into dZonas.
            ZonaAtual = Strings.StringTable.GetString4();
            dZonas.Remove(zoneList.Text);
            // The position is read before removal so a nearby zone can be selected afterwards.
            int ind_sel = zoneList.SelectedIndex;
            zoneList.Items.Remove(zoneList.Text);
            // With no zones left the page takes its state for no zones, as on entering it, so
            // the delete, copy and rename buttons stay disabled, and it returns early.
            if (zoneList.Items.Count == 0) { ApplyZonePageState(); return; }
            // Deleting the last item moves the choice one up; with three zones and index 2
            // deleted, two remain and index 1 is chosen.
            if (ind_sel >= zoneList.Items.Count) ind_sel = zoneList.Items.Count - 1;
            // ZonaAtual is set to the target before the selection changes, so the handler sees the
            // current zone selected and returns without storing.
            ZonaAtual = zoneList.Items[ind_sel].ToString();
            try
            {
                zoneList.SelectedIndex = ind_sel;
            }
            catch { ;}
            ZonaAtual = zoneList.Text;
            // The handler skipped the switch, so the zone now selected is shown here.
            LoadSelectedZone();
            
            ApplyZonePageState();
            deleteZoneButton.Enabled = true;
        }

        /// <summary>
        /// Salvar projeto.
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        /// <returns>False caso tenha sido efetuado salvamento e true caso cancelado.</returns>
        public bool salvarPrj(object sender, EventArgs e)
        {
            // Returns true only when the user cancels; callers use that to abort closing, opening
            // or resetting. The open zone is flushed into dZonas first, so its edits count.
            if (zoneDirty) StoreCurrentZone();
            // A fresh list is built so projectData is not changed by this check.
            List<string> dt1 = BuildProjectData(true);
            bool funcionaSalvar = true;
            // The form counts as untouched when every project entry equals its default, with index
            // 36 left out of the comparison.
            for (int i = 0; i < dt1.Count; i++)
            {
                if (!dt1[i].Equals(defaultProjectData[i]) && i != 36) { funcionaSalvar = false; break; }
            }
            // An untouched project with no zones is closed without asking.
            if (funcionaSalvar && zoneList.Items.Count == 0)
                return false;

            // The saved file is compared only when the current path ends with the GetString93
            // extension in upper case and the file exists.
            if (projeto_atual.ToUpper().EndsWith(Strings.StringTable.GetString93()) && File.Exists(projeto_atual))
            {
                string txt = File.ReadAllText(projeto_atual, Encoding.Default);
                List<string> linhas = null;
                if (txt != null) linhas = str_to_list(txt, Strings.StringTable.GetString36());
                // The file is read as lines; it needs more than two lines and a separator in the
                // first, the same test used when opening.
                if (linhas != null && linhas.Count > 2 && linhas[0].Contains(sSepList))
                {
                    List<string> dt2 = str_to_list(linhas[0]);
                    // The saved project line is padded to projectDataCount so it can be compared
                    // entry by entry with the current one.
                    while (dt2.Count < projectDataCount) { dt2.Add(Strings.StringTable.GetString4()); }
                    funcionaSalvar = true;
                    for (int i = 0; i < dt1.Count; i++)
                    {
                        if (!dt1[i].Equals(dt2[i])) { funcionaSalvar = false; break; }
                    }
                    // The third line holds the zone count; a count different from dZonas.Count
                    // skips the zone comparison and leads to the prompt. The second line, the
                    // selected zone, is not compared.
                    int nDatZonas = str_to_int(linhas[2]);
                    if (funcionaSalvar && nDatZonas == dZonas.Count)
                    {
                        // Zone lines start at index 3; a missing line, a short line, or a name not
                        // in dZonas marks the project as changed.
                        for (int i = 3; i < (nDatZonas + 3); i++)
                        {
                            if (i >= linhas.Count) { funcionaSalvar = false; break; }
                            List<string> dt3 = str_to_list(linhas[i]);
                            if (dt3.Count < (nDatZona + 1)) { funcionaSalvar = false; break; }
                            if (!dZonas.ContainsKey(dt3[0])) { funcionaSalvar = false; break; }
                            // The name is taken off the front so the remaining entries line up
                            // with the stored zone list, and the saved line is padded to the
                            // stored list's length.
                            string nomeZona = dt3[0]; dt3.RemoveAt(0);
                            while (dt3.Count < dZonas[nomeZona].Count) dt3.Add(Strings.StringTable.GetString4());
                            for (int j = 0; j < dt3.Count; j++)
                            {
                                if (!dt3[j].Equals(dZonas[nomeZona][j])) { funcionaSalvar = false; break; }
                            }
                            if (!funcionaSalvar) break;
                        }
                    }
                    // Only when the project line and every zone line match the file does the
                    // method return without asking.
                    if (funcionaSalvar)
                        return false;
                }
            }

            // Cancel returns true so the caller aborts; Yes saves first; both Yes and No return
            // false.
            DialogResult dr = MessageBox.Show(Strings.StringTable.GetString94(), Strings.StringTable.GetString95(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Cancel)
                return true;
            if (dr == DialogResult.Yes)
                SaveProjectToFile(sender, e);

                return false;
        }
        /// <summary>
        /// Sair do projeto.
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnExitClick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Salvar projeto com mesmo nome.
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void SaveProjectToFile(object sender, EventArgs e)
        {
            // A missing path, or one without the GetString93 extension, is replaced by one chosen
            // in the dialog; closing the dialog returns without saving.
            if (projeto_atual.Trim() == Strings.StringTable.GetString4() || !projeto_atual.ToUpper().EndsWith(Strings.StringTable.GetString93()))
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = Strings.StringTable.GetString96();
                saveFileDialog1.Filter = Strings.StringTable.GetString97();
                saveFileDialog1.DefaultExt = Strings.StringTable.GetString98();
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.OverwritePrompt = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    projeto_atual = saveFileDialog1.FileName;
                }
                else
                    return;
            }

            // projectData is rebuilt from the controls and the open zone is flushed, so the file
            // holds what the form shows.
            BuildProjectData(false);
            if (zoneDirty) StoreCurrentZone();

            // The file layout is: the project line, the selected zone name (left out when nothing
            // is selected), the zone count, then one line per zone with its name, sSepList and its
            // data.
            string txt = list_to_str(projectData) + Strings.StringTable.GetString36();
            if (zoneList.SelectedIndex >= 0)
                txt += zoneList.Text;
            txt += Strings.StringTable.GetString36() + dZonas.Count.ToString() + Strings.StringTable.GetString36();
            for (int i = 0; i < dZonas.Count; i++)
            {
                txt += dZonas.ElementAt(i).Key + sSepList + list_to_str(dZonas.ElementAt(i).Value) + Strings.StringTable.GetString36();
            }
            try
            {
                // Encoding.Default is used here and when reading, so the file is read back with
                // the same encoding it was written in.
                File.WriteAllText(projeto_atual, txt, Encoding.Default);
                this.Text = Strings.StringTable.GetString99() + projeto_atual;
            }
            catch
            {
                // After a failed write the path is cleared, so the next save asks for a new file.
                MessageBox.Show(Strings.StringTable.GetString40() + projeto_atual + Strings.StringTable.GetString100(), Strings.StringTable.GetString101(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                projeto_atual = Strings.StringTable.GetString4();
            }
        }

        /// <summary>
        /// Validar o fechamento de um projeto, pela tentativa de salvar e por perguntar se tem certeza que quer cancelar.
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The form stays open only when the user cancels the save prompt.
            e.Cancel = salvarPrj(sender, e);
        }

        /// <summary>
        /// Carregar novo projeto.
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnNewProjectClick(object sender, EventArgs e)
        {
            // A cancelled prompt keeps the current project; otherwise the path is cleared so the
            // next save asks for a file.
            if (salvarPrj(sender, e))
                return;
            projeto_atual = Strings.StringTable.GetString4();
            ResetProject();
        }
        #endregion
        #region Métodos Auxiliares da Janela Principal

        /// <summary>
        /// Carregar projeto, a partir de uma janela aberta.
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnOpenProjectClick(object sender, EventArgs e)
        {
            String arquivo = null;
            // With a null sender and a third argument naming an existing file with the
            // GetString102 extension in lower case, that file is opened directly, without the save
            // prompt.
            if (sender == null && args != null && args.Length > 2 && File.Exists(args[2]) && args[2].ToLower().EndsWith(Strings.StringTable.GetString102()))
            {
                arquivo = args[2];
            }
            else
            {
                // Opened from the UI, the save prompt comes first, and cancelling it stops the
                // open.
                if (salvarPrj(sender, e))
                    return;

                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Title = Strings.StringTable.GetString103();
                openFileDialog1.Filter = Strings.StringTable.GetString97();
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.Multiselect = false;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    arquivo = openFileDialog1.FileName;
                }
            }

            if (arquivo != null && File.Exists(arquivo))
            {
                //Carregar o arquivo
                string txt = File.ReadAllText(arquivo, Encoding.Default);
                List<string> txt_lin = null;
                if (txt != null) txt_lin = str_to_list(txt, Strings.StringTable.GetString36());

                // The file needs more than two lines and a separator in the first; otherwise
                // nothing is reset and an error is shown.
                if (txt_lin != null && txt_lin.Count > 2 && txt_lin[0].Contains(sSepList))
                {
                    // The form is reset before the file's values are loaded, so nothing from the
                    // previous project remains.
                    ResetProject();
                    projeto_atual = arquivo;
                    // The project line is padded to projectDataCount so LoadProjectFields can read
                    // every index.
                    projectData = str_to_list(txt_lin[0]);
                    while (projectData.Count < projectDataCount) { projectData.Add(Strings.StringTable.GetString4()); }
                    LoadProjectFields();
                    int nZonas = str_to_int(txt_lin[2]);
                    // A count of zero or less loads no zones, and the zone page stays empty.
                    if (nZonas > 0)
                    {
                        // isLoading stays raised while zones are added and selected, so the switch
                        // handler does not store or load during the load.
                        isLoading = true;

                        string zona = Strings.StringTable.GetString4();
                        for (int i = 3; i < (nZonas + 3); i++)
                        {
                            // Loading stops early when the file has fewer lines than the count
                            // states.
                            if (i >= txt_lin.Count) break;
                            List<string> datZ = str_to_list(txt_lin[i]);
                            // A zone line needs a name plus nDatZona values; shorter lines are
                            // skipped.
                            if (datZ.Count >= (nDatZona + 1))
                            {
                                zona = datZ[0]; datZ.RemoveAt(0);
                                // Repeated names are skipped, and when student is set each zone
                                // after the first shows the limit message and is left out.
                                if (!dZonas.ContainsKey(zona) && TryAddZone(zona))
                                {
                                    // The parsed list, with the name removed, is stored as the
                                    // zone's data.
                                    dZonas.Add(zona, datZ);
                                }
                            }
                        }

                        if (dZonas.Count > 0) zona = dZonas.ElementAt(0).Key;
                        // Restores the zone that was selected when saved, if it still exists;
                        // otherwise the first loaded zone is used, or none when no line held one.
                        if (dZonas.ContainsKey(txt_lin[1]))
                        {
                            zona = txt_lin[1];
                        }

                        // IndexOf gives -1 when no zone was loaded, which leaves nothing selected;
                        // ZonaAtual then names the zone whose data is shown.
                        zoneList.SelectedIndex = zoneList.Items.IndexOf(zona);
                        ZonaAtual = zona;
                        ApplyZonePageState();
                        LoadSelectedZone();
                        isLoading = false;
                    }

                    this.Text = Strings.StringTable.GetString99() + projeto_atual;
                }
                else
                    MessageBox.Show(Strings.StringTable.GetString104() + arquivo, Strings.StringTable.GetString105(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Salvar aba atual, quando estiver na página 7
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnZonePageLeave(object sender, EventArgs e)
        {
            // The zone being edited is stored when the zone page loses focus, if it was marked
            // dirty.
            if (zoneDirty) StoreCurrentZone();
        }

        /// <summary>
        /// Mudar para analisar e proteger
        /// </summary>
        /// <param name="sender">(ignorado)</param>
        /// <param name="e">(ignorado)</param>
        private void OnMainTabChanged(object sender, EventArgs e)
        {
            // Entering the zone page marks the zone dirty, so later stores on leaving, saving or
            // switching tabs pick up its edits.
            if (mainTabs.SelectedIndex == 6)
                zoneDirty = true;
        }

        /// <summary>
        /// Exibe a caixa de diálogo de salvar como.
        /// </summary>
        /// <param name="sender">(Ignorado)</param>
        /// <param name="e">(Ignorado)</param>
        private void OnSaveAsClick(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = Strings.StringTable.GetString106();
            saveFileDialog1.Filter = Strings.StringTable.GetString97();
            saveFileDialog1.DefaultExt = Strings.StringTable.GetString98();
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.OverwritePrompt = true;
            // The chosen path is set before saving, so SaveProjectToFile uses it without asking
            // again unless it lacks the expected extension.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                projeto_atual = saveFileDialog1.FileName;
                SaveProjectToFile(sender, e);
            }
        }
        #endregion
    }
}
