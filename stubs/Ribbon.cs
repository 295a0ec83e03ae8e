// Stand-in for the VSTO ribbon types, shown by Host.cs as a tool strip.
namespace Microsoft.Office.Tools.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using global::Microsoft.Office.Core;

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public enum RibbonControlIdType
    {
        Custom,
        Office,
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonControlId
    {
        /// <summary>
        /// The stub keeps no OfficeId and the host lists every tab as its own label, whereas Office
        /// merges a tab of type Office into the built-in tab named.
        /// </summary>
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonFactory
    {
        internal List<RibbonBase> Ribbons { get; } = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() => new RibbonTab();

        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();

        public RibbonButton CreateRibbonButton() => new RibbonButton();

        public RibbonSeparator CreateRibbonSeparator() => new RibbonSeparator();

        public RibbonMenu CreateRibbonMenu() => new RibbonMenu();
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        protected T GetRibbon<T>() where T : RibbonBase => this.factory.Ribbons.OfType<T>().FirstOrDefault();
    }

    /// <summary>The host lays a ribbon out once, so these have nothing to defer.</summary>
    public abstract class RibbonLayout
    {
        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonControl : RibbonLayout
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public Image Image { get; set; }

        /// <summary>
        /// Only stored: the host shows Image whenever set and sizes all items alike, while Office
        /// honours ShowImage and ControlSize.
        /// </summary>
        public bool ShowImage { get; set; }

        public RibbonControlSize ControlSize { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();

        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    public class RibbonMenu : RibbonGroup
    {
        public RibbonControlSize ItemSize { get; set; }
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        internal void PerformClick() => this.Click?.Invoke(this, new RibbonControlEventArgs());
    }

    public abstract class RibbonBase : RibbonLayout
    {
        protected RibbonBase(RibbonFactory factory)
        {
            this.Factory = factory;
            factory.Ribbons.Add(this);
        }

        public event RibbonUIEventHandler Load;

        public RibbonFactory Factory { get; }

        public string Name { get; set; }

        public string RibbonType { get; set; }

        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        protected virtual void Dispose(bool disposing)
        {
        }

        internal void PerformLoad() => this.Load?.Invoke(this, new RibbonUIEventArgs());
    }
}
