/*
 * Checks the Más tab through touch scripts run by Plataforma.Ejecutar. Ajustes reads settings row
 * 1 straight from the SQLite file, and stays and months are checked through App.Database. Tests
 * that change shared state (settings, the store's subscription, consent, culture or their own
 * rows) undo it in a finally, and some end with a run of no touches so the program starts again as
 * the next tests expect. EntradaQueActiva feeds the touches as standard input, which lets the
 * subscription be turned on in the middle of a run, after the start has already checked it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ParkingTime.Models;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Services;
using SQLite;
using Xamarin.Forms;
using Xunit;
using static ParkingTime.Tests.Plataforma;

namespace ParkingTime.Tests
{
    /// <summary>
    /// The Más tab (settings, delete all data, links, PRO subscription, consent), used
    /// through the program as the README's start command runs it.
    /// </summary>
    public class MasTests
    {
        public MasTests() => Plataforma.Iniciar();

        /// <summary>
        /// A separate connection reads what is written to the file rather than the program's
        /// objects. Row 1 must exist, since First throws when no row matches.
        /// </summary>
        static Configuracion Ajustes()
        {
            using (var conexion = new SQLiteConnection(Constants.DatabasePath))
                return conexion.Table<Configuracion>().First(c => c.ID == 1);
        }

        /// <summary>The settings are written without being awaited: wait until row 1 shows them.</summary>
        static Task Guardado(Func<Configuracion, bool> condicion) => Plataforma.Esperar(() => Task.FromResult(condicion(Ajustes())));

        /// <summary>
        /// Drops carriage returns so the expected text can use \n alone.
        /// </summary>
        static string Lineas(string salida) => salida.Replace("\r", "");

        [Fact]
        public async Task LosAjustesSeGuardanSeVenEnLaCalculadoraYVuelvenAlArrancar()
        {
            // The settings row as it was, restored in the finally.
            var antes = Ajustes();
            try
            {
                // Currency index 2 is £, the price is typed with a comma and the free minutes as
                // 12. The calculator then prints the price, break, currency label and price label.
                var salida = Plataforma.Ejecutar("tab 4", "pick pick_monedaMas 2", "type entry_precio_horaMas 3,5", "type entry_minutos_gratis 12",
                    "tab 0", "show entry_precioHoraCalcular", "show timebreakCalcular", "show lblMonedaCalcular", "show lbl_precioHoraCalcular");
                // The comma price shows as 3.5, and the price label joins the currency to the
                // price-per-hour text.
                Assert.Contains("3.5\n12\n£\n£" + Texto("_precioXhora") + "\n", Lineas(salida));
                // The stored price may keep either separator, so a comma is replaced before
                // comparing.
                await Guardado(c => c.settings_moneda == "£" && c.settings_minutos_gratis == "12" && c.settings_precio_hora?.Replace(",", ".") == "3.5");

                // Leaving the tab (here for Informes) saves the currency that the tab shows.
                Plataforma.Ejecutar("tab 4", "pick pick_monedaMas 1", "tab 3");
                await Guardado(c => c.settings_moneda == "€");

                // In the same run, the calculator and the Más fields show € with the price and
                // minutes kept. Commas are turned into points before comparing, so either
                // separator passes.
                salida = Plataforma.Ejecutar("show entry_precioHoraCalcular", "show timebreakCalcular", "show lblMonedaCalcular",
                    "tab 4", "show pick_monedaMas", "show entry_precio_horaMas", "show entry_minutos_gratis");
                Assert.Contains("3.5\n12\n€\n€\n3.5\n12\n", Lineas(salida).Replace(",", "."));
            }
            finally
            {
                // The other tests find the settings as they were.
                Sql("UPDATE [Configuracion] SET [settings_moneda] = ?, [settings_precio_hora] = ?, [settings_minutos_gratis] = ? WHERE [ID] = 1",
                    antes.settings_moneda, antes.settings_precio_hora, antes.settings_minutos_gratis);
            }
        }

        [Fact]
        public async Task BorrarTodoVaciaLasEstanciasLosMesesYLasListas()
        {
            // Its own stay and month first, so there is something to delete whatever ran before.
            var dia = new DateTime(2006, 11, 7);
            // Writes a November 2006 stay and its month directly through App.Database, without
            // using the tabs.
            await App.Database.SaveItemAsync(new Tiempos { data_fecha = dia, data_fecha_dia = 7, data_fecha_mes = 11, data_fecha_año = 2006,
                data_entrada = "08:00", data_salida = "09:00", data_minutos = 60, data_total = "1:00", data_precio_total = 2, data_matricula = "BORRAR" });
            await App.Database.SaveMensual(new Mensual { mensual_fecha = dia, mensual_fecha_mes = 11, mensual_fecha_año = 2006,
                mensual_registros_total = 1, mensual_total_minutos = 60, mensual_total_h = 1, mensual_precio_total = 2 });

            // Both lists are shown before and after the delete-all button on Más.
            var salida = Plataforma.Ejecutar("tab 1", "show listViewProDiario", "tab 2", "show listViewProMensual", "tab 4", "tap btn_borrarBD",
                "tab 1", "show listViewProDiario", "tab 2", "show listViewProMensual");

            // Each list shows it once before the delete, and neither after it.
            Assert.Equal(2, Regex.Matches(salida, Regex.Escape(dia.ToString("MMMM, yyyy"))).Count);
            // The lists' sources are empty as well, not just their printed rows.
            Assert.Empty(Vista<ListView>("listViewProDiario").ItemsSource.Cast<object>());
            Assert.Empty(Vista<ListView>("listViewProMensual").ItemsSource.Cast<object>());
            Assert.Equal(0, await App.Database.GetTotalTiempos());
            Assert.Empty(await App.Database.GetItemsResumenMensual());
        }

        [Fact]
        public void CompartirValorarPrivacidadYTerminosDanSuDireccion()
        {
            // Share prints through the Essentials stub, and the other three buttons print the
            // address they open.
            var salida = Plataforma.Ejecutar("tab 4", "tap btn_share", "tap btn_rate", "tap btn_privacidad", "tap btn_terminos");

            Assert.Matches("Share: .*https://peltaro.example/parking-time-1", salida);
            Assert.Contains("Open browser: https://play.google.com/store/apps/details?id=com.peltaro.parkingtime\n", Lineas(salida));
            Assert.Contains("Open: https://peltaro.example/política-de-privacidad\n", Lineas(salida));
            Assert.Contains("Open: https://peltaro.example/terms-and-conditions\n", Lineas(salida));
        }

        [Fact]
        public void SinPagarLasComprasFallanYSigueConAnunciosRestaurarLoDiceYElPopupProAbreYCierra()
        {
            // The open subscription frame disables the settings behind it, so the delete tap is
            // refused. Both purchases fail without payment, with one error alert each.
            var salida = Plataforma.Ejecutar("tab 4", "tap btn_suscripciones", "tap btn_borrarBD", "tap btn_proMasMensual", "tap btn_proMasAnual");
            Assert.True(Vista<Frame>("frame_suscripcion").IsVisible);
            Assert.False(Vista<StackLayout>("stack_configuracion").IsEnabled);
            Assert.Equal(0.4, Vista<StackLayout>("stack_configuracion").Opacity);
            Assert.Contains("Cannot tap btn_borrarBD", salida);
            Assert.Equal(2, Regex.Matches(salida, "Alert: " + Regex.Escape(Texto("_error")) + " \\| ").Count);
            Assert.True(Vista<View>("myAds").IsVisible);
            // Neither the in-memory flag nor settings row 1 has become PRO.
            Assert.False(App._settings_usuario_pro);
            Assert.False(Ajustes().settings_version_pro);

            // Closing the frame enables the settings again. Restoring finds nothing and says so,
            // and the PRO button opens a MensajePopup.
            salida = Plataforma.Ejecutar("tab 4", "tap btn_suscripciones", "tap btn_cerrarSuscripcion", "tap btn_restoreMas", "tap btn_proMas");
            Assert.False(Vista<Frame>("frame_suscripcion").IsVisible);
            Assert.True(Vista<StackLayout>("stack_configuracion").IsEnabled);
            Assert.Equal(1, Vista<StackLayout>("stack_configuracion").Opacity);
            Assert.Contains("| " + Texto("_msgSuscripcionText5") + " [", salida);
            Assert.IsType<ParkingTime.Views.MensajePopup>(PopupNavigation.Instance.PopupStack.Single());

            // The popup's close button prints its text and empties the popup stack, and share
            // works again behind it.
            salida = Plataforma.Ejecutar("tab 4", "tap btn_proMas", "show btn_cerrar", "tap btn_cerrar", "tap btn_share");
            Assert.Contains(Texto("_ok") + "\n", Lineas(salida));
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Contains("Share: ", salida);
        }

        /// <summary>Standard input on which the line ACTIVAR makes the store's subscription active (and is an empty touch).</summary>
        class EntradaQueActiva : StringReader
        {
            /// <summary>
            /// The touches are joined into lines and read back one at a time by ReadLine.
            /// </summary>
            public EntradaQueActiva(params string[] lineas) : base(string.Join("\n", lineas)) { }

            public override string ReadLine()
            {
                var linea = base.ReadLine();
                // Every line other than ACTIVAR passes through unchanged.
                if (linea != "ACTIVAR") return linea;
                InAppBillingImplementation.SetSubscriptionActive("parkingtime.pro", true);
                return "";
            }
        }

        [Fact]
        public async Task ConUnaSuscripcionActivaElUsuarioEsProSinAnunciosNiRestaurarYSusInformesSinAnuncio()
        {
            var dia = new DateTime(2006, 9, 12);
            // A September 2006 stay and its month, written directly for the report picked later.
            await App.Database.SaveItemAsync(new Tiempos { data_fecha = dia, data_fecha_dia = 12, data_fecha_mes = 9, data_fecha_año = 2006,
                data_entrada = "08:00", data_salida = "09:30", data_minutos = 90, data_total = "1:30", data_precio_hora = 2, data_precio_total = 3, data_matricula = "PRO-8" });
            await App.Database.SaveMensual(new Mensual { mensual_fecha = dia, mensual_fecha_mes = 9, mensual_fecha_año = 2006,
                mensual_registros_total = 1, mensual_total_minutos = 90, mensual_total_h = 1, mensual_total_m = 30, mensual_precio_total = 3 });
            try
            {
                // Bought after the start: restoring finds it.
                var salida = Plataforma.Ejecutar(new EntradaQueActiva("tab 4", "ACTIVAR", "tap btn_restoreMas"));
                Assert.Contains("| " + Texto("_msgSuscripcionText4") + " [", salida);

                // Active at the start: the check on appearing makes the user PRO.
                salida = Plataforma.Ejecutar("tab 4", "tap btn_restoreMas",
                    "tab 3", "tap btn_inf0Informes", "pick pick_mes 8", "pick pick_año 6", "tap btn_lanzarInfome");

                Assert.True(App._settings_usuario_pro);
                Assert.True(Ajustes().settings_version_pro);
                Assert.False(Vista<View>("myAds").IsVisible);
                Assert.False(Vista<Button>("btn_restoreMas").IsVisible);
                // The restore button is hidden, so its tap is refused.
                Assert.Contains("Cannot tap btn_restoreMas", salida);
                // No ad of any kind appears, not even before the report.
                Assert.DoesNotContain("Ad: ", salida);
                Assert.Contains("Open file: ", salida);
            }
            finally
            {
                // Turns the subscription off and removes this test's own stay and month.
                InAppBillingImplementation.SetSubscriptionActive("parkingtime.pro", false);
                Sql("DELETE FROM [Tiempos] WHERE [data_matricula] = 'PRO-8'");
                Sql("DELETE FROM [Mensual] WHERE [mensual_fecha_mes] = 9 AND [mensual_fecha_año] = 2006");
                // A start without the subscription leaves the user as the other tests expect.
                Plataforma.Ejecutar();
            }
            // After the restart without the subscription, the user is no longer PRO.
            Assert.False(App._settings_usuario_pro);
        }

        [Fact]
        public void ElConsentimientoSeGuardaAlArrancarYElBotonGdprLoVuelveAMostrar()
        {
            // The culture is restored in the finally.
            var cultura = CultureInfo.CurrentCulture;
            // Removes the stored consent, so the start has to ask for it.
            Xamarin.Essentials.Preferences.Set("_GDPR", null);
            try
            {
                // Outside the EU list the button stays hidden.
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                // A start with no stored consent shows the form at most once and stores Obtained,
                // even though the button stays hidden.
                var salida = Plataforma.Ejecutar("tab 4", "tap btn_pedirGDPR");
                Assert.True(Regex.Matches(salida, "Consent form:").Count <= 1, salida);
                Assert.Contains("Cannot tap btn_pedirGDPR", salida);
                Assert.Equal("Obtained", Xamarin.Essentials.Preferences.Get("_GDPR", null));

                // Consent is given now, so the start shows no form and the button shows it once.
                CultureInfo.CurrentCulture = new CultureInfo("es-ES");
                // With es-ES the button is visible. Consent is already stored, so the one form
                // printed comes from the tap.
                salida = Plataforma.Ejecutar("tab 4", "tap btn_pedirGDPR");
                Assert.Single(Regex.Matches(salida, "Consent form:"));
                // The registered consent service is the Android handler.
                Assert.IsType<ParkingTime.Droid.ConsentHandlerAndroid>(DependencyService.Get<IConsentHandler>());
                Assert.Equal("Obtained", Xamarin.Essentials.Preferences.Get("_GDPR", null));
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
        }
    }
}
