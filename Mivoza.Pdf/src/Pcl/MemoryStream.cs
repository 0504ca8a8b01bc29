/*
 * Forwards each overridden call to messageHeader after passing one integer argument through
 * optionsDisposed.NavigateTreeNode, so the inner object receives mapped values instead of the
 * caller's raw ones. ProcessContext builds the wrapper, and every override follows the same
 * map-then-forward pattern, differing only in which argument gets mapped.
 */
using System.IO;


namespace Mivoza.Pdf.Pcl
{
    internal class MemoryStream : SymbolLoader
    {
        protected internal MemoryStream(TextFileScope activeValues, AssemblyLayout lastUri) : base(activeValues, lastUri)
        {
        }

        /// <summary>
        /// Returns the instance as TextFileScope, matching the factory signature used by
        /// AssistantFactory.ProcessContext.
        /// </summary>
        internal static TextFileScope ProcessContext(TextFileScope activeValues, AssemblyLayout lastUri)
        {
            return new MemoryStream(activeValues, lastUri);
        }


        /// <summary>
        /// Only the integer argument is mapped, and the DirectorySet is passed through unchanged.
        /// </summary>
        internal override DirectorySet CloneAssistant(DirectorySet activeValues, int lastUri)
        {
            return messageHeader.CloneAssistant(activeValues, optionsDisposed.NavigateTreeNode(lastUri));
        }

        internal override DirectorySet ReduceBookmark(DirectorySet activeValues, int lastUri)
        {
            return messageHeader.ReduceBookmark(activeValues, optionsDisposed.NavigateTreeNode(lastUri));
        }

        /// <summary>
        /// Single-integer overrides map their only argument, so the value is translated exactly
        /// once before messageHeader handles it.
        /// </summary>
        internal override int SplitAssembly(int activeValues)
        {
            return messageHeader.SplitAssembly(optionsDisposed.NavigateTreeNode(activeValues));
        }

        internal override int ConnectPath(int activeValues)
        {
            return messageHeader.ConnectPath(optionsDisposed.NavigateTreeNode(activeValues));
        }

        internal override int ConnectTextFile(int activeValues)
        {
            return messageHeader.ConnectTextFile(optionsDisposed.NavigateTreeNode(activeValues));
        }
        internal override int CopyToolbar(int activeValues)
        {
            return messageHeader.CopyToolbar(optionsDisposed.NavigateTreeNode(activeValues));
        }

        internal override int CheckPlugin(int activeValues)
        {
            return messageHeader.CheckPlugin(optionsDisposed.NavigateTreeNode(activeValues));
        }

        internal override int SelectDevice(int activeValues)
        {
            return messageHeader.SelectDevice(optionsDisposed.NavigateTreeNode(activeValues));
        }

        /// <summary>
        /// The first integer is forwarded as given and only the second is mapped, the same split
        /// RemoveConfig uses.
        /// </summary>
        internal override int CloseResource(int activeValues, int lastUri)
        {
            return messageHeader.CloseResource(activeValues,  optionsDisposed.NavigateTreeNode(lastUri));
        }

        internal override int RemoveConfig(int activeValues, int lastUri)
        {
            return messageHeader.RemoveConfig(activeValues, optionsDisposed.NavigateTreeNode(lastUri));
        }

    }

}
