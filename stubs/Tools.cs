// Stand-in for the VSTO add-in runtime, driven by Host.cs.
namespace Microsoft.Office.Tools.Word
{
    using global::Microsoft.Office.Tools.Ribbon;

    public class ApplicationFactory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        internal ApplicationFactory(global::Microsoft.Office.Interop.Word.Application application)
        {
            this.Application = application;
        }

        internal global::Microsoft.Office.Interop.Word.Application Application { get; }

        public RibbonFactory GetRibbonFactory() => this.ribbonFactory;
    }
}

namespace Microsoft.Office.Tools
{
    using System;
    using global::Microsoft.Office.Tools.Word;

    public abstract class AddInBase
    {
        private readonly ApplicationFactory factory;

        protected AddInBase(ApplicationFactory factory)
        {
            this.factory = factory;
        }

        public event EventHandler Startup;

        protected T GetHostItem<T>() => (T)(object)this.factory.Application;

        protected abstract void Initialize();

        internal void Start()
        {
            this.Initialize();
            // Startup follows Initialize at once; the stub has no Shutdown event, which VSTO
            // raises when the add-in unloads.
            this.Startup?.Invoke(this, EventArgs.Empty);
        }
    }
}
