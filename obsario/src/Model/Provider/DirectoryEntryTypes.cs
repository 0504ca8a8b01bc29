/*
 * Two-value enum for directory entries: File is 0 and Directory is 1.
 */
using obsario.Model.Models;

namespace obsario.Model.Provider
{
    public enum DirectoryEntryTypes
    {
        File,

        Directory
    }
}
