/*
 * Save contract whose operation returns a Task the caller can await.
 */
using System.IO;
using System.Threading.Tasks;

namespace ParkingTime
{
    public interface ISaveWindowsPhone
    {
        Task Save(string filename, string contentType, MemoryStream stream);
    }
}
