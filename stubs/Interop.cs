// Stand-in for Word's interop and Office's core types: a document is the plain text of its file.
namespace Microsoft.Office.Interop.Word
{
    using System.IO;

    public class Application
    {
        public Application()
        {
            this.Documents = new Documents(this);
            this.ActiveDocument = new Document("Document1");
        }

        public Documents Documents { get; }

        public Document ActiveDocument { get; internal set; }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public Document Open(string FileName)
        {
            var document = new Document(Path.GetFullPath(FileName)) { Text = File.ReadAllText(FileName) };
            this.application.ActiveDocument = document;
            return document;
        }
    }

    public class Document
    {
        internal Document(string fullName)
        {
            this.FullName = fullName;
        }

        /// <summary>The caption until the document is saved, then its full path.</summary>
        public string FullName { get; private set; }

        public string Text { get; set; } = string.Empty;

        /// <summary>The format of the last SaveAs.</summary>
        public WdSaveFormat SaveFormat { get; private set; }

        public void SaveAs(string FileName, WdSaveFormat FileFormat)
        {
            // Writes the plain Text whatever FileFormat asks for, whereas Word writes the file in
            // that format.
            File.WriteAllText(FileName, this.Text);
            this.FullName = Path.GetFullPath(FileName);
            this.SaveFormat = FileFormat;
        }
    }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatXMLDocument = 12,
        wdFormatDocumentDefault = 16,
    }
}

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1,
    }
}
