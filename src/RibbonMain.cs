/*
 * Opens documents from the legal document system into Word and files the active Word document into
 * it, either as a new document or as a new version. Each click handler wraps one worker method in
 * a try/catch that shows the exception message in a warning box and logs it through Helper.ErrLog.
 * Each worker creates a fresh DocWorkFlow, lets it run its dialog, stops quietly unless its Result
 * is OK, and then uses the path it returns. The three save workers share one sequence: prepare the
 * folder, pick a format from the extension with FindSaveFormat, save the active document through
 * pubVars.WordApp, then confirm that the folder and file exist.
 */
namespace LegalWord
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using global::LegalNetLib.Core;
    using global::LegalNetLib.Models;
    using global::LegalNetLib.Shared;
    using global::LegalNetLib.WorkFlow;
    using global::Microsoft.Office.Interop.Word;
    using global::Microsoft.Office.Tools.Ribbon;

    public partial class RibbonMain
    {
        private void RibbonMain_Load(object sender, RibbonUIEventArgs e)
        {

        }

        /// <summary>
        /// Any exception from LegalDocOpen, including the one it throws for a missing attachment
        /// path, is shown after a fixed warning text and then logged; the handler never rethrows.
        /// </summary>
        private void BtnOpen_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                this.LegalDocOpen();
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "שים לב! לא ניתן לפתוח את המסמך שבחרת מליגל\n\n" + exception.Message,
                    "דוגמה-סופט",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                Helper.ErrLog(exception);
            }
        }

        /// <summary>
        /// Reports and logs failures from LegalDocSaveAs the same way, so a failed check after the
        /// save reaches the user as a message box.
        /// </summary>
        private void BtnSaveAs_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                this.LegalDocSaveAs();
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "שים לב! ארעה שגיאה בעת נסיון לשמירת המסמך בליגל\n\n" + exception.Message,
                    "דוגמה-סופט",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                Helper.ErrLog(exception);
            }
        }

        /// <summary>
        /// The flow shows the selection dialog and returns the chosen record; a cancelled dialog
        /// returns before the record is checked, so a null document counts as an error only after
        /// OK.
        /// </summary>
        private void LegalDocOpen()
        {
            var flow = new DocWorkFlow();
            ActDocument document = flow.OpenDiaolgDocXInWordApp();
            if (flow.Result != DialogResult.OK)
            {
                return;
            }

            // A confirmed choice with no record or an empty Attachment throws here, so the handler
            // reports it instead of Word being asked to open an empty path.
            if (document == null || string.IsNullOrEmpty(document.Attachment))
            {
                throw new NullReferenceException("לא ניתן לפתוח את המסמך מליגל\n\nהנתיב למסמך בליגל חסר או לא קיים");
            }

            // The system stores the attachment path in its own form; Word opens the path as this
            // computer reaches it.
            string localDocumentPathAndName = Events.GetFixedPathForLocalComputer(document.Attachment);
            // If the fixed path cannot be reached, Word's Open throws and the click handler shows
            // that message.
            pubVars.WordApp.Documents.Open(localDocumentPathAndName);
        }

        /// <summary>
        /// Passes the active document's full name to the flow, which returns the target path inside
        /// the system; SaveAs then writes the active document there, so afterward the open window
        /// refers to the filed copy.
        /// </summary>
        private void LegalDocSaveAs()
        {
            string documentPathAndName = pubVars.WordApp.ActiveDocument.FullName;
            var flow = new DocWorkFlow();
            string legalDocPathAndName = flow.SaveAsDocXInLegalDB(documentPathAndName);
            if (flow.Result != DialogResult.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(legalDocPathAndName))
            {
                throw new NullReferenceException("המסמך לא נשמר בליגל\nארעה תקלה לא צפוייה בעת קבלת שם מסמך ממנוע ליגל");
            }

            // The format is fixed before saving, so a target named "C:\x\a.DOC" is written as
            // wdFormatDocument and one ending in ".docx" as wdFormatXMLDocument.
            WdSaveFormat format = this.FindSaveFormat(legalDocPathAndName);

            // Receives the full file path rather than the folder.
            FileIO.CreateDirecotrySafe(legalDocPathAndName);
            pubVars.WordApp.ActiveDocument.SaveAs(legalDocPathAndName, format);

            // These checks confirm the result on disk after SaveAs: a missing folder is reported
            // as a write-permission problem and a missing file as a failed save, and both carry
            // the target path.
            if (!Directory.Exists(Path.GetDirectoryName(legalDocPathAndName)))
            {
                throw new FileNotFoundException(legalDocPathAndName + "\nהקובץ לא נשמר בליגל. לא ניתן לייצר תיקייה לשמירת הקובץ. בדוק הרשאות כתיבה לתיקייה עבור משתמש נוכחי", legalDocPathAndName);
            }

            if (!File.Exists(legalDocPathAndName))
            {
                throw new FileNotFoundException(legalDocPathAndName + "\nהקובץ לא נשמר בליגל. ארעה שגיאה בעת נסיון לשמור את הקובץ", legalDocPathAndName);
            }
        }

        /// <summary>
        /// Follows the same steps as LegalDocSaveAs, but the path comes from SaveAsDocXVersion, and
        /// the folder is prepared before the format is picked; the two steps can swap because
        /// FindSaveFormat only reads the name.
        /// </summary>
        private void LegalDocSaveAsVersionFindDoc()
        {
            string documentPathAndName = pubVars.WordApp.ActiveDocument.FullName;
            var flow = new DocWorkFlow();
            string legalDocPathAndName = flow.SaveAsDocXVersion(documentPathAndName);
            if (flow.Result != DialogResult.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(legalDocPathAndName))
            {
                throw new NullReferenceException("המסמך לא נשמר בליגל\nארעה תקלה לא צפוייה בעת קבלת שם מסמך ממנוע ליגל");
            }

            FileIO.CreateDirecotrySafe(legalDocPathAndName);
            WdSaveFormat format = this.FindSaveFormat(legalDocPathAndName);
            pubVars.WordApp.ActiveDocument.SaveAs(legalDocPathAndName, format);

            if (!Directory.Exists(Path.GetDirectoryName(legalDocPathAndName)))
            {
                throw new FileNotFoundException(legalDocPathAndName + "\nהקובץ לא נשמר בליגל. לא ניתן לייצר תיקייה לשמירת הקובץ. בדוק הרשאות כתיבה לתיקייה עבור משתמש נוכחי", legalDocPathAndName);
            }

            if (!File.Exists(legalDocPathAndName))
            {
                throw new FileNotFoundException(legalDocPathAndName + "\nהקובץ לא נשמר בליגל. ארעה שגיאה בעת נסיון לשמור את הקובץ", legalDocPathAndName);
            }
        }

        /// <summary>
        /// Differs from the find-document variant only in calling SaveAsDocXVersionSelf, so a
        /// change to the shared save-and-verify steps must be repeated in all three save workers.
        /// </summary>
        private void LegalDocSaveAsVersionThisDoc()
        {
            string documentPathAndName = pubVars.WordApp.ActiveDocument.FullName;
            var flow = new DocWorkFlow();
            string legalDocPathAndName = flow.SaveAsDocXVersionSelf(documentPathAndName);
            if (flow.Result != DialogResult.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(legalDocPathAndName))
            {
                throw new NullReferenceException("המסמך לא נשמר בליגל\nארעה תקלה לא צפוייה בעת קבלת שם מסמך ממנוע ליגל");
            }

            FileIO.CreateDirecotrySafe(legalDocPathAndName);
            WdSaveFormat format = this.FindSaveFormat(legalDocPathAndName);
            pubVars.WordApp.ActiveDocument.SaveAs(legalDocPathAndName, format);

            if (!Directory.Exists(Path.GetDirectoryName(legalDocPathAndName)))
            {
                throw new FileNotFoundException(legalDocPathAndName + "\nהקובץ לא נשמר בליגל. לא ניתן לייצר תיקייה לשמירת הקובץ. בדוק הרשאות כתיבה לתיקייה עבור משתמש נוכחי", legalDocPathAndName);
            }

            if (!File.Exists(legalDocPathAndName))
            {
                throw new FileNotFoundException(legalDocPathAndName + "\nהקובץ לא נשמר בליגל. ארעה שגיאה בעת נסיון לשמור את הקובץ", legalDocPathAndName);
            }
        }

        /// <summary>
        /// Shows the same save-failure warning as BtnSaveAs_Click, then logs the exception.
        /// </summary>
        private void btnSaveAsVersionOnThisDoc_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                this.LegalDocSaveAsVersionThisDoc();
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "שים לב! ארעה שגיאה בעת נסיון לשמירת המסמך בליגל\n\n" + exception.Message,
                    "דוגמה-סופט",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                Helper.ErrLog(exception);
            }
        }

        /// <summary>
        /// Wraps LegalDocSaveAsVersionFindDoc with the same warning box and log call.
        /// </summary>
        private void btnSaveAsVersionFindDoc_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                this.LegalDocSaveAsVersionFindDoc();
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "שים לב! ארעה שגיאה בעת נסיון לשמירת המסמך בליגל\n\n" + exception.Message,
                    "דוגמה-סופט",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                Helper.ErrLog(exception);
            }
        }

        /// <summary>
        /// Only the extension decides the result: ".doc" in any letter case yields
        /// wdFormatDocument, and every other name, including ".rtf" or one with no extension,
        /// yields wdFormatXMLDocument.
        /// </summary>
        private WdSaveFormat FindSaveFormat(string fileName)
        {
            WdSaveFormat saveFormat;
            try
            {
                saveFormat = WdSaveFormat.wdFormatXMLDocument;
            }
            catch (Exception)
            {
                saveFormat = WdSaveFormat.wdFormatDocumentDefault;
            }

            // Path.GetExtension returns only the last dot segment, so "a.doc.bak" gives ".bak" and
            // keeps the XML format, while ToLower makes "A.DOC" match like "a.doc".
            if (Path.GetExtension(fileName).ToLower() == ".doc")
            {
                saveFormat = WdSaveFormat.wdFormatDocument;
            }

            return saveFormat;
        }
    }
}
