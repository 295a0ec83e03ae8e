namespace LegalWord.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using global::LegalNetLib.Core;
    using global::LegalNetLib.Shared;
    using global::Microsoft.Office.Interop.Word;
    using global::Microsoft.Office.Tools;
    using Xunit;
    using Form = global::System.Windows.Forms.Form;

    /// <summary>Starts the add-in as Word.exe does; a click's dialogs get its replies, else Cancel.</summary>
    public sealed class JobTests : IDisposable
    {
        /// <summary>
        /// The title of the add-in's error box, and a phrase the tests expect in the log when a
        /// filing fails.
        /// </summary>
        private const string ErrorTitle = "דוגמה-סופט";
        private const string NotSaved = "המסמך לא נשמר בליגל";
        private static readonly string Root = ConfigurationManager.AppSettings["LocalDocsRoot"];
        private static readonly string DbFile = ConfigurationManager.AppSettings["LegalDbFile"];
        /// <summary>
        /// The same log path Helper writes to.
        /// </summary>
        private static readonly string ErrLogFile = Path.Combine(Path.GetTempPath(), "LegalWordErrLog.txt");
        /// <summary>
        /// Replies are used in the order dialogs appear, one per dialog.
        /// </summary>
        private readonly Queue<Action<Form>> replies = new Queue<Action<Form>>();
        private readonly List<string> shown = new List<string>();
        private readonly Form word;
        private int listed;

        public JobTests()
        {
            // Deleting the local root removes documents filed by an earlier test.
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }

            // File.Delete does not throw when the log is missing.
            File.Delete(ErrLogFile);
            // Loads in the test's own AppDomain, unlike Host.Main, so the test's configuration
            // supplies the settings; the add-in's Startup fills pubVars.WordApp.
            this.word = Host.Load(typeof(RibbonMain).Assembly.Location);
            // A modal dialog runs its own message loop, which raises Idle, so Reply can answer it
            // while the click that opened it is still waiting.
            System.Windows.Forms.Application.Idle += this.Reply;
        }

        private static Document Active => pubVars.WordApp.ActiveDocument;

        public void Dispose()
        {
            System.Windows.Forms.Application.Idle -= this.Reply;
            this.word.Dispose();
        }

        [Fact]
        public void OpenFromLegal_OpensTheDocumentPickedAfterASearch()
        {
            this.FileInLegal("1001", "Brief.docx", "brief text");
            this.FileInLegal("1002", "Memo.docx", "memo text");
            this.Click("BtnOpen", this.Pick("brief"));
            // The search "brief" left one of the two rows.
            Assert.Equal(1, this.listed);
            Assert.Equal(Legal("Brief.docx"), Active.FullName);
            // The window's title is the active document's FullName.
            Assert.Equal(Legal("Brief.docx"), this.word.Text);
            Assert.Equal("brief text", this.word.Controls["Document"].Text);
        }

        [Fact]
        public void OpenFromLegal_CancelDoesNothing_AndAMissingAttachmentIsReported()
        {
            // With no reply queued the picker gets Cancel, so its title is the only one recorded.
            this.Click("BtnOpen");
            Assert.Equal(new[] { "בחר מסמך מליגל" }, this.shown);
            Assert.Equal("Document1", Active.FullName);

            Directory.CreateDirectory(Root);
            // A row whose Attachment is empty; the empty search lists it, Pick takes it, and OK
            // answers the error box that follows.
            File.WriteAllText(DbFile, "<ArrayOfActDocument><ActDocument><Act>1</Act><Name>a</Name><Version>1</Version><Attachment /></ActDocument></ArrayOfActDocument>");
            this.Click("BtnOpen", this.Pick(string.Empty), OK);
            Assert.Equal(ErrorTitle, this.shown.Last());
            Assert.Contains("הנתיב למסמך בליגל חסר", File.ReadAllText(ErrLogFile));
        }

        [Fact]
        public void GetFixedPathForLocalComputer_MapsOnlyPathsUnderTheLegalRoot()
        {
            // The lower-case root still matches because the comparison ignores case.
            Assert.Equal(Legal("Brief.docx"), Events.GetFixedPathForLocalComputer(@"l:\legaldocs\1001\Brief.docx"));
            Assert.Equal(@"L:\LegalDocsOld\Brief.docx", Events.GetFixedPathForLocalComputer(@"L:\LegalDocsOld\Brief.docx"));
        }

        [Fact]
        public void FileInLegal_SavesTheDocumentUnderItsActAndRecordsIt()
        {
            // A new document is named Document1, so that is the name offered.
            Assert.Equal("Document1", this.FileInLegal("1001", "Brief.docx", "brief text"));
            Assert.Equal("brief text", File.ReadAllText(Legal("Brief.docx")));
            Assert.Equal(Legal("Brief.docx"), this.word.Text);
            // A .docx name is expected in the XML format, a .DOC name in the binary one.
            Assert.Equal(WdSaveFormat.wdFormatXMLDocument, Active.SaveFormat);
            Assert.Contains(@"<Attachment>L:\LegalDocs\1001\Brief.docx</Attachment>", File.ReadAllText(DbFile));
        }

        [Fact]
        public void FileInLegal_SavesDotDocInTheBinaryFormat()
        {
            this.FileInLegal("1001", "Memo.DOC", "memo");
            Assert.Equal(WdSaveFormat.wdFormatDocument, Active.SaveFormat);
        }

        [Fact]
        public void FileInLegal_AnEmptyActIsReported_AndCancelDoesNothing()
        {
            // An empty act makes the job return null with Result OK, so an error box follows and
            // gets the default Cancel.
            this.FileInLegal(string.Empty, "Brief.docx", "brief");
            Assert.Equal(ErrorTitle, this.shown.Last());
            Assert.Contains(NotSaved, File.ReadAllText(ErrLogFile));
            // The save dialog alone is shown and cancelled, and neither attempt created the local
            // root.
            this.Click("BtnSaveAs");
            Assert.Single(this.shown);
            Assert.False(Directory.Exists(Root));
        }

        [Fact]
        public void SaveVersionOfChosenDocument_SavesTheNextVersions()
        {
            this.FileInLegal("1001", "Brief.docx", "brief");
            // Editing the window's text box writes through to the active document's Text.
            this.word.Controls["Document"].Text = "second";
            // The first pick makes version 2 from "second"; the second search lists both rows,
            // index 0 is still Brief.docx, and the highest version 2 gives 3.
            this.Click("btnSaveAsVersionFindDoc", this.Pick("Brief"));
            this.Click("btnSaveAsVersionFindDoc", this.Pick("Brief"));
            Assert.Equal("second", File.ReadAllText(Legal("Brief_v2.docx")));
            Assert.Equal(Legal("Brief_v3.docx"), Active.FullName);
            Assert.Contains("<Version>3</Version>", File.ReadAllText(DbFile));
        }

        [Fact]
        public void SaveVersionOfThisDocument_SavesTheNextVersion()
        {
            this.FileInLegal("1001", "Brief.docx", "brief");
            this.word.Controls["Document"].Text = "changed";
            // OK answers the confirmation that names the next version.
            this.Click("btnSaveAsVersionOnThisDoc", OK);
            Assert.Equal("changed", File.ReadAllText(Legal("Brief_v2.docx")));
        }

        [Fact]
        public void SaveVersionOfThisDocument_OutsideLegalIsReported_AndCancelSavesNothing()
        {
            // Document1 has no row, so no job dialog opens, only the error box.
            this.Click("btnSaveAsVersionOnThisDoc");
            Assert.Equal(new[] { ErrorTitle }, this.shown);
            Assert.Contains(NotSaved, File.ReadAllText(ErrLogFile));

            this.FileInLegal("1001", "Brief.docx", "brief");
            // The unanswered confirmation gets Cancel, so no version file is written.
            this.Click("btnSaveAsVersionOnThisDoc");
            Assert.Equal(new[] { "ליגל" }, this.shown);
            Assert.False(File.Exists(Legal("Brief_v2.docx")));
        }

        private static string Legal(string file) => Path.Combine(Root, "1001", file);

        /// <summary>
        /// Setting DialogResult on a modal form closes it with that answer.
        /// </summary>
        private static void OK(Form dialog) => dialog.DialogResult = DialogResult.OK;

        /// <summary>
        /// Searches child controls recursively; no match throws IndexOutOfRangeException.
        /// </summary>
        private static Control Find(Form dialog, string name) => dialog.Controls.Find(name, true)[0];

        private Action<Form> Pick(string search) => picker =>
        {
            // Setting the text raises TextChanged, which refills the list before it is counted.
            Find(picker, "txtSearch").Text = search;
            var list = (ListBox)Find(picker, "lstDocuments");
            this.listed = list.Items.Count;
            // An empty list makes this throw, so each Pick needs at least one matching row.
            list.SelectedIndex = 0;
            OK(picker);
        };

        /// <summary>Returns the name that the dialog offered.</summary>
        private string FileInLegal(string act, string name, string text)
        {
            string offered = null;
            this.word.Controls["Document"].Text = text;
            this.Click("BtnSaveAs", dialog =>
            {
                // Read before it is overwritten, to return what the dialog offered.
                offered = Find(dialog, "txtName").Text;
                Find(dialog, "txtAct").Text = act;
                Find(dialog, "txtName").Text = name;
                OK(dialog);
            });
            return offered;
        }

        private void Click(string button, params Action<Form>[] answers)
        {
            // Clearing per click leaves only this click's dialog titles for the asserts.
            this.shown.Clear();
            // New replies queue behind any that an earlier click left unused.
            Array.ForEach(answers, this.replies.Enqueue);
            ToolStripItemCollection items = this.word.Controls.OfType<ToolStrip>().Single().Items;
            // Searches top-level items and one level of drop-down items; Single throws if the name
            // is missing or repeated, and PerformClick returns after the job and its dialogs
            // finish.
            items.Cast<ToolStripItem>().Concat(items.OfType<ToolStripDropDownItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()))
                .Single(item => item.Name == button).PerformClick();
        }

        private void Reply(object sender, EventArgs e)
        {
            // Takes the newest modal form still unanswered; the DialogResult check keeps a dialog
            // that is closing from being answered twice.
            Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.DialogResult == DialogResult.None);
            if (dialog != null)
            {
                // A dialog with no queued reply gets Cancel.
                this.shown.Add(dialog.Text);
                (this.replies.Count > 0 ? this.replies.Dequeue() : form => form.DialogResult = DialogResult.Cancel)(dialog);
            }
        }
    }
}
