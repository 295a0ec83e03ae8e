// Stand-in for Word as the host of a VSTO add-in: Word.exe <add-in dll> runs the add-in in its own
// AppDomain with its .dll.config, and shows its ribbons as a tool strip over the active document.
namespace Microsoft.Office.Tools
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using global::Microsoft.Office.Tools.Ribbon;
    using global::Microsoft.Office.Tools.Word;
    using Interop = global::Microsoft.Office.Interop.Word;

    public static class Host
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string addInPath = Path.GetFullPath(args[0]);
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(addInPath), ConfigurationFile = addInPath + ".config" };
                AppDomain.CreateDomain("AddIn", null, setup).ExecuteAssembly(Assembly.GetEntryAssembly().Location, new[] { addInPath });
                return;
            }

            Application.Run(Load(addInPath));
        }

        /// <summary>Starts the add-in in this AppDomain and returns Word's window.</summary>
        public static Form Load(string addInPath)
        {
            Type[] types = Assembly.LoadFrom(addInPath).GetTypes();
            var application = new Interop.Application();
            var factory = new ApplicationFactory(application);
            foreach (Type type in types.Where(t => t.IsSubclassOf(typeof(AddInBase))))
            {
                ((AddInBase)Activator.CreateInstance(type, factory)).Start();
            }

            var text = new TextBox { Name = "Document", Multiline = true, Dock = DockStyle.Fill };
            var strip = new ToolStrip();
            var form = new Form { Size = new Size(900, 600), Controls = { text, strip } };
            Action show = () =>
            {
                form.Text = application.ActiveDocument.FullName;
                text.Text = application.ActiveDocument.Text;
            };
            text.TextChanged += (sender, e) => application.ActiveDocument.Text = text.Text;
            foreach (Type type in types.Where(t => t.IsSubclassOf(typeof(RibbonBase))))
            {
                var ribbon = (RibbonBase)Activator.CreateInstance(type);
                ribbon.PerformLoad();
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    strip.Items.Add(new ToolStripLabel(tab.Label));
                    strip.Items.AddRange(tab.Groups.SelectMany(g => g.Items).Select(c => Item(c, show)).ToArray());
                }
            }

            show();
            return form;
        }

        private static ToolStripItem Item(RibbonControl control, Action show)
        {
            ToolStripItem item;
            if (control is RibbonSeparator)
            {
                item = new ToolStripSeparator();
            }
            else if (control is RibbonMenu menu)
            {
                var dropDown = new ToolStripDropDownButton(menu.Label, menu.Image);
                dropDown.DropDownItems.AddRange(menu.Items.Select(c => Item(c, show)).ToArray());
                item = dropDown;
            }
            else
            {
                // Only separators and menus get items of their own; every other control becomes a
                // menu item whose click is handled as a RibbonButton's, unlike Office, which draws
                // each control type in its own way.
                item = new ToolStripMenuItem(control.Label, control.Image, (sender, e) =>
                {
                    ((RibbonButton)control).PerformClick();
                    // The window reloads the active document's name and text only after a click,
                    // whereas Word shows a changed document at once.
                    show();
                });
            }

            item.Name = control.Name;
            return item;
        }
    }
}
