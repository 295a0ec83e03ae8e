/*
 * On Startup, which InternalStartup wires up during Initialize, the host's Word Application is
 * stored in pubVars.WordApp for the shared library.
 */
namespace LegalWord
{
    using System;
    using global::LegalNetLib.Shared;

    public partial class ThisAddIn
    {
        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            pubVars.WordApp = this.Application;
        }

        private void InternalStartup()
        {
            this.Startup += new EventHandler(this.ThisAddIn_Startup);
        }
    }
}
