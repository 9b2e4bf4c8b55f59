/*
 * Builds the tabbed form's controls, their layout and event-handler wiring.
 */
namespace SPDA_Risco_PIC
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout is suspended until all controls are configured, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.projectPage = new System.Windows.Forms.TabPage();
            this.forwardButton1 = new System.Windows.Forms.Button();
            this.projectGroupC = new System.Windows.Forms.GroupBox();
            this.projectLabel12 = new System.Windows.Forms.Label();
            this.projectSetting12 = new System.Windows.Forms.TextBox();
            this.projectLabel11 = new System.Windows.Forms.Label();
            this.projectSetting11 = new System.Windows.Forms.TextBox();
            this.projectLabel10 = new System.Windows.Forms.Label();
            this.projectSetting10 = new System.Windows.Forms.TextBox();
            this.projectGroupB = new System.Windows.Forms.GroupBox();
            this.projectLabel9 = new System.Windows.Forms.Label();
            this.projectSetting9 = new System.Windows.Forms.TextBox();
            this.projectLabel8 = new System.Windows.Forms.Label();
            this.projectSetting8 = new System.Windows.Forms.TextBox();
            this.projectLabel7 = new System.Windows.Forms.Label();
            this.projectSetting7 = new System.Windows.Forms.TextBox();
            this.projectGroupA = new System.Windows.Forms.GroupBox();
            this.computeEquivalentButton = new System.Windows.Forms.Button();
            this.heightLabel = new System.Windows.Forms.Label();
            this.HeightBox = new System.Windows.Forms.TextBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.WidthBox = new System.Windows.Forms.TextBox();
            this.lengthLabel = new System.Windows.Forms.Label();
            this.LengthBox = new System.Windows.Forms.TextBox();
            this.projectLabel3 = new System.Windows.Forms.Label();
            this.projectSetting3 = new System.Windows.Forms.TextBox();
            this.projectLabel2 = new System.Windows.Forms.Label();
            this.projectSetting2 = new System.Windows.Forms.TextBox();
            this.picturePanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.projectComboLabel = new System.Windows.Forms.Label();
            this.projectCombo = new System.Windows.Forms.ComboBox();
            this.projectPageA = new System.Windows.Forms.TabPage();
            this.backButton1 = new System.Windows.Forms.Button();
            this.forwardButton2 = new System.Windows.Forms.Button();
            this.projectGroupA15 = new System.Windows.Forms.GroupBox();
            this.projectListA15 = new System.Windows.Forms.ListBox();
            this.projectGroupA14 = new System.Windows.Forms.GroupBox();
            this.projectListA14 = new System.Windows.Forms.ListBox();
            this.projectGroupA13 = new System.Windows.Forms.GroupBox();
            this.projectListA13 = new System.Windows.Forms.ListBox();
            this.projectPageB = new System.Windows.Forms.TabPage();
            this.backButton2 = new System.Windows.Forms.Button();
            this.forwardButton3 = new System.Windows.Forms.Button();
            this.projectGroupC20 = new System.Windows.Forms.GroupBox();
            this.projectGroupC23 = new System.Windows.Forms.GroupBox();
            this.projectListC23 = new System.Windows.Forms.ListBox();
            this.projectGroupC22 = new System.Windows.Forms.GroupBox();
            this.projectListC22 = new System.Windows.Forms.ListBox();
            this.projectLabel20 = new System.Windows.Forms.Label();
            this.projectSetting20 = new System.Windows.Forms.TextBox();
            this.projectGroupC21 = new System.Windows.Forms.GroupBox();
            this.projectListC21 = new System.Windows.Forms.ListBox();
            this.projectGroupB16 = new System.Windows.Forms.GroupBox();
            this.projectGroupB19 = new System.Windows.Forms.GroupBox();
            this.projectListB19 = new System.Windows.Forms.ListBox();
            this.projectGroupB18 = new System.Windows.Forms.GroupBox();
            this.projectListB18 = new System.Windows.Forms.ListBox();
            this.projectLabel16 = new System.Windows.Forms.Label();
            this.projectSetting16 = new System.Windows.Forms.TextBox();
            this.projectGroupB17 = new System.Windows.Forms.GroupBox();
            this.projectListB17 = new System.Windows.Forms.ListBox();
            this.projectPageC = new System.Windows.Forms.TabPage();
            this.projectGroup26 = new System.Windows.Forms.GroupBox();
            this.projectCheckList26 = new System.Windows.Forms.ListBox();
            this.projectGroup25 = new System.Windows.Forms.GroupBox();
            this.projectCheckList25 = new System.Windows.Forms.ListBox();
            this.projectGroup24 = new System.Windows.Forms.GroupBox();
            this.projectCheckList24 = new System.Windows.Forms.ListBox();
            this.backButton3 = new System.Windows.Forms.Button();
            this.forwardButton4 = new System.Windows.Forms.Button();
            this.projectPageD = new System.Windows.Forms.TabPage();
            this.dimensionHeaderLabelA = new System.Windows.Forms.Label();
            this.projectGroupD30 = new System.Windows.Forms.GroupBox();
            this.noteBox31 = new System.Windows.Forms.RichTextBox();
            this.noteBox30 = new System.Windows.Forms.RichTextBox();
            this.projectLabel30 = new System.Windows.Forms.Label();
            this.projectSetting31 = new System.Windows.Forms.TextBox();
            this.projectLabel31 = new System.Windows.Forms.Label();
            this.projectSetting30 = new System.Windows.Forms.TextBox();
            this.noteBoxD = new System.Windows.Forms.RichTextBox();
            this.projectGroupD28 = new System.Windows.Forms.GroupBox();
            this.noteBox29 = new System.Windows.Forms.RichTextBox();
            this.noteBox28 = new System.Windows.Forms.RichTextBox();
            this.projectLabel28 = new System.Windows.Forms.Label();
            this.projectSetting29 = new System.Windows.Forms.TextBox();
            this.projectLabel29 = new System.Windows.Forms.Label();
            this.projectSetting28 = new System.Windows.Forms.TextBox();
            this.projectLabel27 = new System.Windows.Forms.Label();
            this.projectSetting27 = new System.Windows.Forms.TextBox();
            this.backButton4 = new System.Windows.Forms.Button();
            this.forwardButton5 = new System.Windows.Forms.Button();
            this.projectPageE = new System.Windows.Forms.TabPage();
            this.projectGroup34 = new System.Windows.Forms.GroupBox();
            this.projectCheckList34 = new System.Windows.Forms.ListBox();
            this.projectGroup33 = new System.Windows.Forms.GroupBox();
            this.projectCheckList33 = new System.Windows.Forms.ListBox();
            this.projectGroupD32 = new System.Windows.Forms.GroupBox();
            this.noteBox32 = new System.Windows.Forms.RichTextBox();
            this.projectListD32 = new System.Windows.Forms.ListBox();
            this.dimensionHeaderLabelB = new System.Windows.Forms.Label();
            this.backButton5 = new System.Windows.Forms.Button();
            this.forwardButton6 = new System.Windows.Forms.Button();
            this.zonePage = new System.Windows.Forms.TabPage();
            this.deleteZoneButton = new System.Windows.Forms.Button();
            this.zoneOptionsGroup = new System.Windows.Forms.GroupBox();
            this.zoneCheck7 = new System.Windows.Forms.CheckBox();
            this.zoneCheck6 = new System.Windows.Forms.CheckBox();
            this.zoneCheck5 = new System.Windows.Forms.CheckBox();
            this.zoneCheck4 = new System.Windows.Forms.CheckBox();
            this.zoneLabel1 = new System.Windows.Forms.Label();
            this.zoneSetting3 = new System.Windows.Forms.TextBox();
            this.zoneLabel2 = new System.Windows.Forms.Label();
            this.zoneSetting2 = new System.Windows.Forms.TextBox();
            this.zoneLabel3 = new System.Windows.Forms.Label();
            this.zoneSetting1 = new System.Windows.Forms.TextBox();
            this.zoneNameLabel = new System.Windows.Forms.Label();
            this.zoneSetting0 = new System.Windows.Forms.TextBox();
            this.addZoneButton = new System.Windows.Forms.Button();
            this.copyZoneButton = new System.Windows.Forms.Button();
            this.storeZoneButton = new System.Windows.Forms.Button();
            this.zoneList = new System.Windows.Forms.ListBox();
            this.zoneTabs = new System.Windows.Forms.TabControl();
            this.zonePageA = new System.Windows.Forms.TabPage();
            this.zoneGroupB = new System.Windows.Forms.GroupBox();
            this.zoneGroup14 = new System.Windows.Forms.GroupBox();
            this.zoneCheckList14 = new System.Windows.Forms.ListBox();
            this.zoneGroup13 = new System.Windows.Forms.GroupBox();
            this.infoButtonAlt = new System.Windows.Forms.Button();
            this.zoneListC13 = new System.Windows.Forms.ListBox();
            this.zoneGroupA = new System.Windows.Forms.GroupBox();
            this.zoneGroup12 = new System.Windows.Forms.GroupBox();
            this.zoneCheckList12 = new System.Windows.Forms.ListBox();
            this.zoneGroup11 = new System.Windows.Forms.GroupBox();
            this.infoButton = new System.Windows.Forms.Button();
            this.zoneListB11 = new System.Windows.Forms.ListBox();
            this.zoneForwardButton1 = new System.Windows.Forms.Button();
            this.selectionGroup = new System.Windows.Forms.GroupBox();
            this.optionsList = new System.Windows.Forms.ListBox();
            this.zoneLabel10 = new System.Windows.Forms.Label();
            this.zoneSetting10 = new System.Windows.Forms.TextBox();
            this.zoneNoteBox = new System.Windows.Forms.RichTextBox();
            this.zonePageB = new System.Windows.Forms.TabPage();
            this.zoneGroup19 = new System.Windows.Forms.GroupBox();
            this.zoneListF19 = new System.Windows.Forms.ListBox();
            this.zoneGroup18 = new System.Windows.Forms.GroupBox();
            this.zoneListG18 = new System.Windows.Forms.ListBox();
            this.zoneGroup17 = new System.Windows.Forms.GroupBox();
            this.zoneCheckList17 = new System.Windows.Forms.ListBox();
            this.zoneGroup16 = new System.Windows.Forms.GroupBox();
            this.zoneListE16 = new System.Windows.Forms.ListBox();
            this.zoneGroup15 = new System.Windows.Forms.GroupBox();
            this.zoneListD15 = new System.Windows.Forms.ListBox();
            this.zoneBackButton1 = new System.Windows.Forms.Button();
            this.zoneForwardButton2 = new System.Windows.Forms.Button();
            this.zonePageC = new System.Windows.Forms.TabPage();
            this.zoneDetailsGroupB = new System.Windows.Forms.GroupBox();
            this.zoneLabel32 = new System.Windows.Forms.Label();
            this.zoneSetting32 = new System.Windows.Forms.TextBox();
            this.zoneLabel31 = new System.Windows.Forms.Label();
            this.zoneSetting31 = new System.Windows.Forms.TextBox();
            this.zoneLabel30 = new System.Windows.Forms.Label();
            this.zoneSetting30 = new System.Windows.Forms.TextBox();
            this.zoneLabel29 = new System.Windows.Forms.Label();
            this.zoneSetting29 = new System.Windows.Forms.TextBox();
            this.zoneLabel28 = new System.Windows.Forms.Label();
            this.zoneSetting28 = new System.Windows.Forms.TextBox();
            this.zoneLabel27 = new System.Windows.Forms.Label();
            this.zoneSetting27 = new System.Windows.Forms.TextBox();
            this.zoneGroup34 = new System.Windows.Forms.GroupBox();
            this.zoneListO34 = new System.Windows.Forms.ListBox();
            this.zoneGroup35 = new System.Windows.Forms.GroupBox();
            this.zoneListJ35 = new System.Windows.Forms.ListBox();
            this.zoneGroup33 = new System.Windows.Forms.GroupBox();
            this.zoneListK33 = new System.Windows.Forms.ListBox();
            this.zoneDetailsGroupC = new System.Windows.Forms.GroupBox();
            this.zoneLabel25 = new System.Windows.Forms.Label();
            this.zoneSetting25 = new System.Windows.Forms.TextBox();
            this.zoneLabel24 = new System.Windows.Forms.Label();
            this.zoneSetting24 = new System.Windows.Forms.TextBox();
            this.zoneGroup26 = new System.Windows.Forms.GroupBox();
            this.zoneListL26 = new System.Windows.Forms.ListBox();
            this.zoneDetailsGroupD = new System.Windows.Forms.GroupBox();
            this.zoneGroup23 = new System.Windows.Forms.GroupBox();
            this.zoneListM23 = new System.Windows.Forms.ListBox();
            this.zoneGroup22 = new System.Windows.Forms.GroupBox();
            this.zoneListN22 = new System.Windows.Forms.ListBox();
            this.zoneDetailsGroupA = new System.Windows.Forms.GroupBox();
            this.zoneGroup21 = new System.Windows.Forms.GroupBox();
            this.zoneListH21 = new System.Windows.Forms.ListBox();
            this.zoneGroup20 = new System.Windows.Forms.GroupBox();
            this.zoneListI20 = new System.Windows.Forms.ListBox();
            this.zoneBackButton2 = new System.Windows.Forms.Button();
            this.backButton7 = new System.Windows.Forms.Button();
            this.forwardButton7 = new System.Windows.Forms.Button();
            this.zoneCheck8 = new System.Windows.Forms.CheckBox();
            this.reportPage = new System.Windows.Forms.TabPage();
            this.newProjectButton = new System.Windows.Forms.Button();
            this.openProjectButton = new System.Windows.Forms.Button();
            this.saveAsButton = new System.Windows.Forms.Button();
            this.forwardButton8 = new System.Windows.Forms.Button();
            this.saveProjectButton = new System.Windows.Forms.Button();
            this.zoneNotesBox = new System.Windows.Forms.TextBox();
            this.reloadButton = new System.Windows.Forms.Button();
            this.ReportText = new System.Windows.Forms.RichTextBox();
            this.backButton8 = new System.Windows.Forms.Button();
            this.quickEntryPage = new System.Windows.Forms.TabPage();
            this.drawingHelpButton = new System.Windows.Forms.Button();
            this.forwardButton9 = new System.Windows.Forms.Button();
            this.methodLabel = new System.Windows.Forms.Label();
            this.MethodComboBox = new System.Windows.Forms.ComboBox();
            this.confirmButton = new System.Windows.Forms.Button();
            this.backButton6 = new System.Windows.Forms.Button();
            this.quickEntryTabs = new System.Windows.Forms.TabControl();
            this.inputPage = new System.Windows.Forms.TabPage();
            this.xwForwardButton = new System.Windows.Forms.Button();
            this.dimensionsGroupB = new System.Windows.Forms.GroupBox();
            this.calculateButton = new System.Windows.Forms.Button();
            this.infoLabelC = new System.Windows.Forms.Label();
            this.ThirdDimensionBox = new System.Windows.Forms.TextBox();
            this.angleLabel = new System.Windows.Forms.Label();
            this.angleBox = new System.Windows.Forms.TextBox();
            this.infoLabelB = new System.Windows.Forms.Label();
            this.MaxHeightBox = new System.Windows.Forms.TextBox();
            this.ProtectionLevelList = new System.Windows.Forms.ListBox();
            this.resultGroup = new System.Windows.Forms.GroupBox();
            this.resultLabel = new System.Windows.Forms.Label();
            this.infoLabelA = new System.Windows.Forms.Label();
            this.SideLengthBox = new System.Windows.Forms.TextBox();
            this.firstDimensionLabel = new System.Windows.Forms.Label();
            this.FirstDimensionBox = new System.Windows.Forms.TextBox();
            this.secondDimensionLabel = new System.Windows.Forms.Label();
            this.SecondDimensionBox = new System.Windows.Forms.TextBox();
            this.dimensionsGroupA = new System.Windows.Forms.GroupBox();
            this.exampleGroup = new System.Windows.Forms.GroupBox();
            this.exampleNoteBox = new System.Windows.Forms.RichTextBox();
            this.conductorTypeLabel = new System.Windows.Forms.Label();
            this.ConductorTypeBox = new System.Windows.Forms.TextBox();
            this.resultBoxLabel = new System.Windows.Forms.Label();
            this.ResultBox = new System.Windows.Forms.TextBox();
            this.summaryGroup = new System.Windows.Forms.GroupBox();
            this.noteLabel = new System.Windows.Forms.Label();
            this.summaryLabelB = new System.Windows.Forms.Label();
            this.summaryLabelA = new System.Windows.Forms.Label();
            this.distanceLabel = new System.Windows.Forms.Label();
            this.DistanceBox = new System.Windows.Forms.TextBox();
            this.secondaryValueLabel = new System.Windows.Forms.Label();
            this.SecondaryValueBox = new System.Windows.Forms.TextBox();
            this.primaryValueLabel = new System.Windows.Forms.Label();
            this.PrimaryValueBox = new System.Windows.Forms.TextBox();
            this.outputPage = new System.Windows.Forms.TabPage();
            this.saveButton = new System.Windows.Forms.Button();
            this.thirdClassGroup = new System.Windows.Forms.GroupBox();
            this.thirdClassResetButton = new System.Windows.Forms.Button();
            this.thirdClassDeleteButton = new System.Windows.Forms.Button();
            this.thirdClassHelpButton = new System.Windows.Forms.Button();
            this.thirdClassComputeButton = new System.Windows.Forms.Button();
            this.thirdClassCloseButton = new System.Windows.Forms.Button();
            this.ThirdClassList = new System.Windows.Forms.ListBox();
            this.secondClassGroup = new System.Windows.Forms.GroupBox();
            this.secondClassResetButton = new System.Windows.Forms.Button();
            this.secondClassDeleteButton = new System.Windows.Forms.Button();
            this.secondClassHelpButton = new System.Windows.Forms.Button();
            this.secondClassComputeButton = new System.Windows.Forms.Button();
            this.secondClassCloseButton = new System.Windows.Forms.Button();
            this.SecondClassList = new System.Windows.Forms.ListBox();
            this.firstClassGroup = new System.Windows.Forms.GroupBox();
            this.firstClassResetButton = new System.Windows.Forms.Button();
            this.firstClassDeleteButton = new System.Windows.Forms.Button();
            this.firstClassHelpButton = new System.Windows.Forms.Button();
            this.firstClassComputeButton = new System.Windows.Forms.Button();
            this.firstClassCloseButton = new System.Windows.Forms.Button();
            this.FirstClassList = new System.Windows.Forms.ListBox();
            this.xwBackButton = new System.Windows.Forms.Button();
            this.quickEntryTitleLabel = new System.Windows.Forms.Label();
            this.optionsLabel = new System.Windows.Forms.Label();
            this.OptionsList = new System.Windows.Forms.ListBox();
            this.reportSelectionPage = new System.Windows.Forms.TabPage();
            this.generateAllButton = new System.Windows.Forms.Button();
            this.generateButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.reportSelectionGroup = new System.Windows.Forms.GroupBox();
            this.reportSelectionPrintButton = new System.Windows.Forms.Button();
            this.reportSelectionSaveButton = new System.Windows.Forms.Button();
            this.reportSelectionExportButton = new System.Windows.Forms.Button();
            this.reportSelectionChangeButton = new System.Windows.Forms.Button();
            this.reportSelectionButton = new System.Windows.Forms.Button();
            this.ReportSelectionList = new System.Windows.Forms.ListBox();
            this.backButton9 = new System.Windows.Forms.Button();
            this.projectNameLabel = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProjectNameBox = new System.Windows.Forms.TextBox();
            this.reportCheckBox = new System.Windows.Forms.CheckBox();
            this.mainTabs.SuspendLayout();
            this.projectPage.SuspendLayout();
            this.projectGroupC.SuspendLayout();
            this.projectGroupB.SuspendLayout();
            this.projectGroupA.SuspendLayout();
            this.picturePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.projectPageA.SuspendLayout();
            this.projectGroupA15.SuspendLayout();
            this.projectGroupA14.SuspendLayout();
            this.projectGroupA13.SuspendLayout();
            this.projectPageB.SuspendLayout();
            this.projectGroupC20.SuspendLayout();
            this.projectGroupC23.SuspendLayout();
            this.projectGroupC22.SuspendLayout();
            this.projectGroupC21.SuspendLayout();
            this.projectGroupB16.SuspendLayout();
            this.projectGroupB19.SuspendLayout();
            this.projectGroupB18.SuspendLayout();
            this.projectGroupB17.SuspendLayout();
            this.projectPageC.SuspendLayout();
            this.projectGroup26.SuspendLayout();
            this.projectGroup25.SuspendLayout();
            this.projectGroup24.SuspendLayout();
            this.projectPageD.SuspendLayout();
            this.projectGroupD30.SuspendLayout();
            this.projectGroupD28.SuspendLayout();
            this.projectPageE.SuspendLayout();
            this.projectGroup34.SuspendLayout();
            this.projectGroup33.SuspendLayout();
            this.projectGroupD32.SuspendLayout();
            this.zonePage.SuspendLayout();
            this.zoneOptionsGroup.SuspendLayout();
            this.zoneTabs.SuspendLayout();
            this.zonePageA.SuspendLayout();
            this.zoneGroupB.SuspendLayout();
            this.zoneGroup14.SuspendLayout();
            this.zoneGroup13.SuspendLayout();
            this.zoneGroupA.SuspendLayout();
            this.zoneGroup12.SuspendLayout();
            this.zoneGroup11.SuspendLayout();
            this.selectionGroup.SuspendLayout();
            this.zonePageB.SuspendLayout();
            this.zoneGroup19.SuspendLayout();
            this.zoneGroup18.SuspendLayout();
            this.zoneGroup17.SuspendLayout();
            this.zoneGroup16.SuspendLayout();
            this.zoneGroup15.SuspendLayout();
            this.zonePageC.SuspendLayout();
            this.zoneDetailsGroupB.SuspendLayout();
            this.zoneGroup34.SuspendLayout();
            this.zoneGroup35.SuspendLayout();
            this.zoneGroup33.SuspendLayout();
            this.zoneDetailsGroupC.SuspendLayout();
            this.zoneGroup26.SuspendLayout();
            this.zoneDetailsGroupD.SuspendLayout();
            this.zoneGroup23.SuspendLayout();
            this.zoneGroup22.SuspendLayout();
            this.zoneDetailsGroupA.SuspendLayout();
            this.zoneGroup21.SuspendLayout();
            this.zoneGroup20.SuspendLayout();
            this.reportPage.SuspendLayout();
            this.quickEntryPage.SuspendLayout();
            this.quickEntryTabs.SuspendLayout();
            this.inputPage.SuspendLayout();
            this.dimensionsGroupB.SuspendLayout();
            this.resultGroup.SuspendLayout();
            this.dimensionsGroupA.SuspendLayout();
            this.exampleGroup.SuspendLayout();
            this.summaryGroup.SuspendLayout();
            this.outputPage.SuspendLayout();
            this.thirdClassGroup.SuspendLayout();
            this.secondClassGroup.SuspendLayout();
            this.firstClassGroup.SuspendLayout();
            this.reportSelectionPage.SuspendLayout();
            this.reportSelectionGroup.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.projectPage);
            this.mainTabs.Controls.Add(this.projectPageA);
            this.mainTabs.Controls.Add(this.projectPageB);
            this.mainTabs.Controls.Add(this.projectPageC);
            this.mainTabs.Controls.Add(this.projectPageD);
            this.mainTabs.Controls.Add(this.projectPageE);
            this.mainTabs.Controls.Add(this.zonePage);
            this.mainTabs.Controls.Add(this.reportPage);
            this.mainTabs.Controls.Add(this.quickEntryPage);
            this.mainTabs.Controls.Add(this.reportSelectionPage);
            this.mainTabs.Location = new System.Drawing.Point(2, 45);
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(1260, 617);
            this.mainTabs.TabIndex = 0;
            this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.UpdateControlsForTab);
            this.mainTabs.Enter += new System.EventHandler(this.OnMainTabChanged);
            this.mainTabs.Leave += new System.EventHandler(this.OnZonePageLeave);
            // 
            // projectPage
            // 
            this.projectPage.Controls.Add(this.reportCheckBox);
            this.projectPage.Controls.Add(this.forwardButton1);
            this.projectPage.Controls.Add(this.projectGroupC);
            this.projectPage.Controls.Add(this.projectGroupB);
            this.projectPage.Controls.Add(this.projectGroupA);
            this.projectPage.Controls.Add(this.projectLabel3);
            this.projectPage.Controls.Add(this.projectSetting3);
            this.projectPage.Controls.Add(this.projectLabel2);
            this.projectPage.Controls.Add(this.projectSetting2);
            this.projectPage.Controls.Add(this.picturePanel);
            this.projectPage.Controls.Add(this.projectComboLabel);
            this.projectPage.Controls.Add(this.projectCombo);
            this.projectPage.Location = new System.Drawing.Point(4, 22);
            this.projectPage.Name = "projectPage";
            this.projectPage.Padding = new System.Windows.Forms.Padding(3);
            this.projectPage.Size = new System.Drawing.Size(1252, 591);
            this.projectPage.TabIndex = 0;
            this.projectPage.Text = "B";
            this.projectPage.UseVisualStyleBackColor = true;
            // 
            // forwardButton1
            // 
            this.forwardButton1.Location = new System.Drawing.Point(141, 562);
            this.forwardButton1.Name = "forwardButton1";
            this.forwardButton1.Size = new System.Drawing.Size(75, 23);
            this.forwardButton1.TabIndex = 11;
            this.forwardButton1.Text = "Zurück";
            this.forwardButton1.UseVisualStyleBackColor = true;
            this.forwardButton1.Click += new System.EventHandler(this.StepPoForward1);
            // 
            // projectGroupC
            // 
            this.projectGroupC.Controls.Add(this.projectLabel12);
            this.projectGroupC.Controls.Add(this.projectSetting12);
            this.projectGroupC.Controls.Add(this.projectLabel11);
            this.projectGroupC.Controls.Add(this.projectSetting11);
            this.projectGroupC.Controls.Add(this.projectLabel10);
            this.projectGroupC.Controls.Add(this.projectSetting10);
            this.projectGroupC.Location = new System.Drawing.Point(9, 401);
            this.projectGroupC.Name = "projectGroupC";
            this.projectGroupC.Size = new System.Drawing.Size(213, 102);
            this.projectGroupC.TabIndex = 10;
            this.projectGroupC.TabStop = false;
            this.projectGroupC.Text = "Lage";
            // 
            // projectLabel12
            // 
            this.projectLabel12.AutoSize = true;
            this.projectLabel12.Location = new System.Drawing.Point(27, 74);
            this.projectLabel12.Name = "projectLabel12";
            this.projectLabel12.Size = new System.Drawing.Size(122, 13);
            this.projectLabel12.TabIndex = 11;
            this.projectLabel12.Text = "mm (Gesamt W/s)";
            // 
            // projectSetting12
            // 
            this.projectSetting12.Location = new System.Drawing.Point(155, 71);
            this.projectSetting12.Name = "projectSetting12";
            this.projectSetting12.Size = new System.Drawing.Size(52, 20);
            this.projectSetting12.TabIndex = 10;
            this.projectSetting12.Leave += new System.EventHandler(this.FormatQxText);
            // 
            // projectLabel11
            // 
            this.projectLabel11.AutoSize = true;
            this.projectLabel11.Location = new System.Drawing.Point(86, 48);
            this.projectLabel11.Name = "projectLabel11";
            this.projectLabel11.Size = new System.Drawing.Size(63, 13);
            this.projectLabel11.TabIndex = 9;
            this.projectLabel11.Text = "mm (L) x2";
            // 
            // projectSetting11
            // 
            this.projectSetting11.Location = new System.Drawing.Point(155, 45);
            this.projectSetting11.Name = "projectSetting11";
            this.projectSetting11.Size = new System.Drawing.Size(52, 20);
            this.projectSetting11.TabIndex = 8;
            this.projectSetting11.Leave += new System.EventHandler(this.FormatQzText);
            // 
            // projectLabel10
            // 
            this.projectLabel10.AutoSize = true;
            this.projectLabel10.Location = new System.Drawing.Point(61, 22);
            this.projectLabel10.Name = "projectLabel10";
            this.projectLabel10.Size = new System.Drawing.Size(88, 13);
            this.projectLabel10.TabIndex = 7;
            this.projectLabel10.Text = "mm (B+b+2x2r)";
            // 
            // projectSetting10
            // 
            this.projectSetting10.Location = new System.Drawing.Point(155, 19);
            this.projectSetting10.Name = "projectSetting10";
            this.projectSetting10.Size = new System.Drawing.Size(52, 20);
            this.projectSetting10.TabIndex = 6;
            this.projectSetting10.Leave += new System.EventHandler(this.FormatRbText);
            // 
            // projectGroupB
            // 
            this.projectGroupB.Controls.Add(this.projectLabel9);
            this.projectGroupB.Controls.Add(this.projectSetting9);
            this.projectGroupB.Controls.Add(this.projectLabel8);
            this.projectGroupB.Controls.Add(this.projectSetting8);
            this.projectGroupB.Controls.Add(this.projectLabel7);
            this.projectGroupB.Controls.Add(this.projectSetting7);
            this.projectGroupB.Location = new System.Drawing.Point(9, 282);
            this.projectGroupB.Name = "projectGroupB";
            this.projectGroupB.Size = new System.Drawing.Size(213, 102);
            this.projectGroupB.TabIndex = 9;
            this.projectGroupB.TabStop = false;
            this.projectGroupB.Text = "Queres";
            // 
            // projectLabel9
            // 
            this.projectLabel9.AutoSize = true;
            this.projectLabel9.Location = new System.Drawing.Point(27, 74);
            this.projectLabel9.Name = "projectLabel9";
            this.projectLabel9.Size = new System.Drawing.Size(122, 13);
            this.projectLabel9.TabIndex = 11;
            this.projectLabel9.Text = "mm (Gesamt W/s)";
            // 
            // projectSetting9
            // 
            this.projectSetting9.Location = new System.Drawing.Point(155, 71);
            this.projectSetting9.Name = "projectSetting9";
            this.projectSetting9.Size = new System.Drawing.Size(52, 20);
            this.projectSetting9.TabIndex = 10;
            this.projectSetting9.Leave += new System.EventHandler(this.FormatQmText);
            // 
            // projectLabel8
            // 
            this.projectLabel8.AutoSize = true;
            this.projectLabel8.Location = new System.Drawing.Point(86, 48);
            this.projectLabel8.Name = "projectLabel8";
            this.projectLabel8.Size = new System.Drawing.Size(63, 13);
            this.projectLabel8.TabIndex = 9;
            this.projectLabel8.Text = "mm (L) x2";
            // 
            // projectSetting8
            // 
            this.projectSetting8.Location = new System.Drawing.Point(155, 45);
            this.projectSetting8.Name = "projectSetting8";
            this.projectSetting8.Size = new System.Drawing.Size(52, 20);
            this.projectSetting8.TabIndex = 8;
            this.projectSetting8.Leave += new System.EventHandler(this.FormatQoText);
            // 
            // projectLabel7
            // 
            this.projectLabel7.AutoSize = true;
            this.projectLabel7.Location = new System.Drawing.Point(61, 22);
            this.projectLabel7.Name = "projectLabel7";
            this.projectLabel7.Size = new System.Drawing.Size(88, 13);
            this.projectLabel7.TabIndex = 7;
            this.projectLabel7.Text = "mm (B+b+2x2r)";
            // 
            // projectSetting7
            // 
            this.projectSetting7.Location = new System.Drawing.Point(155, 19);
            this.projectSetting7.Name = "projectSetting7";
            this.projectSetting7.Size = new System.Drawing.Size(52, 20);
            this.projectSetting7.TabIndex = 6;
            this.projectSetting7.Leave += new System.EventHandler(this.FormatQqText);
            // 
            // projectGroupA
            // 
            this.projectGroupA.Controls.Add(this.computeEquivalentButton);
            this.projectGroupA.Controls.Add(this.heightLabel);
            this.projectGroupA.Controls.Add(this.HeightBox);
            this.projectGroupA.Controls.Add(this.widthLabel);
            this.projectGroupA.Controls.Add(this.WidthBox);
            this.projectGroupA.Controls.Add(this.lengthLabel);
            this.projectGroupA.Controls.Add(this.LengthBox);
            this.projectGroupA.Location = new System.Drawing.Point(9, 127);
            this.projectGroupA.Name = "projectGroupA";
            this.projectGroupA.Size = new System.Drawing.Size(213, 149);
            this.projectGroupA.TabIndex = 8;
            this.projectGroupA.TabStop = false;
            this.projectGroupA.Text = "Fach";
            // 
            // computeEquivalentButton
            // 
            this.computeEquivalentButton.Location = new System.Drawing.Point(6, 98);
            this.computeEquivalentButton.Name = "computeEquivalentButton";
            this.computeEquivalentButton.Size = new System.Drawing.Size(201, 45);
            this.computeEquivalentButton.TabIndex = 12;
            this.computeEquivalentButton.Text = "Rabitz-Platten Abzug in Anlage des Faches";
            this.computeEquivalentButton.UseVisualStyleBackColor = true;
            this.computeEquivalentButton.Click += new System.EventHandler(this.OnComputeEquivalentClick);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(27, 74);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(122, 13);
            this.heightLabel.TabIndex = 11;
            this.heightLabel.Text = "mm (Gesamt W/s)";
            // 
            // HeightBox
            // 
            this.HeightBox.Location = new System.Drawing.Point(155, 71);
            this.HeightBox.Name = "HeightBox";
            this.HeightBox.Size = new System.Drawing.Size(52, 20);
            this.HeightBox.TabIndex = 10;
            this.HeightBox.TextChanged += new System.EventHandler(this.OnHeightChanged);
            this.HeightBox.Leave += new System.EventHandler(this.UpdateQsValue);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(86, 48);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(63, 13);
            this.widthLabel.TabIndex = 9;
            this.widthLabel.Text = "mm (L) x2";
            // 
            // WidthBox
            // 
            this.WidthBox.Location = new System.Drawing.Point(155, 45);
            this.WidthBox.Name = "WidthBox";
            this.WidthBox.Size = new System.Drawing.Size(52, 20);
            this.WidthBox.TabIndex = 8;
            this.WidthBox.TextChanged += new System.EventHandler(this.OnWidthChanged);
            this.WidthBox.Leave += new System.EventHandler(this.UpdateQuProduct);
            // 
            // lengthLabel
            // 
            this.lengthLabel.AutoSize = true;
            this.lengthLabel.Location = new System.Drawing.Point(61, 22);
            this.lengthLabel.Name = "lengthLabel";
            this.lengthLabel.Size = new System.Drawing.Size(88, 13);
            this.lengthLabel.TabIndex = 7;
            this.lengthLabel.Text = "mm (B+b+2x2r)";
            // 
            // LengthBox
            // 
            this.LengthBox.Location = new System.Drawing.Point(155, 19);
            this.LengthBox.Name = "LengthBox";
            this.LengthBox.Size = new System.Drawing.Size(52, 20);
            this.LengthBox.TabIndex = 6;
            this.LengthBox.TextChanged += new System.EventHandler(this.OnLengthChanged);
            this.LengthBox.Leave += new System.EventHandler(this.UpdateQjProduct);
            // 
            // projectLabel3
            // 
            this.projectLabel3.AutoSize = true;
            this.projectLabel3.Location = new System.Drawing.Point(15, 92);
            this.projectLabel3.Name = "projectLabel3";
            this.projectLabel3.Size = new System.Drawing.Size(143, 13);
            this.projectLabel3.TabIndex = 7;
            this.projectLabel3.Text = "mm (Queres-Abstand)";
            // 
            // projectSetting3
            // 
            this.projectSetting3.Location = new System.Drawing.Point(164, 89);
            this.projectSetting3.Name = "projectSetting3";
            this.projectSetting3.Size = new System.Drawing.Size(52, 20);
            this.projectSetting3.TabIndex = 6;
            this.projectSetting3.Leave += new System.EventHandler(this.FormatQeText);
            // 
            // projectLabel2
            // 
            this.projectLabel2.AutoSize = true;
            this.projectLabel2.Location = new System.Drawing.Point(6, 66);
            this.projectLabel2.Name = "projectLabel2";
            this.projectLabel2.Size = new System.Drawing.Size(152, 13);
            this.projectLabel2.TabIndex = 5;
            this.projectLabel2.Text = "mm (Queres Stegdicke / 2)";
            // 
            // projectSetting2
            // 
            this.projectSetting2.Location = new System.Drawing.Point(164, 63);
            this.projectSetting2.Name = "projectSetting2";
            this.projectSetting2.Size = new System.Drawing.Size(52, 20);
            this.projectSetting2.TabIndex = 4;
            this.projectSetting2.Leave += new System.EventHandler(this.UpdateQgValue);
            // 
            // picturePanel
            // 
            this.picturePanel.AutoScroll = true;
            this.picturePanel.Controls.Add(this.pictureBox);
            this.picturePanel.Location = new System.Drawing.Point(228, 6);
            this.picturePanel.Name = "picturePanel";
            this.picturePanel.Size = new System.Drawing.Size(1018, 579);
            this.picturePanel.TabIndex = 3;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(1018, 579);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // projectComboLabel
            // 
            this.projectComboLabel.AutoSize = true;
            this.projectComboLabel.Location = new System.Drawing.Point(6, 17);
            this.projectComboLabel.Name = "projectComboLabel";
            this.projectComboLabel.Size = new System.Drawing.Size(73, 13);
            this.projectComboLabel.TabIndex = 2;
            this.projectComboLabel.Text = "Achsraster x:";
            // 
            // projectCombo
            // 
            this.projectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.projectCombo.FormattingEnabled = true;
            this.projectCombo.Location = new System.Drawing.Point(9, 33);
            this.projectCombo.Name = "projectCombo";
            this.projectCombo.Size = new System.Drawing.Size(207, 21);
            this.projectCombo.TabIndex = 1;
            this.projectCombo.SelectedIndexChanged += new System.EventHandler(this.ShowSelectedPicture);
            // 
            // projectPageA
            // 
            this.projectPageA.Controls.Add(this.backButton1);
            this.projectPageA.Controls.Add(this.forwardButton2);
            this.projectPageA.Controls.Add(this.projectGroupA15);
            this.projectPageA.Controls.Add(this.projectGroupA14);
            this.projectPageA.Controls.Add(this.projectGroupA13);
            this.projectPageA.Location = new System.Drawing.Point(4, 22);
            this.projectPageA.Name = "projectPageA";
            this.projectPageA.Padding = new System.Windows.Forms.Padding(3);
            this.projectPageA.Size = new System.Drawing.Size(1252, 591);
            this.projectPageA.TabIndex = 1;
            this.projectPageA.Text = "A";
            this.projectPageA.UseVisualStyleBackColor = true;
            // 
            // backButton1
            // 
            this.backButton1.Location = new System.Drawing.Point(39, 562);
            this.backButton1.Name = "backButton1";
            this.backButton1.Size = new System.Drawing.Size(75, 23);
            this.backButton1.TabIndex = 15;
            this.backButton1.Text = "Weiter";
            this.backButton1.UseVisualStyleBackColor = true;
            this.backButton1.Click += new System.EventHandler(this.StepPoBack1);
            // 
            // forwardButton2
            // 
            this.forwardButton2.Location = new System.Drawing.Point(141, 562);
            this.forwardButton2.Name = "forwardButton2";
            this.forwardButton2.Size = new System.Drawing.Size(75, 23);
            this.forwardButton2.TabIndex = 14;
            this.forwardButton2.Text = "Zurück";
            this.forwardButton2.UseVisualStyleBackColor = true;
            this.forwardButton2.Click += new System.EventHandler(this.StepPoForward2);
            // 
            // projectGroupA15
            // 
            this.projectGroupA15.Controls.Add(this.projectListA15);
            this.projectGroupA15.Location = new System.Drawing.Point(15, 268);
            this.projectGroupA15.Name = "projectGroupA15";
            this.projectGroupA15.Size = new System.Drawing.Size(462, 102);
            this.projectGroupA15.TabIndex = 13;
            this.projectGroupA15.TabStop = false;
            this.projectGroupA15.Text = "Sonderart:";
            // 
            // projectListA15
            // 
            this.projectListA15.FormattingEnabled = true;
            this.projectListA15.Items.AddRange(new object[] {
            "Grundkörper",
            "Gemeinsame (zwei Böden sichtbar)",
            "Verkleidung",
            "Stützkörper unten"});
            this.projectListA15.Location = new System.Drawing.Point(6, 19);
            this.projectListA15.Name = "projectListA15";
            this.projectListA15.Size = new System.Drawing.Size(450, 69);
            this.projectListA15.TabIndex = 1;
            // 
            // projectGroupA14
            // 
            this.projectGroupA14.Controls.Add(this.projectListA14);
            this.projectGroupA14.Location = new System.Drawing.Point(15, 140);
            this.projectGroupA14.Name = "projectGroupA14";
            this.projectGroupA14.Size = new System.Drawing.Size(462, 102);
            this.projectGroupA14.TabIndex = 12;
            this.projectGroupA14.TabStop = false;
            this.projectGroupA14.Text = "Position Schild";
            // 
            // projectListA14
            // 
            this.projectListA14.FormattingEnabled = true;
            this.projectListA14.Items.AddRange(new object[] {
            "Grundkörper",
            "Gemeinsame (zwei Böden sichtbar)",
            "Verkleidung",
            "Stützkörper unten"});
            this.projectListA14.Location = new System.Drawing.Point(6, 19);
            this.projectListA14.Name = "projectListA14";
            this.projectListA14.Size = new System.Drawing.Size(450, 69);
            this.projectListA14.TabIndex = 1;
            // 
            // projectGroupA13
            // 
            this.projectGroupA13.Controls.Add(this.projectListA13);
            this.projectGroupA13.Location = new System.Drawing.Point(15, 22);
            this.projectGroupA13.Name = "projectGroupA13";
            this.projectGroupA13.Size = new System.Drawing.Size(462, 92);
            this.projectGroupA13.TabIndex = 11;
            this.projectGroupA13.TabStop = false;
            this.projectGroupA13.Text = "Typ:";
            // 
            // projectListA13
            // 
            this.projectListA13.FormattingEnabled = true;
            this.projectListA13.Items.AddRange(new object[] {
            "FM-631 Frontverkleidung",
            "FM-632 Giebelverkleidung",
            "FM-633 Schrägverkleidung",
            "FM-634 Luke 650 x 650"});
            this.projectListA13.Location = new System.Drawing.Point(6, 14);
            this.projectListA13.Name = "projectListA13";
            this.projectListA13.Size = new System.Drawing.Size(450, 69);
            this.projectListA13.TabIndex = 0;
            // 
            // projectPageB
            // 
            this.projectPageB.Controls.Add(this.backButton2);
            this.projectPageB.Controls.Add(this.forwardButton3);
            this.projectPageB.Controls.Add(this.projectGroupC20);
            this.projectPageB.Controls.Add(this.projectGroupB16);
            this.projectPageB.Location = new System.Drawing.Point(4, 22);
            this.projectPageB.Name = "projectPageB";
            this.projectPageB.Padding = new System.Windows.Forms.Padding(3);
            this.projectPageB.Size = new System.Drawing.Size(1252, 591);
            this.projectPageB.TabIndex = 2;
            this.projectPageB.Text = "AA";
            this.projectPageB.UseVisualStyleBackColor = true;
            // 
            // backButton2
            // 
            this.backButton2.Location = new System.Drawing.Point(39, 562);
            this.backButton2.Name = "backButton2";
            this.backButton2.Size = new System.Drawing.Size(75, 23);
            this.backButton2.TabIndex = 17;
            this.backButton2.Text = "Weiter";
            this.backButton2.UseVisualStyleBackColor = true;
            this.backButton2.Click += new System.EventHandler(this.StepPoBack2);
            // 
            // forwardButton3
            // 
            this.forwardButton3.Location = new System.Drawing.Point(141, 562);
            this.forwardButton3.Name = "forwardButton3";
            this.forwardButton3.Size = new System.Drawing.Size(75, 23);
            this.forwardButton3.TabIndex = 16;
            this.forwardButton3.Text = "Zurück";
            this.forwardButton3.UseVisualStyleBackColor = true;
            this.forwardButton3.Click += new System.EventHandler(this.StepPoForward3);
            // 
            // projectGroupC20
            // 
            this.projectGroupC20.Controls.Add(this.projectGroupC23);
            this.projectGroupC20.Controls.Add(this.projectGroupC22);
            this.projectGroupC20.Controls.Add(this.projectLabel20);
            this.projectGroupC20.Controls.Add(this.projectSetting20);
            this.projectGroupC20.Controls.Add(this.projectGroupC21);
            this.projectGroupC20.Location = new System.Drawing.Point(590, 6);
            this.projectGroupC20.Name = "projectGroupC20";
            this.projectGroupC20.Size = new System.Drawing.Size(531, 304);
            this.projectGroupC20.TabIndex = 1;
            this.projectGroupC20.TabStop = false;
            this.projectGroupC20.Text = "Maße Hülle";
            // 
            // projectGroupC23
            // 
            this.projectGroupC23.Controls.Add(this.projectListC23);
            this.projectGroupC23.Location = new System.Drawing.Point(6, 208);
            this.projectGroupC23.Name = "projectGroupC23";
            this.projectGroupC23.Size = new System.Drawing.Size(518, 90);
            this.projectGroupC23.TabIndex = 18;
            this.projectGroupC23.TabStop = false;
            this.projectGroupC23.Text = "Stütze Überbau";
            // 
            // projectListC23
            // 
            this.projectListC23.FormattingEnabled = true;
            this.projectListC23.Items.AddRange(new object[] {
            "Ohne",
            "Unten",
            "Oben",
            "BEIDE"});
            this.projectListC23.Location = new System.Drawing.Point(6, 14);
            this.projectListC23.Name = "projectListC23";
            this.projectListC23.Size = new System.Drawing.Size(506, 69);
            this.projectListC23.TabIndex = 0;
            // 
            // projectGroupC22
            // 
            this.projectGroupC22.Controls.Add(this.projectListC22);
            this.projectGroupC22.Location = new System.Drawing.Point(6, 137);
            this.projectGroupC22.Name = "projectGroupC22";
            this.projectGroupC22.Size = new System.Drawing.Size(518, 64);
            this.projectGroupC22.TabIndex = 17;
            this.projectGroupC22.TabStop = false;
            this.projectGroupC22.Text = "Mittelpfosten";
            // 
            // projectListC22
            // 
            this.projectListC22.FormattingEnabled = true;
            this.projectListC22.Items.AddRange(new object[] {
            "Keine"});
            this.projectListC22.Location = new System.Drawing.Point(6, 14);
            this.projectListC22.Name = "projectListC22";
            this.projectListC22.Size = new System.Drawing.Size(506, 43);
            this.projectListC22.TabIndex = 0;
            // 
            // projectLabel20
            // 
            this.projectLabel20.AutoSize = true;
            this.projectLabel20.Location = new System.Drawing.Point(9, 26);
            this.projectLabel20.Name = "projectLabel20";
            this.projectLabel20.Size = new System.Drawing.Size(179, 13);
            this.projectLabel20.TabIndex = 16;
            this.projectLabel20.Text = "Höhe Überbau (inkl. Vorkragung)";
            // 
            // projectSetting20
            // 
            this.projectSetting20.Location = new System.Drawing.Point(194, 23);
            this.projectSetting20.Name = "projectSetting20";
            this.projectSetting20.Size = new System.Drawing.Size(84, 20);
            this.projectSetting20.TabIndex = 15;
            this.projectSetting20.Leave += new System.EventHandler(this.FormatSgText);
            // 
            // projectGroupC21
            // 
            this.projectGroupC21.Controls.Add(this.projectListC21);
            this.projectGroupC21.Location = new System.Drawing.Point(6, 55);
            this.projectGroupC21.Name = "projectGroupC21";
            this.projectGroupC21.Size = new System.Drawing.Size(518, 76);
            this.projectGroupC21.TabIndex = 12;
            this.projectGroupC21.TabStop = false;
            this.projectGroupC21.Text = "Tür";
            // 
            // projectListC21
            // 
            this.projectListC21.FormattingEnabled = true;
            this.projectListC21.Items.AddRange(new object[] {
            "Einflügelig",
            "Doppelflügelig",
            "Keine"});
            this.projectListC21.Location = new System.Drawing.Point(6, 14);
            this.projectListC21.Name = "projectListC21";
            this.projectListC21.Size = new System.Drawing.Size(506, 56);
            this.projectListC21.TabIndex = 0;
            // 
            // projectGroupB16
            // 
            this.projectGroupB16.Controls.Add(this.projectGroupB19);
            this.projectGroupB16.Controls.Add(this.projectGroupB18);
            this.projectGroupB16.Controls.Add(this.projectLabel16);
            this.projectGroupB16.Controls.Add(this.projectSetting16);
            this.projectGroupB16.Controls.Add(this.projectGroupB17);
            this.projectGroupB16.Location = new System.Drawing.Point(6, 6);
            this.projectGroupB16.Name = "projectGroupB16";
            this.projectGroupB16.Size = new System.Drawing.Size(531, 304);
            this.projectGroupB16.TabIndex = 0;
            this.projectGroupB16.TabStop = false;
            this.projectGroupB16.Text = "Maße kompakt";
            // 
            // projectGroupB19
            // 
            this.projectGroupB19.Controls.Add(this.projectListB19);
            this.projectGroupB19.Location = new System.Drawing.Point(6, 208);
            this.projectGroupB19.Name = "projectGroupB19";
            this.projectGroupB19.Size = new System.Drawing.Size(518, 90);
            this.projectGroupB19.TabIndex = 18;
            this.projectGroupB19.TabStop = false;
            this.projectGroupB19.Text = "Stütze Überbau";
            // 
            // projectListB19
            // 
            this.projectListB19.FormattingEnabled = true;
            this.projectListB19.Items.AddRange(new object[] {
            "Ohne",
            "Unten",
            "Oben",
            "BEIDE"});
            this.projectListB19.Location = new System.Drawing.Point(6, 14);
            this.projectListB19.Name = "projectListB19";
            this.projectListB19.Size = new System.Drawing.Size(506, 69);
            this.projectListB19.TabIndex = 0;
            // 
            // projectGroupB18
            // 
            this.projectGroupB18.Controls.Add(this.projectListB18);
            this.projectGroupB18.Location = new System.Drawing.Point(6, 137);
            this.projectGroupB18.Name = "projectGroupB18";
            this.projectGroupB18.Size = new System.Drawing.Size(518, 64);
            this.projectGroupB18.TabIndex = 17;
            this.projectGroupB18.TabStop = false;
            this.projectGroupB18.Text = "Mittelpfosten";
            // 
            // projectListB18
            // 
            this.projectListB18.FormattingEnabled = true;
            this.projectListB18.Items.AddRange(new object[] {
            "Keine",
            "Mittel"});
            this.projectListB18.Location = new System.Drawing.Point(6, 14);
            this.projectListB18.Name = "projectListB18";
            this.projectListB18.Size = new System.Drawing.Size(506, 43);
            this.projectListB18.TabIndex = 0;
            // 
            // projectLabel16
            // 
            this.projectLabel16.AutoSize = true;
            this.projectLabel16.Location = new System.Drawing.Point(9, 26);
            this.projectLabel16.Name = "projectLabel16";
            this.projectLabel16.Size = new System.Drawing.Size(179, 13);
            this.projectLabel16.TabIndex = 16;
            this.projectLabel16.Text = "Höhe Überbau (inkl. Vorkragung)";
            // 
            // projectSetting16
            // 
            this.projectSetting16.Location = new System.Drawing.Point(194, 23);
            this.projectSetting16.Name = "projectSetting16";
            this.projectSetting16.Size = new System.Drawing.Size(84, 20);
            this.projectSetting16.TabIndex = 15;
            this.projectSetting16.Leave += new System.EventHandler(this.FormatRtText);
            // 
            // projectGroupB17
            // 
            this.projectGroupB17.Controls.Add(this.projectListB17);
            this.projectGroupB17.Location = new System.Drawing.Point(6, 55);
            this.projectGroupB17.Name = "projectGroupB17";
            this.projectGroupB17.Size = new System.Drawing.Size(518, 76);
            this.projectGroupB17.TabIndex = 12;
            this.projectGroupB17.TabStop = false;
            this.projectGroupB17.Text = "Tür";
            // 
            // projectListB17
            // 
            this.projectListB17.FormattingEnabled = true;
            this.projectListB17.Items.AddRange(new object[] {
            "Einflügelig",
            "Doppelflügelig",
            "Keine"});
            this.projectListB17.Location = new System.Drawing.Point(6, 14);
            this.projectListB17.Name = "projectListB17";
            this.projectListB17.Size = new System.Drawing.Size(506, 56);
            this.projectListB17.TabIndex = 0;
            // 
            // projectPageC
            // 
            this.projectPageC.Controls.Add(this.projectGroup26);
            this.projectPageC.Controls.Add(this.projectGroup25);
            this.projectPageC.Controls.Add(this.projectGroup24);
            this.projectPageC.Controls.Add(this.backButton3);
            this.projectPageC.Controls.Add(this.forwardButton4);
            this.projectPageC.Location = new System.Drawing.Point(4, 22);
            this.projectPageC.Name = "projectPageC";
            this.projectPageC.Padding = new System.Windows.Forms.Padding(3);
            this.projectPageC.Size = new System.Drawing.Size(1252, 591);
            this.projectPageC.TabIndex = 3;
            this.projectPageC.Text = "C";
            this.projectPageC.UseVisualStyleBackColor = true;
            // 
            // projectGroup26
            // 
            this.projectGroup26.Controls.Add(this.projectCheckList26);
            this.projectGroup26.Location = new System.Drawing.Point(630, 246);
            this.projectGroup26.Name = "projectGroup26";
            this.projectGroup26.Size = new System.Drawing.Size(596, 310);
            this.projectGroup26.TabIndex = 22;
            this.projectGroup26.TabStop = false;
            this.projectGroup26.Text = "Farbe Schild";
            // 
            // projectCheckList26
            // 
            this.projectCheckList26.FormattingEnabled = true;
            this.projectCheckList26.Items.AddRange(new object[] {
            "1015",
            "803",
            "794",
            "809",
            "793",
            "774",
            "809",
            "675",
            "794",
            "681",
            "600",
            "774",
            "681",
            "600",
            "620",
            "601",
            "681",
            "578",
            "579",
            "541"});
            this.projectCheckList26.Location = new System.Drawing.Point(6, 14);
            this.projectCheckList26.Name = "projectCheckList26";
            this.projectCheckList26.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.projectCheckList26.Size = new System.Drawing.Size(584, 290);
            this.projectCheckList26.TabIndex = 0;
            this.projectCheckList26.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsSy);
            // 
            // projectGroup25
            // 
            this.projectGroup25.Controls.Add(this.projectCheckList25);
            this.projectGroup25.Location = new System.Drawing.Point(15, 246);
            this.projectGroup25.Name = "projectGroup25";
            this.projectGroup25.Size = new System.Drawing.Size(596, 310);
            this.projectGroup25.TabIndex = 21;
            this.projectGroup25.TabStop = false;
            this.projectGroup25.Text = "Farbe Metall";
            // 
            // projectCheckList25
            // 
            this.projectCheckList25.FormattingEnabled = true;
            this.projectCheckList25.Items.AddRange(new object[] {
            "1015",
            "803",
            "1002",
            "794",
            "809",
            "793",
            "774",
            "809",
            "675",
            "794",
            "681",
            "600",
            "774",
            "681",
            "600",
            "620",
            "601",
            "681",
            "578",
            "579",
            "541"});
            this.projectCheckList25.Location = new System.Drawing.Point(6, 14);
            this.projectCheckList25.Name = "projectCheckList25";
            this.projectCheckList25.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.projectCheckList25.Size = new System.Drawing.Size(584, 290);
            this.projectCheckList25.TabIndex = 0;
            this.projectCheckList25.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsSw);
            // 
            // projectGroup24
            // 
            this.projectGroup24.Controls.Add(this.projectCheckList24);
            this.projectGroup24.Location = new System.Drawing.Point(15, 6);
            this.projectGroup24.Name = "projectGroup24";
            this.projectGroup24.Size = new System.Drawing.Size(518, 219);
            this.projectGroup24.TabIndex = 20;
            this.projectGroup24.TabStop = false;
            this.projectGroup24.Text = "Farbe Lackfarbe";
            // 
            // projectCheckList24
            // 
            this.projectCheckList24.FormattingEnabled = true;
            this.projectCheckList24.Items.AddRange(new object[] {
            "741",
            "705",
            "473",
            "517",
            "459",
            "478",
            "438",
            "421",
            "405",
            "385",
            "361",
            "337",
            "309"});
            this.projectCheckList24.Location = new System.Drawing.Point(6, 14);
            this.projectCheckList24.Name = "projectCheckList24";
            this.projectCheckList24.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.projectCheckList24.Size = new System.Drawing.Size(506, 199);
            this.projectCheckList24.TabIndex = 0;
            this.projectCheckList24.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsSu);
            // 
            // backButton3
            // 
            this.backButton3.Location = new System.Drawing.Point(39, 562);
            this.backButton3.Name = "backButton3";
            this.backButton3.Size = new System.Drawing.Size(75, 23);
            this.backButton3.TabIndex = 19;
            this.backButton3.Text = "Weiter";
            this.backButton3.UseVisualStyleBackColor = true;
            this.backButton3.Click += new System.EventHandler(this.StepPoBack3);
            // 
            // forwardButton4
            // 
            this.forwardButton4.Location = new System.Drawing.Point(141, 562);
            this.forwardButton4.Name = "forwardButton4";
            this.forwardButton4.Size = new System.Drawing.Size(75, 23);
            this.forwardButton4.TabIndex = 18;
            this.forwardButton4.Text = "Zurück";
            this.forwardButton4.UseVisualStyleBackColor = true;
            this.forwardButton4.Click += new System.EventHandler(this.StepPoForward4);
            // 
            // projectPageD
            // 
            this.projectPageD.Controls.Add(this.dimensionHeaderLabelA);
            this.projectPageD.Controls.Add(this.projectGroupD30);
            this.projectPageD.Controls.Add(this.noteBoxD);
            this.projectPageD.Controls.Add(this.projectGroupD28);
            this.projectPageD.Controls.Add(this.projectLabel27);
            this.projectPageD.Controls.Add(this.projectSetting27);
            this.projectPageD.Controls.Add(this.backButton4);
            this.projectPageD.Controls.Add(this.forwardButton5);
            this.projectPageD.Location = new System.Drawing.Point(4, 22);
            this.projectPageD.Name = "projectPageD";
            this.projectPageD.Padding = new System.Windows.Forms.Padding(3);
            this.projectPageD.Size = new System.Drawing.Size(1252, 591);
            this.projectPageD.TabIndex = 4;
            this.projectPageD.Text = "D";
            this.projectPageD.UseVisualStyleBackColor = true;
            // 
            // dimensionHeaderLabelA
            // 
            this.dimensionHeaderLabelA.AutoSize = true;
            this.dimensionHeaderLabelA.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dimensionHeaderLabelA.Location = new System.Drawing.Point(418, 15);
            this.dimensionHeaderLabelA.Name = "dimensionHeaderLabelA";
            this.dimensionHeaderLabelA.Size = new System.Drawing.Size(336, 17);
            this.dimensionHeaderLabelA.TabIndex = 29;
            this.dimensionHeaderLabelA.Text = "Bemaßung: 270°-Ansicht m=2,0m Boden (7.5cm)";
            // 
            // projectGroupD30
            // 
            this.projectGroupD30.Controls.Add(this.noteBox31);
            this.projectGroupD30.Controls.Add(this.noteBox30);
            this.projectGroupD30.Controls.Add(this.projectLabel30);
            this.projectGroupD30.Controls.Add(this.projectSetting31);
            this.projectGroupD30.Controls.Add(this.projectLabel31);
            this.projectGroupD30.Controls.Add(this.projectSetting30);
            this.projectGroupD30.Location = new System.Drawing.Point(6, 293);
            this.projectGroupD30.Name = "projectGroupD30";
            this.projectGroupD30.Size = new System.Drawing.Size(1225, 104);
            this.projectGroupD30.TabIndex = 28;
            this.projectGroupD30.TabStop = false;
            this.projectGroupD30.Text = "Maße Hülle";
            // 
            // noteBox31
            // 
            this.noteBox31.BackColor = System.Drawing.SystemColors.Window;
            this.noteBox31.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noteBox31.Location = new System.Drawing.Point(135, 68);
            this.noteBox31.Name = "noteBox31";
            this.noteBox31.ReadOnly = true;
            this.noteBox31.Size = new System.Drawing.Size(977, 30);
            this.noteBox31.TabIndex = 29;
            this.noteBox31.Text = "= Zusätzliche Abmessung dient ausschließlich als Kalksulationsgrundlage.";
            // 
            // noteBox30
            // 
            this.noteBox30.BackColor = System.Drawing.SystemColors.Window;
            this.noteBox30.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noteBox30.Location = new System.Drawing.Point(135, 26);
            this.noteBox30.Name = "noteBox30";
            this.noteBox30.ReadOnly = true;
            this.noteBox30.Size = new System.Drawing.Size(977, 30);
            this.noteBox30.TabIndex = 28;
            this.noteBox30.Text = "= Rahmensockel ist wesentlich kürzer weil selbstragend schwerer, ist plan gespach" +
    "telt mit Deckenspachtel.";
            // 
            // projectLabel30
            // 
            this.projectLabel30.AutoSize = true;
            this.projectLabel30.Location = new System.Drawing.Point(12, 26);
            this.projectLabel30.Name = "projectLabel30";
            this.projectLabel30.Size = new System.Drawing.Size(48, 13);
            this.projectLabel30.TabIndex = 25;
            this.projectLabel30.Text = "Tiefe =";
            // 
            // projectSetting31
            // 
            this.projectSetting31.Location = new System.Drawing.Point(64, 65);
            this.projectSetting31.Name = "projectSetting31";
            this.projectSetting31.Size = new System.Drawing.Size(52, 20);
            this.projectSetting31.TabIndex = 24;
            this.projectSetting31.Leave += new System.EventHandler(this.FormatTlText);
            // 
            // projectLabel31
            // 
            this.projectLabel31.AutoSize = true;
            this.projectLabel31.Location = new System.Drawing.Point(32, 68);
            this.projectLabel31.Name = "projectLabel31";
            this.projectLabel31.Size = new System.Drawing.Size(28, 13);
            this.projectLabel31.TabIndex = 23;
            this.projectLabel31.Text = "T1 =";
            // 
            // projectSetting30
            // 
            this.projectSetting30.Location = new System.Drawing.Point(64, 23);
            this.projectSetting30.Name = "projectSetting30";
            this.projectSetting30.Size = new System.Drawing.Size(52, 20);
            this.projectSetting30.TabIndex = 22;
            this.projectSetting30.Leave += new System.EventHandler(this.UpdateTableTy);
            // 
            // noteBoxD
            // 
            this.noteBoxD.BackColor = System.Drawing.SystemColors.Window;
            this.noteBoxD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noteBoxD.Location = new System.Drawing.Point(141, 55);
            this.noteBoxD.Name = "noteBoxD";
            this.noteBoxD.ReadOnly = true;
            this.noteBoxD.Size = new System.Drawing.Size(977, 73);
            this.noteBoxD.TabIndex = 27;
            this.noteBoxD.Text = resources.GetString("to.Text");
            // 
            // projectGroupD28
            // 
            this.projectGroupD28.Controls.Add(this.noteBox29);
            this.projectGroupD28.Controls.Add(this.noteBox28);
            this.projectGroupD28.Controls.Add(this.projectLabel28);
            this.projectGroupD28.Controls.Add(this.projectSetting29);
            this.projectGroupD28.Controls.Add(this.projectLabel29);
            this.projectGroupD28.Controls.Add(this.projectSetting28);
            this.projectGroupD28.Location = new System.Drawing.Point(6, 162);
            this.projectGroupD28.Name = "projectGroupD28";
            this.projectGroupD28.Size = new System.Drawing.Size(1225, 104);
            this.projectGroupD28.TabIndex = 23;
            this.projectGroupD28.TabStop = false;
            this.projectGroupD28.Text = "Maße kompakt";
            // 
            // noteBox29
            // 
            this.noteBox29.BackColor = System.Drawing.SystemColors.Window;
            this.noteBox29.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noteBox29.Location = new System.Drawing.Point(135, 60);
            this.noteBox29.Name = "noteBox29";
            this.noteBox29.ReadOnly = true;
            this.noteBox29.Size = new System.Drawing.Size(977, 30);
            this.noteBox29.TabIndex = 27;
            this.noteBox29.Text = "= Zusätzliche Abmessung dient ausschließlich als Kalksulationsgrundlage.";
            // 
            // noteBox28
            // 
            this.noteBox28.BackColor = System.Drawing.SystemColors.Window;
            this.noteBox28.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noteBox28.Location = new System.Drawing.Point(135, 26);
            this.noteBox28.Name = "noteBox28";
            this.noteBox28.ReadOnly = true;
            this.noteBox28.Size = new System.Drawing.Size(977, 30);
            this.noteBox28.TabIndex = 26;
            this.noteBox28.Text = "= Rahmensockel ist wesentlich kürzer weil selbstragend schwerer, ist plan gespach" +
    "telt mit Deckenspachtel.";
            // 
            // projectLabel28
            // 
            this.projectLabel28.AutoSize = true;
            this.projectLabel28.Location = new System.Drawing.Point(12, 26);
            this.projectLabel28.Name = "projectLabel28";
            this.projectLabel28.Size = new System.Drawing.Size(48, 13);
            this.projectLabel28.TabIndex = 25;
            this.projectLabel28.Text = "Tiefe =";
            // 
            // projectSetting29
            // 
            this.projectSetting29.Location = new System.Drawing.Point(64, 65);
            this.projectSetting29.Name = "projectSetting29";
            this.projectSetting29.Size = new System.Drawing.Size(52, 20);
            this.projectSetting29.TabIndex = 24;
            this.projectSetting29.Leave += new System.EventHandler(this.FormatTeText);
            // 
            // projectLabel29
            // 
            this.projectLabel29.AutoSize = true;
            this.projectLabel29.Location = new System.Drawing.Point(32, 68);
            this.projectLabel29.Name = "projectLabel29";
            this.projectLabel29.Size = new System.Drawing.Size(28, 13);
            this.projectLabel29.TabIndex = 23;
            this.projectLabel29.Text = "T1 =";
            // 
            // projectSetting28
            // 
            this.projectSetting28.Location = new System.Drawing.Point(64, 23);
            this.projectSetting28.Name = "projectSetting28";
            this.projectSetting28.Size = new System.Drawing.Size(52, 20);
            this.projectSetting28.TabIndex = 22;
            this.projectSetting28.Leave += new System.EventHandler(this.UpdateTableTt);
            // 
            // projectLabel27
            // 
            this.projectLabel27.AutoSize = true;
            this.projectLabel27.Location = new System.Drawing.Point(36, 78);
            this.projectLabel27.Name = "projectLabel27";
            this.projectLabel27.Size = new System.Drawing.Size(28, 13);
            this.projectLabel27.TabIndex = 21;
            this.projectLabel27.Text = "H2 =";
            // 
            // projectSetting27
            // 
            this.projectSetting27.Location = new System.Drawing.Point(70, 75);
            this.projectSetting27.Name = "projectSetting27";
            this.projectSetting27.Size = new System.Drawing.Size(52, 20);
            this.projectSetting27.TabIndex = 20;
            this.projectSetting27.Leave += new System.EventHandler(this.FormatTbText);
            // 
            // backButton4
            // 
            this.backButton4.Location = new System.Drawing.Point(39, 562);
            this.backButton4.Name = "backButton4";
            this.backButton4.Size = new System.Drawing.Size(75, 23);
            this.backButton4.TabIndex = 19;
            this.backButton4.Text = "Weiter";
            this.backButton4.UseVisualStyleBackColor = true;
            this.backButton4.Click += new System.EventHandler(this.StepPoBack4);
            // 
            // forwardButton5
            // 
            this.forwardButton5.Location = new System.Drawing.Point(141, 562);
            this.forwardButton5.Name = "forwardButton5";
            this.forwardButton5.Size = new System.Drawing.Size(75, 23);
            this.forwardButton5.TabIndex = 18;
            this.forwardButton5.Text = "Zurück";
            this.forwardButton5.UseVisualStyleBackColor = true;
            this.forwardButton5.Click += new System.EventHandler(this.StepPoForward5);
            // 
            // projectPageE
            // 
            this.projectPageE.Controls.Add(this.projectGroup34);
            this.projectPageE.Controls.Add(this.projectGroup33);
            this.projectPageE.Controls.Add(this.projectGroupD32);
            this.projectPageE.Controls.Add(this.dimensionHeaderLabelB);
            this.projectPageE.Controls.Add(this.backButton5);
            this.projectPageE.Controls.Add(this.forwardButton6);
            this.projectPageE.Location = new System.Drawing.Point(4, 22);
            this.projectPageE.Name = "projectPageE";
            this.projectPageE.Padding = new System.Windows.Forms.Padding(3);
            this.projectPageE.Size = new System.Drawing.Size(1252, 591);
            this.projectPageE.TabIndex = 5;
            this.projectPageE.Text = "E";
            this.projectPageE.UseVisualStyleBackColor = true;
            // 
            // projectGroup34
            // 
            this.projectGroup34.Controls.Add(this.projectCheckList34);
            this.projectGroup34.Location = new System.Drawing.Point(523, 221);
            this.projectGroup34.Name = "projectGroup34";
            this.projectGroup34.Size = new System.Drawing.Size(568, 142);
            this.projectGroup34.TabIndex = 33;
            this.projectGroup34.TabStop = false;
            this.projectGroup34.Text = "Boden (Schlüssel)";
            // 
            // projectCheckList34
            // 
            this.projectCheckList34.FormattingEnabled = true;
            this.projectCheckList34.Items.AddRange(new object[] {
            "Betonplatte mit Dielen und Holzrahmen",
            "22 mm",
            "MDF plan Nut",
            "22 mm",
            "MDF plan Nut",
            "19i mm",
            "MDF plan Nut",
            "Alle Böden oben"});
            this.projectCheckList34.Location = new System.Drawing.Point(6, 14);
            this.projectCheckList34.Name = "projectCheckList34";
            this.projectCheckList34.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.projectCheckList34.Size = new System.Drawing.Size(556, 121);
            this.projectCheckList34.TabIndex = 0;
            this.projectCheckList34.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsTy);
            // 
            // projectGroup33
            // 
            this.projectGroup33.Controls.Add(this.projectCheckList33);
            this.projectGroup33.Location = new System.Drawing.Point(523, 55);
            this.projectGroup33.Name = "projectGroup33";
            this.projectGroup33.Size = new System.Drawing.Size(568, 142);
            this.projectGroup33.TabIndex = 32;
            this.projectGroup33.TabStop = false;
            this.projectGroup33.Text = "Boden (Schlüssel)";
            // 
            // projectCheckList33
            // 
            this.projectCheckList33.FormattingEnabled = true;
            this.projectCheckList33.Items.AddRange(new object[] {
            "Betonplatte mit Dielen und Holzrahmen",
            "22 mm",
            "MDF plan Nut",
            "22 mm",
            "MDF plan Nut",
            "19i mm",
            "MDF plan Nut",
            "Alle Böden oben"});
            this.projectCheckList33.Location = new System.Drawing.Point(6, 14);
            this.projectCheckList33.Name = "projectCheckList33";
            this.projectCheckList33.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.projectCheckList33.Size = new System.Drawing.Size(556, 121);
            this.projectCheckList33.TabIndex = 0;
            this.projectCheckList33.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsTt);
            // 
            // projectGroupD32
            // 
            this.projectGroupD32.Controls.Add(this.noteBox32);
            this.projectGroupD32.Controls.Add(this.projectListD32);
            this.projectGroupD32.Location = new System.Drawing.Point(6, 55);
            this.projectGroupD32.Name = "projectGroupD32";
            this.projectGroupD32.Size = new System.Drawing.Size(444, 292);
            this.projectGroupD32.TabIndex = 31;
            this.projectGroupD32.TabStop = false;
            this.projectGroupD32.Text = "Boden Verkleidung";
            // 
            // noteBox32
            // 
            this.noteBox32.BackColor = System.Drawing.SystemColors.Window;
            this.noteBox32.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noteBox32.Location = new System.Drawing.Point(6, 154);
            this.noteBox32.Name = "noteBox32";
            this.noteBox32.ReadOnly = true;
            this.noteBox32.Size = new System.Drawing.Size(429, 127);
            this.noteBox32.TabIndex = 27;
            this.noteBox32.Text = resources.GetString("tw.Text");
            // 
            // projectListD32
            // 
            this.projectListD32.FormattingEnabled = true;
            this.projectListD32.Items.AddRange(new object[] {
            "Aluminium Einlage",
            "22 mm",
            "MDF plan Nut",
            "22 mm",
            "MDF plan Nut hinten Keile Kerben",
            "21i mm",
            "Holz",
            "18 mm",
            "Ohne"});
            this.projectListD32.Location = new System.Drawing.Point(6, 14);
            this.projectListD32.Name = "projectListD32";
            this.projectListD32.Size = new System.Drawing.Size(217, 134);
            this.projectListD32.TabIndex = 0;
            // 
            // dimensionHeaderLabelB
            // 
            this.dimensionHeaderLabelB.AutoSize = true;
            this.dimensionHeaderLabelB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dimensionHeaderLabelB.Location = new System.Drawing.Point(273, 15);
            this.dimensionHeaderLabelB.Name = "dimensionHeaderLabelB";
            this.dimensionHeaderLabelB.Size = new System.Drawing.Size(441, 17);
            this.dimensionHeaderLabelB.TabIndex = 30;
            this.dimensionHeaderLabelB.Text = "Bemaßung: 270°-Ansicht m=1,5m (22mm + 18mm = 40mm)";
            // 
            // backButton5
            // 
            this.backButton5.Location = new System.Drawing.Point(39, 562);
            this.backButton5.Name = "backButton5";
            this.backButton5.Size = new System.Drawing.Size(75, 23);
            this.backButton5.TabIndex = 19;
            this.backButton5.Text = "Weiter";
            this.backButton5.UseVisualStyleBackColor = true;
            this.backButton5.Click += new System.EventHandler(this.StepPoBack5);
            // 
            // forwardButton6
            // 
            this.forwardButton6.Location = new System.Drawing.Point(141, 562);
            this.forwardButton6.Name = "forwardButton6";
            this.forwardButton6.Size = new System.Drawing.Size(75, 23);
            this.forwardButton6.TabIndex = 18;
            this.forwardButton6.Text = "Zurück";
            this.forwardButton6.UseVisualStyleBackColor = true;
            this.forwardButton6.Click += new System.EventHandler(this.StepPoForward6);
            // 
            // zonePage
            // 
            this.zonePage.Controls.Add(this.deleteZoneButton);
            this.zonePage.Controls.Add(this.zoneOptionsGroup);
            this.zonePage.Controls.Add(this.zoneLabel1);
            this.zonePage.Controls.Add(this.zoneSetting3);
            this.zonePage.Controls.Add(this.zoneLabel2);
            this.zonePage.Controls.Add(this.zoneSetting2);
            this.zonePage.Controls.Add(this.zoneLabel3);
            this.zonePage.Controls.Add(this.zoneSetting1);
            this.zonePage.Controls.Add(this.zoneNameLabel);
            this.zonePage.Controls.Add(this.zoneSetting0);
            this.zonePage.Controls.Add(this.addZoneButton);
            this.zonePage.Controls.Add(this.copyZoneButton);
            this.zonePage.Controls.Add(this.storeZoneButton);
            this.zonePage.Controls.Add(this.zoneList);
            this.zonePage.Controls.Add(this.zoneTabs);
            this.zonePage.Controls.Add(this.backButton7);
            this.zonePage.Controls.Add(this.forwardButton7);
            this.zonePage.Controls.Add(this.zoneCheck8);
            this.zonePage.Location = new System.Drawing.Point(4, 22);
            this.zonePage.Name = "zonePage";
            this.zonePage.Padding = new System.Windows.Forms.Padding(3);
            this.zonePage.Size = new System.Drawing.Size(1252, 591);
            this.zonePage.TabIndex = 6;
            this.zonePage.Text = "F";
            this.zonePage.UseVisualStyleBackColor = true;
            // 
            // deleteZoneButton
            // 
            this.deleteZoneButton.Location = new System.Drawing.Point(268, 23);
            this.deleteZoneButton.Name = "deleteZoneButton";
            this.deleteZoneButton.Size = new System.Drawing.Size(65, 23);
            this.deleteZoneButton.TabIndex = 34;
            this.deleteZoneButton.Text = "Hilfe";
            this.deleteZoneButton.UseVisualStyleBackColor = true;
            this.deleteZoneButton.Click += new System.EventHandler(this.OnDeleteZoneClick);
            // 
            // zoneOptionsGroup
            // 
            this.zoneOptionsGroup.Controls.Add(this.zoneCheck7);
            this.zoneOptionsGroup.Controls.Add(this.zoneCheck6);
            this.zoneOptionsGroup.Controls.Add(this.zoneCheck5);
            this.zoneOptionsGroup.Controls.Add(this.zoneCheck4);
            this.zoneOptionsGroup.Location = new System.Drawing.Point(6, 376);
            this.zoneOptionsGroup.Name = "zoneOptionsGroup";
            this.zoneOptionsGroup.Size = new System.Drawing.Size(327, 114);
            this.zoneOptionsGroup.TabIndex = 33;
            this.zoneOptionsGroup.TabStop = false;
            this.zoneOptionsGroup.Text = "Zubehör";
            // 
            // zoneCheck7
            // 
            this.zoneCheck7.AutoSize = true;
            this.zoneCheck7.Location = new System.Drawing.Point(6, 90);
            this.zoneCheck7.Name = "zoneCheck7";
            this.zoneCheck7.Size = new System.Drawing.Size(130, 17);
            this.zoneCheck7.TabIndex = 3;
            this.zoneCheck7.Text = "Softclose Einrastung";
            this.zoneCheck7.UseVisualStyleBackColor = true;
            this.zoneCheck7.CheckedChanged += new System.EventHandler(this.SetWgEnabledFromCheck);
            // 
            // zoneCheck6
            // 
            this.zoneCheck6.AutoSize = true;
            this.zoneCheck6.Location = new System.Drawing.Point(6, 66);
            this.zoneCheck6.Name = "zoneCheck6";
            this.zoneCheck6.Size = new System.Drawing.Size(232, 17);
            this.zoneCheck6.TabIndex = 2;
            this.zoneCheck6.Text = "Kabeldurchbruch (Loch) in der Zarge";
            this.zoneCheck6.UseVisualStyleBackColor = true;
            this.zoneCheck6.CheckedChanged += new System.EventHandler(this.SetWlEnabledFromCheck);
            // 
            // zoneCheck5
            // 
            this.zoneCheck5.AutoSize = true;
            this.zoneCheck5.Location = new System.Drawing.Point(6, 42);
            this.zoneCheck5.Name = "zoneCheck5";
            this.zoneCheck5.Size = new System.Drawing.Size(233, 17);
            this.zoneCheck5.TabIndex = 1;
            this.zoneCheck5.Text = "Teilkabeldurchbruch in der Stoßkante";
            this.zoneCheck5.UseVisualStyleBackColor = true;
            this.zoneCheck5.CheckedChanged += new System.EventHandler(this.SetWoEnabledFromCheck);
            // 
            // zoneCheck4
            // 
            this.zoneCheck4.AutoSize = true;
            this.zoneCheck4.Location = new System.Drawing.Point(6, 19);
            this.zoneCheck4.Name = "zoneCheck4";
            this.zoneCheck4.Size = new System.Drawing.Size(304, 17);
            this.zoneCheck4.TabIndex = 0;
            this.zoneCheck4.Text = "Teilkabeldurchbruch in den Blindkappen (links und rechts)";
            this.zoneCheck4.UseVisualStyleBackColor = true;
            this.zoneCheck4.CheckedChanged += new System.EventHandler(this.SetWbEnabledFromCheck);
            // 
            // zoneLabel1
            // 
            this.zoneLabel1.Location = new System.Drawing.Point(56, 339);
            this.zoneLabel1.Name = "zoneLabel1";
            this.zoneLabel1.Size = new System.Drawing.Size(219, 37);
            this.zoneLabel1.TabIndex = 32;
            this.zoneLabel1.Text = "WICHTIG: Tabor immer vormerken > 10cm Kundenmaß ist immer Außenmaß!! Ausladung 2x2";
            // 
            // zoneSetting3
            // 
            this.zoneSetting3.Location = new System.Drawing.Point(281, 341);
            this.zoneSetting3.Name = "zoneSetting3";
            this.zoneSetting3.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting3.TabIndex = 31;
            this.zoneSetting3.Leave += new System.EventHandler(this.FormatUpAsInt);
            // 
            // zoneLabel2
            // 
            this.zoneLabel2.AutoSize = true;
            this.zoneLabel2.Location = new System.Drawing.Point(27, 318);
            this.zoneLabel2.Name = "zoneLabel2";
            this.zoneLabel2.Size = new System.Drawing.Size(248, 13);
            this.zoneLabel2.TabIndex = 30;
            this.zoneLabel2.Text = "mm (Tabor Tiefe Aufmaß) max. 500 bei Kranlieferung";
            // 
            // zoneSetting2
            // 
            this.zoneSetting2.Location = new System.Drawing.Point(281, 315);
            this.zoneSetting2.Name = "zoneSetting2";
            this.zoneSetting2.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting2.TabIndex = 29;
            this.zoneSetting2.Leave += new System.EventHandler(this.FormatUrAsInt);
            // 
            // zoneLabel3
            // 
            this.zoneLabel3.AutoSize = true;
            this.zoneLabel3.Location = new System.Drawing.Point(88, 292);
            this.zoneLabel3.Name = "zoneLabel3";
            this.zoneLabel3.Size = new System.Drawing.Size(187, 13);
            this.zoneLabel3.TabIndex = 28;
            this.zoneLabel3.Text = "mm (Zusatzlänge wegen schwerer LKW)";
            // 
            // zoneSetting1
            // 
            this.zoneSetting1.Location = new System.Drawing.Point(281, 289);
            this.zoneSetting1.Name = "zoneSetting1";
            this.zoneSetting1.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting1.TabIndex = 27;
            this.zoneSetting1.Leave += new System.EventHandler(this.FormatUtAsInt);
            // 
            // zoneNameLabel
            // 
            this.zoneNameLabel.AutoSize = true;
            this.zoneNameLabel.Location = new System.Drawing.Point(128, 266);
            this.zoneNameLabel.Name = "zoneNameLabel";
            this.zoneNameLabel.Size = new System.Drawing.Size(147, 13);
            this.zoneNameLabel.TabIndex = 26;
            this.zoneNameLabel.Text = "mm (Zusatzhöhe wegen Rohr)";
            // 
            // zoneSetting0
            // 
            this.zoneSetting0.Location = new System.Drawing.Point(281, 263);
            this.zoneSetting0.Name = "zoneSetting0";
            this.zoneSetting0.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting0.TabIndex = 25;
            this.zoneSetting0.Leave += new System.EventHandler(this.FormatUiAsInt);
            // 
            // addZoneButton
            // 
            this.addZoneButton.Location = new System.Drawing.Point(190, 23);
            this.addZoneButton.Name = "addZoneButton";
            this.addZoneButton.Size = new System.Drawing.Size(72, 23);
            this.addZoneButton.TabIndex = 24;
            this.addZoneButton.Text = "Neue Zeile";
            this.addZoneButton.UseVisualStyleBackColor = true;
            this.addZoneButton.Click += new System.EventHandler(this.OnRenameZoneClick);
            // 
            // copyZoneButton
            // 
            this.copyZoneButton.Location = new System.Drawing.Point(89, 23);
            this.copyZoneButton.Name = "copyZoneButton";
            this.copyZoneButton.Size = new System.Drawing.Size(95, 23);
            this.copyZoneButton.TabIndex = 23;
            this.copyZoneButton.Text = "Export MS Ex";
            this.copyZoneButton.UseVisualStyleBackColor = true;
            this.copyZoneButton.Click += new System.EventHandler(this.OnCopyZoneClick);
            // 
            // storeZoneButton
            // 
            this.storeZoneButton.Location = new System.Drawing.Point(6, 23);
            this.storeZoneButton.Name = "storeZoneButton";
            this.storeZoneButton.Size = new System.Drawing.Size(77, 23);
            this.storeZoneButton.TabIndex = 22;
            this.storeZoneButton.Text = "Ablegen";
            this.storeZoneButton.UseVisualStyleBackColor = true;
            this.storeZoneButton.Click += new System.EventHandler(this.OnAddZoneClick);
            // 
            // zoneList
            // 
            this.zoneList.FormattingEnabled = true;
            this.zoneList.Location = new System.Drawing.Point(6, 52);
            this.zoneList.Name = "zoneList";
            this.zoneList.Size = new System.Drawing.Size(327, 199);
            this.zoneList.Sorted = true;
            this.zoneList.TabIndex = 21;
            this.zoneList.SelectedIndexChanged += new System.EventHandler(this.OnZoneListSelectionChanged);
            // 
            // zoneTabs
            // 
            this.zoneTabs.Controls.Add(this.zonePageA);
            this.zoneTabs.Controls.Add(this.zonePageB);
            this.zoneTabs.Controls.Add(this.zonePageC);
            this.zoneTabs.Location = new System.Drawing.Point(339, 6);
            this.zoneTabs.Name = "zoneTabs";
            this.zoneTabs.SelectedIndex = 0;
            this.zoneTabs.Size = new System.Drawing.Size(907, 579);
            this.zoneTabs.TabIndex = 20;
            // 
            // zonePageA
            // 
            this.zonePageA.Controls.Add(this.zoneGroupB);
            this.zonePageA.Controls.Add(this.zoneGroupA);
            this.zonePageA.Controls.Add(this.zoneForwardButton1);
            this.zonePageA.Controls.Add(this.selectionGroup);
            this.zonePageA.Controls.Add(this.zoneLabel10);
            this.zonePageA.Controls.Add(this.zoneSetting10);
            this.zonePageA.Controls.Add(this.zoneNoteBox);
            this.zonePageA.Location = new System.Drawing.Point(4, 22);
            this.zonePageA.Name = "zonePageA";
            this.zonePageA.Padding = new System.Windows.Forms.Padding(3);
            this.zonePageA.Size = new System.Drawing.Size(899, 553);
            this.zonePageA.TabIndex = 0;
            this.zonePageA.Text = "Verriegelung";
            this.zonePageA.UseVisualStyleBackColor = true;
            // 
            // zoneGroupB
            // 
            this.zoneGroupB.Controls.Add(this.zoneGroup14);
            this.zoneGroupB.Controls.Add(this.zoneGroup13);
            this.zoneGroupB.Location = new System.Drawing.Point(455, 114);
            this.zoneGroupB.Name = "zoneGroupB";
            this.zoneGroupB.Size = new System.Drawing.Size(441, 404);
            this.zoneGroupB.TabIndex = 34;
            this.zoneGroupB.TabStop = false;
            this.zoneGroupB.Text = "Maße Hülle";
            // 
            // zoneGroup14
            // 
            this.zoneGroup14.Controls.Add(this.zoneCheckList14);
            this.zoneGroup14.Location = new System.Drawing.Point(6, 180);
            this.zoneGroup14.Name = "zoneGroup14";
            this.zoneGroup14.Size = new System.Drawing.Size(429, 218);
            this.zoneGroup14.TabIndex = 33;
            this.zoneGroup14.TabStop = false;
            this.zoneGroup14.Text = "Ort Schlüssel";
            // 
            // zoneCheckList14
            // 
            this.zoneCheckList14.FormattingEnabled = true;
            this.zoneCheckList14.Items.AddRange(new object[] {
            "links",
            "rechts",
            "beidseitig links",
            "beidseitig rechts",
            "Übergang links Bank",
            "Übergang rechts Bank",
            "links-mitte",
            "rechts-mitte",
            "mitte Bank",
            "oben links-mitte",
            "oben rechts-mitte",
            "oben links",
            "oben rechts",
            "Schrank"});
            this.zoneCheckList14.Location = new System.Drawing.Point(6, 14);
            this.zoneCheckList14.Name = "zoneCheckList14";
            this.zoneCheckList14.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.zoneCheckList14.Size = new System.Drawing.Size(417, 199);
            this.zoneCheckList14.TabIndex = 0;
            this.zoneCheckList14.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsVm);
            // 
            // zoneGroup13
            // 
            this.zoneGroup13.Controls.Add(this.infoButtonAlt);
            this.zoneGroup13.Controls.Add(this.zoneListC13);
            this.zoneGroup13.Location = new System.Drawing.Point(6, 19);
            this.zoneGroup13.Name = "zoneGroup13";
            this.zoneGroup13.Size = new System.Drawing.Size(429, 155);
            this.zoneGroup13.TabIndex = 32;
            this.zoneGroup13.TabStop = false;
            this.zoneGroup13.Text = "Zyl Schlosshöhe";
            // 
            // infoButtonAlt
            // 
            this.infoButtonAlt.Location = new System.Drawing.Point(337, 67);
            this.infoButtonAlt.Name = "infoButtonAlt";
            this.infoButtonAlt.Size = new System.Drawing.Size(75, 23);
            this.infoButtonAlt.TabIndex = 1;
            this.infoButtonAlt.Text = "weitere >";
            this.infoButtonAlt.UseVisualStyleBackColor = true;
            this.infoButtonAlt.Click += new System.EventHandler(this.ShowInfoDialogAlt);
            // 
            // zoneListC13
            // 
            this.zoneListC13.FormattingEnabled = true;
            this.zoneListC13.Items.AddRange(new object[] {
            "21",
            "28",
            "36",
            "37",
            "737",
            "845",
            "846",
            "847",
            global::Strings.StringTable.GetHeightOption9()});
            this.zoneListC13.Location = new System.Drawing.Point(6, 14);
            this.zoneListC13.Name = "zoneListC13";
            this.zoneListC13.Size = new System.Drawing.Size(312, 134);
            this.zoneListC13.TabIndex = 0;
            // 
            // zoneGroupA
            // 
            this.zoneGroupA.Controls.Add(this.zoneGroup12);
            this.zoneGroupA.Controls.Add(this.zoneGroup11);
            this.zoneGroupA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zoneGroupA.Location = new System.Drawing.Point(6, 114);
            this.zoneGroupA.Name = "zoneGroupA";
            this.zoneGroupA.Size = new System.Drawing.Size(441, 404);
            this.zoneGroupA.TabIndex = 33;
            this.zoneGroupA.TabStop = false;
            this.zoneGroupA.Text = "Maße kompakt";
            // 
            // zoneGroup12
            // 
            this.zoneGroup12.Controls.Add(this.zoneCheckList12);
            this.zoneGroup12.Location = new System.Drawing.Point(6, 180);
            this.zoneGroup12.Name = "zoneGroup12";
            this.zoneGroup12.Size = new System.Drawing.Size(429, 218);
            this.zoneGroup12.TabIndex = 33;
            this.zoneGroup12.TabStop = false;
            this.zoneGroup12.Text = "Ort Griff";
            // 
            // zoneCheckList12
            // 
            this.zoneCheckList12.FormattingEnabled = true;
            this.zoneCheckList12.Items.AddRange(new object[] {
            "links",
            "rechts",
            "beidseitig links",
            "beidseitig rechts",
            "Übergang links Bank",
            "Übergang rechts Bank",
            "links-mitte",
            "rechts-mitte",
            "mitte Bank",
            "oben links-mitte",
            "oben rechts-mitte",
            "oben links",
            "oben rechts",
            "Schrank"});
            this.zoneCheckList12.Location = new System.Drawing.Point(6, 14);
            this.zoneCheckList12.Name = "zoneCheckList12";
            this.zoneCheckList12.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.zoneCheckList12.Size = new System.Drawing.Size(417, 199);
            this.zoneCheckList12.TabIndex = 0;
            this.zoneCheckList12.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsVg);
            // 
            // zoneGroup11
            // 
            this.zoneGroup11.Controls.Add(this.infoButton);
            this.zoneGroup11.Controls.Add(this.zoneListB11);
            this.zoneGroup11.Location = new System.Drawing.Point(6, 19);
            this.zoneGroup11.Name = "zoneGroup11";
            this.zoneGroup11.Size = new System.Drawing.Size(429, 155);
            this.zoneGroup11.TabIndex = 32;
            this.zoneGroup11.TabStop = false;
            this.zoneGroup11.Text = "Griffhöhe";
            // 
            // infoButton
            // 
            this.infoButton.Location = new System.Drawing.Point(336, 67);
            this.infoButton.Name = "infoButton";
            this.infoButton.Size = new System.Drawing.Size(75, 23);
            this.infoButton.TabIndex = 1;
            this.infoButton.Text = "weitere >";
            this.infoButton.UseVisualStyleBackColor = true;
            this.infoButton.Click += new System.EventHandler(this.ShowInfoDialog);
            // 
            // zoneListB11
            // 
            this.zoneListB11.FormattingEnabled = true;
            this.zoneListB11.Items.AddRange(new object[] {
            "21",
            "28",
            "36",
            "37",
            "737",
            "845",
            "846",
            "847",
            global::Strings.StringTable.GetHeightOption9()});
            this.zoneListB11.Location = new System.Drawing.Point(6, 14);
            this.zoneListB11.Name = "zoneListB11";
            this.zoneListB11.Size = new System.Drawing.Size(312, 134);
            this.zoneListB11.TabIndex = 0;
            // 
            // zoneForwardButton1
            // 
            this.zoneForwardButton1.Location = new System.Drawing.Point(128, 524);
            this.zoneForwardButton1.Name = "zoneForwardButton1";
            this.zoneForwardButton1.Size = new System.Drawing.Size(75, 23);
            this.zoneForwardButton1.TabIndex = 32;
            this.zoneForwardButton1.Text = "Zurück";
            this.zoneForwardButton1.UseVisualStyleBackColor = true;
            this.zoneForwardButton1.Click += new System.EventHandler(this.StepTzForward1);
            // 
            // selectionGroup
            // 
            this.selectionGroup.Controls.Add(this.optionsList);
            this.selectionGroup.Location = new System.Drawing.Point(6, 6);
            this.selectionGroup.Name = "selectionGroup";
            this.selectionGroup.Size = new System.Drawing.Size(324, 102);
            this.selectionGroup.TabIndex = 31;
            this.selectionGroup.TabStop = false;
            this.selectionGroup.Text = "Schließung";
            // 
            // optionsList
            // 
            this.optionsList.FormattingEnabled = true;
            this.optionsList.Items.AddRange(new object[] {
            "Standard 3",
            "Mittig",
            "Oben",
            "Unten",
            "Total 4"});
            this.optionsList.Location = new System.Drawing.Point(6, 14);
            this.optionsList.Name = "optionsList";
            this.optionsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.optionsList.Size = new System.Drawing.Size(313, 82);
            this.optionsList.TabIndex = 0;
            this.optionsList.SelectedIndexChanged += new System.EventHandler(this.UpdateVaButtons);
            this.optionsList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StoreHoveredIndex);
            // 
            // zoneLabel10
            // 
            this.zoneLabel10.AutoSize = true;
            this.zoneLabel10.Location = new System.Drawing.Point(337, 49);
            this.zoneLabel10.Name = "zoneLabel10";
            this.zoneLabel10.Size = new System.Drawing.Size(28, 13);
            this.zoneLabel10.TabIndex = 29;
            this.zoneLabel10.Text = "mm\'";
            // 
            // zoneSetting10
            // 
            this.zoneSetting10.Location = new System.Drawing.Point(371, 46);
            this.zoneSetting10.Name = "zoneSetting10";
            this.zoneSetting10.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting10.TabIndex = 28;
            this.zoneSetting10.Leave += new System.EventHandler(this.FormatUyText);
            // 
            // zoneNoteBox
            // 
            this.zoneNoteBox.BackColor = System.Drawing.SystemColors.Window;
            this.zoneNoteBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.zoneNoteBox.Location = new System.Drawing.Point(429, 9);
            this.zoneNoteBox.Name = "zoneNoteBox";
            this.zoneNoteBox.ReadOnly = true;
            this.zoneNoteBox.Size = new System.Drawing.Size(464, 99);
            this.zoneNoteBox.TabIndex = 30;
            this.zoneNoteBox.Text = resources.GetString("uw.Text");
            // 
            // zonePageB
            // 
            this.zonePageB.Controls.Add(this.zoneGroup19);
            this.zonePageB.Controls.Add(this.zoneGroup18);
            this.zonePageB.Controls.Add(this.zoneGroup17);
            this.zonePageB.Controls.Add(this.zoneGroup16);
            this.zonePageB.Controls.Add(this.zoneGroup15);
            this.zonePageB.Controls.Add(this.zoneBackButton1);
            this.zonePageB.Controls.Add(this.zoneForwardButton2);
            this.zonePageB.Location = new System.Drawing.Point(4, 22);
            this.zonePageB.Name = "zonePageB";
            this.zonePageB.Padding = new System.Windows.Forms.Padding(3);
            this.zonePageB.Size = new System.Drawing.Size(899, 553);
            this.zonePageB.TabIndex = 1;
            this.zonePageB.Text = "Scharnier";
            this.zonePageB.UseVisualStyleBackColor = true;
            // 
            // zoneGroup19
            // 
            this.zoneGroup19.Controls.Add(this.zoneListF19);
            this.zoneGroup19.Location = new System.Drawing.Point(6, 427);
            this.zoneGroup19.Name = "zoneGroup19";
            this.zoneGroup19.Size = new System.Drawing.Size(871, 89);
            this.zoneGroup19.TabIndex = 40;
            this.zoneGroup19.TabStop = false;
            this.zoneGroup19.Text = "Hubbegrenzung";
            // 
            // zoneListF19
            // 
            this.zoneListF19.FormattingEnabled = true;
            this.zoneListF19.Items.AddRange(new object[] {
            "Standard 110°",
            "Beidseitig 180°",
            "Bajonettbänder 180°",
            "Bajonettbänder 165°",
            "Montagebohrung"});
            this.zoneListF19.Location = new System.Drawing.Point(6, 14);
            this.zoneListF19.Name = "zoneListF19";
            this.zoneListF19.Size = new System.Drawing.Size(859, 69);
            this.zoneListF19.TabIndex = 0;
            // 
            // zoneGroup18
            // 
            this.zoneGroup18.Controls.Add(this.zoneListG18);
            this.zoneGroup18.Location = new System.Drawing.Point(6, 299);
            this.zoneGroup18.Name = "zoneGroup18";
            this.zoneGroup18.Size = new System.Drawing.Size(871, 115);
            this.zoneGroup18.TabIndex = 39;
            this.zoneGroup18.TabStop = false;
            this.zoneGroup18.Text = "Farbe Schwarz Des.";
            // 
            // zoneListG18
            // 
            this.zoneListG18.FormattingEnabled = true;
            this.zoneListG18.Items.AddRange(new object[] {
            "gelb #gleicher Typ wie rot",
            "grau DIN 43640 #gleicher Typ wie rot",
            "grün ,#gleicher Typ wie rot",
            "rot - DIN43640 ,befestigt Hot Dip/Galvanik",
            "rot - halbe Lackierung ,FEM 5.008",
            "rot - ohne Lackierung- ,2.7 FEM 5.008",
            "schwarz - DIN43640"});
            this.zoneListG18.Location = new System.Drawing.Point(6, 14);
            this.zoneListG18.Name = "zoneListG18";
            this.zoneListG18.Size = new System.Drawing.Size(859, 95);
            this.zoneListG18.TabIndex = 0;
            // 
            // zoneGroup17
            // 
            this.zoneGroup17.Controls.Add(this.zoneCheckList17);
            this.zoneGroup17.Location = new System.Drawing.Point(6, 197);
            this.zoneGroup17.Name = "zoneGroup17";
            this.zoneGroup17.Size = new System.Drawing.Size(871, 90);
            this.zoneGroup17.TabIndex = 38;
            this.zoneGroup17.TabStop = false;
            this.zoneGroup17.Text = "Farbe Annodisiert";
            // 
            // zoneCheckList17
            // 
            this.zoneCheckList17.FormattingEnabled = true;
            this.zoneCheckList17.Items.AddRange(new object[] {
            "C0 - natur#",
            "C31-weiß",
            "C32-schwarz",
            "C35 - dunkelblau",
            global::Strings.StringTable.GetAnodizeOption5()});
            this.zoneCheckList17.Location = new System.Drawing.Point(6, 14);
            this.zoneCheckList17.Name = "zoneCheckList17";
            this.zoneCheckList17.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.zoneCheckList17.Size = new System.Drawing.Size(859, 69);
            this.zoneCheckList17.TabIndex = 0;
            this.zoneCheckList17.SelectedIndexChanged += new System.EventHandler(this.SyncListGroupsVt);
            // 
            // zoneGroup16
            // 
            this.zoneGroup16.Controls.Add(this.zoneListE16);
            this.zoneGroup16.Location = new System.Drawing.Point(6, 107);
            this.zoneGroup16.Name = "zoneGroup16";
            this.zoneGroup16.Size = new System.Drawing.Size(871, 76);
            this.zoneGroup16.TabIndex = 37;
            this.zoneGroup16.TabStop = false;
            this.zoneGroup16.Text = "Art Placierung";
            // 
            // zoneListE16
            // 
            this.zoneListE16.FormattingEnabled = true;
            this.zoneListE16.Items.AddRange(new object[] {
            "2-teilig + Distanzhülsen",
            "2-teilig + Passhülsen",
            "2-teilig + M8 Gewindebolzen",
            "3-teilig"});
            this.zoneListE16.Location = new System.Drawing.Point(6, 14);
            this.zoneListE16.Name = "zoneListE16";
            this.zoneListE16.Size = new System.Drawing.Size(859, 56);
            this.zoneListE16.TabIndex = 0;
            // 
            // zoneGroup15
            // 
            this.zoneGroup15.Controls.Add(this.zoneListD15);
            this.zoneGroup15.Location = new System.Drawing.Point(6, 6);
            this.zoneGroup15.Name = "zoneGroup15";
            this.zoneGroup15.Size = new System.Drawing.Size(871, 89);
            this.zoneGroup15.TabIndex = 36;
            this.zoneGroup15.TabStop = false;
            this.zoneGroup15.Text = "Art Scharnier";
            // 
            // zoneListD15
            // 
            this.zoneListD15.FormattingEnabled = true;
            this.zoneListD15.Items.AddRange(new object[] {
            "Edelstahl-Scharnier AISI304",
            "ES (nor.Stahl+x3) SOG Scharnier 2.700.000",
            "Stahl HTB Schweres Typb",
            "Stahl HT",
            "(Standard 4-teilig)"});
            this.zoneListD15.Location = new System.Drawing.Point(6, 14);
            this.zoneListD15.Name = "zoneListD15";
            this.zoneListD15.Size = new System.Drawing.Size(859, 69);
            this.zoneListD15.TabIndex = 0;
            // 
            // zoneBackButton1
            // 
            this.zoneBackButton1.Location = new System.Drawing.Point(26, 524);
            this.zoneBackButton1.Name = "zoneBackButton1";
            this.zoneBackButton1.Size = new System.Drawing.Size(75, 23);
            this.zoneBackButton1.TabIndex = 35;
            this.zoneBackButton1.Text = "Weiter";
            this.zoneBackButton1.UseVisualStyleBackColor = true;
            this.zoneBackButton1.Click += new System.EventHandler(this.StepTzBack1);
            // 
            // zoneForwardButton2
            // 
            this.zoneForwardButton2.Location = new System.Drawing.Point(128, 524);
            this.zoneForwardButton2.Name = "zoneForwardButton2";
            this.zoneForwardButton2.Size = new System.Drawing.Size(75, 23);
            this.zoneForwardButton2.TabIndex = 34;
            this.zoneForwardButton2.Text = "Zurück";
            this.zoneForwardButton2.UseVisualStyleBackColor = true;
            this.zoneForwardButton2.Click += new System.EventHandler(this.StepTzForward2);
            // 
            // zonePageC
            // 
            this.zonePageC.Controls.Add(this.zoneDetailsGroupB);
            this.zonePageC.Controls.Add(this.zoneDetailsGroupC);
            this.zonePageC.Controls.Add(this.zoneDetailsGroupD);
            this.zonePageC.Controls.Add(this.zoneDetailsGroupA);
            this.zonePageC.Controls.Add(this.zoneBackButton2);
            this.zonePageC.Location = new System.Drawing.Point(4, 22);
            this.zonePageC.Name = "zonePageC";
            this.zonePageC.Size = new System.Drawing.Size(899, 553);
            this.zonePageC.TabIndex = 2;
            this.zonePageC.Text = "Details";
            this.zonePageC.UseVisualStyleBackColor = true;
            // 
            // zoneDetailsGroupB
            // 
            this.zoneDetailsGroupB.Controls.Add(this.zoneLabel32);
            this.zoneDetailsGroupB.Controls.Add(this.zoneSetting32);
            this.zoneDetailsGroupB.Controls.Add(this.zoneLabel31);
            this.zoneDetailsGroupB.Controls.Add(this.zoneSetting31);
            this.zoneDetailsGroupB.Controls.Add(this.zoneLabel30);
            this.zoneDetailsGroupB.Controls.Add(this.zoneSetting30);
            this.zoneDetailsGroupB.Controls.Add(this.zoneLabel29);
            this.zoneDetailsGroupB.Controls.Add(this.zoneSetting29);
            this.zoneDetailsGroupB.Controls.Add(this.zoneLabel28);
            this.zoneDetailsGroupB.Controls.Add(this.zoneSetting28);
            this.zoneDetailsGroupB.Controls.Add(this.zoneLabel27);
            this.zoneDetailsGroupB.Controls.Add(this.zoneSetting27);
            this.zoneDetailsGroupB.Controls.Add(this.zoneGroup34);
            this.zoneDetailsGroupB.Controls.Add(this.zoneGroup35);
            this.zoneDetailsGroupB.Controls.Add(this.zoneGroup33);
            this.zoneDetailsGroupB.Location = new System.Drawing.Point(438, 6);
            this.zoneDetailsGroupB.Name = "zoneDetailsGroupB";
            this.zoneDetailsGroupB.Size = new System.Drawing.Size(452, 505);
            this.zoneDetailsGroupB.TabIndex = 47;
            this.zoneDetailsGroupB.TabStop = false;
            this.zoneDetailsGroupB.Text = "Heizung";
            // 
            // zoneLabel32
            // 
            this.zoneLabel32.AutoSize = true;
            this.zoneLabel32.Location = new System.Drawing.Point(65, 158);
            this.zoneLabel32.Name = "zoneLabel32";
            this.zoneLabel32.Size = new System.Drawing.Size(314, 13);
            this.zoneLabel32.TabIndex = 58;
            this.zoneLabel32.Text = "mm (Pfostenhöhe (Glaskante) = wie unten incl. Rahmenansicht)";
            // 
            // zoneSetting32
            // 
            this.zoneSetting32.Location = new System.Drawing.Point(385, 155);
            this.zoneSetting32.Name = "zoneSetting32";
            this.zoneSetting32.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting32.TabIndex = 57;
            this.zoneSetting32.Leave += new System.EventHandler(this.FormatXgTextAlt);
            // 
            // zoneLabel31
            // 
            this.zoneLabel31.AutoSize = true;
            this.zoneLabel31.Location = new System.Drawing.Point(96, 132);
            this.zoneLabel31.Name = "zoneLabel31";
            this.zoneLabel31.Size = new System.Drawing.Size(283, 13);
            this.zoneLabel31.TabIndex = 56;
            this.zoneLabel31.Text = "mm (Höhe bis unten 85 Zentralfernregelung empfohlen)";
            // 
            // zoneSetting31
            // 
            this.zoneSetting31.Location = new System.Drawing.Point(385, 129);
            this.zoneSetting31.Name = "zoneSetting31";
            this.zoneSetting31.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting31.TabIndex = 55;
            this.zoneSetting31.Leave += new System.EventHandler(this.FormatXiAndCopyToWu);
            // 
            // zoneLabel30
            // 
            this.zoneLabel30.AutoSize = true;
            this.zoneLabel30.Location = new System.Drawing.Point(34, 105);
            this.zoneLabel30.Name = "zoneLabel30";
            this.zoneLabel30.Size = new System.Drawing.Size(345, 13);
            this.zoneLabel30.TabIndex = 54;
            this.zoneLabel30.Text = "mm (nur Innenansicht sonst 13,6w/100 Einbaudicke > Dicke+2mm)";
            // 
            // zoneSetting30
            // 
            this.zoneSetting30.Location = new System.Drawing.Point(385, 102);
            this.zoneSetting30.Name = "zoneSetting30";
            this.zoneSetting30.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting30.TabIndex = 53;
            this.zoneSetting30.Leave += new System.EventHandler(this.FormatXkText);
            // 
            // zoneLabel29
            // 
            this.zoneLabel29.AutoSize = true;
            this.zoneLabel29.Location = new System.Drawing.Point(195, 79);
            this.zoneLabel29.Name = "zoneLabel29";
            this.zoneLabel29.Size = new System.Drawing.Size(184, 13);
            this.zoneLabel29.TabIndex = 52;
            this.zoneLabel29.Text = "mm (Defektsicherung Pos. 3-5-6-7)";
            // 
            // zoneSetting29
            // 
            this.zoneSetting29.Location = new System.Drawing.Point(385, 76);
            this.zoneSetting29.Name = "zoneSetting29";
            this.zoneSetting29.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting29.TabIndex = 51;
            this.zoneSetting29.Leave += new System.EventHandler(this.FormatXaText);
            // 
            // zoneLabel28
            // 
            this.zoneLabel28.AutoSize = true;
            this.zoneLabel28.Location = new System.Drawing.Point(150, 53);
            this.zoneLabel28.Name = "zoneLabel28";
            this.zoneLabel28.Size = new System.Drawing.Size(229, 13);
            this.zoneLabel28.TabIndex = 50;
            this.zoneLabel28.Text = "mm (Beispiel 2 mal 50mm > Summe eingeben)";
            // 
            // zoneSetting28
            // 
            this.zoneSetting28.Location = new System.Drawing.Point(385, 50);
            this.zoneSetting28.Name = "zoneSetting28";
            this.zoneSetting28.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting28.TabIndex = 49;
            this.zoneSetting28.Leave += new System.EventHandler(this.FormatXcText);
            // 
            // zoneLabel27
            // 
            this.zoneLabel27.AutoSize = true;
            this.zoneLabel27.Location = new System.Drawing.Point(200, 28);
            this.zoneLabel27.Name = "zoneLabel27";
            this.zoneLabel27.Size = new System.Drawing.Size(179, 13);
            this.zoneLabel27.TabIndex = 48;
            this.zoneLabel27.Text = "mm (ab Oberkante Sockel Boden) 40mm";
            // 
            // zoneSetting27
            // 
            this.zoneSetting27.Location = new System.Drawing.Point(385, 24);
            this.zoneSetting27.Name = "zoneSetting27";
            this.zoneSetting27.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting27.TabIndex = 47;
            this.zoneSetting27.Leave += new System.EventHandler(this.FormatXgText);
            // 
            // zoneGroup34
            // 
            this.zoneGroup34.Controls.Add(this.zoneListO34);
            this.zoneGroup34.Location = new System.Drawing.Point(7, 290);
            this.zoneGroup34.Name = "zoneGroup34";
            this.zoneGroup34.Size = new System.Drawing.Size(439, 89);
            this.zoneGroup34.TabIndex = 44;
            this.zoneGroup34.TabStop = false;
            this.zoneGroup34.Text = "Thermostat - Uhr";
            // 
            // zoneListO34
            // 
            this.zoneListO34.FormattingEnabled = true;
            this.zoneListO34.Items.AddRange(new object[] {
            "5°-30° mit Frost +5 °C",
            "5°-30° ohne Frost anhebbar",
            "Kein Zusätzlicher Regler",
            "Frostregler 15-40°C"});
            this.zoneListO34.Location = new System.Drawing.Point(6, 14);
            this.zoneListO34.Name = "zoneListO34";
            this.zoneListO34.Size = new System.Drawing.Size(427, 69);
            this.zoneListO34.TabIndex = 0;
            // 
            // zoneGroup35
            // 
            this.zoneGroup35.Controls.Add(this.zoneListJ35);
            this.zoneGroup35.Location = new System.Drawing.Point(6, 390);
            this.zoneGroup35.Name = "zoneGroup35";
            this.zoneGroup35.Size = new System.Drawing.Size(439, 103);
            this.zoneGroup35.TabIndex = 43;
            this.zoneGroup35.TabStop = false;
            this.zoneGroup35.Text = "Controller";
            // 
            // zoneListJ35
            // 
            this.zoneListJ35.FormattingEnabled = true;
            this.zoneListJ35.Items.AddRange(new object[] {
            "Standard Thermostat M8 Wie 101",
            "Standard Einflussnahme 141 Wie 101",
            "Fernregelung mit Folgemelder 141F",
            "Fernregelung Busanbindung 141F",
            "Differen.Fernsteuerung&folge AUE>181"});
            this.zoneListJ35.Location = new System.Drawing.Point(6, 14);
            this.zoneListJ35.Name = "zoneListJ35";
            this.zoneListJ35.Size = new System.Drawing.Size(427, 82);
            this.zoneListJ35.TabIndex = 0;
            // 
            // zoneGroup33
            // 
            this.zoneGroup33.Controls.Add(this.zoneListK33);
            this.zoneGroup33.Location = new System.Drawing.Point(6, 187);
            this.zoneGroup33.Name = "zoneGroup33";
            this.zoneGroup33.Size = new System.Drawing.Size(439, 90);
            this.zoneGroup33.TabIndex = 42;
            this.zoneGroup33.TabStop = false;
            this.zoneGroup33.Text = "Stromkabel am Schrank seitlich bzw. Ausschnitt Tür für Durchgriff";
            // 
            // zoneListK33
            // 
            this.zoneListK33.FormattingEnabled = true;
            this.zoneListK33.Items.AddRange(new object[] {
            "Kein Durchgriff seitlich bzw. offener Ausschnitt seitlich",
            "Standard Einflussnahme 141 Wie 101",
            "Fernregelung mit Folgemelder 141F",
            "Fernregelung Busanbindung 141F"});
            this.zoneListK33.Location = new System.Drawing.Point(6, 14);
            this.zoneListK33.Name = "zoneListK33";
            this.zoneListK33.Size = new System.Drawing.Size(427, 69);
            this.zoneListK33.TabIndex = 0;
            // 
            // zoneDetailsGroupC
            // 
            this.zoneDetailsGroupC.Controls.Add(this.zoneLabel25);
            this.zoneDetailsGroupC.Controls.Add(this.zoneSetting25);
            this.zoneDetailsGroupC.Controls.Add(this.zoneLabel24);
            this.zoneDetailsGroupC.Controls.Add(this.zoneSetting24);
            this.zoneDetailsGroupC.Controls.Add(this.zoneGroup26);
            this.zoneDetailsGroupC.Location = new System.Drawing.Point(6, 401);
            this.zoneDetailsGroupC.Name = "zoneDetailsGroupC";
            this.zoneDetailsGroupC.Size = new System.Drawing.Size(415, 110);
            this.zoneDetailsGroupC.TabIndex = 46;
            this.zoneDetailsGroupC.TabStop = false;
            this.zoneDetailsGroupC.Text = "Kabeldurchgriff";
            // 
            // zoneLabel25
            // 
            this.zoneLabel25.AutoSize = true;
            this.zoneLabel25.Location = new System.Drawing.Point(13, 44);
            this.zoneLabel25.Name = "zoneLabel25";
            this.zoneLabel25.Size = new System.Drawing.Size(284, 13);
            this.zoneLabel25.TabIndex = 46;
            this.zoneLabel25.Text = "mm (Ausschnitt - Offenes Kabel alternative Tischverstärkung)";
            // 
            // zoneSetting25
            // 
            this.zoneSetting25.Location = new System.Drawing.Point(303, 41);
            this.zoneSetting25.Name = "zoneSetting25";
            this.zoneSetting25.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting25.TabIndex = 45;
            this.zoneSetting25.Leave += new System.EventHandler(this.FormatWuAndCopyToXi);
            // 
            // zoneLabel24
            // 
            this.zoneLabel24.AutoSize = true;
            this.zoneLabel24.Location = new System.Drawing.Point(71, 18);
            this.zoneLabel24.Name = "zoneLabel24";
            this.zoneLabel24.Size = new System.Drawing.Size(226, 13);
            this.zoneLabel24.TabIndex = 44;
            this.zoneLabel24.Text = "mm (Lochdurchmesser: 27mm oder 30mm)";
            // 
            // zoneSetting24
            // 
            this.zoneSetting24.Location = new System.Drawing.Point(303, 15);
            this.zoneSetting24.Name = "zoneSetting24";
            this.zoneSetting24.Size = new System.Drawing.Size(52, 20);
            this.zoneSetting24.TabIndex = 43;
            this.zoneSetting24.Leave += new System.EventHandler(this.FormatWwText);
            // 
            // zoneGroup26
            // 
            this.zoneGroup26.Controls.Add(this.zoneListL26);
            this.zoneGroup26.Location = new System.Drawing.Point(6, 67);
            this.zoneGroup26.Name = "zoneGroup26";
            this.zoneGroup26.Size = new System.Drawing.Size(403, 37);
            this.zoneGroup26.TabIndex = 42;
            this.zoneGroup26.TabStop = false;
            this.zoneGroup26.Text = "PREFIX?";
            // 
            // zoneListL26
            // 
            this.zoneListL26.FormattingEnabled = true;
            this.zoneListL26.Items.AddRange(new object[] {
            "Ja"});
            this.zoneListL26.Location = new System.Drawing.Point(6, 14);
            this.zoneListL26.Name = "zoneListL26";
            this.zoneListL26.Size = new System.Drawing.Size(390, 17);
            this.zoneListL26.TabIndex = 0;
            // 
            // zoneDetailsGroupD
            // 
            this.zoneDetailsGroupD.Controls.Add(this.zoneGroup23);
            this.zoneDetailsGroupD.Controls.Add(this.zoneGroup22);
            this.zoneDetailsGroupD.Location = new System.Drawing.Point(6, 241);
            this.zoneDetailsGroupD.Name = "zoneDetailsGroupD";
            this.zoneDetailsGroupD.Size = new System.Drawing.Size(415, 155);
            this.zoneDetailsGroupD.TabIndex = 45;
            this.zoneDetailsGroupD.TabStop = false;
            this.zoneDetailsGroupD.Text = "Heizung";
            // 
            // zoneGroup23
            // 
            this.zoneGroup23.Controls.Add(this.zoneListM23);
            this.zoneGroup23.Location = new System.Drawing.Point(6, 84);
            this.zoneGroup23.Name = "zoneGroup23";
            this.zoneGroup23.Size = new System.Drawing.Size(403, 64);
            this.zoneGroup23.TabIndex = 43;
            this.zoneGroup23.TabStop = false;
            this.zoneGroup23.Text = "Temperaturregelung FBH Klima";
            // 
            // zoneListM23
            // 
            this.zoneListM23.FormattingEnabled = true;
            this.zoneListM23.Items.AddRange(new object[] {
            "Ohne Zusatzaufzahlung",
            "Mit Zusatzaufzahlung"});
            this.zoneListM23.Location = new System.Drawing.Point(6, 14);
            this.zoneListM23.Name = "zoneListM23";
            this.zoneListM23.Size = new System.Drawing.Size(390, 43);
            this.zoneListM23.TabIndex = 0;
            // 
            // zoneGroup22
            // 
            this.zoneGroup22.Controls.Add(this.zoneListN22);
            this.zoneGroup22.Location = new System.Drawing.Point(6, 14);
            this.zoneGroup22.Name = "zoneGroup22";
            this.zoneGroup22.Size = new System.Drawing.Size(403, 64);
            this.zoneGroup22.TabIndex = 42;
            this.zoneGroup22.TabStop = false;
            this.zoneGroup22.Text = "Temperaturmessung";
            // 
            // zoneListN22
            // 
            this.zoneListN22.FormattingEnabled = true;
            this.zoneListN22.Items.AddRange(new object[] {
            "Standard",
            "Absauganschluss mit Temperaturmessung"});
            this.zoneListN22.Location = new System.Drawing.Point(6, 14);
            this.zoneListN22.Name = "zoneListN22";
            this.zoneListN22.Size = new System.Drawing.Size(390, 43);
            this.zoneListN22.TabIndex = 0;
            // 
            // zoneDetailsGroupA
            // 
            this.zoneDetailsGroupA.Controls.Add(this.zoneGroup21);
            this.zoneDetailsGroupA.Controls.Add(this.zoneGroup20);
            this.zoneDetailsGroupA.Location = new System.Drawing.Point(6, 6);
            this.zoneDetailsGroupA.Name = "zoneDetailsGroupA";
            this.zoneDetailsGroupA.Size = new System.Drawing.Size(415, 229);
            this.zoneDetailsGroupA.TabIndex = 44;
            this.zoneDetailsGroupA.TabStop = false;
            this.zoneDetailsGroupA.Text = "Led - Beleuchtung Schrank";
            // 
            // zoneGroup21
            // 
            this.zoneGroup21.Controls.Add(this.zoneListH21);
            this.zoneGroup21.Location = new System.Drawing.Point(6, 136);
            this.zoneGroup21.Name = "zoneGroup21";
            this.zoneGroup21.Size = new System.Drawing.Size(403, 89);
            this.zoneGroup21.TabIndex = 43;
            this.zoneGroup21.TabStop = false;
            this.zoneGroup21.Text = "Glasdicke";
            // 
            // zoneListH21
            // 
            this.zoneListH21.FormattingEnabled = true;
            this.zoneListH21.Items.AddRange(new object[] {
            "Standard Glasdicke",
            "+ 3300°K LED PANEL EINSCHL. ZUSTANDSMELDER SMOOTH CHIP",
            "+ 4200°K LED PANEL EINSCHL. ZUSTANDSMELDER SMOOTH CHIP",
            "+ Glasbodenausschnitt für LED Beleuchtung  EINSCHL.ZUSTANDSMELDER SMOOTH CHIP  PRO BODEN"});
            this.zoneListH21.Location = new System.Drawing.Point(6, 14);
            this.zoneListH21.Name = "zoneListH21";
            this.zoneListH21.Size = new System.Drawing.Size(390, 69);
            this.zoneListH21.TabIndex = 0;
            // 
            // zoneGroup20
            // 
            this.zoneGroup20.Controls.Add(this.zoneListI20);
            this.zoneGroup20.Location = new System.Drawing.Point(6, 14);
            this.zoneGroup20.Name = "zoneGroup20";
            this.zoneGroup20.Size = new System.Drawing.Size(403, 116);
            this.zoneGroup20.TabIndex = 42;
            this.zoneGroup20.TabStop = false;
            this.zoneGroup20.Text = "Ohne LED";
            // 
            // zoneListI20
            // 
            this.zoneListI20.FormattingEnabled = true;
            this.zoneListI20.Items.AddRange(new object[] {
            "Standard Glasdicke",
            "Mit LED Beleuchtung LED-Panel komplett einbaufertig 24V, Konstantstromversorgung 8W, 3.300 Kelvin EINSCHL. ZUSTANDSMELDER SMOOTH CHIP  PRO BODEN",
            "Mit LED Beleuchtung LED-Panel komplett einbaufertig 24V, Konstantstromversorgung 8W, 4.200 Kelvin EINSCHL. ZUSTANDSMELDER SMOOTH CHIP  PRO BODEN",
            "Glasboden mit Ausschnitt für LED Lampe (Lampe nicht im Angebot enthalten) EINSCHL.ZUSTANDSMELDER SMOOTH CHIP  PRO BODEN",
            "Besonderheit bitte eintragen!",
            "+ Glasbodenausschnitt für LED Beleuchtung  EINSCHL.ZUSTANDSMELDER SMOOTH CHIP  PRO BODEN"});
            this.zoneListI20.Location = new System.Drawing.Point(6, 14);
            this.zoneListI20.Name = "zoneListI20";
            this.zoneListI20.Size = new System.Drawing.Size(390, 95);
            this.zoneListI20.TabIndex = 0;
            // 
            // zoneBackButton2
            // 
            this.zoneBackButton2.Location = new System.Drawing.Point(26, 524);
            this.zoneBackButton2.Name = "zoneBackButton2";
            this.zoneBackButton2.Size = new System.Drawing.Size(75, 23);
            this.zoneBackButton2.TabIndex = 43;
            this.zoneBackButton2.Text = "Weiter";
            this.zoneBackButton2.UseVisualStyleBackColor = true;
            this.zoneBackButton2.Click += new System.EventHandler(this.StepTzBack2);
            // 
            // backButton7
            // 
            this.backButton7.Location = new System.Drawing.Point(39, 562);
            this.backButton7.Name = "backButton7";
            this.backButton7.Size = new System.Drawing.Size(75, 23);
            this.backButton7.TabIndex = 19;
            this.backButton7.Text = "Weiter";
            this.backButton7.UseVisualStyleBackColor = true;
            this.backButton7.Click += new System.EventHandler(this.StepPoBack7);
            // 
            // forwardButton7
            // 
            this.forwardButton7.Location = new System.Drawing.Point(141, 562);
            this.forwardButton7.Name = "forwardButton7";
            this.forwardButton7.Size = new System.Drawing.Size(75, 23);
            this.forwardButton7.TabIndex = 18;
            this.forwardButton7.Text = "Zurück";
            this.forwardButton7.UseVisualStyleBackColor = true;
            this.forwardButton7.Click += new System.EventHandler(this.StepPoForward7);
            // 
            // zoneCheck8
            // 
            this.zoneCheck8.Location = new System.Drawing.Point(12, 484);
            this.zoneCheck8.Name = "zoneCheck8";
            this.zoneCheck8.Size = new System.Drawing.Size(321, 68);
            this.zoneCheck8.TabIndex = 35;
            this.zoneCheck8.Text = "EXPORT";
            this.zoneCheck8.UseVisualStyleBackColor = true;
            // 
            // reportPage
            // 
            this.reportPage.Controls.Add(this.newProjectButton);
            this.reportPage.Controls.Add(this.openProjectButton);
            this.reportPage.Controls.Add(this.saveAsButton);
            this.reportPage.Controls.Add(this.forwardButton8);
            this.reportPage.Controls.Add(this.saveProjectButton);
            this.reportPage.Controls.Add(this.zoneNotesBox);
            this.reportPage.Controls.Add(this.reloadButton);
            this.reportPage.Controls.Add(this.ReportText);
            this.reportPage.Controls.Add(this.backButton8);
            this.reportPage.Location = new System.Drawing.Point(4, 22);
            this.reportPage.Name = "reportPage";
            this.reportPage.Size = new System.Drawing.Size(1252, 591);
            this.reportPage.TabIndex = 7;
            this.reportPage.Text = "AAA";
            this.reportPage.UseVisualStyleBackColor = true;
            // 
            // newProjectButton
            // 
            this.newProjectButton.Location = new System.Drawing.Point(188, 458);
            this.newProjectButton.Name = "newProjectButton";
            this.newProjectButton.Size = new System.Drawing.Size(135, 23);
            this.newProjectButton.TabIndex = 28;
            this.newProjectButton.Text = "Hilfe Chat";
            this.newProjectButton.UseVisualStyleBackColor = true;
            this.newProjectButton.Click += new System.EventHandler(this.OnExportDxfClick);
            // 
            // openProjectButton
            // 
            this.openProjectButton.Location = new System.Drawing.Point(188, 429);
            this.openProjectButton.Name = "openProjectButton";
            this.openProjectButton.Size = new System.Drawing.Size(135, 23);
            this.openProjectButton.TabIndex = 27;
            this.openProjectButton.Text = "Hilfe Rahmenzeichnung";
            this.openProjectButton.UseVisualStyleBackColor = true;
            this.openProjectButton.Click += new System.EventHandler(this.OnExportDwgClick);
            // 
            // saveAsButton
            // 
            this.saveAsButton.Location = new System.Drawing.Point(188, 400);
            this.saveAsButton.Name = "saveAsButton";
            this.saveAsButton.Size = new System.Drawing.Size(135, 23);
            this.saveAsButton.TabIndex = 26;
            this.saveAsButton.Text = "Hilfe Video";
            this.saveAsButton.UseVisualStyleBackColor = true;
            this.saveAsButton.Click += new System.EventHandler(this.OnExportTxtClick);
            // 
            // forwardButton8
            // 
            this.forwardButton8.Location = new System.Drawing.Point(141, 562);
            this.forwardButton8.Name = "forwardButton8";
            this.forwardButton8.Size = new System.Drawing.Size(75, 23);
            this.forwardButton8.TabIndex = 25;
            this.forwardButton8.Text = "Zurück";
            this.forwardButton8.UseVisualStyleBackColor = true;
            this.forwardButton8.Click += new System.EventHandler(this.StepPoForward8);
            // 
            // saveProjectButton
            // 
            this.saveProjectButton.Location = new System.Drawing.Point(73, 282);
            this.saveProjectButton.Name = "saveProjectButton";
            this.saveProjectButton.Size = new System.Drawing.Size(164, 23);
            this.saveProjectButton.TabIndex = 24;
            this.saveProjectButton.Text = ">> Run Pivot";
            this.saveProjectButton.UseVisualStyleBackColor = true;
            this.saveProjectButton.Click += new System.EventHandler(this.OpenSpdaPage);
            // 
            // zoneNotesBox
            // 
            this.zoneNotesBox.Location = new System.Drawing.Point(7, 82);
            this.zoneNotesBox.Multiline = true;
            this.zoneNotesBox.Name = "zoneNotesBox";
            this.zoneNotesBox.Size = new System.Drawing.Size(316, 172);
            this.zoneNotesBox.TabIndex = 23;
            // 
            // reloadButton
            // 
            this.reloadButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reloadButton.Location = new System.Drawing.Point(73, 19);
            this.reloadButton.Name = "reloadButton";
            this.reloadButton.Size = new System.Drawing.Size(164, 40);
            this.reloadButton.TabIndex = 22;
            this.reloadButton.Text = "Nordhof Werk";
            this.reloadButton.UseVisualStyleBackColor = true;
            this.reloadButton.Click += new System.EventHandler(this.OnReloadClick);
            // 
            // ReportText
            // 
            this.ReportText.Location = new System.Drawing.Point(329, 3);
            this.ReportText.Name = "ReportText";
            this.ReportText.Size = new System.Drawing.Size(920, 585);
            this.ReportText.TabIndex = 21;
            this.ReportText.Text = global::Strings.StringTable.GetString4();
            // 
            // backButton8
            // 
            this.backButton8.Location = new System.Drawing.Point(39, 562);
            this.backButton8.Name = "backButton8";
            this.backButton8.Size = new System.Drawing.Size(75, 23);
            this.backButton8.TabIndex = 20;
            this.backButton8.Text = "Weiter";
            this.backButton8.UseVisualStyleBackColor = true;
            this.backButton8.Click += new System.EventHandler(this.StepPoBack8);
            // 
            // quickEntryPage
            // 
            this.quickEntryPage.Controls.Add(this.drawingHelpButton);
            this.quickEntryPage.Controls.Add(this.forwardButton9);
            this.quickEntryPage.Controls.Add(this.methodLabel);
            this.quickEntryPage.Controls.Add(this.MethodComboBox);
            this.quickEntryPage.Controls.Add(this.confirmButton);
            this.quickEntryPage.Controls.Add(this.backButton6);
            this.quickEntryPage.Controls.Add(this.quickEntryTabs);
            this.quickEntryPage.Controls.Add(this.quickEntryTitleLabel);
            this.quickEntryPage.Controls.Add(this.optionsLabel);
            this.quickEntryPage.Controls.Add(this.OptionsList);
            this.quickEntryPage.Location = new System.Drawing.Point(4, 22);
            this.quickEntryPage.Name = "quickEntryPage";
            this.quickEntryPage.Size = new System.Drawing.Size(1252, 591);
            this.quickEntryPage.TabIndex = 8;
            this.quickEntryPage.Text = "Z -Schnellerfassung";
            this.quickEntryPage.UseVisualStyleBackColor = true;
            // 
            // drawingHelpButton
            // 
            this.drawingHelpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawingHelpButton.Location = new System.Drawing.Point(27, 226);
            this.drawingHelpButton.Name = "drawingHelpButton";
            this.drawingHelpButton.Size = new System.Drawing.Size(201, 23);
            this.drawingHelpButton.TabIndex = 42;
            this.drawingHelpButton.Text = "Hilfe Zeichnung Griff/Schloss";
            this.drawingHelpButton.UseVisualStyleBackColor = true;
            this.drawingHelpButton.Click += new System.EventHandler(this.OnRebuildReportClick);
            // 
            // forwardButton9
            // 
            this.forwardButton9.Location = new System.Drawing.Point(141, 562);
            this.forwardButton9.Name = "forwardButton9";
            this.forwardButton9.Size = new System.Drawing.Size(75, 23);
            this.forwardButton9.TabIndex = 41;
            this.forwardButton9.Text = "Zurück";
            this.forwardButton9.UseVisualStyleBackColor = true;
            this.forwardButton9.Click += new System.EventHandler(this.StepPoForward9);
            // 
            // methodLabel
            // 
            this.methodLabel.AutoSize = true;
            this.methodLabel.Location = new System.Drawing.Point(24, 53);
            this.methodLabel.Name = "methodLabel";
            this.methodLabel.Size = new System.Drawing.Size(140, 13);
            this.methodLabel.TabIndex = 40;
            this.methodLabel.Text = "Zusätzliche HUELLE Modell";
            // 
            // MethodComboBox
            // 
            this.MethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MethodComboBox.FormattingEnabled = true;
            this.MethodComboBox.Items.AddRange(new object[] {
            "Frei",
            "Valmor Tabor",
            "Nordhof Werk (eigene)",
            "Nordhof Werk (by Valmor)"});
            this.MethodComboBox.Location = new System.Drawing.Point(170, 50);
            this.MethodComboBox.Name = "MethodComboBox";
            this.MethodComboBox.Size = new System.Drawing.Size(58, 21);
            this.MethodComboBox.TabIndex = 39;
            this.MethodComboBox.SelectedIndexChanged += new System.EventHandler(this.RecalculateDownConductors);
            // 
            // confirmButton
            // 
            this.confirmButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.confirmButton.Location = new System.Drawing.Point(27, 190);
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.Size = new System.Drawing.Size(201, 23);
            this.confirmButton.TabIndex = 38;
            this.confirmButton.Text = "Hilfe Zeichnung Schrank";
            this.confirmButton.UseVisualStyleBackColor = true;
            this.confirmButton.Click += new System.EventHandler(this.OnAppendReportClick);
            // 
            // backButton6
            // 
            this.backButton6.Location = new System.Drawing.Point(39, 562);
            this.backButton6.Name = "backButton6";
            this.backButton6.Size = new System.Drawing.Size(75, 23);
            this.backButton6.TabIndex = 37;
            this.backButton6.Text = "Weiter";
            this.backButton6.UseVisualStyleBackColor = true;
            this.backButton6.Click += new System.EventHandler(this.StepPoBack6);
            // 
            // quickEntryTabs
            // 
            this.quickEntryTabs.Controls.Add(this.inputPage);
            this.quickEntryTabs.Controls.Add(this.outputPage);
            this.quickEntryTabs.Location = new System.Drawing.Point(268, 6);
            this.quickEntryTabs.Name = "quickEntryTabs";
            this.quickEntryTabs.SelectedIndex = 0;
            this.quickEntryTabs.Size = new System.Drawing.Size(981, 582);
            this.quickEntryTabs.TabIndex = 0;
            // 
            // inputPage
            // 
            this.inputPage.Controls.Add(this.xwForwardButton);
            this.inputPage.Controls.Add(this.dimensionsGroupB);
            this.inputPage.Controls.Add(this.dimensionsGroupA);
            this.inputPage.Location = new System.Drawing.Point(4, 22);
            this.inputPage.Name = "inputPage";
            this.inputPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputPage.Size = new System.Drawing.Size(973, 556);
            this.inputPage.TabIndex = 0;
            this.inputPage.Text = "Eingabe";
            this.inputPage.UseVisualStyleBackColor = true;
            // 
            // xwForwardButton
            // 
            this.xwForwardButton.Location = new System.Drawing.Point(42, 527);
            this.xwForwardButton.Name = "xwForwardButton";
            this.xwForwardButton.Size = new System.Drawing.Size(75, 23);
            this.xwForwardButton.TabIndex = 33;
            this.xwForwardButton.Text = "Zurück";
            this.xwForwardButton.UseVisualStyleBackColor = true;
            this.xwForwardButton.Click += new System.EventHandler(this.StepXwForward);
            // 
            // dimensionsGroupB
            // 
            this.dimensionsGroupB.Controls.Add(this.calculateButton);
            this.dimensionsGroupB.Controls.Add(this.infoLabelC);
            this.dimensionsGroupB.Controls.Add(this.ThirdDimensionBox);
            this.dimensionsGroupB.Controls.Add(this.angleLabel);
            this.dimensionsGroupB.Controls.Add(this.angleBox);
            this.dimensionsGroupB.Controls.Add(this.infoLabelB);
            this.dimensionsGroupB.Controls.Add(this.MaxHeightBox);
            this.dimensionsGroupB.Controls.Add(this.ProtectionLevelList);
            this.dimensionsGroupB.Controls.Add(this.resultGroup);
            this.dimensionsGroupB.Controls.Add(this.infoLabelA);
            this.dimensionsGroupB.Controls.Add(this.SideLengthBox);
            this.dimensionsGroupB.Controls.Add(this.firstDimensionLabel);
            this.dimensionsGroupB.Controls.Add(this.FirstDimensionBox);
            this.dimensionsGroupB.Controls.Add(this.secondDimensionLabel);
            this.dimensionsGroupB.Controls.Add(this.SecondDimensionBox);
            this.dimensionsGroupB.Location = new System.Drawing.Point(452, 6);
            this.dimensionsGroupB.Name = "dimensionsGroupB";
            this.dimensionsGroupB.Size = new System.Drawing.Size(365, 363);
            this.dimensionsGroupB.TabIndex = 10;
            this.dimensionsGroupB.TabStop = false;
            this.dimensionsGroupB.Text = "Abmessung Boden";
            // 
            // calculateButton
            // 
            this.calculateButton.Location = new System.Drawing.Point(39, 112);
            this.calculateButton.Name = "calculateButton";
            this.calculateButton.Size = new System.Drawing.Size(75, 23);
            this.calculateButton.TabIndex = 37;
            this.calculateButton.Text = "Berechnen";
            this.calculateButton.UseVisualStyleBackColor = true;
            this.calculateButton.Click += new System.EventHandler(this.ShowDownConductorHelp);
            // 
            // infoLabelC
            // 
            this.infoLabelC.AutoSize = true;
            this.infoLabelC.Location = new System.Drawing.Point(168, 221);
            this.infoLabelC.Name = "infoLabelC";
            this.infoLabelC.Size = new System.Drawing.Size(131, 13);
            this.infoLabelC.TabIndex = 36;
            this.infoLabelC.Text = "cm (G/2) + 131mm Kanal";
            // 
            // ThirdDimensionBox
            // 
            this.ThirdDimensionBox.Location = new System.Drawing.Point(305, 218);
            this.ThirdDimensionBox.Name = "ThirdDimensionBox";
            this.ThirdDimensionBox.Size = new System.Drawing.Size(52, 20);
            this.ThirdDimensionBox.TabIndex = 35;
            this.ThirdDimensionBox.Leave += new System.EventHandler(this.OnThirdDimensionChanged);
            // 
            // angleLabel
            // 
            this.angleLabel.AutoSize = true;
            this.angleLabel.Location = new System.Drawing.Point(36, 195);
            this.angleLabel.Name = "angleLabel";
            this.angleLabel.Size = new System.Drawing.Size(263, 13);
            this.angleLabel.TabIndex = 34;
            this.angleLabel.Text = "cm Traglast Motive über 300 kg bitte zusätzlich eintragen";
            // 
            // angleBox
            // 
            this.angleBox.Location = new System.Drawing.Point(305, 192);
            this.angleBox.Name = "angleBox";
            this.angleBox.Size = new System.Drawing.Size(52, 20);
            this.angleBox.TabIndex = 33;
            this.angleBox.Leave += new System.EventHandler(this.OnAngleChanged);
            // 
            // infoLabelB
            // 
            this.infoLabelB.AutoSize = true;
            this.infoLabelB.Location = new System.Drawing.Point(156, 169);
            this.infoLabelB.Name = "infoLabelB";
            this.infoLabelB.Size = new System.Drawing.Size(143, 13);
            this.infoLabelB.TabIndex = 32;
            this.infoLabelB.Text = "cm (L) - 15mm Abstand";
            // 
            // MaxHeightBox
            // 
            this.MaxHeightBox.Enabled = false;
            this.MaxHeightBox.Location = new System.Drawing.Point(305, 166);
            this.MaxHeightBox.Name = "MaxHeightBox";
            this.MaxHeightBox.Size = new System.Drawing.Size(52, 20);
            this.MaxHeightBox.TabIndex = 31;
            this.MaxHeightBox.Leave += new System.EventHandler(this.OnMaxHeightChanged);
            // 
            // ProtectionLevelList
            // 
            this.ProtectionLevelList.FormattingEnabled = true;
            this.ProtectionLevelList.Items.AddRange(new object[] {
            "46mm",
            "37mm (190kg)",
            "21+17mm (160Kg)"});
            this.ProtectionLevelList.Location = new System.Drawing.Point(39, 22);
            this.ProtectionLevelList.Name = "ProtectionLevelList";
            this.ProtectionLevelList.Size = new System.Drawing.Size(318, 56);
            this.ProtectionLevelList.TabIndex = 30;
            this.ProtectionLevelList.SelectedIndexChanged += new System.EventHandler(this.OnProtectionLevelChanged);
            // 
            // resultGroup
            // 
            this.resultGroup.Controls.Add(this.resultLabel);
            this.resultGroup.Location = new System.Drawing.Point(39, 245);
            this.resultGroup.Name = "resultGroup";
            this.resultGroup.Size = new System.Drawing.Size(318, 45);
            this.resultGroup.TabIndex = 29;
            this.resultGroup.TabStop = false;
            this.resultGroup.Text = "Zusatz";
            // 
            // resultLabel
            // 
            this.resultLabel.AutoSize = true;
            this.resultLabel.Location = new System.Drawing.Point(6, 16);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(229, 13);
            this.resultLabel.TabIndex = 0;
            this.resultLabel.Text = "+ 2 mal 18mm(600mm-900mm) > Herstellerlänge";
            // 
            // infoLabelA
            // 
            this.infoLabelA.AutoSize = true;
            this.infoLabelA.Location = new System.Drawing.Point(161, 143);
            this.infoLabelA.Name = "infoLabelA";
            this.infoLabelA.Size = new System.Drawing.Size(138, 13);
            this.infoLabelA.TabIndex = 11;
            this.infoLabelA.Text = "cm (B) + 123mm Regalsteg";
            // 
            // SideLengthBox
            // 
            this.SideLengthBox.Location = new System.Drawing.Point(305, 140);
            this.SideLengthBox.Name = "SideLengthBox";
            this.SideLengthBox.Size = new System.Drawing.Size(52, 20);
            this.SideLengthBox.TabIndex = 10;
            this.SideLengthBox.Leave += new System.EventHandler(this.OnSideLengthChanged);
            // 
            // firstDimensionLabel
            // 
            this.firstDimensionLabel.AutoSize = true;
            this.firstDimensionLabel.Location = new System.Drawing.Point(140, 117);
            this.firstDimensionLabel.Name = "firstDimensionLabel";
            this.firstDimensionLabel.Size = new System.Drawing.Size(159, 13);
            this.firstDimensionLabel.TabIndex = 9;
            this.firstDimensionLabel.Text = "cm ((B) + 115mm + 55mm)";
            // 
            // FirstDimensionBox
            // 
            this.FirstDimensionBox.Location = new System.Drawing.Point(305, 114);
            this.FirstDimensionBox.Name = "FirstDimensionBox";
            this.FirstDimensionBox.Size = new System.Drawing.Size(52, 20);
            this.FirstDimensionBox.TabIndex = 8;
            this.FirstDimensionBox.Leave += new System.EventHandler(this.OnFirstDimensionChanged);
            // 
            // secondDimensionLabel
            // 
            this.secondDimensionLabel.AutoSize = true;
            this.secondDimensionLabel.Location = new System.Drawing.Point(123, 91);
            this.secondDimensionLabel.Name = "secondDimensionLabel";
            this.secondDimensionLabel.Size = new System.Drawing.Size(176, 13);
            this.secondDimensionLabel.TabIndex = 7;
            this.secondDimensionLabel.Text = "cm (B) + 2mm Rahmen + 175 Abstand";
            // 
            // SecondDimensionBox
            // 
            this.SecondDimensionBox.Location = new System.Drawing.Point(305, 88);
            this.SecondDimensionBox.Name = "SecondDimensionBox";
            this.SecondDimensionBox.Size = new System.Drawing.Size(52, 20);
            this.SecondDimensionBox.TabIndex = 6;
            this.SecondDimensionBox.Leave += new System.EventHandler(this.OnSecondDimensionChanged);
            // 
            // dimensionsGroupA
            // 
            this.dimensionsGroupA.Controls.Add(this.exampleGroup);
            this.dimensionsGroupA.Controls.Add(this.resultBoxLabel);
            this.dimensionsGroupA.Controls.Add(this.ResultBox);
            this.dimensionsGroupA.Controls.Add(this.summaryGroup);
            this.dimensionsGroupA.Controls.Add(this.distanceLabel);
            this.dimensionsGroupA.Controls.Add(this.DistanceBox);
            this.dimensionsGroupA.Controls.Add(this.secondaryValueLabel);
            this.dimensionsGroupA.Controls.Add(this.SecondaryValueBox);
            this.dimensionsGroupA.Controls.Add(this.primaryValueLabel);
            this.dimensionsGroupA.Controls.Add(this.PrimaryValueBox);
            this.dimensionsGroupA.Location = new System.Drawing.Point(6, 6);
            this.dimensionsGroupA.Name = "dimensionsGroupA";
            this.dimensionsGroupA.Size = new System.Drawing.Size(403, 363);
            this.dimensionsGroupA.TabIndex = 9;
            this.dimensionsGroupA.TabStop = false;
            this.dimensionsGroupA.Text = "Abmessung Kranlager";
            // 
            // exampleGroup
            // 
            this.exampleGroup.Controls.Add(this.exampleNoteBox);
            this.exampleGroup.Controls.Add(this.conductorTypeLabel);
            this.exampleGroup.Controls.Add(this.ConductorTypeBox);
            this.exampleGroup.Location = new System.Drawing.Point(36, 97);
            this.exampleGroup.Name = "exampleGroup";
            this.exampleGroup.Size = new System.Drawing.Size(360, 142);
            this.exampleGroup.TabIndex = 32;
            this.exampleGroup.TabStop = false;
            this.exampleGroup.Text = "BEISPIEL";
            // 
            // exampleNoteBox
            // 
            this.exampleNoteBox.BackColor = System.Drawing.SystemColors.Window;
            this.exampleNoteBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.exampleNoteBox.Location = new System.Drawing.Point(6, 42);
            this.exampleNoteBox.Name = "exampleNoteBox";
            this.exampleNoteBox.ReadOnly = true;
            this.exampleNoteBox.Size = new System.Drawing.Size(348, 97);
            this.exampleNoteBox.TabIndex = 29;
            this.exampleNoteBox.Text = resources.GetString("yr.Text");
            // 
            // conductorTypeLabel
            // 
            this.conductorTypeLabel.AutoSize = true;
            this.conductorTypeLabel.Location = new System.Drawing.Point(155, 17);
            this.conductorTypeLabel.Name = "conductorTypeLabel";
            this.conductorTypeLabel.Size = new System.Drawing.Size(142, 13);
            this.conductorTypeLabel.TabIndex = 15;
            this.conductorTypeLabel.Text = "cm Rahmenstützenabstand";
            // 
            // ConductorTypeBox
            // 
            this.ConductorTypeBox.Location = new System.Drawing.Point(302, 14);
            this.ConductorTypeBox.Name = "ConductorTypeBox";
            this.ConductorTypeBox.Size = new System.Drawing.Size(52, 20);
            this.ConductorTypeBox.TabIndex = 14;
            this.ConductorTypeBox.Leave += new System.EventHandler(this.FormatConductorType);
            // 
            // resultBoxLabel
            // 
            this.resultBoxLabel.AutoSize = true;
            this.resultBoxLabel.Location = new System.Drawing.Point(165, 338);
            this.resultBoxLabel.Name = "resultBoxLabel";
            this.resultBoxLabel.Size = new System.Drawing.Size(168, 13);
            this.resultBoxLabel.TabIndex = 31;
            this.resultBoxLabel.Text = "cm Kranlager Abmessung Standard";
            // 
            // ResultBox
            // 
            this.ResultBox.Location = new System.Drawing.Point(338, 335);
            this.ResultBox.Name = "ResultBox";
            this.ResultBox.Size = new System.Drawing.Size(52, 20);
            this.ResultBox.TabIndex = 30;
            // 
            // summaryGroup
            // 
            this.summaryGroup.Controls.Add(this.noteLabel);
            this.summaryGroup.Controls.Add(this.summaryLabelB);
            this.summaryGroup.Controls.Add(this.summaryLabelA);
            this.summaryGroup.Location = new System.Drawing.Point(36, 245);
            this.summaryGroup.Name = "summaryGroup";
            this.summaryGroup.Size = new System.Drawing.Size(360, 83);
            this.summaryGroup.TabIndex = 29;
            this.summaryGroup.TabStop = false;
            this.summaryGroup.Text = "Abmessung Kranlager";
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.noteLabel.Location = new System.Drawing.Point(6, 60);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(27, 13);
            this.noteLabel.TabIndex = 2;
            this.noteLabel.Text = "...m2";
            // 
            // summaryLabelB
            // 
            this.summaryLabelB.AutoSize = true;
            this.summaryLabelB.Location = new System.Drawing.Point(6, 38);
            this.summaryLabelB.Name = "summaryLabelB";
            this.summaryLabelB.Size = new System.Drawing.Size(27, 13);
            this.summaryLabelB.TabIndex = 1;
            this.summaryLabelB.Text = "...m2";
            // 
            // summaryLabelA
            // 
            this.summaryLabelA.AutoSize = true;
            this.summaryLabelA.Location = new System.Drawing.Point(6, 16);
            this.summaryLabelA.Name = "summaryLabelA";
            this.summaryLabelA.Size = new System.Drawing.Size(27, 13);
            this.summaryLabelA.TabIndex = 0;
            this.summaryLabelA.Text = "...m2";
            // 
            // distanceLabel
            // 
            this.distanceLabel.AutoSize = true;
            this.distanceLabel.Enabled = false;
            this.distanceLabel.Location = new System.Drawing.Point(196, 74);
            this.distanceLabel.Name = "distanceLabel";
            this.distanceLabel.Size = new System.Drawing.Size(137, 13);
            this.distanceLabel.TabIndex = 11;
            this.distanceLabel.Text = "mm (BxL) senkrechte Bestückung";
            // 
            // DistanceBox
            // 
            this.DistanceBox.Enabled = false;
            this.DistanceBox.Location = new System.Drawing.Point(338, 71);
            this.DistanceBox.Name = "DistanceBox";
            this.DistanceBox.Size = new System.Drawing.Size(52, 20);
            this.DistanceBox.TabIndex = 10;
            this.DistanceBox.Leave += new System.EventHandler(this.FormatDistance);
            // 
            // secondaryValueLabel
            // 
            this.secondaryValueLabel.AutoSize = true;
            this.secondaryValueLabel.Location = new System.Drawing.Point(175, 48);
            this.secondaryValueLabel.Name = "secondaryValueLabel";
            this.secondaryValueLabel.Size = new System.Drawing.Size(157, 13);
            this.secondaryValueLabel.TabIndex = 9;
            this.secondaryValueLabel.Text = "mm (B+60mm) waagerechte Best.";
            // 
            // SecondaryValueBox
            // 
            this.SecondaryValueBox.Location = new System.Drawing.Point(338, 45);
            this.SecondaryValueBox.Name = "SecondaryValueBox";
            this.SecondaryValueBox.Size = new System.Drawing.Size(52, 20);
            this.SecondaryValueBox.TabIndex = 8;
            this.SecondaryValueBox.Leave += new System.EventHandler(this.FormatSecondaryValue);
            // 
            // primaryValueLabel
            // 
            this.primaryValueLabel.AutoSize = true;
            this.primaryValueLabel.Location = new System.Drawing.Point(196, 22);
            this.primaryValueLabel.Name = "primaryValueLabel";
            this.primaryValueLabel.Size = new System.Drawing.Size(136, 13);
            this.primaryValueLabel.TabIndex = 7;
            this.primaryValueLabel.Text = "mm (BxL) waagerechte Best.";
            // 
            // PrimaryValueBox
            // 
            this.PrimaryValueBox.Location = new System.Drawing.Point(338, 19);
            this.PrimaryValueBox.Name = "PrimaryValueBox";
            this.PrimaryValueBox.Size = new System.Drawing.Size(52, 20);
            this.PrimaryValueBox.TabIndex = 6;
            this.PrimaryValueBox.Leave += new System.EventHandler(this.FormatPrimaryValue);
            // 
            // outputPage
            // 
            this.outputPage.Controls.Add(this.saveButton);
            this.outputPage.Controls.Add(this.thirdClassGroup);
            this.outputPage.Controls.Add(this.secondClassGroup);
            this.outputPage.Controls.Add(this.firstClassGroup);
            this.outputPage.Controls.Add(this.xwBackButton);
            this.outputPage.Location = new System.Drawing.Point(4, 22);
            this.outputPage.Name = "outputPage";
            this.outputPage.Padding = new System.Windows.Forms.Padding(3);
            this.outputPage.Size = new System.Drawing.Size(973, 556);
            this.outputPage.TabIndex = 1;
            this.outputPage.Text = "Ausgabe";
            this.outputPage.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(309, 527);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(329, 23);
            this.saveButton.TabIndex = 42;
            this.saveButton.Text = "Übertragung an Fenerkasse";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.OnSaveListsClick);
            // 
            // thirdClassGroup
            // 
            this.thirdClassGroup.Controls.Add(this.thirdClassResetButton);
            this.thirdClassGroup.Controls.Add(this.thirdClassDeleteButton);
            this.thirdClassGroup.Controls.Add(this.thirdClassHelpButton);
            this.thirdClassGroup.Controls.Add(this.thirdClassComputeButton);
            this.thirdClassGroup.Controls.Add(this.thirdClassCloseButton);
            this.thirdClassGroup.Controls.Add(this.ThirdClassList);
            this.thirdClassGroup.Location = new System.Drawing.Point(6, 352);
            this.thirdClassGroup.Name = "thirdClassGroup";
            this.thirdClassGroup.Size = new System.Drawing.Size(961, 167);
            this.thirdClassGroup.TabIndex = 41;
            this.thirdClassGroup.TabStop = false;
            this.thirdClassGroup.Text = "Lose Alarmmeldungen";
            // 
            // thirdClassResetButton
            // 
            this.thirdClassResetButton.Location = new System.Drawing.Point(881, 133);
            this.thirdClassResetButton.Name = "thirdClassResetButton";
            this.thirdClassResetButton.Size = new System.Drawing.Size(75, 23);
            this.thirdClassResetButton.TabIndex = 10;
            this.thirdClassResetButton.Text = "Zurücksetzen";
            this.thirdClassResetButton.UseVisualStyleBackColor = true;
            this.thirdClassResetButton.Click += new System.EventHandler(this.SelectNoneThirdClass);
            // 
            // thirdClassDeleteButton
            // 
            this.thirdClassDeleteButton.Location = new System.Drawing.Point(881, 104);
            this.thirdClassDeleteButton.Name = "thirdClassDeleteButton";
            this.thirdClassDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.thirdClassDeleteButton.TabIndex = 9;
            this.thirdClassDeleteButton.Text = "Löschen";
            this.thirdClassDeleteButton.UseVisualStyleBackColor = true;
            this.thirdClassDeleteButton.Click += new System.EventHandler(this.SelectAllThirdClass);
            // 
            // thirdClassHelpButton
            // 
            this.thirdClassHelpButton.Location = new System.Drawing.Point(881, 75);
            this.thirdClassHelpButton.Name = "thirdClassHelpButton";
            this.thirdClassHelpButton.Size = new System.Drawing.Size(75, 23);
            this.thirdClassHelpButton.TabIndex = 8;
            this.thirdClassHelpButton.Text = "Hilfe";
            this.thirdClassHelpButton.UseVisualStyleBackColor = true;
            this.thirdClassHelpButton.Click += new System.EventHandler(this.RemoveThirdClassItems);
            // 
            // thirdClassComputeButton
            // 
            this.thirdClassComputeButton.Location = new System.Drawing.Point(881, 48);
            this.thirdClassComputeButton.Name = "thirdClassComputeButton";
            this.thirdClassComputeButton.Size = new System.Drawing.Size(75, 23);
            this.thirdClassComputeButton.TabIndex = 7;
            this.thirdClassComputeButton.Text = "@BERECHNEN";
            this.thirdClassComputeButton.UseVisualStyleBackColor = true;
            this.thirdClassComputeButton.Click += new System.EventHandler(this.EditThirdClassItem);
            // 
            // thirdClassCloseButton
            // 
            this.thirdClassCloseButton.Location = new System.Drawing.Point(881, 19);
            this.thirdClassCloseButton.Name = "thirdClassCloseButton";
            this.thirdClassCloseButton.Size = new System.Drawing.Size(75, 23);
            this.thirdClassCloseButton.TabIndex = 6;
            this.thirdClassCloseButton.Text = "Schließen";
            this.thirdClassCloseButton.UseVisualStyleBackColor = true;
            this.thirdClassCloseButton.Click += new System.EventHandler(this.AddThirdClassItem);
            // 
            // ThirdClassList
            // 
            this.ThirdClassList.FormattingEnabled = true;
            this.ThirdClassList.Location = new System.Drawing.Point(6, 14);
            this.ThirdClassList.Name = "ThirdClassList";
            this.ThirdClassList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.ThirdClassList.Size = new System.Drawing.Size(872, 147);
            this.ThirdClassList.TabIndex = 0;
            // 
            // secondClassGroup
            // 
            this.secondClassGroup.Controls.Add(this.secondClassResetButton);
            this.secondClassGroup.Controls.Add(this.secondClassDeleteButton);
            this.secondClassGroup.Controls.Add(this.secondClassHelpButton);
            this.secondClassGroup.Controls.Add(this.secondClassComputeButton);
            this.secondClassGroup.Controls.Add(this.secondClassCloseButton);
            this.secondClassGroup.Controls.Add(this.SecondClassList);
            this.secondClassGroup.Location = new System.Drawing.Point(6, 179);
            this.secondClassGroup.Name = "secondClassGroup";
            this.secondClassGroup.Size = new System.Drawing.Size(961, 167);
            this.secondClassGroup.TabIndex = 40;
            this.secondClassGroup.TabStop = false;
            this.secondClassGroup.Text = "Kragträger";
            // 
            // secondClassResetButton
            // 
            this.secondClassResetButton.Location = new System.Drawing.Point(881, 133);
            this.secondClassResetButton.Name = "secondClassResetButton";
            this.secondClassResetButton.Size = new System.Drawing.Size(75, 23);
            this.secondClassResetButton.TabIndex = 10;
            this.secondClassResetButton.Text = "Zurücksetzen";
            this.secondClassResetButton.UseVisualStyleBackColor = true;
            this.secondClassResetButton.Click += new System.EventHandler(this.SelectNoneSecondClass);
            // 
            // secondClassDeleteButton
            // 
            this.secondClassDeleteButton.Location = new System.Drawing.Point(881, 104);
            this.secondClassDeleteButton.Name = "secondClassDeleteButton";
            this.secondClassDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.secondClassDeleteButton.TabIndex = 9;
            this.secondClassDeleteButton.Text = "Löschen";
            this.secondClassDeleteButton.UseVisualStyleBackColor = true;
            this.secondClassDeleteButton.Click += new System.EventHandler(this.SelectAllSecondClass);
            // 
            // secondClassHelpButton
            // 
            this.secondClassHelpButton.Location = new System.Drawing.Point(881, 75);
            this.secondClassHelpButton.Name = "secondClassHelpButton";
            this.secondClassHelpButton.Size = new System.Drawing.Size(75, 23);
            this.secondClassHelpButton.TabIndex = 8;
            this.secondClassHelpButton.Text = "Hilfe";
            this.secondClassHelpButton.UseVisualStyleBackColor = true;
            this.secondClassHelpButton.Click += new System.EventHandler(this.RemoveSecondClassItems);
            // 
            // secondClassComputeButton
            // 
            this.secondClassComputeButton.Location = new System.Drawing.Point(881, 48);
            this.secondClassComputeButton.Name = "secondClassComputeButton";
            this.secondClassComputeButton.Size = new System.Drawing.Size(75, 23);
            this.secondClassComputeButton.TabIndex = 7;
            this.secondClassComputeButton.Text = "@BERECHNEN";
            this.secondClassComputeButton.UseVisualStyleBackColor = true;
            this.secondClassComputeButton.Click += new System.EventHandler(this.EditSecondClassItem);
            // 
            // secondClassCloseButton
            // 
            this.secondClassCloseButton.Location = new System.Drawing.Point(881, 19);
            this.secondClassCloseButton.Name = "secondClassCloseButton";
            this.secondClassCloseButton.Size = new System.Drawing.Size(75, 23);
            this.secondClassCloseButton.TabIndex = 6;
            this.secondClassCloseButton.Text = "Schließen";
            this.secondClassCloseButton.UseVisualStyleBackColor = true;
            this.secondClassCloseButton.Click += new System.EventHandler(this.AddSecondClassItem);
            // 
            // SecondClassList
            // 
            this.SecondClassList.FormattingEnabled = true;
            this.SecondClassList.Location = new System.Drawing.Point(6, 14);
            this.SecondClassList.Name = "SecondClassList";
            this.SecondClassList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.SecondClassList.Size = new System.Drawing.Size(872, 147);
            this.SecondClassList.TabIndex = 0;
            // 
            // firstClassGroup
            // 
            this.firstClassGroup.Controls.Add(this.firstClassResetButton);
            this.firstClassGroup.Controls.Add(this.firstClassDeleteButton);
            this.firstClassGroup.Controls.Add(this.firstClassHelpButton);
            this.firstClassGroup.Controls.Add(this.firstClassComputeButton);
            this.firstClassGroup.Controls.Add(this.firstClassCloseButton);
            this.firstClassGroup.Controls.Add(this.FirstClassList);
            this.firstClassGroup.Location = new System.Drawing.Point(6, 6);
            this.firstClassGroup.Name = "firstClassGroup";
            this.firstClassGroup.Size = new System.Drawing.Size(961, 167);
            this.firstClassGroup.TabIndex = 39;
            this.firstClassGroup.TabStop = false;
            this.firstClassGroup.Text = "Brandmelder";
            // 
            // firstClassResetButton
            // 
            this.firstClassResetButton.Location = new System.Drawing.Point(881, 134);
            this.firstClassResetButton.Name = "firstClassResetButton";
            this.firstClassResetButton.Size = new System.Drawing.Size(75, 23);
            this.firstClassResetButton.TabIndex = 5;
            this.firstClassResetButton.Text = "Zurücksetzen";
            this.firstClassResetButton.UseVisualStyleBackColor = true;
            this.firstClassResetButton.Click += new System.EventHandler(this.SelectNoneFirstClass);
            // 
            // firstClassDeleteButton
            // 
            this.firstClassDeleteButton.Location = new System.Drawing.Point(881, 105);
            this.firstClassDeleteButton.Name = "firstClassDeleteButton";
            this.firstClassDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.firstClassDeleteButton.TabIndex = 4;
            this.firstClassDeleteButton.Text = "Löschen";
            this.firstClassDeleteButton.UseVisualStyleBackColor = true;
            this.firstClassDeleteButton.Click += new System.EventHandler(this.SelectAllFirstClass);
            // 
            // firstClassHelpButton
            // 
            this.firstClassHelpButton.Location = new System.Drawing.Point(881, 76);
            this.firstClassHelpButton.Name = "firstClassHelpButton";
            this.firstClassHelpButton.Size = new System.Drawing.Size(75, 23);
            this.firstClassHelpButton.TabIndex = 3;
            this.firstClassHelpButton.Text = "Hilfe";
            this.firstClassHelpButton.UseVisualStyleBackColor = true;
            this.firstClassHelpButton.Click += new System.EventHandler(this.RemoveFirstClassItems);
            // 
            // firstClassComputeButton
            // 
            this.firstClassComputeButton.Location = new System.Drawing.Point(881, 49);
            this.firstClassComputeButton.Name = "firstClassComputeButton";
            this.firstClassComputeButton.Size = new System.Drawing.Size(75, 23);
            this.firstClassComputeButton.TabIndex = 2;
            this.firstClassComputeButton.Text = "@BERECHNEN";
            this.firstClassComputeButton.UseVisualStyleBackColor = true;
            this.firstClassComputeButton.Click += new System.EventHandler(this.EditFirstClassItem);
            // 
            // firstClassCloseButton
            // 
            this.firstClassCloseButton.Location = new System.Drawing.Point(881, 20);
            this.firstClassCloseButton.Name = "firstClassCloseButton";
            this.firstClassCloseButton.Size = new System.Drawing.Size(75, 23);
            this.firstClassCloseButton.TabIndex = 1;
            this.firstClassCloseButton.Text = "Schließen";
            this.firstClassCloseButton.UseVisualStyleBackColor = true;
            this.firstClassCloseButton.Click += new System.EventHandler(this.AddFirstClassItem);
            // 
            // FirstClassList
            // 
            this.FirstClassList.FormattingEnabled = true;
            this.FirstClassList.Location = new System.Drawing.Point(6, 14);
            this.FirstClassList.Name = "FirstClassList";
            this.FirstClassList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.FirstClassList.Size = new System.Drawing.Size(872, 147);
            this.FirstClassList.TabIndex = 0;
            // 
            // xwBackButton
            // 
            this.xwBackButton.Location = new System.Drawing.Point(42, 527);
            this.xwBackButton.Name = "xwBackButton";
            this.xwBackButton.Size = new System.Drawing.Size(75, 23);
            this.xwBackButton.TabIndex = 38;
            this.xwBackButton.Text = "Weiter";
            this.xwBackButton.UseVisualStyleBackColor = true;
            this.xwBackButton.Click += new System.EventHandler(this.StepXwBack);
            // 
            // quickEntryTitleLabel
            // 
            this.quickEntryTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.quickEntryTitleLabel.ForeColor = System.Drawing.Color.Blue;
            this.quickEntryTitleLabel.Location = new System.Drawing.Point(6, 7);
            this.quickEntryTitleLabel.Name = "quickEntryTitleLabel";
            this.quickEntryTitleLabel.Size = new System.Drawing.Size(1240, 35);
            this.quickEntryTitleLabel.TabIndex = 35;
            this.quickEntryTitleLabel.Text = "Schnellerfassung v3 27.08 23 02f Angebot @/100 Werk Incl.Mwst";
            this.quickEntryTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // optionsLabel
            // 
            this.optionsLabel.AutoSize = true;
            this.optionsLabel.Location = new System.Drawing.Point(24, 87);
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.Size = new System.Drawing.Size(204, 13);
            this.optionsLabel.TabIndex = 34;
            this.optionsLabel.Text = "Mehrfachauswahl weitere Zuschlagsüberbau";
            // 
            // OptionsList
            // 
            this.OptionsList.Enabled = false;
            this.OptionsList.FormattingEnabled = true;
            this.OptionsList.Items.AddRange(new object[] {
            "Kragträger 46mm BL=2,0",
            "Kragträger 37mm BL=1,83",
            "Kragträger 21/17mm BL=1,68"});
            this.OptionsList.Location = new System.Drawing.Point(27, 103);
            this.OptionsList.Name = "OptionsList";
            this.OptionsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.OptionsList.Size = new System.Drawing.Size(201, 56);
            this.OptionsList.TabIndex = 33;
            // 
            // reportSelectionPage
            // 
            this.reportSelectionPage.Controls.Add(this.generateAllButton);
            this.reportSelectionPage.Controls.Add(this.generateButton);
            this.reportSelectionPage.Controls.Add(this.ExportButton);
            this.reportSelectionPage.Controls.Add(this.reportSelectionGroup);
            this.reportSelectionPage.Controls.Add(this.backButton9);
            this.reportSelectionPage.Location = new System.Drawing.Point(4, 22);
            this.reportSelectionPage.Name = "reportSelectionPage";
            this.reportSelectionPage.Size = new System.Drawing.Size(1252, 591);
            this.reportSelectionPage.TabIndex = 9;
            this.reportSelectionPage.Text = "Ausgabe";
            this.reportSelectionPage.UseVisualStyleBackColor = true;
            // 
            // generateAllButton
            // 
            this.generateAllButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.generateAllButton.Location = new System.Drawing.Point(27, 226);
            this.generateAllButton.Name = "generateAllButton";
            this.generateAllButton.Size = new System.Drawing.Size(201, 23);
            this.generateAllButton.TabIndex = 48;
            this.generateAllButton.Text = "Hilfe Zeichnung Griff/Schloss";
            this.generateAllButton.UseVisualStyleBackColor = true;
            this.generateAllButton.Click += new System.EventHandler(this.OnGenerateAllClick);
            // 
            // generateButton
            // 
            this.generateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.generateButton.Location = new System.Drawing.Point(27, 190);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(201, 23);
            this.generateButton.TabIndex = 47;
            this.generateButton.Text = "Hilfe Zeichnung Schrank";
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new System.EventHandler(this.OnGenerateClick);
            // 
            // ExportButton
            // 
            this.ExportButton.Enabled = false;
            this.ExportButton.Location = new System.Drawing.Point(589, 562);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(329, 23);
            this.ExportButton.TabIndex = 46;
            this.ExportButton.Text = "Übertragung an Fenerkasse";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // reportSelectionGroup
            // 
            this.reportSelectionGroup.Controls.Add(this.reportSelectionPrintButton);
            this.reportSelectionGroup.Controls.Add(this.reportSelectionSaveButton);
            this.reportSelectionGroup.Controls.Add(this.reportSelectionExportButton);
            this.reportSelectionGroup.Controls.Add(this.reportSelectionChangeButton);
            this.reportSelectionGroup.Controls.Add(this.reportSelectionButton);
            this.reportSelectionGroup.Controls.Add(this.ReportSelectionList);
            this.reportSelectionGroup.Location = new System.Drawing.Point(285, 3);
            this.reportSelectionGroup.Name = "reportSelectionGroup";
            this.reportSelectionGroup.Size = new System.Drawing.Size(961, 542);
            this.reportSelectionGroup.TabIndex = 43;
            this.reportSelectionGroup.TabStop = false;
            this.reportSelectionGroup.Text = "Lose Alarmmeldungen";
            // 
            // reportSelectionPrintButton
            // 
            this.reportSelectionPrintButton.Location = new System.Drawing.Point(881, 134);
            this.reportSelectionPrintButton.Name = "reportSelectionPrintButton";
            this.reportSelectionPrintButton.Size = new System.Drawing.Size(75, 23);
            this.reportSelectionPrintButton.TabIndex = 5;
            this.reportSelectionPrintButton.Text = "Zurücksetzen";
            this.reportSelectionPrintButton.UseVisualStyleBackColor = true;
            this.reportSelectionPrintButton.Click += new System.EventHandler(this.OnReportSelectionPrint);
            // 
            // reportSelectionSaveButton
            // 
            this.reportSelectionSaveButton.Location = new System.Drawing.Point(881, 105);
            this.reportSelectionSaveButton.Name = "reportSelectionSaveButton";
            this.reportSelectionSaveButton.Size = new System.Drawing.Size(75, 23);
            this.reportSelectionSaveButton.TabIndex = 4;
            this.reportSelectionSaveButton.Text = "Löschen";
            this.reportSelectionSaveButton.UseVisualStyleBackColor = true;
            this.reportSelectionSaveButton.Click += new System.EventHandler(this.OnReportSelectionSave);
            // 
            // reportSelectionExportButton
            // 
            this.reportSelectionExportButton.Location = new System.Drawing.Point(881, 76);
            this.reportSelectionExportButton.Name = "reportSelectionExportButton";
            this.reportSelectionExportButton.Size = new System.Drawing.Size(75, 23);
            this.reportSelectionExportButton.TabIndex = 3;
            this.reportSelectionExportButton.Text = "Hilfe";
            this.reportSelectionExportButton.UseVisualStyleBackColor = true;
            this.reportSelectionExportButton.Click += new System.EventHandler(this.OnReportSelectionExport);
            // 
            // reportSelectionChangeButton
            // 
            this.reportSelectionChangeButton.Location = new System.Drawing.Point(881, 49);
            this.reportSelectionChangeButton.Name = "reportSelectionChangeButton";
            this.reportSelectionChangeButton.Size = new System.Drawing.Size(75, 23);
            this.reportSelectionChangeButton.TabIndex = 2;
            this.reportSelectionChangeButton.Text = "@BERECHNEN";
            this.reportSelectionChangeButton.UseVisualStyleBackColor = true;
            this.reportSelectionChangeButton.Click += new System.EventHandler(this.OnReportSelectionChanged);
            // 
            // reportSelectionButton
            // 
            this.reportSelectionButton.Location = new System.Drawing.Point(881, 20);
            this.reportSelectionButton.Name = "reportSelectionButton";
            this.reportSelectionButton.Size = new System.Drawing.Size(75, 23);
            this.reportSelectionButton.TabIndex = 1;
            this.reportSelectionButton.Text = "Schließen";
            this.reportSelectionButton.UseVisualStyleBackColor = true;
            this.reportSelectionButton.Click += new System.EventHandler(this.OnReportSelectionClick);
            // 
            // ReportSelectionList
            // 
            this.ReportSelectionList.FormattingEnabled = true;
            this.ReportSelectionList.Location = new System.Drawing.Point(6, 14);
            this.ReportSelectionList.Name = "ReportSelectionList";
            this.ReportSelectionList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.ReportSelectionList.Size = new System.Drawing.Size(872, 524);
            this.ReportSelectionList.TabIndex = 0;
            // 
            // backButton9
            // 
            this.backButton9.Location = new System.Drawing.Point(39, 562);
            this.backButton9.Name = "backButton9";
            this.backButton9.Size = new System.Drawing.Size(75, 23);
            this.backButton9.TabIndex = 38;
            this.backButton9.Text = "Weiter";
            this.backButton9.UseVisualStyleBackColor = true;
            this.backButton9.Click += new System.EventHandler(this.StepPoBack9);
            // 
            // projectNameLabel
            // 
            this.projectNameLabel.AutoSize = true;
            this.projectNameLabel.Location = new System.Drawing.Point(3, 27);
            this.projectNameLabel.Name = "projectNameLabel";
            this.projectNameLabel.Size = new System.Drawing.Size(43, 13);
            this.projectNameLabel.TabIndex = 2;
            this.projectNameLabel.Text = "SUCH OST";
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "menuStrip1";
            this.mainMenu.Size = new System.Drawing.Size(1264, 24);
            this.mainMenu.TabIndex = 4;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileMenu
            // 
            this.fileMenu.BackColor = System.Drawing.SystemColors.Control;
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectMenuItem,
            this.openProjectMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.menuSeparator1,
            this.openMenuItem,
            this.menuSeparator2,
            this.exitMenuItem});
            this.fileMenu.Font = new System.Drawing.Font("Tahoma", 9F);
            this.fileMenu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fileMenu.Image = global::SpdaRisco.Host.Resources.Image();
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new System.Drawing.Size(131, 20);
            this.fileMenu.Text = "Rahmenzeichnung";
            // 
            // newProjectMenuItem
            // 
            this.newProjectMenuItem.Name = "newProjectMenuItem";
            this.newProjectMenuItem.Size = new System.Drawing.Size(164, 22);
            this.newProjectMenuItem.Text = "Erstellen (neu)";
            this.newProjectMenuItem.Click += new System.EventHandler(this.OnNewProjectClick);
            // 
            // openProjectMenuItem
            // 
            this.openProjectMenuItem.Name = "openProjectMenuItem";
            this.openProjectMenuItem.Size = new System.Drawing.Size(164, 22);
            this.openProjectMenuItem.Text = "Zeichnung öffnen";
            this.openProjectMenuItem.Click += new System.EventHandler(this.OnOpenProjectClick);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.Size = new System.Drawing.Size(164, 22);
            this.saveMenuItem.Text = "Speichern";
            this.saveMenuItem.Click += new System.EventHandler(this.SaveProjectToFile);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Size = new System.Drawing.Size(164, 22);
            this.saveAsMenuItem.Text = "Unterzeichnen";
            this.saveAsMenuItem.Click += new System.EventHandler(this.OnSaveAsClick);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = "menuSeparator1";
            this.menuSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Size = new System.Drawing.Size(164, 22);
            this.openMenuItem.Text = "Drucken/PDF";
            this.openMenuItem.Click += new System.EventHandler(this.OpenProject);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Name = "menuSeparator2";
            this.menuSeparator2.Size = new System.Drawing.Size(161, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(164, 22);
            this.exitMenuItem.Text = "Info";
            this.exitMenuItem.Click += new System.EventHandler(this.OnExitClick);
            // 
            // ProjectNameBox
            // 
            this.ProjectNameBox.Location = new System.Drawing.Point(52, 24);
            this.ProjectNameBox.Name = "ProjectNameBox";
            this.ProjectNameBox.Size = new System.Drawing.Size(483, 20);
            this.ProjectNameBox.TabIndex = 5;
            // 
            // reportCheckBox
            // 
            this.reportCheckBox.AutoSize = true;
            this.reportCheckBox.Location = new System.Drawing.Point(164, 13);
            this.reportCheckBox.Name = "reportCheckBox";
            this.reportCheckBox.Size = new System.Drawing.Size(62, 17);
            this.reportCheckBox.TabIndex = 12;
            this.reportCheckBox.Text = "Popup?";
            this.reportCheckBox.UseVisualStyleBackColor = true;
            this.reportCheckBox.CheckedChanged += new System.EventHandler(this.OnReportClick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.ProjectNameBox);
            this.Controls.Add(this.projectNameLabel);
            this.Controls.Add(this.mainTabs);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SPDA - berechnung NEU...by-Example-Systems by Sample Team";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.mainTabs.ResumeLayout(false);
            this.projectPage.ResumeLayout(false);
            this.projectPage.PerformLayout();
            this.projectGroupC.ResumeLayout(false);
            this.projectGroupC.PerformLayout();
            this.projectGroupB.ResumeLayout(false);
            this.projectGroupB.PerformLayout();
            this.projectGroupA.ResumeLayout(false);
            this.projectGroupA.PerformLayout();
            this.picturePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.projectPageA.ResumeLayout(false);
            this.projectGroupA15.ResumeLayout(false);
            this.projectGroupA14.ResumeLayout(false);
            this.projectGroupA13.ResumeLayout(false);
            this.projectPageB.ResumeLayout(false);
            this.projectGroupC20.ResumeLayout(false);
            this.projectGroupC20.PerformLayout();
            this.projectGroupC23.ResumeLayout(false);
            this.projectGroupC22.ResumeLayout(false);
            this.projectGroupC21.ResumeLayout(false);
            this.projectGroupB16.ResumeLayout(false);
            this.projectGroupB16.PerformLayout();
            this.projectGroupB19.ResumeLayout(false);
            this.projectGroupB18.ResumeLayout(false);
            this.projectGroupB17.ResumeLayout(false);
            this.projectPageC.ResumeLayout(false);
            this.projectGroup26.ResumeLayout(false);
            this.projectGroup25.ResumeLayout(false);
            this.projectGroup24.ResumeLayout(false);
            this.projectPageD.ResumeLayout(false);
            this.projectPageD.PerformLayout();
            this.projectGroupD30.ResumeLayout(false);
            this.projectGroupD30.PerformLayout();
            this.projectGroupD28.ResumeLayout(false);
            this.projectGroupD28.PerformLayout();
            this.projectPageE.ResumeLayout(false);
            this.projectPageE.PerformLayout();
            this.projectGroup34.ResumeLayout(false);
            this.projectGroup33.ResumeLayout(false);
            this.projectGroupD32.ResumeLayout(false);
            this.zonePage.ResumeLayout(false);
            this.zonePage.PerformLayout();
            this.zoneOptionsGroup.ResumeLayout(false);
            this.zoneOptionsGroup.PerformLayout();
            this.zoneTabs.ResumeLayout(false);
            this.zonePageA.ResumeLayout(false);
            this.zonePageA.PerformLayout();
            this.zoneGroupB.ResumeLayout(false);
            this.zoneGroup14.ResumeLayout(false);
            this.zoneGroup13.ResumeLayout(false);
            this.zoneGroupA.ResumeLayout(false);
            this.zoneGroup12.ResumeLayout(false);
            this.zoneGroup11.ResumeLayout(false);
            this.selectionGroup.ResumeLayout(false);
            this.zonePageB.ResumeLayout(false);
            this.zoneGroup19.ResumeLayout(false);
            this.zoneGroup18.ResumeLayout(false);
            this.zoneGroup17.ResumeLayout(false);
            this.zoneGroup16.ResumeLayout(false);
            this.zoneGroup15.ResumeLayout(false);
            this.zonePageC.ResumeLayout(false);
            this.zoneDetailsGroupB.ResumeLayout(false);
            this.zoneDetailsGroupB.PerformLayout();
            this.zoneGroup34.ResumeLayout(false);
            this.zoneGroup35.ResumeLayout(false);
            this.zoneGroup33.ResumeLayout(false);
            this.zoneDetailsGroupC.ResumeLayout(false);
            this.zoneDetailsGroupC.PerformLayout();
            this.zoneGroup26.ResumeLayout(false);
            this.zoneDetailsGroupD.ResumeLayout(false);
            this.zoneGroup23.ResumeLayout(false);
            this.zoneGroup22.ResumeLayout(false);
            this.zoneDetailsGroupA.ResumeLayout(false);
            this.zoneGroup21.ResumeLayout(false);
            this.zoneGroup20.ResumeLayout(false);
            this.reportPage.ResumeLayout(false);
            this.reportPage.PerformLayout();
            this.quickEntryPage.ResumeLayout(false);
            this.quickEntryPage.PerformLayout();
            this.quickEntryTabs.ResumeLayout(false);
            this.inputPage.ResumeLayout(false);
            this.dimensionsGroupB.ResumeLayout(false);
            this.dimensionsGroupB.PerformLayout();
            this.resultGroup.ResumeLayout(false);
            this.resultGroup.PerformLayout();
            this.dimensionsGroupA.ResumeLayout(false);
            this.dimensionsGroupA.PerformLayout();
            this.exampleGroup.ResumeLayout(false);
            this.exampleGroup.PerformLayout();
            this.summaryGroup.ResumeLayout(false);
            this.summaryGroup.PerformLayout();
            this.outputPage.ResumeLayout(false);
            this.thirdClassGroup.ResumeLayout(false);
            this.secondClassGroup.ResumeLayout(false);
            this.firstClassGroup.ResumeLayout(false);
            this.reportSelectionPage.ResumeLayout(false);
            this.reportSelectionGroup.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
