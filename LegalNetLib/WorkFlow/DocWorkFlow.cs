/*
 * Runs the Legal jobs behind the add-in's buttons: picking a recorded document, filing a new one
 * under a case number, and recording the next version of a picked document or of the open one.
 * Each job loads the whole Legal DB list afresh and shows a modal dialog. A save then appends one
 * ActDocument row, rewrites the file and returns the new attachment's path on this computer. Null
 * means cancelled, blank input, nothing selected or no matching row. Result holds the last
 * dialog's answer, so blank or unmatched input leaves it at OK.
 */
namespace LegalNetLib.WorkFlow
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using global::LegalNetLib.Core;
    using global::LegalNetLib.Models;

    /// <summary>The Legal jobs: a small dialog each, over the Legal DB (an XML file; a missing one is empty).</summary>
    public class DocWorkFlow
    {
        /// <summary>
        /// One serializer for List&lt;ActDocument&gt; serves every load and save, so the file's
        /// root element is ArrayOfActDocument.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<ActDocument>));

        /// <summary>The answer of the last dialog; OK while none was cancelled.</summary>
        public DialogResult Result { get; private set; } = DialogResult.OK;

        private static string DbFile => ConfigurationManager.AppSettings["LegalDbFile"];

        /// <summary>
        /// Returns the picked row as stored, with its Attachment still under the Legal root and not
        /// yet mapped to this computer.
        /// </summary>
        public ActDocument OpenDiaolgDocXInWordApp()
        {
            return this.PickDocument(LoadDb());
        }

        public string SaveAsDocXInLegalDB(string documentPathAndName)
        {
            var actBox = new TextBox { Name = "txtAct", Width = 400 };
            // The name is prefilled from the document's path; a new document named Document1
            // offers Document1.
            var nameBox = new TextBox { Name = "txtName", Width = 400, Text = Path.GetFileName(documentPathAndName) };
            this.Result = ShowDialog("תיוק מסמך בליגל", new Label { Text = "מספר תיק" }, actBox, new Label { Text = "שם הקובץ" }, nameBox);
            string act = actBox.Text.Trim(), name = nameBox.Text.Trim();
            // Blank act or name after trimming gives null, the same as a cancel, but Result stays
            // OK.
            if (this.Result != DialogResult.OK || act == string.Empty || name == string.Empty)
            {
                return null;
            }

            // The row records the Legal root, not the local one: act 1001 and Brief.docx give
            // LegalDocsRoot\1001\Brief.docx, and Record maps that to this computer.
            string attachment = ConfigurationManager.AppSettings["LegalDocsRoot"].TrimEnd('\\') + "\\" + act + "\\" + name;
            // A new filing always starts at Version 1; rows already holding this act and name are
            // not looked at.
            return Record(LoadDb(), new ActDocument { Act = act, Name = name, Version = 1, Attachment = attachment });
        }

        public string SaveAsDocXVersion(string documentPathAndName)
        {
            List<ActDocument> rows = LoadDb();
            ActDocument document = this.PickDocument(rows);
            // The version is built from the same list that Record appends to and writes, with no
            // second load in between.
            return document == null ? null : Record(rows, NextVersion(rows, document));
        }

        public string SaveAsDocXVersionSelf(string documentPathAndName)
        {
            List<ActDocument> rows = LoadDb();
            // Matches the open document's path against each row's attachment mapped to this
            // computer, ignoring case, and takes the first match.
            ActDocument document = rows.Find(row => string.Equals(
                Events.GetFixedPathForLocalComputer(row.Attachment), documentPathAndName, StringComparison.OrdinalIgnoreCase));
            if (document == null)
            {
                // A document not in the DB gives null without touching Result.
                return null;
            }

            // Saving from Brief.docx while Brief_v2.docx is recorded still gives version 3,
            // because NextVersion takes the highest version of the act and name.
            ActDocument version = NextVersion(rows, document);
            this.Result = MessageBox.Show("לשמור את המסמך כגירסה " + version.Version + "?", "ליגל", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            return this.Result == DialogResult.OK ? Record(rows, version) : null;
        }

        private static List<ActDocument> LoadDb()
        {
            // A missing DB file reads as an empty list; a file that cannot be deserialized makes
            // XmlSerializer throw InvalidOperationException to the caller.
            if (!File.Exists(DbFile))
            {
                return new List<ActDocument>();
            }

            using (FileStream stream = File.OpenRead(DbFile))
            {
                return (List<ActDocument>)Serializer.Deserialize(stream);
            }
        }

        private static string Record(List<ActDocument> rows, ActDocument document)
        {
            // The caller's list itself gains the row before the write.
            rows.Add(document);
            // A failure to create the folder is only logged, so File.Create below is the step that
            // throws.
            FileIO.CreateDirecotrySafe(DbFile);
            // File.Create truncates, so every save rewrites the file whole with all rows.
            using (FileStream stream = File.Create(DbFile))
            {
                Serializer.Serialize(stream, rows);
            }

            return Events.GetFixedPathForLocalComputer(document.Attachment);
        }

        /// <summary>Version N of Brief.docx: Brief_vN.docx in its folder, N one above the highest.</summary>
        private static ActDocument NextVersion(List<ActDocument> rows, ActDocument document)
        {
            // Rows of act 1001 named Brief.docx at versions 1 and 2 give 3; the chosen row comes
            // from rows, so Max always has an element.
            int version = rows.Where(row => row.Act == document.Act && row.Name == document.Name).Max(row => row.Version) + 1;
            // Keeps the text up to and including the last backslash; an attachment without one
            // gives -1 + 1 = 0 and an empty folder.
            string folder = document.Attachment.Substring(0, document.Attachment.LastIndexOf('\\') + 1);
            // The file name comes from Name, not from the attachment, so Brief.docx at version 3
            // becomes Brief_v3.docx.
            string file = Path.GetFileNameWithoutExtension(document.Name) + "_v" + version + Path.GetExtension(document.Name);
            return new ActDocument { Act = document.Act, Name = document.Name, Version = version, Attachment = folder + file };
        }

        private ActDocument PickDocument(List<ActDocument> rows)
        {
            var search = new TextBox { Name = "txtSearch", Width = 400 };
            var list = new ListBox { Name = "lstDocuments", Width = 400, Height = 300, FormattingEnabled = true };
            // Format changes only the text shown, so SelectedItem stays the ActDocument row.
            list.Format += (sender, e) =>
            {
                var row = (ActDocument)e.ListItem;
                e.Value = "תיק " + row.Act + ": " + row.Name + ", גירסה " + row.Version;
            };
            // Refills from all rows on each change; a case-insensitive substring of act, a space
            // and name must match, so "brief" finds "1001 Brief.docx" and an empty search lists
            // everything.
            EventHandler fill = (sender, e) =>
            {
                list.Items.Clear();
                list.Items.AddRange(rows.Where(row => (row.Act + " " + row.Name).IndexOf(search.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToArray());
            };
            search.TextChanged += fill;
            // Run once by hand so the list is full before any typing.
            fill(search, EventArgs.Empty);
            this.Result = ShowDialog("בחר מסמך מליגל", new Label { Text = "חיפוש" }, search, list);
            // OK with nothing selected also gives null.
            return this.Result == DialogResult.OK ? list.SelectedItem as ActDocument : null;
        }

        private static DialogResult ShowDialog(string title, params Control[] controls)
        {
            var ok = new Button { Text = "אישור", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "ביטול", DialogResult = DialogResult.Cancel };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(controls.Concat(new[] { ok, cancel }).ToArray());
            // AcceptButton and CancelButton close the dialog on Enter and Esc; the buttons' own
            // DialogResult closes it on a click.
            var form = new Form { Text = title, RightToLeft = RightToLeft.Yes, Width = 440, Height = 500, AcceptButton = ok, CancelButton = cancel };
            form.Controls.Add(panel);
            return form.ShowDialog();
        }
    }
}
