// Stand-in for Outlook's mailbox storage: reads the accounts, stores, folders, appointments and tasks
// of an Outlook session from an XML file (format in README.md). Element and attribute names are
// those of the object model's types and properties.
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Microsoft.Office.Interop.Outlook
{
    static class Mailbox
    {
        static int lastEntryID;

        internal static NameSpace Load(string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            NameSpace session = new NameSpace();
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Account"))
                session.Accounts.Add(Fill(new Account(), element));
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Store"))
            {
                Folder root = new Folder { EntryID = NewEntryID(), Name = element.GetAttribute("DisplayName") };
                root.FolderPath = @"\\" + root.Name;
                LoadFolder(root, element);
                session.Stores.Add(new Store(root));
            }
            return session;
        }

        static void LoadFolder(Folder folder, XmlElement element)
        {
            foreach (XmlElement child in element.SelectNodes("*"))
            {
                switch (child.Name)
                {
                    case "Folder":
                        Folder subFolder = Fill(new Folder { Parent = folder }, child);
                        subFolder.FolderPath = folder.FolderPath + @"\" + subFolder.Name;
                        folder.Folders.Add(subFolder);
                        LoadFolder(subFolder, child);
                        break;
                    case "AppointmentItem":
                        AppointmentItem appointment = Fill(new AppointmentItem(), child);
                        XmlElement pattern = child["RecurrencePattern"];
                        if (pattern != null)
                            appointment.Pattern = Fill(new RecurrencePattern(appointment), pattern);
                        folder.Items.List.Add(appointment);
                        break;
                    case "TaskItem":
                        folder.Items.List.Add(Fill(new TaskItem(), child));
                        break;
                }
            }
        }

        /// <summary>Sets each property named by an attribute, and gives the object a new EntryID.</summary>
        static T Fill<T>(T target, XmlElement element)
        {
            foreach (XmlAttribute attribute in element.Attributes)
            {
                PropertyInfo property = typeof(T).GetProperty(attribute.Name);
                Type type = property.PropertyType;
                property.SetValue(target, type.IsEnum ? Enum.Parse(type, attribute.Value) : Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture), null);
            }
            PropertyInfo entryID = typeof(T).GetProperty("EntryID");
            if (entryID != null)
                entryID.SetValue(target, NewEntryID(), null);
            return target;
        }

        static string NewEntryID()
        {
            // EntryIDs here are a counter written as eight hex digits and begin again with each
            // load, while Outlook's are much longer hex strings.
            return (++lastEntryID).ToString("X8");
        }
    }
}
