/*
 * Contract for saving a memory stream under a file name and content type.
 */
using System.IO;

namespace ParkingTime
{
    public interface ISave
    {
        void Save(string filename, string contentType, MemoryStream stream);
    }
}
