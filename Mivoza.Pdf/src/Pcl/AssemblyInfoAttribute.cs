/*
 * Custom attribute taking one string argument, which its constructor discards.
 */
namespace Mivoza.Pdf.Pcl
{
    internal class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str) { }
    }
}
