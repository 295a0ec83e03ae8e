namespace LegalWord
{
    using global::Microsoft.Office.Tools.Word;

    public sealed partial class ThisAddIn : global::Microsoft.Office.Tools.AddInBase
    {
        internal global::Microsoft.Office.Interop.Word.Application Application;

        public ThisAddIn(ApplicationFactory factory)
            : base(factory)
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            this.Application = this.GetHostItem<global::Microsoft.Office.Interop.Word.Application>();
            this.InternalStartup();
        }
    }

    internal sealed partial class Globals
    {
        private static ThisRibbonCollection ribbons;

        internal static ApplicationFactory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                return ribbons ?? (ribbons = new ThisRibbonCollection(Factory.GetRibbonFactory()));
            }
        }
    }
}
