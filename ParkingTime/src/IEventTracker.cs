/*
 * Contract for sending events by string id, with no parameters, one named parameter, or a
 * dictionary of them.
 */
using System.Collections.Generic;

namespace ParkingTime
{
    public interface IEventTracker
    {
        void SendEvent(string eventId);

        void SendEvent(string eventId, string paramName, string value);

        void SendEvent(string eventId, IDictionary<string, string> parameters);
    }
}
