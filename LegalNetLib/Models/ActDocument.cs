namespace LegalNetLib.Models
{
    /// <summary>A row of the Legal DB: a version of a document of a case (act); Attachment in the system's form.</summary>
    public class ActDocument
    {
        public string Act { get; set; }

        public string Name { get; set; }

        public int Version { get; set; }

        public string Attachment { get; set; }
    }
}
