// Stand-in for Google's User Messaging Platform (Xamarin.Google.UserMessagingPlatform), in the
// namespace that MainActivity's using line spells: consent starts as Required with a form
// available; showing the form prints it and records consent. Answers come back through the main
// loop.
using System;
using Android.App;
using Android.Content;
using Xamarin.Forms;

namespace Xamarin.Google.UserMesssagingPlatform
{
    public class FormError
    {
        public string Message { get; }
    }

    public interface IConsentInformationOnConsentInfoUpdateSuccessListener
    {
        void OnConsentInfoUpdateSuccess();
    }

    public interface IConsentInformationOnConsentInfoUpdateFailureListener
    {
        void OnConsentInfoUpdateFailure(FormError error);
    }

    public interface IConsentFormOnConsentFormDismissedListener
    {
        void OnConsentFormDismissed(FormError error);
    }

    public class ConsentRequestParameters
    {
        public class Builder
        {
            /// <summary>
            /// The flag is ignored in this stub; the real builder passes it with the consent
            /// request.
            /// </summary>
            public Builder SetTagForUnderAgeOfConsent(bool underAge) => this;
            public ConsentRequestParameters Build() => new ConsentRequestParameters();
        }
    }

    public static class ConsentInformation
    {
        public static class ConsentStatus
        {
            public const int Unknown = 0, Required = 1, NotRequired = 2, Obtained = 3;
        }
    }

    public interface IConsentInformation
    {
        int ConsentStatus { get; }
        bool IsConsentFormAvailable { get; }
        void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters,
            IConsentInformationOnConsentInfoUpdateSuccessListener onSuccess, IConsentInformationOnConsentInfoUpdateFailureListener onFailure);
    }

    public interface IConsentForm
    {
        void Show(Activity activity, IConsentFormOnConsentFormDismissedListener onDismissed);
    }

    public static class UserMessagingPlatform
    {
        public interface IOnConsentFormLoadSuccessListener
        {
            void OnConsentFormLoadSuccess(IConsentForm form);
        }

        public interface IOnConsentFormLoadFailureListener
        {
            void OnConsentFormLoadFailure(FormError error);
        }

        /// <summary>
        /// A single object serves every context here, so a consent recorded by Show holds for the
        /// rest of the process.
        /// </summary>
        static readonly Consent consent = new Consent();

        public static IConsentInformation GetConsentInformation(Context context) => consent;

        /// <summary>
        /// This stub always succeeds, with no failure path; the real call loads the form over the
        /// network and may fail.
        /// </summary>
        public static void LoadConsentForm(Context context, IOnConsentFormLoadSuccessListener onSuccess, IOnConsentFormLoadFailureListener onFailure) =>
            MainLoop.Post(() => onSuccess.OnConsentFormLoadSuccess(consent));

        class Consent : IConsentInformation, IConsentForm
        {
            /// <summary>
            /// Required here whatever the region; the real status comes from the consent info
            /// update.
            /// </summary>
            public int ConsentStatus { get; private set; } = ConsentInformation.ConsentStatus.Required;
            public bool IsConsentFormAvailable => true;

            public void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters,
                IConsentInformationOnConsentInfoUpdateSuccessListener onSuccess, IConsentInformationOnConsentInfoUpdateFailureListener onFailure) =>
                MainLoop.Post(onSuccess.OnConsentInfoUpdateSuccess);

            /// <summary>The user agrees to personalised ads and closes the form.</summary>
            public void Show(Activity activity, IConsentFormOnConsentFormDismissedListener onDismissed)
            {
                Console.WriteLine("Consent form: personalised ads? Consent given.");
                ConsentStatus = ConsentInformation.ConsentStatus.Obtained;
                MainLoop.Post(() => onDismissed.OnConsentFormDismissed(null));
            }
        }
    }
}
