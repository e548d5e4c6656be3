// Stand-in for Outlook as the host of add-ins. "--register <assembly>" and "--unregister <assembly>"
// call the assembly's [ComRegisterFunction] or [ComUnregisterFunction] methods with their type, as
// regasm does. Started with a mailbox file, it opens a window for that session, loads each add-in
// registered for Outlook, connects it and shows one button for each of its ribbon buttons.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    public static class Host
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 2 && (args[0] == "--register" || args[0] == "--unregister"))
            {
                Type function = args[0] == "--register" ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
                foreach (Type type in Assembly.LoadFrom(args[1]).GetTypes())
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                        if (method.IsDefined(function, false))
                            method.Invoke(null, new object[] { type });
                return 0;
            }
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: OutlookStandIn.exe <mailbox.xml> | --register <assembly> | --unregister <assembly>");
                return 2;
            }
            System.Windows.Forms.Application.Run(Open(args[0]));
            return 0;
        }

        /// <summary>The window of a session on the mailbox file, with the registered add-ins loaded.</summary>
        public static Form Open(string mailboxFile)
        {
            Outlook.Application outlook = new Outlook.Application(mailboxFile);
            Form window = new Form { Text = "Outlook - " + Path.GetFileName(mailboxFile), Width = 480, Height = 120 };
            FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Fill };
            window.Controls.Add(ribbon);
            using (RegistryKey addins = Registry.CurrentUser.CreateSubKey(ADXAddinModule.AddinsKey))
            {
                foreach (string progId in addins.GetSubKeyNames())
                {
                    // Key names are case-insensitive, and kept in lower case by Mono
                    using (RegistryKey key = addins.OpenSubKey(progId))
                    {
                        if (!Equals(key.GetValue("LoadBehavior"), 3))
                            continue;
                        Type type = Assembly.LoadFrom((string)key.GetValue("CodeBase")).GetTypes().First(t => string.Equals(ADXAddinModule.ProgId(t), progId, StringComparison.OrdinalIgnoreCase));
                        ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(type);
                        module.HostApplication = outlook;
                        ADXAddinModule.CurrentInstance = module;
                        foreach (ADXRibbonButton button in module.GetContainer().Components.OfType<ADXRibbonButton>())
                        {
                            Button click = new Button { Text = button.Caption, AutoSize = true };
                            click.Click += delegate { button.Click(); };
                            ribbon.Controls.Add(click);
                        }
                        window.FormClosed += delegate { module.UninstallControls(); };
                    }
                }
            }
            return window;
        }
    }
}
