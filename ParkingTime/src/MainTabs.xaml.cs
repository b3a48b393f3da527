/*
 * Sets up and drives the main tabbed page: the constructor fills captions, pickers and saved
 * settings, then starts in the non-subscriber state, and OnAppearing rechecks the subscription
 * whenever internet is available. Network state is tracked in HasNetworkAccess through
 * Connectivity events, and ComprobarConexion gates actions that need it unless the user
 * subscribes. The subscription methods all end in EsPro or NoEsPro, which set the shared App
 * flags, persist them with UsuarioPro and show or hide ads and purchase buttons. The time entry
 * handlers strip separators, move focus field by field and disable saving whenever an input
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ParkingTime.Models;
using ParkingTime.Resources;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using ParkingTime.Views;
using System.Globalization;
using ParkingTime.Services;
using Plugin.InAppBilling;
using MarcTron.Plugin;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views.Options;

namespace ParkingTime
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class MainTabs : ContentPage
    {
        /// <summary>
        /// Inputs and results of the last calculation; the save handler copies them into the stored
        /// entry, with totalminutos split into whole hours and remaining minutes for the monthly
        /// row.
        /// </summary>
        int int_h1, int_m1, int_h2, int_m2, int_timebreak, totalminutos, totalhora, restohora;
        string strtotalminutos, strtotalhora;
        bool HayErrores;
        bool intersicialSolicitado;
        bool diaSiguienteAlCalcular;  // el día siguiente lo marcó el último cálculo, no el usuario
        /// <summary>
        /// The calculated cost is stored both as the entry's total and as the amount added to that
        /// month's summary.
        /// </summary>
        double precioCalculado;
        string SaleDelTab, EntraEnTab;
        public bool HasNetworkAccess { get; set; }  //comprobar si hay conexión
        bool isEuropean; // comprobar si está en UE


        /// <summary>
        /// Read from the resources once, when the page is constructed.
        /// </summary>
        string MENSAJE_SUSCRIPCION = ParkingTime.Resources.AppResources._msgSuscripcionText1;
        public int añoActual, mesActual;  //filtros listado diarios y mensual
        /// <summary>
        /// Static, so its value is shared by every instance of the page.
        /// </summary>
        public static bool _MostrarMoneda;
        public int filtro_mes, filtro_año, añoAct;
        /// <summary>
        /// Resolved through DependencyService, which gives null when no platform implementation is
        /// registered.
        /// </summary>
        IEventTracker eventTracker;  //Analytics

        public MainTabs()
        {
            InitializeComponent();
            listViewProDiario.ItemTemplate = new DataTemplate(LoadDataTemplate);
            // Each time a list needs a row, the delegate builds a new cell; the monthly list uses
            // the nested template class.
            listViewProMensual.ItemTemplate = new DataTemplate(new MonthlySummaryTemplate().LoadDataTemplate);

            //Comprobar si el usuario está o no en europa para mostrar o no el botón de GDPR
            CultureInfo ci = CultureInfo.CurrentCulture;
            // The culture name ends in a region code, so "de-AT" ends with "AT" and counts as
            // European below.
            var region = ci.Name;
            var euro = new List<string>
            {
                 "AT", "BE", "BG", "CY", "CZ", "DE", "DK", "EE", "ES", "FI", "FR", "GR", "HR", "HU", "IE", "IT", "LT", "LU", "LV", "MT", "NL", "PL", "PT", "RO", "SE", "SI", "SK", "IS", "LI", "NO", "GB"
            };

            // A plain suffix test on the whole culture name decides whether the GDPR button is
            // shown in OnAppearing.
            isEuropean = euro.Any(code => region.EndsWith(code));
            // comprobar conectividad a internet
            HasNetworkAccess = HasInternetNetworkAccess(Xamarin.Essentials.Connectivity.NetworkAccess);
            // Keeps HasNetworkAccess current after construction, since the value read above is
            // only a snapshot.
            Xamarin.Essentials.Connectivity.ConnectivityChanged += OnConnectivityChanged;

            // Called before any of the App settings values are read further down.
            App.Database.VerificarSiHaySettings();

            SaleDelTab = "Ninguno";

            //Analytics
            eventTracker = DependencyService.Get<IEventTracker>();

            lbl_minutosCalcular.Text = ParkingTime.Resources.AppResources._minutos;
            lbl_diaSiguienteCalcular.Text = ParkingTime.Resources.AppResources._diaSiguiente;
            lbl_fechaCalcular.Text = ParkingTime.Resources.AppResources._fecha;
            lbl_minutes2Calcular.Text = ParkingTime.Resources.AppResources._minutosGratis;
            btn_guardarCalcular.Text = ParkingTime.Resources.AppResources._guardar;
            entry_comentarioCalcular.Placeholder = ParkingTime.Resources.AppResources._men3;
            lbl_entradaCalcular.Text = ParkingTime.Resources.AppResources._entrada;
            lbl_salidaCalcular.Text = ParkingTime.Resources.AppResources._salida;
            lbl_precioHoraCalcular.Text = App._settings_moneda + ParkingTime.Resources.AppResources._precioXhora;
            // Saving starts disabled; every edit of a time field also disables it.
            btn_guardarCalcular.IsEnabled = false;
            pick_monedaMas.SelectedItem = App._settings_moneda;

            lbl_añoMensual.Text = ParkingTime.Resources.AppResources._año;
            lbl_filtroMensual.Text = ParkingTime.Resources.AppResources._filtro;

            DateTime date = DateTime.Today;
            añoAct = date.Year;
            // Picker index n stands for year 2000 + n; aplicarFiltroMensual adds 2000 back to turn
            // the index into a year.
            pick_yearMensual.SelectedIndex = añoAct - 2000;

            lbl_añoDiario.Text = ParkingTime.Resources.AppResources._año;
            lbl_mesDiario.Text = ParkingTime.Resources.AppResources._mes;
            lbl_filtroDiario.Text = ParkingTime.Resources.AppResources._filtro;

            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._enero);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._febrero);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._marzo);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._abril);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._mayo);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._junio);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._julio);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._agosto);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._septiembre);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._octubre);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._noviembre);
            pick_mesDiario.Items.Add(ParkingTime.Resources.AppResources._diciembre);

            DateTime date2 = DateTime.Today;
            añoActual = date2.Year;
            mesActual = date2.Month;
            // The months were added in calendar order, so index 0 is January and the current month
            // sits at month minus 1.
            pick_mesDiario.SelectedIndex = mesActual - 1;
            pick_añoDiario.SelectedIndex = añoActual - 2000;

            // A stored "0" means no price set; any other value is copied into both price entries.
            if (App._settings_precio_hora != "0")
            {
                entry_precioHoraCalcular.Text = App._settings_precio_hora;
                entry_precio_horaMas.Text = App._settings_precio_hora;
            }
            else
            {
                entry_precioHoraCalcular.Text = "0";
                entry_precio_horaMas.Text = "0";
            }

            if (App._settings_minutos_gratis != "0")
            {
                timebreakCalcular.Text = App._settings_minutos_gratis;
            }
            else
            {
                timebreakCalcular.Text = "0";
            }

            if (App._settings_precio_hora != "0")
            {
                entry_precioHoraCalcular.Text = App._settings_precio_hora;
            }
            else
            {
                entry_precioHoraCalcular.Text = "0";
            }

            // The page starts as non-subscriber, with ads and purchase buttons shown, and NoEsPro
            // also writes that state to the database.
            NoEsPro();

        }

        public bool ComprobarConexion()
        {
            // Returns false only when there is no internet and no subscription; a subscriber
            // passes even offline.
            if (!HasNetworkAccess && App._TieneSuscripcion == false)
            {
                // Not awaited, so false is returned at once while the alert is still on screen.
                mostrarSinConexionAsync(); // llamada al método

                return false; // no hay acceso a internet
            }
            else
            {
                return true; // acceso a internet
            }
        }

        public async Task mostrarSinConexionAsync()
        {
            var respuesta = await DisplayAlert(ParkingTime.Resources.AppResources._mensaje, ParkingTime.Resources.AppResources._esNecesarioInternet, ParkingTime.Resources.AppResources._masInfo, ParkingTime.Resources.AppResources._entendido);
            // True means the user chose the more-info button: the page jumps to tab 4, shows the
            // subscription frame and dims and disables the settings area.
            if (respuesta == true)
            {
                tabView.SelectedIndex = 4;
                frame_suscripcion.IsVisible = true;
                stack_configuracion.IsEnabled = false;
                stack_configuracion.Opacity = 0.4;
            }
        }
        public void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            HasNetworkAccess = HasInternetNetworkAccess(e.NetworkAccess);
        }
        private bool HasInternetNetworkAccess(NetworkAccess networkAccess)
        {
            bool accessValid = false;

            // Only full internet access counts; every other NetworkAccess value gives false.
            if (networkAccess == NetworkAccess.Internet)
                accessValid = true;

            return accessValid;
        }
        #region SUSCRIPCIONES (PRO)
        async void PopUpSuscripcion_ClickedMas(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PushAsync(new MensajePopup(), true);
        }
        private async void ObtenerPrecio() // calcular el precio real de las suscripciones
        {
            try
            {
                //Comprobar conexion
                if (Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    // Both price queries run only with internet; without it the buttons keep
                    // whatever text they already had.
                    var infoResult = await Subscription.Info();
                    var infoResultA = await Subscription.InfoAnual();

                    // A missing localized price becomes an empty string, so the button shows its
                    // caption followed by a space.
                    string mensual = infoResult.LocalizedPrice ?? "";
                    string anual = infoResultA.LocalizedPrice ?? "";

                    btn_proMasMensual.Text = ParkingTime.Resources.AppResources._mensual + " " + mensual;
                    btn_proMasAnual.Text = ParkingTime.Resources.AppResources._anual + " " + anual + "★";
                }
            }
            catch (Exception)
            {
                btn_proMasMensual.Text = ParkingTime.Resources.AppResources._mensual;
                btn_proMasAnual.Text = ParkingTime.Resources.AppResources._anual + "★";
            }
        }
        async void ComprobarSuscripcion()
        {
            //Llamada
            await Subscription.CheckSubs();
            if (Subscription.IsSubValid)
            {
                EsPro();
            }
            else
            {
                NoEsPro();
            }
        }
        async void btn_restore_ClickedMas(object sender, EventArgs e) // Restaurar la compra
        {
            

            await Subscription.RestorePurchases();

            // Only a message is shown here; the page's pro state is not changed by the restore
            // result.
            if (Subscription.IsSubValid == true)
            {
                await DisplayAlert(AppResources._mensaje, AppResources._msgSuscripcionText4, AppResources._ok);
            }
            else
            {
                await DisplayAlert(AppResources._mensaje, AppResources._msgSuscripcionText5, AppResources._ok);
            }
        }  
        async void PopUpSuscripcion_ClickedCalcular(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PushAsync(new MensajePopup(), true);
        }
        async void btn_SiPro_ClickedMas(object sender, EventArgs e)
        {
            // Sets the flags by hand, persists them and confirms with an alert before EsPro
            // updates the page.
            App._TieneSuscripcion = true;
            App._YaHaRealizadoLaConsulta = true;
            App._settings_usuario_pro = true;
            App._settings_usar_precio = true; //si es pro, forzar la configuración para que usar precio = true
            App.Database.UsuarioPro(true);
            App._mostrarAds = false;

            await DisplayAlert("Mensaje", "Pro = " + App._settings_usuario_pro.ToString(), "OK");

            EsPro();
        }
        async void btn_NoPro_ClickedMas(object sender, EventArgs e)
        {
            App._TieneSuscripcion = false;
            App._mostrarAds = true;
            App._settings_usuario_pro = false;
            App._settings_usar_precio = false;
            App.Database.UsuarioPro(false);

            await DisplayAlert("Mensaje", "Pro = " + App._settings_usuario_pro.ToString(), "OK");

            NoEsPro();
        }

        /// <summary>
        /// Every call rewrites the App flags and the stored pro value, so they follow the latest
        /// check.
        /// </summary>
        public void EsPro()
        {
            btn_suscripciones.IsVisible = false;
            myAds.IsEnabled = false;
            myAds.IsVisible = false;
            App._TieneSuscripcion = true;
            App._YaHaRealizadoLaConsulta = true;
            App._settings_usuario_pro = true;
            App.Database.UsuarioPro(true);
            App._mostrarAds = false;

            btn_restoreMas.IsVisible = false;
        }
        public void NoEsPro()
        {
            //obtiene el precio de las suscripciones según país y moneda
            ObtenerPrecio();

            btn_suscripciones.IsVisible = true;
            myAds.IsEnabled = true;
            myAds.IsVisible = true;
            App._TieneSuscripcion = false;
            App._mostrarAds = true;
            App._settings_usuario_pro = false;
            App.Database.UsuarioPro(false);

            btn_restoreMas.IsVisible = true;
        }
        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // There is no branch that hides the GDPR button again once it is shown.
            if (isEuropean == true)
            {
                btn_pedirGDPR.IsVisible = true;
            }

            if (Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet)  //comprueba si hay acceso a internet
            {
                // Without internet the check is skipped and the pro state set earlier stays as it
                // is.
                ComprobarSuscripcion();
            }

            lblMonedaCalcular.Text = App._settings_moneda;
            // An empty or null currency is replaced by "$", which is saved and pushed to the
            // picker and both labels so they agree.
            if (lblMonedaCalcular.Text == null || lblMonedaCalcular.Text == "")
            {
                App.Database.GuardarMoneda("$");
                lblMonedaCalcular.Text = "$";
                pick_monedaMas.SelectedItem = "$";
                App._settings_moneda = "$";
                lbl_precioHoraCalcular.Text = App._settings_moneda + ParkingTime.Resources.AppResources._precioXhora;
            }

            // Called on every appearance, EntraTabDiario2 first, then EntraTabDiario1.
            EntraTabDiario2();
            EntraTabDiario1();

        }
        async void btn_pedirGDPR_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the consent dialog is caught and ignored, so a failure shows
                // nothing to the user.
                await DependencyService.Get<IConsentHandler>().ShowGDPRDialog();
            }
            catch (Exception)
            {
            }
        }
        void pick_año_SelectedIndexChangedMensual(object sender, EventArgs e)
        {
            // A new year turns the filter off, so the user must toggle it again to apply it; if
            // the switch was on, its Toggled handler runs and reloads the unfiltered list.
            switch_filtroMensual.IsToggled = false;
            // Clears the red background the Toggled handler sets when no year was chosen.
            pick_yearMensual.BackgroundColor = Xamarin.Forms.Color.White;
            pick_yearMensual.TextColor = Xamarin.Forms.Color.Black;
         }
        async void OnItemAddedMensual(object sender, EventArgs e)
        {
            // Opens the entry editor modally with a new empty Tiempos as its binding context.
            await Navigation.PushModalAsync(new TiemposItemPage
            {
                BindingContext = new Tiempos()
            });
        }
        void OnListItemSelectedMensual(object sender, SelectedItemChangedEventArgs e)
        {
        }

        private async void aplicarFiltroMensual()
        {
            int year = pick_yearMensual.SelectedIndex + 2000;

            listViewProMensual.ItemsSource = await App.Database.GetMensualFilterYear(year);
        }

        void h1_TextChangedCalcular(Object sender, TextChangedEventArgs e)
        {
            // Setting Text raises this handler again, but the second pass finds nothing to strip,
            // so the text stays the same and no further event follows.
            h1Calcular.Text = h1Calcular.Text.Replace(",", null).Replace(".", null);
            // Disabling save on each edit keeps a result calculated from earlier times from being
            // saved after the times change.
            btn_guardarCalcular.IsEnabled = false;

            // After two characters, focus moves on, so typing "0" then "8" here jumps to the entry
            // minutes; the chain runs h1, m1, h2, m2, then the plate entry.
            if (h1Calcular.Text.Count() == 2)
            {
                m1Calcular.Focus();
            }
        }
        void m1_TextChangedCalcular(Object sender, TextChangedEventArgs e)
        {
            m1Calcular.Text = m1Calcular.Text.Replace(",", null).Replace(".", null);
            btn_guardarCalcular.IsEnabled = false;

            if (m1Calcular.Text.Count() == 2)
            {
                h2Calcular.Focus();
            }
        }
        void h2_TextChangedCalcular(Object sender, TextChangedEventArgs e)
        {
            h2Calcular.Text = h2Calcular.Text.Replace(",", null).Replace(".", null);
            btn_guardarCalcular.IsEnabled = false;

            if (h2Calcular.Text.Count() == 2)
            {
                m2Calcular.Focus();
            }
        }
        void m2_TextChangedCalcular(Object sender, TextChangedEventArgs e)
        {
            m2Calcular.Text = m2Calcular.Text.Replace(",", null).Replace(".", null);
            btn_guardarCalcular.IsEnabled = false;

            if (m2Calcular.Text.Count() == 2)
            {
                // Last field of the chain: after the exit minutes, focus goes to the plate entry.
                entry_matricula.Focus();
            }
        }
}
}
