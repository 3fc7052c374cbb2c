// Stand-in for the Add-in Express ribbon components (ADXRibbonTab, ADXRibbonGroup, ADXRibbonButton)
// and IRibbonControl, not the vendor's code. A host (test or example) presses a button with
// ADXRibbonButton.PerformClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXRibbons : long
    {
        MailCompose = 1L << 1,
        Explorer = 1L << 24
    }

    public enum ADXRibbonXControlSize
    {
        Regular,
        Large
    }

    /// <summary>The control the host passes to ribbon callbacks; Context is the window it sits in.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }

    /// <summary>Host-side ribbon control handed to callbacks.</summary>
    public class RibbonControl : IRibbonControl
    {
        public string Id { get; set; }
        public object Context { get; set; }
        public string Tag { get; set; }
    }

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    public abstract class ADXRibbonComponent : Component
    {
        protected ADXRibbonComponent(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public string Caption { get; set; }
        public string Id { get; set; }
        public string IdMso { get; set; }
        public string Context { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public abstract class ADXRibbonContainer : ADXRibbonComponent
    {
        protected ADXRibbonContainer(IContainer container) : base(container)
        {
        }

        public List<ADXRibbonComponent> Controls { get; } = new List<ADXRibbonComponent>();
    }

    public class ADXRibbonTab : ADXRibbonContainer
    {
        public ADXRibbonTab(IContainer container) : base(container)
        {
        }
    }

    public class ADXRibbonGroup : ADXRibbonContainer
    {
        public ADXRibbonGroup(IContainer container) : base(container)
        {
        }
    }

    public class ADXRibbonButton : ADXRibbonComponent
    {
        public ADXRibbonButton(IContainer container) : base(container)
        {
        }

        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public ADXRibbonXControlSize Size { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>Host side: the user pressed the button in the window given by control.Context.</summary>
        public void PerformClick(IRibbonControl control)
        {
            OnClick?.Invoke(this, control, false);
        }
    }
}
