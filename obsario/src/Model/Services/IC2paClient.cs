/*
 * Asynchronously checks an in-memory file, given its original file name.
 */
using System.IO;
using System.Threading.Tasks;
using obsario.Model.Models;

namespace obsario.Model.Services;

public interface IC2paClient
{
    Task<C2paResult> Check(MemoryStream file, string originalFilename);
}
