namespace LegalWord
{
    using System.Diagnostics;
    using System.Windows.Forms;
    using global::Microsoft.Office.Core;
    using global::Microsoft.Office.Tools.Ribbon;

    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase
    {
        internal ThisRibbonCollection(RibbonFactory factory)
            : base(factory)
        {
        }

        internal RibbonMain RibbonMain
        {
            get
            {
                return this.GetRibbon<RibbonMain>();
            }
        }
    }

    partial class RibbonMain : RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RibbonMain()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabLegalWordAddin = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.BtnOpen = this.Factory.CreateRibbonButton();
            this.Separator1 = this.Factory.CreateRibbonSeparator();
            this.BtnSaveAs = this.Factory.CreateRibbonButton();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.MenuBtnSaveAsVersion = this.Factory.CreateRibbonMenu();
            this.btnSaveAsVersionFindDoc = this.Factory.CreateRibbonButton();
            this.btnSaveAsVersionOnThisDoc = this.Factory.CreateRibbonButton();
            this.tabLegalWordAddin.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLegalWordAddin
            // 
            this.tabLegalWordAddin.ControlId.ControlIdType = RibbonControlIdType.Office;
            this.tabLegalWordAddin.Groups.Add(this.group1);
            this.tabLegalWordAddin.Label = "ליגל";
            this.tabLegalWordAddin.Name = "tabLegalWordAddin";
            // 
            // group1
            // 
            this.group1.Items.Add(this.BtnOpen);
            this.group1.Items.Add(this.Separator1);
            this.group1.Items.Add(this.BtnSaveAs);
            this.group1.Items.Add(this.separator2);
            this.group1.Items.Add(this.MenuBtnSaveAsVersion);
            this.group1.Label = "ליגל";
            this.group1.Name = "group1";
            // 
            // BtnOpen
            // 
            this.BtnOpen.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.BtnOpen.Image = global::LegalWord.Properties.Resources._1459289762_folder_16;
            this.BtnOpen.Label = "פתח מליגל";
            this.BtnOpen.Name = "BtnOpen";
            this.BtnOpen.ShowImage = true;
            this.BtnOpen.Click += new RibbonControlEventHandler(this.BtnOpen_Click);
            // 
            // Separator1
            // 
            this.Separator1.Name = "Separator1";
            // 
            // BtnSaveAs
            // 
            this.BtnSaveAs.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.BtnSaveAs.Image = global::LegalWord.Properties.Resources._1459289707_save_32;
            this.BtnSaveAs.Label = "תיוק מסמך בליגל";
            this.BtnSaveAs.Name = "BtnSaveAs";
            this.BtnSaveAs.ShowImage = true;
            this.BtnSaveAs.Click += new RibbonControlEventHandler(this.BtnSaveAs_Click);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // MenuBtnSaveAsVersion
            // 
            this.MenuBtnSaveAsVersion.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.MenuBtnSaveAsVersion.Image = global::LegalWord.Properties.Resources.iconfinder_Save_all_48;
            this.MenuBtnSaveAsVersion.Items.Add(this.btnSaveAsVersionFindDoc);
            this.MenuBtnSaveAsVersion.Items.Add(this.btnSaveAsVersionOnThisDoc);
            this.MenuBtnSaveAsVersion.ItemSize = RibbonControlSize.RibbonControlSizeLarge;
            this.MenuBtnSaveAsVersion.Label = "שמור גירסה של מסמך";
            this.MenuBtnSaveAsVersion.Name = "MenuBtnSaveAsVersion";
            this.MenuBtnSaveAsVersion.ShowImage = true;
            // 
            // btnSaveAsVersionFindDoc
            // 
            this.btnSaveAsVersionFindDoc.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnSaveAsVersionFindDoc.Image = global::LegalWord.Properties.Resources.iconfinder_folder_new_48;
            this.btnSaveAsVersionFindDoc.Label = "בחר/חפש מסמך לתיוק כגירסה חדשה";
            this.btnSaveAsVersionFindDoc.Name = "btnSaveAsVersionFindDoc";
            this.btnSaveAsVersionFindDoc.ShowImage = true;
            this.btnSaveAsVersionFindDoc.Click += new RibbonControlEventHandler(this.btnSaveAsVersionFindDoc_Click);
            // 
            // btnSaveAsVersionOnThisDoc
            // 
            this.btnSaveAsVersionOnThisDoc.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            this.btnSaveAsVersionOnThisDoc.Image = global::LegalWord.Properties.Resources.iconfinder_file_doc_48;
            this.btnSaveAsVersionOnThisDoc.Label = "שמור גירסה חדשה למסמך הנוכחי";
            this.btnSaveAsVersionOnThisDoc.Name = "btnSaveAsVersionOnThisDoc";
            this.btnSaveAsVersionOnThisDoc.ShowImage = true;
            this.btnSaveAsVersionOnThisDoc.Click += new RibbonControlEventHandler(this.btnSaveAsVersionOnThisDoc_Click);
            // 
            // RibbonMain
            // 
            this.Name = "RibbonMain";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tabLegalWordAddin);
            this.Load += new RibbonUIEventHandler(this.RibbonMain_Load);
            this.tabLegalWordAddin.ResumeLayout(false);
            this.tabLegalWordAddin.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        internal RibbonTab tabLegalWordAddin;
        internal RibbonGroup group1;
        internal RibbonButton BtnOpen;
        internal RibbonSeparator Separator1;
        internal RibbonButton BtnSaveAs;
        internal RibbonSeparator separator2;
        internal RibbonMenu MenuBtnSaveAsVersion;
        internal RibbonButton btnSaveAsVersionFindDoc;
        internal RibbonButton btnSaveAsVersionOnThisDoc;
    }
}
