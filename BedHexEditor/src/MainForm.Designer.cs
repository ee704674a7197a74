using System.Windows.Forms;

namespace BedHexEditor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuitemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mitemFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mitemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mitemFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.bearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.suchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.dateiAbschneidenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.bytesEinfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateibereichFüllenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.sprungAnDateianfangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sprungAnDateiendeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemView = new System.Windows.Forms.ToolStripMenuItem();
            this.mitemOptionsViewOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.deutschToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englischToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.handbuchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusSize = new System.Windows.Forms.StatusStrip();
            this.statusRadix = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusFilesize = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripBed = new System.Windows.Forms.ToolStrip();
            this.toolButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolSepView = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonCut = new System.Windows.Forms.ToolStripButton();
            this.toolButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBuutonFileStart = new System.Windows.Forms.ToolStripButton();
            this.toolBuutonFileEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonFind = new System.Windows.Forms.ToolStripButton();
            this.toolButtonTruncate = new System.Windows.Forms.ToolStripButton();
            this.toolButtonFill = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tabControlContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mitemCloseActiveTab = new System.Windows.Forms.ToolStripMenuItem();
            this.mitemCloseAllTabsButActive = new System.Windows.Forms.ToolStripMenuItem();
            this.mitemCloseAllTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain.SuspendLayout();
            this.statusSize.SuspendLayout();
            this.toolStripBed.SuspendLayout();
            this.tabControlContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemFile,
            this.bearbeitenToolStripMenuItem,
            this.menuitemView,
            this.toolStripMenuItem10,
            this.toolStripMenuItem1});
            this.menuMain.Name = "menuMain";
            // 
            // menuitemFile
            // 
            resources.ApplyResources(this.menuitemFile, "menuitemFile");
            this.menuitemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.menuitemNew,
            this.menuitemOpen,
            this.toolStripSeparator3,
            this.mitemFileSave,
            this.mitemFileSaveAs,
            this.toolStripSeparator4,
            this.mitemFilePrint});
            this.menuitemFile.Name = "menuitemFile";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // menuitemNew
            // 
            resources.ApplyResources(this.menuitemNew, "menuitemNew");
            this.menuitemNew.Name = "menuitemNew";
            this.menuitemNew.Tag = "New";
            // 
            // menuitemOpen
            // 
            resources.ApplyResources(this.menuitemOpen, "menuitemOpen");
            this.menuitemOpen.Name = "menuitemOpen";
            this.menuitemOpen.Tag = "Open";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // mitemFileSave
            // 
            resources.ApplyResources(this.mitemFileSave, "mitemFileSave");
            this.mitemFileSave.Name = "mitemFileSave";
            this.mitemFileSave.Tag = "Save";
            // 
            // mitemFileSaveAs
            // 
            resources.ApplyResources(this.mitemFileSaveAs, "mitemFileSaveAs");
            this.mitemFileSaveAs.Name = "mitemFileSaveAs";
            this.mitemFileSaveAs.Tag = "SaveAs";
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // mitemFilePrint
            // 
            resources.ApplyResources(this.mitemFilePrint, "mitemFilePrint");
            this.mitemFilePrint.Name = "mitemFilePrint";
            this.mitemFilePrint.Tag = "Print";
            // 
            // bearbeitenToolStripMenuItem
            // 
            resources.ApplyResources(this.bearbeitenToolStripMenuItem, "bearbeitenToolStripMenuItem");
            this.bearbeitenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.löschenToolStripMenuItem,
            this.toolStripSeparator7,
            this.suchenToolStripMenuItem,
            this.toolStripSeparator8,
            this.dateiAbschneidenToolStripMenuItem,
            this.toolStripSeparator5,
            this.bytesEinfügenToolStripMenuItem,
            this.dateibereichFüllenToolStripMenuItem,
            this.toolStripSeparator9,
            this.sprungAnDateianfangToolStripMenuItem,
            this.sprungAnDateiendeToolStripMenuItem});
            this.bearbeitenToolStripMenuItem.Name = "bearbeitenToolStripMenuItem";
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Tag = "Cut";
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Tag = "Copy";
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Tag = "Paste";
            // 
            // löschenToolStripMenuItem
            // 
            resources.ApplyResources(this.löschenToolStripMenuItem, "löschenToolStripMenuItem");
            this.löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            this.löschenToolStripMenuItem.Tag = "Delete";
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // suchenToolStripMenuItem
            // 
            resources.ApplyResources(this.suchenToolStripMenuItem, "suchenToolStripMenuItem");
            this.suchenToolStripMenuItem.Name = "suchenToolStripMenuItem";
            this.suchenToolStripMenuItem.Tag = "Find";
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // dateiAbschneidenToolStripMenuItem
            // 
            resources.ApplyResources(this.dateiAbschneidenToolStripMenuItem, "dateiAbschneidenToolStripMenuItem");
            this.dateiAbschneidenToolStripMenuItem.Name = "dateiAbschneidenToolStripMenuItem";
            this.dateiAbschneidenToolStripMenuItem.Tag = "Truncate";
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // bytesEinfügenToolStripMenuItem
            // 
            resources.ApplyResources(this.bytesEinfügenToolStripMenuItem, "bytesEinfügenToolStripMenuItem");
            this.bytesEinfügenToolStripMenuItem.Name = "bytesEinfügenToolStripMenuItem";
            this.bytesEinfügenToolStripMenuItem.Tag = "Insert";
            // 
            // dateibereichFüllenToolStripMenuItem
            // 
            resources.ApplyResources(this.dateibereichFüllenToolStripMenuItem, "dateibereichFüllenToolStripMenuItem");
            this.dateibereichFüllenToolStripMenuItem.Name = "dateibereichFüllenToolStripMenuItem";
            this.dateibereichFüllenToolStripMenuItem.Tag = "Fill";
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // sprungAnDateianfangToolStripMenuItem
            // 
            resources.ApplyResources(this.sprungAnDateianfangToolStripMenuItem, "sprungAnDateianfangToolStripMenuItem");
            this.sprungAnDateianfangToolStripMenuItem.Name = "sprungAnDateianfangToolStripMenuItem";
            this.sprungAnDateianfangToolStripMenuItem.Tag = "GotoFileStart";
            // 
            // sprungAnDateiendeToolStripMenuItem
            // 
            resources.ApplyResources(this.sprungAnDateiendeToolStripMenuItem, "sprungAnDateiendeToolStripMenuItem");
            this.sprungAnDateiendeToolStripMenuItem.Name = "sprungAnDateiendeToolStripMenuItem";
            this.sprungAnDateiendeToolStripMenuItem.Tag = "GotoFileEnd";
            // 
            // menuitemView
            // 
            resources.ApplyResources(this.menuitemView, "menuitemView");
            this.menuitemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitemOptionsViewOptions});
            this.menuitemView.Name = "menuitemView";
            this.menuitemView.Tag = "";
            // 
            // mitemOptionsViewOptions
            // 
            resources.ApplyResources(this.mitemOptionsViewOptions, "mitemOptionsViewOptions");
            this.mitemOptionsViewOptions.Name = "mitemOptionsViewOptions";
            this.mitemOptionsViewOptions.Tag = "EditViewOptions";
            // 
            // toolStripMenuItem10
            // 
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem11});
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Tag = "";
            // 
            // toolStripMenuItem11
            // 
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deutschToolStripMenuItem,
            this.englischToolStripMenuItem});
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Tag = "AppLanguage";
            // 
            // deutschToolStripMenuItem
            // 
            resources.ApplyResources(this.deutschToolStripMenuItem, "deutschToolStripMenuItem");
            this.deutschToolStripMenuItem.Name = "deutschToolStripMenuItem";
            this.deutschToolStripMenuItem.Tag = "AppLanguageGerman";
            // 
            // englischToolStripMenuItem
            // 
            resources.ApplyResources(this.englischToolStripMenuItem, "englischToolStripMenuItem");
            this.englischToolStripMenuItem.Name = "englischToolStripMenuItem";
            this.englischToolStripMenuItem.Tag = "AppLanguageEnglish";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.handbuchToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // infoToolStripMenuItem
            // 
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Tag = "About";
            // 
            // handbuchToolStripMenuItem
            // 
            resources.ApplyResources(this.handbuchToolStripMenuItem, "handbuchToolStripMenuItem");
            this.handbuchToolStripMenuItem.Name = "handbuchToolStripMenuItem";
            this.handbuchToolStripMenuItem.Tag = "ShowManual";
            // 
            // statusSize
            // 
            resources.ApplyResources(this.statusSize, "statusSize");
            this.statusSize.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusRadix,
            this.statusPosition,
            this.statusFilesize});
            this.statusSize.Name = "statusSize";
            this.statusSize.ShowItemToolTips = true;
            this.statusSize.Tag = "Status.Size";
            // 
            // statusRadix
            // 
            resources.ApplyResources(this.statusRadix, "statusRadix");
            this.statusRadix.AutoToolTip = true;
            this.statusRadix.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusRadix.Name = "statusRadix";
            this.statusRadix.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            // 
            // statusPosition
            // 
            resources.ApplyResources(this.statusPosition, "statusPosition");
            this.statusPosition.AutoToolTip = true;
            this.statusPosition.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusPosition.Name = "statusPosition";
            this.statusPosition.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            // 
            // statusFilesize
            // 
            resources.ApplyResources(this.statusFilesize, "statusFilesize");
            this.statusFilesize.AutoToolTip = true;
            this.statusFilesize.Name = "statusFilesize";
            // 
            // toolStripBed
            // 
            resources.ApplyResources(this.toolStripBed, "toolStripBed");
            this.toolStripBed.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.toolStripBed.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonNew,
            this.toolButtonOpen,
            this.toolButtonSave,
            this.toolButtonPrint,
            this.toolSepView,
            this.toolButtonCut,
            this.toolButtonCopy,
            this.toolButtonPaste,
            this.toolStripSeparator1,
            this.toolBuutonFileStart,
            this.toolBuutonFileEnd,
            this.toolStripSeparator6,
            this.toolButtonFind,
            this.toolButtonTruncate,
            this.toolButtonFill,
            this.toolStripButton1});
            this.toolStripBed.Name = "toolStripBed";
            // 
            // toolButtonNew
            // 
            resources.ApplyResources(this.toolButtonNew, "toolButtonNew");
            this.toolButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNew.Name = "toolButtonNew";
            this.toolButtonNew.Tag = "New";
            // 
            // toolButtonOpen
            // 
            resources.ApplyResources(this.toolButtonOpen, "toolButtonOpen");
            this.toolButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonOpen.Name = "toolButtonOpen";
            this.toolButtonOpen.Tag = "Open";
            // 
            // toolButtonSave
            // 
            resources.ApplyResources(this.toolButtonSave, "toolButtonSave");
            this.toolButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonSave.Name = "toolButtonSave";
            this.toolButtonSave.Tag = "Save";
            // 
            // toolButtonPrint
            // 
            resources.ApplyResources(this.toolButtonPrint, "toolButtonPrint");
            this.toolButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPrint.Name = "toolButtonPrint";
            this.toolButtonPrint.Tag = "Print";
            // 
            // toolSepView
            // 
            resources.ApplyResources(this.toolSepView, "toolSepView");
            this.toolSepView.Name = "toolSepView";
            // 
            // toolButtonCut
            // 
            resources.ApplyResources(this.toolButtonCut, "toolButtonCut");
            this.toolButtonCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonCut.Name = "toolButtonCut";
            this.toolButtonCut.Tag = "Cut";
            // 
            // toolButtonCopy
            // 
            resources.ApplyResources(this.toolButtonCopy, "toolButtonCopy");
            this.toolButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonCopy.Name = "toolButtonCopy";
            this.toolButtonCopy.Tag = "Copy";
            // 
            // toolButtonPaste
            // 
            resources.ApplyResources(this.toolButtonPaste, "toolButtonPaste");
            this.toolButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPaste.Name = "toolButtonPaste";
            this.toolButtonPaste.Tag = "Paste";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolBuutonFileStart
            // 
            resources.ApplyResources(this.toolBuutonFileStart, "toolBuutonFileStart");
            this.toolBuutonFileStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBuutonFileStart.Name = "toolBuutonFileStart";
            this.toolBuutonFileStart.Tag = "GotoFileStart";
            // 
            // toolBuutonFileEnd
            // 
            resources.ApplyResources(this.toolBuutonFileEnd, "toolBuutonFileEnd");
            this.toolBuutonFileEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBuutonFileEnd.Name = "toolBuutonFileEnd";
            this.toolBuutonFileEnd.Tag = "GotoFileEnd";
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolButtonFind
            // 
            resources.ApplyResources(this.toolButtonFind, "toolButtonFind");
            this.toolButtonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonFind.Name = "toolButtonFind";
            this.toolButtonFind.Tag = "Find";
            // 
            // toolButtonTruncate
            // 
            resources.ApplyResources(this.toolButtonTruncate, "toolButtonTruncate");
            this.toolButtonTruncate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTruncate.Name = "toolButtonTruncate";
            this.toolButtonTruncate.Tag = "Truncate";
            // 
            // toolButtonFill
            // 
            resources.ApplyResources(this.toolButtonFill, "toolButtonFill");
            this.toolButtonFill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonFill.Name = "toolButtonFill";
            this.toolButtonFill.Tag = "Fill";
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Tag = "Insert";
            // 
            // tabControlContextMenu
            // 
            resources.ApplyResources(this.tabControlContextMenu, "tabControlContextMenu");
            this.tabControlContextMenu.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tabControlContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitemCloseActiveTab,
            this.mitemCloseAllTabsButActive,
            this.mitemCloseAllTabs});
            this.tabControlContextMenu.Name = "tabControlContextMenu";
            // 
            // mitemCloseActiveTab
            // 
            resources.ApplyResources(this.mitemCloseActiveTab, "mitemCloseActiveTab");
            this.mitemCloseActiveTab.Name = "mitemCloseActiveTab";
            this.mitemCloseActiveTab.Tag = "CloseActiveTab";
            // 
            // mitemCloseAllTabsButActive
            // 
            resources.ApplyResources(this.mitemCloseAllTabsButActive, "mitemCloseAllTabsButActive");
            this.mitemCloseAllTabsButActive.Name = "mitemCloseAllTabsButActive";
            this.mitemCloseAllTabsButActive.Tag = "CloseAllTabsButActive";
            // 
            // mitemCloseAllTabs
            // 
            resources.ApplyResources(this.mitemCloseAllTabs, "mitemCloseAllTabs");
            this.mitemCloseAllTabs.Name = "mitemCloseAllTabs";
            this.mitemCloseAllTabs.Tag = "CloseAllTabs";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripBed);
            this.Controls.Add(this.statusSize);
            this.Controls.Add(this.menuMain);
            this.DoubleBuffered = true;
            this.Name = "MainForm";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusSize.ResumeLayout(false);
            this.statusSize.PerformLayout();
            this.toolStripBed.ResumeLayout(false);
            this.toolStripBed.PerformLayout();
            this.tabControlContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuitemFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuitemOpen;
        private System.Windows.Forms.ToolStripMenuItem menuitemView;
        private System.Windows.Forms.ToolStripMenuItem mitemOptionsViewOptions;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem mitemFilePrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mitemFileSave;
        private System.Windows.Forms.ToolStripMenuItem mitemFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.StatusStrip statusSize;
        private System.Windows.Forms.ToolStripStatusLabel statusPosition;
        private System.Windows.Forms.ToolStripStatusLabel statusRadix;
        private System.Windows.Forms.ToolStrip toolStripBed;
        private System.Windows.Forms.ToolStripButton toolButtonNew;
        private System.Windows.Forms.ToolStripButton toolButtonOpen;
        private System.Windows.Forms.ToolStripButton toolButtonSave;
        private System.Windows.Forms.ToolStripButton toolButtonPrint;
        private System.Windows.Forms.ToolStripSeparator toolSepView;
        private System.Windows.Forms.ToolStripButton toolButtonCut;
        private System.Windows.Forms.ToolStripButton toolButtonCopy;
        private System.Windows.Forms.ToolStripButton toolButtonPaste;
        private System.Windows.Forms.ContextMenuStrip tabControlContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mitemCloseActiveTab;
        private System.Windows.Forms.ToolStripMenuItem mitemCloseAllTabsButActive;
        private System.Windows.Forms.ToolStripMenuItem mitemCloseAllTabs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolButtonTruncate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel statusFilesize;
        private System.Windows.Forms.ToolStripButton toolBuutonFileStart;
        private System.Windows.Forms.ToolStripButton toolBuutonFileEnd;
        private System.Windows.Forms.ToolStripButton toolButtonFill;
        private System.Windows.Forms.ToolStripButton toolButtonFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem bearbeitenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem suchenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem dateiAbschneidenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateibereichFüllenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem sprungAnDateianfangToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sprungAnDateiendeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem bytesEinfügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deutschToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englischToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem handbuchToolStripMenuItem;
    }
}
