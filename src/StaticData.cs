using System;
using System.IO;

namespace Bravalio.OL
{
    /// <summary>
    /// Values shared by the whole add-in: the program's folder and the range of days in use.
    /// </summary>
    static class StaticData
    {
        static string _AppDataProgram = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "moreRemind");
        /// <summary>
        /// Folder of the program under the user's application data, created when missing
        /// </summary>
        internal static string AppDataProgram
        {
            get
            {
                Directory.CreateDirectory(_AppDataProgram);
                return _AppDataProgram;
            }
            set { _AppDataProgram = value; }
        }
        /// <summary>
        /// Days before and after today whose items are shown; 7 each until the saved options are read
        /// </summary>
        internal static long DaysBackwards = 7;
        internal static long DaysForward = 7;
    }
}
