using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bravalio.OL.Tests
{
    /// <summary>Mailbox files for the Outlook stand-in, each in a new folder that is also the program's folder.</summary>
    static class TestMailbox
    {
        internal static string Write(string content)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            StaticData.AppDataProgram = folder;
            StaticData.DaysBackwards = 7;
            StaticData.DaysForward = 7;
            string file = Path.Combine(folder, "mailbox.xml");
            File.WriteAllText(file, "<Mailbox>" + content + "</Mailbox>");
            return file;
        }

        /// <summary>Connects the add-in to a session on the mailbox, as the host does.</summary>
        internal static Outlook.Application Connect(string content)
        {
            AddinModule module = new AddinModule();
            module.HostApplication = new Outlook.Application(Write(content));
            ADXAddinModule.CurrentInstance = module;
            return (Outlook.Application)module.HostApplication;
        }

        /// <summary>A time the given number of days from today, as the mailbox file writes it.</summary>
        internal static string Day(int days)
        {
            return DateTime.Today.AddDays(days).AddHours(9).ToString("s");
        }

        /// <summary>Runs the action on the dialog of that type once it is shown.</summary>
        internal static void OnDialog<T>(Action<T> action) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Dispose();
                action(dialog);
            };
            timer.Start();
        }
    }
}
