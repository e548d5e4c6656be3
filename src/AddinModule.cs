/*
 * Outlook-only add-in module that registers itself with COM through the Add-in Express helpers and
 * opens a new frmRemind window each time its ribbon button is clicked.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Bravalio.OL
{
    [ProgId("moreRemind.AddinModule")]
    [Guid("BF78EDBD-973F-4C04-8CB6-CE738B7FDBDD")]
    public partial class AddinModule : ADXAddinModule
    {
        public AddinModule()
        {
            Application.EnableVisualStyles();
            InitializeComponent();
        }

        /// <summary>
        /// Creates the component container on first request if InitializeComponent has not already
        /// set one, so the caller never gets null.
        /// </summary>
        public override IContainer GetContainer()
        {
            if (components == null)
                components = new Container();
            return components;
        }

        /// <summary>
        /// Runs when the assembly is registered for COM; it and AddinUnregister below pass the type
        /// straight to the Add-in Express register helpers.
        /// </summary>
        [ComRegisterFunction]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        [ComUnregisterFunction]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        /// <summary>
        /// Null when the running module instance is not an AddinModule.
        /// </summary>
        public static new AddinModule CurrentInstance
        {
            get
            {
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }

        /// <summary>
        /// Null when the host application is not Outlook.
        /// </summary>
        public Outlook._Application OutlookApp
        {
            get
            {
                return this.HostApplication as Outlook._Application;
            }
        }

        private void adxRibbonButtonmoreRemind1_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Each click opens a separate modeless window, and an exception thrown by Show is
            // caught and dropped.
            frmRemind remindForm = new frmRemind();
            try
            {
                remindForm.Show();
            }
            catch
            {
            }
        }
    }
}
