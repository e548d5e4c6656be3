// Stand-in for COM's release of objects, compiled into the add-in's project only (src/Bravalio.OL.csproj):
// the Outlook objects of the stand-in are plain .NET objects, for which the framework's
// Marshal.ReleaseComObject throws. Here there is nothing to release.
namespace System.Runtime.InteropServices
{
    internal static class Marshal
    {
        internal static int ReleaseComObject(object o)
        {
            return 0;
        }
    }
}
