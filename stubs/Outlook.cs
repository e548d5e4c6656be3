// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): the types and members that
// the add-in in src/ uses, working on the stores, folders and items that Mailbox.cs reads from a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olTaskItem = 3 }
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }
    public enum OlRecurrenceType { olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6 }
    [Flags]
    public enum OlDaysOfWeek { olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64 }

    public interface _Application
    {
        NameSpace Session { get; }
    }

    /// <summary>An Outlook session on one mailbox file.</summary>
    public class Application : _Application
    {
        public Application(string mailboxFile) { Session = Mailbox.Load(mailboxFile); }
        public NameSpace Session { get; private set; }
    }

    public class NameSpace
    {
        public Stores Stores { get; } = new Stores();
        public Accounts Accounts { get; } = new Accounts();
    }

    public class Stores : List<Store> { }
    public class Accounts : List<Account> { }
    public class Folders : List<Folder> { }

    public class Account
    {
        public string DisplayName { get; set; }
    }

    public class Store
    {
        readonly Folder root;
        internal Store(Folder root) { this.root = root; }
        public MAPIFolder GetRootFolder() { return root; }
    }

    public interface MAPIFolder
    {
        string FolderPath { get; }
        Items Items { get; }
        Table GetTable(string Filter);
    }

    public class Folder : MAPIFolder
    {
        public string EntryID { get; set; }
        public string Name { get; set; } = "";
        public string AddressBookName { get; set; } = "";
        public string Description { get; set; } = "";
        public string FolderPath { get; set; }
        public bool IsSharePointFolder { get; set; }
        public OlItemType DefaultItemType { get; set; }
        public object Parent { get; set; }
        public Folders Folders { get; } = new Folders();
        public Items Items { get; } = new Items(new List<object>());
        public Table GetTable(string Filter) { return new Table(Items.Restrict(Filter).List); }
    }

    public class Items
    {
        internal List<object> List;
        int next;
        internal Items(List<object> items) { List = items; }
        public int Count { get { return List.Count; } }
        public object this[int Index] { get { return List[Index - 1]; } }
        /// <summary>
        /// IncludeRecurrences is stored but never read, so Restrict and GetNext give a recurring
        /// appointment once, as its master. Outlook, with the Items sorted by Start, gives each
        /// occurrence instead.
        /// </summary>
        public bool IncludeRecurrences { get; set; }
        /// <summary>
        /// Filters here accept only [Property] = or &lt; a double-quoted text, number, true or
        /// false, joined by AND, and throw ArgumentException on anything else. Outlook also takes
        /// OR, NOT, the other comparisons and single-quoted values.
        /// </summary>
        public Items Restrict(string Filter)
        {
            Func<object, bool> matches = Query.Parse(Filter);
            return new Items(List.Where(matches).ToList());
        }
        public void Sort(string Property, object Descending) { List = Query.Sort(List, Property, Descending); }
        public object GetNext() { return next < List.Count ? List[next++] : null; }
    }

    /// <summary>A snapshot of a folder's items, read row by row in the columns asked for.</summary>
    public class Table
    {
        List<object> items;
        int next;
        internal Table(List<object> items) { this.items = items; }
        /// <summary>
        /// A new table here has only EntryID and Subject as its columns. Outlook's default columns
        /// also hold CreationTime, LastModificationTime and MessageClass.
        /// </summary>
        public Columns Columns { get; } = new Columns { "EntryID", "Subject" };
        public bool EndOfTable { get { return next >= items.Count; } }
        public void MoveToStart() { next = 0; }
        public void Sort(string SortProperty, object Descending) { items = Query.Sort(items, SortProperty, Descending); }
        public Row GetNextRow()
        {
            object item = items[next++];
            return new Row(Columns.Select(column => Query.Value(item, column)).ToArray());
        }
    }

    public class Columns : List<string>
    {
        public void RemoveAll() { Clear(); }
    }

    public class Row
    {
        readonly object[] values;
        internal Row(object[] values) { this.values = values; }
        public object this[int Index] { get { return values[Index - 1]; } }
    }

    public class AppointmentItem
    {
        internal RecurrencePattern Pattern;
        public string EntryID { get; set; }
        public string Subject { get; set; } = "";
        public string Location { get; set; } = "";
        public string Categories { get; set; } = "";
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public int Duration { get { return (int)(End - Start).TotalMinutes; } }
        public bool AllDayEvent { get; set; }
        public bool ReminderSet { get; set; }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public bool IsRecurring { get { return Pattern != null; } }
        public RecurrencePattern GetRecurrencePattern() { return Pattern; }

        internal AppointmentItem OccurrenceAt(DateTime start)
        {
            AppointmentItem occurrence = (AppointmentItem)MemberwiseClone();
            occurrence.End = start + (End - Start);
            occurrence.Start = start;
            return occurrence;
        }
    }

    /// <summary>
    /// A series that starts with its master appointment. Daily every Interval days; weekly on the
    /// masked weekdays every Interval weeks, weeks starting on Sunday; monthly and yearly on the
    /// start's day every Interval months (12 for every year), on the last day of shorter months; nth
    /// monthly and yearly on the Instance'th (5 for the last) masked weekday of every Interval months.
    /// </summary>
    public class RecurrencePattern
    {
        readonly AppointmentItem master;
        internal RecurrencePattern(AppointmentItem master) { this.master = master; }
        public OlRecurrenceType RecurrenceType { get; set; }
        public int Interval { get; set; } = 1;
        public OlDaysOfWeek DayOfWeekMask { get; set; }
        public int Instance { get; set; } = 1;
        public DateTime PatternStartDate { get { return master.Start.Date; } }
        public DateTime PatternEndDate { get; set; } = Query.NoDate;
        public DateTime StartTime { get { return master.Start; } }

        public AppointmentItem GetOccurrence(DateTime StartDate)
        {
            // Where the series has no occurrence at that start, this stub throws
            // ArgumentException, whereas Outlook throws a COMException.
            if (!Occurs(StartDate))
                throw new ArgumentException("The series has no occurrence at " + StartDate);
            return master.OccurrenceAt(StartDate);
        }

        bool Occurs(DateTime start)
        {
            DateTime first = PatternStartDate, day = start.Date;
            if (start.TimeOfDay != StartTime.TimeOfDay || day < first || day > PatternEndDate.Date)
                return false;
            int months = (day.Year - first.Year) * 12 + day.Month - first.Month;
            bool maskedDay = (DayOfWeekMask & (OlDaysOfWeek)(1 << (int)day.DayOfWeek)) != 0;
            switch (RecurrenceType)
            {
                case OlRecurrenceType.olRecursDaily:
                    return (day - first).Days % Interval == 0;
                case OlRecurrenceType.olRecursWeekly:
                    int week = ((day - first).Days + (int)first.DayOfWeek) / 7;
                    return week % Interval == 0 && maskedDay;
                case OlRecurrenceType.olRecursMonthNth:
                case OlRecurrenceType.olRecursYearNth:
                    bool last = day.Day + 7 > DateTime.DaysInMonth(day.Year, day.Month);
                    return months % Interval == 0 && maskedDay && (Instance == 5 ? last : (day.Day + 6) / 7 == Instance);
                default:
                    return months % Interval == 0 && day.Day == Math.Min(first.Day, DateTime.DaysInMonth(day.Year, day.Month));
            }
        }
    }

    public class TaskItem
    {
        public string EntryID { get; set; }
        public string Subject { get; set; } = "";
        public string Categories { get; set; } = "";
        public DateTime StartDate { get; set; } = Query.NoDate;
        public DateTime DueDate { get; set; } = Query.NoDate;
        public int PercentComplete { get; set; }
        public bool ReminderSet { get; set; }
        public bool IsRecurring { get; set; }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
    }

    /// <summary>
    /// Reads item properties by name and evaluates the filters of Restrict and GetTable:
    /// [Property] = value and [Property] &lt; value joined by AND, where a value is true or false, a
    /// number or "quoted" text ("" for one quote); text compares without regard to case.
    /// </summary>
    static class Query
    {
        // Outlook's value for a date that is not set
        internal static readonly DateTime NoDate = new DateTime(4501, 1, 1);
        static readonly Regex Condition = new Regex(@"\G\s*\[(\w+)\]\s*(=|<)\s*(""(?:[^""]|"""")*""|[\w.-]+)\s*(?:AND\b|$)", RegexOptions.IgnoreCase);

        internal static object Value(object item, string property)
        {
            PropertyInfo info = item.GetType().GetProperty(property.Trim('[', ']'), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object value = info.GetValue(item, null);
            return value is DateTime && (DateTime)value == NoDate ? null : value;
        }

        internal static List<object> Sort(List<object> items, string property, object descending)
        {
            Func<object, object> key = item => Value(item, property);
            return (Convert.ToBoolean(descending) ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default)).ToList();
        }

        internal static Func<object, bool> Parse(string filter)
        {
            List<Func<object, bool>> tests = new List<Func<object, bool>>();
            for (int position = 0; filter != null && position < filter.Length; )
            {
                Match condition = Condition.Match(filter, position);
                if (!condition.Success)
                    throw new ArgumentException("The condition is not valid: " + filter);
                string property = condition.Groups[1].Value, op = condition.Groups[2].Value;
                object expected = Literal(condition.Groups[3].Value);
                tests.Add(item =>
                {
                    // A quoted value is text, so a date property is turned into its invariant text
                    // and compared character by character. Outlook compares the date a filter
                    // gives as a date.
                    object actual = Convert.ChangeType(Value(item, property), expected.GetType(), CultureInfo.InvariantCulture);
                    int order = expected is string ? string.Compare((string)actual, (string)expected, StringComparison.OrdinalIgnoreCase) : Comparer.Default.Compare(actual, expected);
                    return op == "=" ? order == 0 : order < 0;
                });
                position = condition.Index + condition.Length;
            }
            return item => tests.All(test => test(item));
        }

        static object Literal(string text)
        {
            bool flag;
            if (text.StartsWith("\""))
                return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            if (bool.TryParse(text, out flag))
                return flag;
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
