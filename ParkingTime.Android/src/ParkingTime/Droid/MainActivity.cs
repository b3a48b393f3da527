/*
 * Starts the Android host for the Xamarin.Forms app. OnCreate hides the navigation bar,
 * initializes Essentials, ads, popups and Forms, and registers the consent handler. It then loads
 * App, starts the advertising consent flow and asks for storage permission. The consent flow runs
 * on callbacks: SetGDPR refreshes the consent status, loads a form when one is available, and
 * hands both to DisplayAdvertisingConsentFormIfNecessary, which records the status and shows the
 * form while consent is Required. The nested listener classes adapt C# delegates to the Java
 * callback interfaces, and the dismissed listener restarts SetGDPR through the static Instance.
 */
using System;
using Android.App;
using Android.OS;
using AndroidX.Core.View;
using Android.Util;
using Android.Views;
using Android.Runtime;
using ParkingTime.Droid;
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.Content;
using static Xamarin.Forms.Platform.Android.FormsAppCompatActivity;
using Xamarin.Google.UserMesssagingPlatform;
using MarcTron.Plugin;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Rg.Plugins.Popup;

namespace ParkingTime.Droid
{
    [Activity(Label = "Parking Manager", Icon = "@drawable/ptlogo", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Both stay null until SetGDPR's callbacks fill them, and the dismissed listener clears
        /// the form again; the Display methods do nothing while either is null.
        /// </summary>
        private IConsentForm googleUMPConsentForm = null;
		private IConsentInformation googleUMPConsentInformation = null;
		
        /// <summary>
        /// Set in OnCreate to the most recently created activity; the dismissed listener reaches
        /// the consent fields and SetGDPR through it, so it must be set before any consent form can
        /// be dismissed.
        /// </summary>
        public static MainActivity Instance { get; private set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{

            // From API level 30 the WindowInsetsController path is used; older levels fall back to
            // the SystemUiVisibility flags in the else branch.
            if ((int)Build.VERSION.SdkInt >= 30)
            {
                // Hide the navigation bar
                WindowInsetsControllerCompat windowInsetsController = ViewCompat.GetWindowInsetsController(Window.DecorView);
                if (windowInsetsController != null)
                {
                    // With this behavior a swipe from the edge shows the bars temporarily, and
                    // they hide again by themselves.
                    windowInsetsController.SystemBarsBehavior = WindowInsetsControllerCompat.BehaviorShowTransientBarsBySwipe;
                    windowInsetsController.Hide(WindowInsetsCompat.Type.NavigationBars());    
                }
            }
            else
            {
                // ImmersiveSticky makes the hidden bars reappear only briefly after a swipe; the
                // Layout flags lay content out as if the bars were absent, so it does not jump
                // when they show.
                var uiOptions = SystemUiFlags.LayoutStable | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.LayoutFullscreen | SystemUiFlags.HideNavigation | SystemUiFlags.Fullscreen | SystemUiFlags.ImmersiveSticky;

                // Asignar los indicadores de estado a la vista de decoración de la ventana
                Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;

            }
            
            base.OnCreate(savedInstanceState);

            TabLayoutResource = Resource.Layout.tab_icon_layout;
            ToolbarResource = Resource.Layout.toolbar;

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // Starts the Google Mobile Ads SDK before any ad is requested.
            Android.Gms.Ads.MobileAds.Initialize(this);

            CrossCurrentActivity.Current.Activity = this;

            var x = new Entry();
            x.Keyboard = Keyboard.Numeric;
            // inicializar componentes de Popup
            Popup.Init(this);
            
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            CrossMTAdmob.Current.UserPersonalizedAds = true;

            // Shared code that resolves IConsentHandler through DependencyService gets
            // ConsentHandlerAndroid.
            DependencyService.Register<IConsentHandler, ConsentHandlerAndroid>();
            // Assigned before LoadApplication and SetGDPR so App code and the consent callbacks
            // can reach this activity.
            Instance = this;
            LoadApplication(new App());
            SetGDPR();

            CrossMTAdmob.Current.UserPersonalizedAds = true;

            // Verificar permisos
            PermisosParaPDF();

        }

        /// <summary>
        /// Shows the form only if SetGDPR has already loaded one; otherwise nothing happens.
        /// </summary>
        internal void ShowGDPRDialog()
        {
            DisplayAdvertisingConsentForm();
        }

        /// <summary>
        /// Runs asynchronously: RequestConsentInfoUpdate refreshes the status, and on success, if a
        /// form is available, LoadConsentForm loads it; the load callback stores form and
        /// information and calls DisplayAdvertisingConsentFormIfNecessary. Failures in either step
        /// are only logged and leave the fields as they were, and exceptions thrown while starting
        /// the requests are caught here. It runs once from OnCreate and again after every form
        /// dismissal.
        /// </summary>
        void SetGDPR()
        {

            googleUMPConsentInformation = UserMessagingPlatform.GetConsentInformation(this);
            Console.WriteLine("DEBUG: MainActivity.OnCreate: Starting consent management flow, \nvia UserMessagingPlatform.");
            try
            {

                // Tags the request as not being for a user under the age of consent.
                ConsentRequestParameters paramsBuilder = new ConsentRequestParameters.Builder()
                    .SetTagForUnderAgeOfConsent(false)
                    .Build();

                IConsentInformation consentInformation = UserMessagingPlatform.GetConsentInformation(this);
                consentInformation.RequestConsentInfoUpdate(this, paramsBuilder, new GoogleUMPConsentUpdateSuccessListener(() => {
                    // When no form is available, nothing is loaded or shown and the flow ends
                    // here.
                    if (consentInformation.IsConsentFormAvailable)
                    {
                        UserMessagingPlatform.LoadConsentForm(this, new GoogleUMPFormLoadSuccessListener((f) =>
                        {
                            this.googleUMPConsentForm = f;
                            this.googleUMPConsentInformation = consentInformation;
                            this.DisplayAdvertisingConsentFormIfNecessary();
                        }), new GoogleUMPFormLoadFailureListener((e) => {
                            Console.WriteLine("ERROR: MainActivity.OnCreate: Consent management flow:\n failed in LoadConsentForm with error " + e.Message);
                        }));
                    }
                }), new GoogleUMPConsentUpdateFailureListener((e) => {
                    Console.WriteLine("ERROR: MainActivity.OnCreate: Consent management flow:\n failed in RequestConsentInfoUpdate with error " + e.Message);
                }));
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR: MainActivity.OnCreate: Exception thrown during consent\n management flow: " + e);
            }

        }

        /// <summary>
        /// Stores the status under preference key "_GDPR" as one of the exact strings NotRequired,
        /// Required, Obtained or UnKnown, which readers must match, then shows the form only for
        /// Required. With either field null it stores and shows nothing.
        /// </summary>
        public void DisplayAdvertisingConsentFormIfNecessary()
        {

            try
            {

                if (this.googleUMPConsentForm != null && this.googleUMPConsentInformation != null)
                {

                    switch (this.googleUMPConsentInformation.ConsentStatus)
                    {
                        case ConsentInformation.ConsentStatus.NotRequired:

                            Xamarin.Essentials.Preferences.Set("_GDPR", "NotRequired");
                            break;

                        case ConsentInformation.ConsentStatus.Required:

                            Xamarin.Essentials.Preferences.Set("_GDPR", "Required");
                            break;

                        case ConsentInformation.ConsentStatus.Obtained:

                            Xamarin.Essentials.Preferences.Set("_GDPR", "Obtained");
                            break;

                        case ConsentInformation.ConsentStatus.Unknown:

                            Xamarin.Essentials.Preferences.Set("_GDPR", "UnKnown");
                            break;
                    }

                    if (this.googleUMPConsentInformation.ConsentStatus == ConsentInformation.ConsentStatus.Required)
                    {
                        this.DisplayAdvertisingConsentForm();
                    }

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR: MainActivity.DisplayAdvertisingConsentFormIfNecessary:\n Exception thrown: " + e);
            }

        }


        /// <summary>
        /// Shows the stored form over this activity; what happens after a dismissal is handled by
        /// GoogleUMPConsentFormDismissedListener.
        /// </summary>
        public void DisplayAdvertisingConsentForm()
        {

            try
            {

                if (this.googleUMPConsentForm != null && this.googleUMPConsentInformation != null)
                {

                    this.googleUMPConsentForm.Show(this, new GoogleUMPConsentFormDismissedListener((f) => {

                        if (this.googleUMPConsentInformation.ConsentStatus == ConsentInformation.ConsentStatus.Required)
                        {
                            this.DisplayAdvertisingConsentForm();
                        }

                    }));

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR: MainActivity.DisplayAdvertisingConsentForm:\n Exception thrown: " + e);
            }

        }
        
        // Metodo para verificar y otorgar permisos
        public void PermisosParaPDF()
        {
            // Asks only while WriteExternalStorage is not yet granted; uses request code 0, and
            // the answer arrives in OnRequestPermissionsResult.
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                RequestPermissions(new string[] { Android.Manifest.Permission.WriteExternalStorage }, 0);
            }
        }
        
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {

            // Forwarding lets Xamarin.Essentials complete its own permission requests; base
            // handling follows.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

        }


      
        // bloquear la fuente del sistema SOLUCION
        public override Android.Content.Res.Resources Resources
        {
            // Runs on every Resources access: SetToDefaults gives a configuration with font scale
            // 1 and UpdateConfiguration applies it, so text sizes ignore the user's system font
            // size setting.
            get
            {
                var res = base.Resources;
                var config = new Android.Content.Res.Configuration();
                config.SetToDefaults();
                res.UpdateConfiguration(config, res.DisplayMetrics);
                return res;
            }
        }

        /// <summary>
        /// These listener classes derive from Java.Lang.Object so they can be passed to the Java
        /// consent API, and each forwards its callback to the delegate given in its constructor.
        /// </summary>
        public class GoogleUMPConsentFormDismissedListener : Java.Lang.Object, IConsentFormOnConsentFormDismissedListener
        {
            private Action<FormError> a;

            public GoogleUMPConsentFormDismissedListener(Action<FormError> failureAction)
            {
                this.a = failureAction;
            }

            /// <summary>
            /// Drops the shown form, which cannot be shown again, runs the caller's action, then
            /// restarts the consent flow. If the status is still Required, a fresh form loads and
            /// shows, so the form keeps coming back, once at a time, until consent is no longer
            /// Required.
            /// </summary>
            public void OnConsentFormDismissed(FormError f)
            {
                MainActivity.Instance.googleUMPConsentForm = null;
                this.a?.Invoke(f);
                // Uses the static Instance rather than the activity that created this listener.
                MainActivity.Instance.SetGDPR();
            }
        }

        /// <summary>
        /// Unlike the dismissed listener, this and the other listeners invoke their delegate
        /// without a null check, so a null delegate throws when the callback fires.
        /// </summary>
        public class GoogleUMPConsentUpdateFailureListener : Java.Lang.Object, IConsentInformationOnConsentInfoUpdateFailureListener
        {

            private Action<FormError> a;

            public GoogleUMPConsentUpdateFailureListener(Action<FormError> failureAction)
            {
                this.a = failureAction;
            }

            public void OnConsentInfoUpdateFailure(FormError f)
            {
                a.Invoke(f);
            }
        }

        public class GoogleUMPConsentUpdateSuccessListener : Java.Lang.Object, IConsentInformationOnConsentInfoUpdateSuccessListener
        {

            private Action a;

            public GoogleUMPConsentUpdateSuccessListener(Action successAction)
            {
                this.a = successAction;
            }

            public void OnConsentInfoUpdateSuccess()
            {
                a.Invoke();
            }
        }

        public class GoogleUMPFormLoadFailureListener : Java.Lang.Object, UserMessagingPlatform.IOnConsentFormLoadFailureListener
        {

            private Action<FormError> a;

            public GoogleUMPFormLoadFailureListener(Action<FormError> failureAction)
            {
                this.a = failureAction;
            }

            public void OnConsentFormLoadFailure(FormError e)
            {
                a.Invoke(e);
            }
        }

        /// <summary>
        /// Receives the loaded form and passes it to the delegate, which stores it on the activity.
        /// </summary>
        public class GoogleUMPFormLoadSuccessListener : Java.Lang.Object, UserMessagingPlatform.IOnConsentFormLoadSuccessListener
        {

            private Action<IConsentForm> a;

            public GoogleUMPFormLoadSuccessListener(Action<IConsentForm> successAction)
            {
                this.a = successAction;
            }

            public void OnConsentFormLoadSuccess(IConsentForm f)
            {
                a.Invoke(f);
            }
        }

    }
}
