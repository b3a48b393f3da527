/*
 * Event handlers for the tabbed main page. The Calcular tab turns entry and exit times, typed as
 * hour and minute fields, into parked minutes and a charge at the hourly rate, and saves them as a
 * Tiempos record. The other tabs list saved records, open reports, edit settings and buy a
 * subscription. Results pass through shared fields: CalculaDiferencia fills strtotalminutos and
 * strtotalhora, MostrarResultado shows them, CalcularImporteTotal turns the shown minutes into
 * precioCalculado, and btn_guardar_ClickedCalcular stores all three. On a tab change, each
 * EntraTab method except EntraTabDiario2 first calls GestionarSalidaDeTab for the tab named in
 * SaleDelTab and then writes its own name there, so the Más tab's settings are saved when the user
 * leaves it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using Syncfusion.XForms.TabView;
using ParkingTime.Models;
using System.Globalization;
using Rg.Plugins.Popup.Services;
using ParkingTime.Services;
using ParkingTime.Resources;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Platform = Plugin.DeviceInfo.Abstractions.Platform;

namespace ParkingTime
{
    public partial class MainTabs : ContentPage
    {
        /// <summary>
        /// Copies the stored results into the result labels and clears the red error marks from the
        /// five input fields. The clear button also calls this with "0" and "00:00".
        /// </summary>
        public void MostrarResultado()
        {
            minutosCalcular.Text = strtotalminutos;
            totalCalcular.Text = strtotalhora;
            h1Calcular.BackgroundColor = Color.Transparent;
            h2Calcular.BackgroundColor = Color.Transparent;
            m1Calcular.BackgroundColor = Color.Transparent;
            m2Calcular.BackgroundColor = Color.Transparent;
            timebreakCalcular.BackgroundColor = Color.Transparent;
            // Saving is enabled only once a result has been shown; the catch in CalculaDiferencia
            // and the clear button turn it off again.
            btn_guardarCalcular.IsEnabled = true;

            // For users without a subscription, each call adds one to the operation counter and
            // writes it to the database. This includes calls from the clear button.
            if (App._TieneSuscripcion == false)
            {
                App._operacionesSeguidas = App._operacionesSeguidas + 1;                   
                App.Database.UpdateOperaciones(App._operacionesSeguidas);
            }
        }
         
        /// <summary>
        /// Parses the two times and stores the difference in strtotalminutos and strtotalhora. On a
        /// parse failure it finds the first empty field, marks it and shows an alert. On success it
        /// runs the animation, the display and the charge, in that order. As an async void method,
        /// its exceptions never reach the caller's catch block.
        /// </summary>
        public async void CalculaDiferencia()
        {
            
            DateTime date_1;
            DateTime date_2;
            string strMensa = string.Empty;
            string strTitulo = string.Empty;
            bool error = false;

            try
            {
                // The parsed time falls on today's date in the current culture. An exit earlier
                // than the entry is taken as the next day, so 22:30 to 01:15 gives 165 minutes.
                date_1 = DateTime.Parse(h1Calcular.Text + ":" + m1Calcular.Text + ":00");
                date_2 = DateTime.Parse(h2Calcular.Text + ":" + m2Calcular.Text + ":00");
                if (date_2 < date_1)
                    date_2 = date_2.AddDays(1);

                // Seconds are fixed at ":00", so the minutes are whole and print with no decimal
                // separator in any culture; 22:30 to 01:15 gives "165" here and "02:45:00" as the
                // TimeSpan text below.
                strtotalminutos = (date_2.Subtract(date_1).TotalMinutes).ToString();
                strtotalhora = date_2.Subtract(date_1).ToString();
            }
            catch (Exception ex)
            {
                // When called from btn_calcula_ClickedCalcular, null and one-digit fields have
                // already been padded to two digits, so "0" has become "00" and only an empty
                // field matches these tests.
                if ((h1Calcular.Text == null || h1Calcular.Text == "0" || h1Calcular.Text == "") && (m1Calcular.Text == null || m1Calcular.Text == "0" || m1Calcular.Text == "") && (h2Calcular.Text == null || h2Calcular.Text == "0" || h2Calcular.Text == "") && (m2Calcular.Text == null || m2Calcular.Text == "0" || m2Calcular.Text == ""))
                {
                    strMensa = AppResources._mensaje151;
                    strTitulo = AppResources._mensaje15;
                    error = true;
                }
                else if (h1Calcular.Text == null || h1Calcular.Text == "0" || h1Calcular.Text == "")
                {
                    strMensa = AppResources._mensaje154;
                    strTitulo = AppResources._mensaje15;
                    h1Calcular.Focus();
                    h1Calcular.BackgroundColor = Color.Red;
                    error = true;
                }
                else if (m1Calcular.Text == null || m1Calcular.Text == "0" || m1Calcular.Text == "")
                {
                    strMensa = AppResources._mensaje154;
                    strTitulo = AppResources._mensaje15;
                    m1Calcular.Focus();
                    m1Calcular.BackgroundColor = Color.Red;
                    error = true;
                }
                else if (h2Calcular.Text == null || h2Calcular.Text == "0" || h2Calcular.Text == "")
                {
                     strMensa = AppResources._mensaje154;
                    strTitulo = AppResources._mensaje15;
                    h2Calcular.Focus();
                    h2Calcular.BackgroundColor = Color.Red;
                    error = true;
                }
                else if (m2Calcular.Text == null || m2Calcular.Text == "0" || m2Calcular.Text == "")
                {
                    strMensa = AppResources._mensaje154;
                    strTitulo = AppResources._mensaje15;
                    m2Calcular.Focus();
                    m2Calcular.BackgroundColor = Color.Red;
                    error = true;
                }
                else if (timebreakCalcular.Text == null || timebreakCalcular.Text == "0" || timebreakCalcular.Text ==  "")
                {
                    strMensa = AppResources._mensaje154;
                    strTitulo = AppResources._mensaje15;
                    timebreakCalcular.Focus();
                    timebreakCalcular.BackgroundColor = Color.Red;
                    error = true;
                }
                    // If no branch matched, for example when an hour is out of range, strTitulo
                    // and strMensa are still empty and the alert shows only the exception text.
                    string strTititle = strTitulo + " Error: " + ex.ToString();
                    string strMessage = strMensa + " Error: " + ex.ToString();
                    await DisplayAlert(strTititle, strMessage, AppResources._ok);
                
                // Turning save off keeps an older result from being saved with the inputs that
                // failed to parse, and the return skips the result path.
                btn_guardarCalcular.IsEnabled = false;
                return;
            }

            // Reached only after a successful parse, because the catch block returns.
            if (error == false)
            {   
            DoubleAnimation(Color.White, Color.LightGray);
            MostrarResultado();
            // CalcularImporteTotal reads minutosCalcular.Text, which MostrarResultado set on the
            // line before, so swapping these two calls would price the previous result.
            CalcularImporteTotal();
            }
        }

        /// <summary>
        /// Draws the eye to the results: their background goes from the first colour to the
        /// second and back again.
        /// </summary>
        private void DoubleAnimation(Color color1, Color color2)
        {
            // Blends each RGBA channel in a straight line, giving color1 at t = 0 and color2 at t
            // = 1. The same colour is set on all three result labels.
            Action<double> fondo = t => minutosCalcular.BackgroundColor = totalCalcular.BackgroundColor = TotalImporteCalcular.BackgroundColor =
                Color.FromRgba(color1.R + (color2.R - color1.R) * t, color1.G + (color2.G - color1.G) * t, color1.B + (color2.B - color1.B) * t, color1.A + (color2.A - color1.A) * t);
            // Over 600 ms, the first half runs t from 0 to 1 and the second half from 1 back to 0,
            // so the labels end on color1.
            new Animation { { 0, 0.5, new Animation(fondo, 0, 1) }, { 0.5, 1, new Animation(fondo, 1, 0) } }.Commit(this, "DoubleAnimation", length: 600);
        }

        private async void btn_calcula_ClickedCalcular(object sender, EventArgs e)
        {
            try
            {
                // The cast needs the sender to be a Button; any other sender throws into the catch
                // below.
                Button btn = (Button)sender;
                btn.IsEnabled = false;           

                // Each field is padded to two digits before parsing: null becomes "00" and "7"
                // becomes "07". An empty string has length 0 and is left as it is.
                if (h1Calcular.Text == null)
                    h1Calcular.Text = "00";
                if (h1Calcular.Text.Length == 1)
                    h1Calcular.Text = "0" + h1Calcular.Text;

                if (m1Calcular.Text == null)
                    m1Calcular.Text = "00";
                if (m1Calcular.Text.Length == 1)
                    m1Calcular.Text = "0" + m1Calcular.Text;

                if (h2Calcular.Text == null)
                    h2Calcular.Text = "00";
                if (h2Calcular.Text.Length == 1)
                    h2Calcular.Text = "0" + h2Calcular.Text;

                if (m2Calcular.Text == null)
                    m2Calcular.Text = "00";
                if (m2Calcular.Text.Length == 1)
                    m2Calcular.Text = "0" + m2Calcular.Text;

                // The free-minutes field is padded the same way, though CalculaDiferencia uses it
                // only to report an empty field.
                if (timebreakCalcular.Text == null)
                    timebreakCalcular.Text = "00";
                if (timebreakCalcular.Text.Length == 1)
                    timebreakCalcular.Text = "0" + timebreakCalcular.Text;

                // CalculaDiferencia works out the charge only once MostrarResultado has filled
                // minutosCalcular, so a failed parse leaves no charge from earlier minutes.
                CalculaDiferencia();
            }
            catch (Exception ex)
            {
                // Only exceptions from the padding above land here, since CalculaDiferencia is
                // async void and shows its own alerts.
                string strTititle = AppResources._mensaje15;
                string strMessage = ex.ToString();
                await DisplayAlert(strTititle, strMessage, AppResources._ok);
            }
        }

        /// <summary>
        /// Resets the Calcular tab to zero results and empty times. It then reloads the hourly rate
        /// and free minutes from the stored settings.
        /// </summary>
        private void btn_limpiar_ClickedCalcular(object sender, EventArgs e)
        {
            strtotalminutos = "0";
            strtotalhora = "00:00";
            // MostrarResultado does not touch the charge label, so it is reset here directly.
            TotalImporteCalcular.Text = "0";
            h1Calcular.Text = "";
            h2Calcular.Text = "";
            m1Calcular.Text = "";
            m2Calcular.Text = "";
            // Pushes the "0" and "00:00" set above into the result labels. For non-subscribers,
            // this also counts an operation.
            MostrarResultado();
            // The chained assignment clears both the next-day flag field and its checkbox.
            dsCalcular.IsChecked = diaSiguienteAlCalcular = false;
            h1Calcular.Focus();
            h1Calcular.BackgroundColor = Color.Transparent;
            h2Calcular.BackgroundColor = Color.Transparent;
            m1Calcular.BackgroundColor = Color.Transparent;
            m2Calcular.BackgroundColor = Color.Transparent;
            timebreakCalcular.Text = "";
            timebreakCalcular.BackgroundColor = Color.Transparent;

            // MostrarResultado has just enabled saving; cleared fields have nothing to save, so it
            // is turned off again.
            btn_guardarCalcular.IsEnabled = false;

            entry_comentarioCalcular.Text = null;
            entry_matricula.Text = null;

            // A stored rate of "0" shows as "0", and any other stored text is copied as it is; the
            // free minutes below follow the same rule.
            if(App._settings_precio_hora != "0")
            {
                entry_precioHoraCalcular.Text = App._settings_precio_hora;
            }
            else
            {
                entry_precioHoraCalcular.Text = "0";
            }

            if(App._settings_minutos_gratis != "0")
            {
                timebreakCalcular.Text = App._settings_minutos_gratis;
            }
            else
            {
                timebreakCalcular.Text = "0";
            }
        }

        /// <summary>
        /// Charge = minutes / 60 × hourly rate, rounded to two decimals; for example, 165 minutes
        /// at 1.20 gives 2.75 × 1.20 = 3.3. The value is kept in precioCalculado for saving and
        /// shown in the current culture's number format.
        /// </summary>
        private void CalcularImporteTotal()
        {
                 CultureInfo provider = new CultureInfo("en-US");
               
            // minutosCalcular.Text is parsed with en-US; it holds whole minutes, so the device's
            // decimal separator does not matter.
            precioCalculado = Convert.ToDouble(minutosCalcular.Text,provider)/60 *  PrecioHora();
            // Math.Round with no mode rounds a midpoint to the nearest even digit.
            precioCalculado = Math.Round(precioCalculado, 2);
            TotalImporteCalcular.Text = precioCalculado.ToString();
        }

        /// <summary>
        /// The hourly rate, read with the en-US culture so "." is the decimal separator on every
        /// device language. An empty rate, or one that is not a number, is 0.
        /// </summary>
        double PrecioHora()
        {
            return double.TryParse(entry_precioHoraCalcular.Text, NumberStyles.Float | NumberStyles.AllowThousands, new CultureInfo("en-US"), out double precioHora) ? precioHora : 0;
        }

        /// <summary>
        /// Saves the current rate as the default, recomputes the charge, checks the required
        /// fields, then stores a Tiempos record and closes the topmost modal page. The rate save
        /// and the recomputed charge happen before validation, so they take effect even when a
        /// field is missing.
        /// </summary>
        private async void btn_guardar_ClickedCalcular(object sender, EventArgs e)
        {

            // entry_precioHoraCalcular.Text must not be null here, since Replace is called on it.
            string strlblP = entry_precioHoraCalcular.Text.Replace(",", ".");
            App.Database.GuardarPrecioPorDefecto(strlblP);


            // Recomputing picks up any rate change made after the last calculation, so the saved
            // Importe uses the rate now shown.
            CalcularImporteTotal();

            #region Validar DATOS antes de guardar
            // These checks test only for null. Each failure focuses the field, marks it red and
            // returns before anything is stored.
            if (h1Calcular.Text == null)
            {
                await DisplayAlert(AppResources._error, AppResources._complete_field, AppResources._ok);
                h1Calcular.Focus();
                h1Calcular.BackgroundColor = Color.Red;
                return;
            }
            else
            {
                h1Calcular.BackgroundColor = Color.Transparent;
            }

            if (m1Calcular.Text == null)
            {
                await DisplayAlert(AppResources._error, AppResources._complete_field, AppResources._ok);
                m1Calcular.Focus();
                m1Calcular.BackgroundColor = Color.Red;
                return;
            }
            else
            {
                m1Calcular.BackgroundColor = Color.Transparent;
            }

            if (h2Calcular.Text == null)
            {
                await DisplayAlert(AppResources._error, AppResources._complete_field, AppResources._ok);
                h2Calcular.Focus();
                h2Calcular.BackgroundColor = Color.Red;
                return;
            }
            else
            {
                h2Calcular.BackgroundColor = Color.Transparent;
            }

            if (m2Calcular.Text == null)
            {
                await DisplayAlert(AppResources._error, AppResources._complete_field, AppResources._ok);
                m2Calcular.Focus();
                m2Calcular.BackgroundColor = Color.Red;
                return;
            }
            else
            {
                m2Calcular.BackgroundColor = Color.Transparent;
            }

            // A licence-plate entry is required too; without one nothing is saved.
            if (entry_matricula.Text == null)
            {
                await DisplayAlert(AppResources._error, AppResources._complete_field, AppResources._ok);
                entry_matricula.Focus();
                entry_matricula.BackgroundColor = Color.Red;
                return;
            }
            else
            {
                entry_matricula.BackgroundColor = Color.Transparent;
            }
            #endregion

            // HasNetworkAccess is also kept up to date by the constructor and by connectivity
            // changes; the subscription handlers read its latest value.
            if (Xamarin.Forms.DependencyService.Get<IConnectivity>().IsNetworkAvailable() == true)
            {
                HasNetworkAccess = true;
            }
            else
            {
                HasNetworkAccess = false;
            }

            // Convert.ToInt32 reads the padded text, so "07" gives 7; each time is counted in
            // minutes.
            double n1 = Convert.ToInt32(h2Calcular.Text) * 60 + Convert.ToInt32(m2Calcular.Text);
            double n2 = Convert.ToInt32(h1Calcular.Text) * 60 + Convert.ToInt32(m1Calcular.Text);

            // Hours and minutes are compared. When the exit is earlier than the entry, the entry is
            // taken as the previous day. For example, 22:30 in and 01:15 out saves entry 22:30
            // yesterday and exit 01:15 today. A later exit is a same-day stay, and an exit equal
            // to the entry is refused.
            if (n1 != n2)
            {
                // fecha 1 = fecha introducida - 1 día.
                string _date1 = h1Calcular.Text + ":" + m1Calcular.Text + ":0";
                // Convert.ToDateTime reads the time in the current culture and puts it on today's
                // date.
                DateTime a1 = Convert.ToDateTime(_date1);
                if (n1 < n2)
                    a1 = a1.AddDays(-1);

                string _date2 = h2Calcular.Text + ":" + m2Calcular.Text + ":0";
                DateTime a2 = Convert.ToDateTime(_date2);

                // Records saved from this tab are tagged "Local" in TipoOper.
                string strTituloOper = "Local";

                // Entrada and Salida come from the fields as they are now, but DiferenciaMinutos
                // and DiferenciaHora come from the last CalculaDiferencia run.
                var item = new Tiempos
                {
                    Fecha = DateTime.Now.Date,
                    Entrada = a1,
                    Salida = a2,
                    Matricula = entry_matricula.Text,
                    Comentario = entry_comentarioCalcular.Text,
                    Importe = precioCalculado,
                    DiferenciaMinutos = strtotalminutos,
                    DiferenciaHora = strtotalhora,
                    Moneda = lblMonedaCalcular.Text,
                    TipoOper = strTituloOper
                };

                // The record is stored before the confirmation alert, so dismissing the alert
                // cannot lose it.
                await App.Database.SaveItemAsync(item);

                // The minutes are appended straight after the resource text, for example the text
                // followed by "165".
                string strMinut = String.Format((AppResources._minutosCobrados) + "{0}", strtotalminutos);
                await DisplayAlert(AppResources._dataSavedOK, strMinut, "OK");
                // Pops the topmost modal page only after the user has closed the alert.
                await Navigation.PopModalAsync();
            }
            else
            {
                // Equal entry and exit times reach here and are refused with the _errorAmpm
                // message.
                string strTititle = AppResources._error;
                string strMessage = AppResources._errorAmpm;
                await DisplayAlert(strTititle, strMessage, AppResources._ok);
            }
        }

        private void entry_precioHora_TextChangedCalcular(object sender, TextChangedEventArgs e)
        {
            // Setting Text inside its own TextChanged handler raises the event again; the second
            // pass finds no comma, leaves the text unchanged and stops.
            if(entry_precioHoraCalcular.Text !=null)
            {
                // Reemplazar la , por un punto
                entry_precioHoraCalcular.Text = entry_precioHoraCalcular.Text.Replace(",", ".");
            }
        }

        private void timebreak_TextChangedCalcular(object sender, TextChangedEventArgs e)
        {
            // Both separators are removed rather than converted, so "1.5" becomes "15"; the
            // repeated TextChanged ends as soon as no separator remains.
            if(timebreakCalcular.Text != null)
            {
                // Quitar la , y el .
                timebreakCalcular.Text = timebreakCalcular.Text.Replace(",", null).Replace(".", null);
            }
        }

        async void OnCancelClicked(object sender, EventArgs e)
        {
        }

        #region MAS
        /// <summary>
        /// Every keystroke stores the rate as the default and copies it to the Calcular tab, with
        /// commas turned into dots, so "2,5" becomes "2.5". The field's Text must not be null.
        /// </summary>
        private void entry_precio_hora_TextChangedMas(object sender, TextChangedEventArgs e)
        {
            string str = entry_precio_horaMas.Text.Replace(",", ".");
            App.Database.GuardarPrecioPorDefecto(str);
            entry_precioHoraCalcular.Text = str;
        }

        private void btn_borrarBD_ClickedMas(object sender, EventArgs e)
        {
            App.Database.BorrarBD();
        }

        /// <summary>
        /// Passes a fixed link to the Xamarin.Essentials share sheet.
        /// </summary>
        private async void btn_share_ClickedMas(object sender, EventArgs e)
        {
            var uri = "https://peltaro.example/parking-time-1";
            await ShareUri(uri);
        }
        public async Task ShareUri(string uri)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = uri,
                Title = "Share ParkingTime"
            });
        }

        /// <summary>
        /// Opens the store review page for the running platform. On platforms other than iOS and
        /// Android the URL stays empty and the method returns without opening anything.
        /// </summary>
        private async void btn_rate_ClickedMas(object sender, EventArgs e)
        {
            var url = string.Empty;
            var package = string.Empty;
            if (CrossDeviceInfo.Current.Platform == Plugin.DeviceInfo.Abstractions.Platform.iOS)
            {
                package = "YOUR_APP_STORE_ID";
                url = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + package + "&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";
            }
            else if (CrossDeviceInfo.Current.Platform == Plugin.DeviceInfo.Abstractions.Platform.Android)
            {
                package = "com.peltaro.parkingtime";
                url = "https://play.google.com/store/apps/details?id=" + package;
            }

            if (string.IsNullOrWhiteSpace(url))
                return;

            // UseSafariWebViewController = false asks Plugin.Share not to use the in-app Safari
            // view on iOS.
            await CrossShare.Current.OpenBrowser(url,
                new BrowserOptions()
                {
                    UseSafariWebViewController = false
                }
                );
        }

        private void btn_privacidad_ClickedMas(object sender, EventArgs e)
        {
            // Device.OpenUri hands the address to the system's default handler.
            Device.OpenUri(new Uri("https://peltaro.example/pol%C3%ADtica-de-privacidad"));
        }
        private void btn_terminos_ClickedMas(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://peltaro.example/terms-and-conditions"));
        }
        #endregion

        #region INFORMES
        private async void btn_inf0_ClickedInformes(object sender, EventArgs e)
        {
            // Each report button pushes its popup with animation on; btn_TestPDF_ClickedInformes
            // and btn_inf2Informes_Clicked both open PopupInforme2.
            await PopupNavigation.PushAsync(new PopupInforme0(), true);
        }

        private async void btn_inf1_ClickedInformes(object sender, EventArgs e)
        {
            await PopupNavigation.PushAsync(new PopupInforme1(), true);
        }

        private async void btn_TestPDF_ClickedInformes(object sender, EventArgs e)
        {

            await PopupNavigation.PushAsync(new PopupInforme2(), true);
        }


        #endregion

        #region DIARIO
        private async void OnItemAddedDiario(object sender, EventArgs e)
        {
            // A new, empty Tiempos becomes the binding context, so the item page starts with a
            // blank record.
            await Navigation.PushModalAsync(new TiemposItemPage
            {
                BindingContext = new Tiempos()
            });
        }

        private async void OnListItemSelectedDiario(object sender, SelectedItemChangedEventArgs e)
        {
            // A null SelectedItem, as when the selection is cleared, opens no page but still
            // refreshes the list.
            if (e.SelectedItem != null)
            {
                await Navigation.PushModalAsync(new TiemposItemPage
                {
                    BindingContext = e.SelectedItem as Tiempos
                });
            }

            // PushModalAsync completes once the page is shown, not once it is closed, so this
            // refresh runs right after the item page opens.
            EntraTabDiario2();
            EntraTabDiario1();
        }

        /// <summary>
        /// Moves both pickers to the current month and year. The month index is month − 1, and the
        /// year index is year − 2000, so the year picker's items must start at 2000 and run in
        /// order.
        /// </summary>
        private void posicionarlosPickerDiario()
        {
            DateTime myDate = DateTime.Today;
            añoActual = myDate.Year;
            mesActual = myDate.Month;

            pick_mesDiario.SelectedIndex = mesActual - 1;
            pick_añoDiario.SelectedIndex = añoActual - 2000;
        }

        private async void aplicarFiltroDiario()
        {
            // Reverses the mapping in posicionarlosPickerDiario: index n is month n + 1 and year
            // 2000 + n.
            int mes = pick_mesDiario.SelectedIndex + 1;
            int año = pick_añoDiario.SelectedIndex + 2000;

            listViewProDiario.ItemsSource = await App.Database.GetItemsAsyncFilter(mes, año);
        }

        private void pick_mes_SelectedIndexChangedDiario(object sender, EventArgs e)
        {
            // A new month choice turns the filter switch off. The new month is applied only when
            // the switch is turned on again, which rereads both pickers.
            switch_filtroDiario.IsToggled = false;
            pick_mesDiario.BackgroundColor = Color.White;
            pick_mesDiario.TextColor = Color.Black;
        }

        private void pick_año_SelectedIndexChangedDiario(object sender, EventArgs e)
        {
            switch_filtroDiario.IsToggled = false;
            pick_añoDiario.BackgroundColor = Color.White;
            pick_añoDiario.TextColor = Color.Black;
        }

       private async void Switch_ToggledDiario(object sender, ToggledEventArgs e)
        {
            // Switched off shows all records sorted by date; switched on shows only the month and
            // year chosen in the pickers, stored in filtro_mes and filtro_año.
            if (!switch_filtroDiario.IsToggled)
            {
                listViewProDiario.ItemsSource = await App.Database.GetItemsAsyncOrderDate();
            }
            else
            {
                filtro_mes = pick_mesDiario.SelectedIndex + 1;
                filtro_año = pick_añoDiario.SelectedIndex + 2000;

                listViewProDiario.ItemsSource = await App.Database.GetItemsAsyncFilter(filtro_mes, filtro_año);
            }
        }
        #endregion

        #region TABS
        private void tabView_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // e.Name must match a tab name exactly, including "Más" with its accent; any other
            // name is stored in EntraEnTab but leaves SaleDelTab unchanged.
            EntraEnTab = e.Name;
            switch (e.Name)
            {
                case "Calcular":
                    EntraTabCalcular();
                    break;
                case "Diario":
                    // EntraTabDiario1 handles leaving the previous tab and records "Diario";
                    // EntraTabDiario2 then loads the list.
                    EntraTabDiario1();
                    EntraTabDiario2();
                    break;
                case "Mensual":
                    EntraTabMensual();
                    break;
                case "Informes":
                    EntraTabInformes();
                    break;
                case "Más":
                    EntraTabMas();
                    break;
                default:
                    break;
            }
        }

        public void EntraTabCalcular()
        {

            this.GestionarSalidaDeTab();

            lblMonedaCalcular.Text = App._settings_moneda;
            // The currency symbol comes first in the hourly-rate caption.
            lbl_precioHoraCalcular.Text = App._settings_moneda + AppResources._precioXhora;

            SaleDelTab = "Calcular";
        }


        public void EntraTabDiario1()
        {

            this.GestionarSalidaDeTab();

            listViewProDiario.IsEnabled = true;
            listViewProDiario.IsVisible = true;

            SaleDelTab = "Diario";
        }

        /// <summary>
        /// Reloads the daily list with the same rule as Switch_ToggledDiario, so the tab, the
        /// switch and a return from the item page show the same filter.
        /// </summary>
        public async void EntraTabDiario2()
        {
            if (!switch_filtroDiario.IsToggled)
            {
                listViewProDiario.ItemsSource = await App.Database.GetItemsAsyncOrderDate();
            }
            else
            {
                filtro_mes = pick_mesDiario.SelectedIndex + 1;
                filtro_año = pick_añoDiario.SelectedIndex + 2000;

                listViewProDiario.ItemsSource = await App.Database.GetItemsAsyncFilter(filtro_mes, filtro_año);
            }
        }

        public async void EntraTabMensual()
        {
            this.GestionarSalidaDeTab();

            listViewProMensual.IsEnabled = true;
            listViewProMensual.IsVisible = true;
            
            // Switched off shows every monthly summary; switched on shows only the year picked,
            // where index n is year 2000 + n.
            if (!switch_filtroMensual.IsToggled)
            {
                listViewProMensual.ItemsSource = await App.Database.GetItemsResumenMensual();
            }
            else
            {
                int filtro_year = pick_yearMensual.SelectedIndex + 2000;
                listViewProMensual.ItemsSource = await App.Database.GetMensualFilterYear(filtro_year);
            }

            SaleDelTab = "Mensual";
        }

        public void EntraTabInformes()
        {
            this.GestionarSalidaDeTab();


            SaleDelTab = "Informes";
        }

        /// <summary>
        /// Shows the stored rate and binds the whole page to the stored Configuracion. Page
        /// controls that have no binding context of their own inherit this one.
        /// </summary>
        public async void EntraTabMas()
        {
            this.GestionarSalidaDeTab();

            entry_precio_horaMas.Text = App._settings_precio_hora;

            Configuracion config = await App.Database.GetConfig();
            BindingContext = config; 

            SaleDelTab = "Mas";
        }
        /// <summary>
        /// Runs when a tab is entered and acts on the tab being left, named in SaleDelTab. Only
        /// leaving "Mas" does any work: it writes the rate and currency shown on that tab to the
        /// database.
        /// </summary>
        public void GestionarSalidaDeTab()
        {
            switch (SaleDelTab)
            {
                case "Ninguno":                 
                    break;
                case "Calcular":                 
                    break;
                case "Diario":
                    break;
                case "Mensual":
                    break;
                case "Informes":
                  break;

                case "Mas":
                    App.Database.VerificarSiHaySettings();

                    string strlblP = entry_precio_horaMas.Text;
                    App.Database.GuardarPrecioPorDefecto(strlblP);

                    // A currency must be selected when leaving the tab, since ToString is called
                    // on SelectedItem.
                    string strlblM = pick_monedaMas.SelectedItem.ToString();
                    App.Database.GuardarMoneda(strlblM);
                  
                    break;
                default:
                    break;
            }
        }

        #endregion TABS

        #region CONFIGURACION
        /// <summary>
        /// Stores the free minutes with commas turned into dots and copies them to the Calcular
        /// tab's free-minutes field. Setting Text here raises this handler again, which stores the
        /// same value once more.
        /// </summary>
        private void entry_minutos_gratis_TextChanged(object sender, TextChangedEventArgs e)
        {
            string minutos = entry_minutos_gratis.Text.Replace(",", ".");
            App.Database.GuardarMinutosGratis(minutos);

            entry_minutos_gratis.Text = minutos;
            timebreakCalcular.Text = minutos;
        }
        #endregion CONFIGURACIÓN

        #region MOTO TEST

        private async void btn_inf2Informes_Clicked(object sender, EventArgs e)
        {

            await PopupNavigation.PushAsync(new PopupInforme2(), true);

        }
        #endregion

        #region SUSCRIPCION
        private void btn_cerrarSuscripcion_Clicked(object sender, EventArgs e)
        {
            // Hides the subscription panel and restores the settings area, undoing
            // btn_suscripciones_Clicked.
            frame_suscripcion.IsVisible = false;
            stack_configuracion.IsEnabled = true;
            stack_configuracion.Opacity = 1;
        }

        /// <summary>
        /// On iOS, the product is fetched first and the user must confirm its localized price; a
        /// missing product or a refusal ends the method before any purchase. On other platforms the
        /// purchase starts at once.
        /// </summary>
        private async void btn_proMasMensual_Clicked(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                var producto = await Subscription.Info();
                if (producto == null)
                    return;

                string strPrecio = producto.LocalizedPrice + " " + MENSAJE_SUSCRIPCION;
                bool confirmado = await DisplayAlert(AppResources._msgSuscripcionText2, AppResources._msgSuscripcionText3 + strPrecio, AppResources._msgConfirmar, AppResources._msgCancel);
                if (!confirmado)
                    return;
            }

            await Subscription.PurchaseSubscription();

            // IsSubValid, read after the purchase call, decides success and marks the user as pro
            // in the database. On failure, HasNetworkAccess picks between a general error and a
            // no-internet message; it holds the last value set elsewhere, not a fresh check.
            if (Subscription.IsSubValid)
            {
                await DisplayAlert(AppResources._mensaje, AppResources._msgOk1, AppResources._ok);
                App.Database.UsuarioPro(true);
            }
            else if (HasNetworkAccess)
            {
                await DisplayAlert(AppResources._error, AppResources._msgError1, AppResources._ok);
            }
            else
            {
                await DisplayAlert(AppResources._error, AppResources._needInternetToSubscripcion, AppResources._ok);
            }
        }

        /// <summary>
        /// Same flow as btn_proMasMensual_Clicked, but it starts the annual purchase.
        /// </summary>
        private async void btn_proMasAnual_Clicked(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                var producto = await Subscription.Info();
                if (producto == null)
                    return;

                string strPrecio = producto.LocalizedPrice + " " + MENSAJE_SUSCRIPCION;
                bool confirmado = await DisplayAlert(AppResources._msgSuscripcionText2, AppResources._msgSuscripcionText3 + strPrecio, AppResources._msgConfirmar, AppResources._msgCancel);
                if (!confirmado)
                    return;
            }

            await Subscription.PurchaseSubscriptionAnual();

            if (Subscription.IsSubValid)
            {
                await DisplayAlert(AppResources._mensaje, AppResources._msgOk1, AppResources._ok);
                App.Database.UsuarioPro(true);
            }
            else if (HasNetworkAccess)
            {
                await DisplayAlert(AppResources._error, AppResources._msgError1, AppResources._ok);
            }
            else
            {
                await DisplayAlert(AppResources._error, AppResources._needInternetToSubscripcion, AppResources._ok);
            }
        }

        private void btn_suscripciones_Clicked(object sender, EventArgs e)
        {
            // While the panel is open, the settings area is disabled and dimmed to 40% opacity.
            frame_suscripcion.IsVisible = true;
            stack_configuracion.IsEnabled = false;
            stack_configuracion.Opacity = 0.4;
        }
        #endregion
    }
}
