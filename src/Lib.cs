using System;
using System.IO;

namespace Bravalio.OL
{
    /// <summary>
    /// Helpers shared by all parts of the add-in.
    /// </summary>
    class Lib
    {
        /// <summary>
        /// Appends one line to the protocol file in StaticData.AppDataProgram: time, namespace, class,
        /// method and text, marked as an error when pError is set.
        /// </summary>
        internal void Protocol(string pNamespace, string pClass, string pMethod, string pText, bool pError)
        {
            File.AppendAllText(Path.Combine(StaticData.AppDataProgram, "Protocol.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + pNamespace + "\t" + pClass + "\t" + pMethod + "\t" + pText + (pError ? "\tFEHLER" : "") + Environment.NewLine);
        }
    }
}
