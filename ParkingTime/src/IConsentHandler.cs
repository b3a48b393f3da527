using System.Threading.Tasks;

namespace ParkingTime
{
    /// <summary>
    ///     Interface to show Platform Specific GDPR Dialog.
    /// </summary>
    public interface IConsentHandler
    {
        /// <summary>
        /// Completes once the platform dialog has been handled.
        /// </summary>
        Task ShowGDPRDialog();
    }
}
