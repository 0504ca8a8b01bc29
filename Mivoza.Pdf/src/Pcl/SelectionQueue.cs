/*
 * Holds static arrays of characters and strings that every user of the class shares, with no
 * per-instance copies. None has an initializer, so each field stays null until it is assigned.
 */
using System.Xml.Serialization;

namespace Mivoza.Pdf.Pcl
{
    internal partial class SelectionQueue
    {
        internal static char[][] activeValues;

        internal static char[] lastUri;

        internal static char[] activeGenerator;

        internal static string[] nameCollection;

        internal static char[] activePath;

        internal static string[] optionsDisposed;

        internal static char[] nextMessage;

        internal static char[] rootOutput;

        /// <summary>
        /// In jagged arrays, each inner char array is allocated separately and is null until set.
        /// </summary>
        internal static char[][] parentUri;

        internal static char[][] currentOutput;

        internal static char[][] valuesCollection;

        internal static char[][] variableCache;

        internal static char[][] currentUrl;

        internal static char[][] outputPosition;

        internal static char[][] filterPosition;

        internal static char[][] messageHeader;

        internal static char[][] parentGenerator;

        internal static char[][] activeLine;
    }
}
