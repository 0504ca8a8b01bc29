/*
 * Keeps the state of a partial class: the constructor stores six arguments in fields and derives
 * one more from them, while the other fields here have no initializers and so start at zero or
 * null.
 */
using System.Collections.Generic;
using Mivoza.Pdf;

namespace Mivoza.Pdf.Pcl
{
    internal partial class ServerSettings
    {
        int filterPosition;
        int messageHeader;
        int parentGenerator;
        List<byte[]> activeLine;

        /// <summary>
        /// Initializes a new instance of the  class. 
        /// </summary>
        internal ServerSettings(ComponentList activeValues, int lastUri, int activeGenerator, int nameCollection, List<byte[]> activePath, int optionsDisposed)
        {
            lineLength = activeValues;
            filterPosition = lastUri;
            messageHeader = activeGenerator;
            parentGenerator = nameCollection;
            // The caller's list is kept by reference and not copied, so later changes the caller
            // makes to it show up through this field.
            activeLine = activePath;
            pathAvailable = optionsDisposed;
            // Divides lastUri by eight and rounds up, so any remainder counts as a whole extra
            // unit. For example, 13 gives 20 / 8 = 2, and 16 gives 23 / 8 = 2.
            reasonInitialized = (lastUri + 7) / 8;
        }

        int pathAvailable;
        int reasonInitialized;

        byte[] urlHeader;
        NodeManager urlList;

        int previousKeywords;
        int rootSession;
        int filterInitialized;

        int[] sessionDisposed;
        int previousMessage;
        int outputDisposed;

        int namesID;
        int childReason;
        int urlCount;
        int sessionCollection;

        int managerToken;
        byte[] firstContainer;
        int lockPosition;

        ComponentList lineLength;
        int variableCount;
        int childName;
        byte[] colorInitialized;
    }
}
