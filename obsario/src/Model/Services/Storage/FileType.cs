/*
 * Unknown is 0, so a default or unset FileType reads as Unknown.
 */
namespace obsario.Model.Services.Storage;

public enum FileType
{
    Unknown,
    Receipt
}
