using System.Threading.Tasks;

namespace ParkingTime.Droid
{
    /// <summary>
    /// Shows Google's consent form again, through the activity that holds the loaded form.
    /// </summary>
    public class ConsentHandlerAndroid : IConsentHandler
    {
        public Task ShowGDPRDialog()
        {
            MainActivity.Instance.ShowGDPRDialog();
            return Task.CompletedTask;
        }
    }
}
