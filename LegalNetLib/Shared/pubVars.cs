namespace LegalNetLib.Shared
{
    using global::Microsoft.Office.Interop.Word;

    public static class pubVars
    {
        /// <summary>The Word application, set when the add-in starts.</summary>
        public static Application WordApp { get; set; }
    }
}
