/*
 * Contract for composing a mail to recipients with subject, body and a named document stream.
 */
using System.IO;

namespace ParkingTime
{
    public interface IMailService
    {
        void ComposeMail(string fileName, string[] recipients, string subject, string messagebody, MemoryStream documentStream);
    }
}
