/*
 * Wraps a scope and forwards CloneAssistant and ReduceBookmark to messageHeader with their
 * arguments unchanged, while ProcessContext builds the wrapper.
 */
namespace Mivoza.Pdf.Pcl
{
    internal class AssistantFactory : SymbolLoader
    {
        protected internal AssistantFactory(TextFileScope activeValues, AssemblyLayout lastUri) : base(activeValues, lastUri)
        {
        }

        /// <summary>
        /// Returns the new wrapper typed as TextFileScope, so it can stand wherever a scope is
        /// expected.
        /// </summary>
        internal static TextFileScope ProcessContext(TextFileScope activeValues, AssemblyLayout lastUri)
        {
            return new AssistantFactory(activeValues, lastUri);
        }


        internal override DirectorySet CloneAssistant(DirectorySet activeValues, int lastUri)
        {
            return messageHeader.CloneAssistant(activeValues, lastUri);
        }

        internal override DirectorySet ReduceBookmark(DirectorySet activeValues, int lastUri)
        {
            return messageHeader.ReduceBookmark(activeValues, lastUri);
        }

    }

}
