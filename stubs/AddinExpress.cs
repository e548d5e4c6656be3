// Stand-in for Add-in Express (AddinExpress.MSO): the add-in module and ribbon controls that
// src/AddinModule uses, and the registration through which Office finds the add-in. The host
// (Host.cs) connects the module and raises the clicks of its ribbon buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public enum ADXOfficeHostApp { ohaOutlook }

    [Flags]
    public enum ADXRibbons { }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    public class ADXAddinModule : Component
    {
        // Where Office looks for the add-ins it loads, one key for each ProgId
        internal const string AddinsKey = @"Software\Microsoft\Office\Outlook\Addins";

        public static ADXAddinModule CurrentInstance { get; set; }
        public object HostApplication { get; set; }
        public string Description { get; set; }
        public string PageTitle { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public virtual IContainer GetContainer() { return null; }

        public virtual void UninstallControls() { }

        public static void ADXRegister(Type t)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinsKey + @"\" + ProgId(t)))
            {
                key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                key.SetValue("CodeBase", t.Assembly.Location);
            }
        }

        public static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(AddinsKey + @"\" + ProgId(t), false);
        }

        internal static string ProgId(Type t)
        {
            ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
            return progId != null ? progId.Value : t.FullName;
        }
    }

    /// <summary>What the tab, group and button of a ribbon have in common.</summary>
    public class ADXRibbonControl : Component, IRibbonControl
    {
        public ADXRibbonControl(IContainer container) { container.Add(this); }
        public List<ADXRibbonControl> Controls { get; } = new List<ADXRibbonControl>();
        public string Id { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string KeyTip { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton(IContainer container) : base(container) { }
        public event ADXRibbonOnAction_EventHandler OnClick;
        internal void Click()
        {
            if (OnClick != null)
                OnClick(this, this, false);
        }
    }
}
