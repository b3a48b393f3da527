/*
 * Turns entry and exit times plus a break into a stay length, and reloads the daily and monthly
 * record lists with or without a month and year filter. The calculation reads four time fields and
 * a break field into shared int fields, may show an interstitial ad, checks the times and stops at
 * the first bad field, sets the next-day box, and builds an hours:minutes string before
 * MostrarResultado and CalcularImporteTotal run. The flags HayErrores, diaSiguienteAlCalcular and
 * intersicialSolicitado carry state between these steps and between clicks.
 */
using System;
using System.Drawing;
using Syncfusion.Pdf;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ParkingTime.Models;
using Syncfusion.Pdf.Graphics;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using ParkingTime.Resources;
using MarcTron.Plugin;
using Color = Xamarin.Forms.Color;

namespace ParkingTime
{
    public partial class MainTabs : ContentPage
    {

        public async void OnCalcularButtonClicked(object s, EventArgs e)
        {
            // Clears the red marks on the five input fields from an earlier click, so only
            // problems in this input are shown.
            HayErrores = false;
            h1Calcular.BackgroundColor = Color.Transparent;
            h2Calcular.BackgroundColor = Color.Transparent;
            m1Calcular.BackgroundColor = Color.Transparent;
            m2Calcular.BackgroundColor = Color.Transparent;
            timebreakCalcular.BackgroundColor = Color.Transparent;
            // An empty or null field counts as 0. Text that is not a whole number counts as out of
            // range, so the checks below mark its field.
            if (h1Calcular.Text != "")
            {
                int_h1 = Numero(h1Calcular.Text);
            }
            else
            {
                int_h1 = 0;
            }

            if (h2Calcular.Text != "")
            {
                int_h2 = Numero(h2Calcular.Text);
            }
            else
            {
                int_h2 = 0;
            }

            if (m1Calcular.Text != "")
            {
                int_m1 = Numero(m1Calcular.Text);
            }
            else
            {
                int_m1 = 0;
            }

            if (m2Calcular.Text != "")
            {
                int_m2 = Numero(m2Calcular.Text);
            }
            else
            {
                int_m2 = 0;
            }

            // The break field also treats a single space as empty, while the time fields treat
            // only null and the empty string that way.
            if (timebreakCalcular.Text == null || timebreakCalcular.Text == "" || timebreakCalcular.Text == " ")
            {
                int_timebreak = 0;
            }
            else
            {
                int_timebreak = Numero(timebreakCalcular.Text);
            }

            // Once eight or more operations have built up without a subscription, an interstitial
            // is requested; intersicialSolicitado stops a new load on each click until one is
            // shown. This runs before the checks, so it happens even when the times are rejected.
            if (App._operacionesSeguidas >= 8 && App._TieneSuscripcion == false)
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        // On iOS App._AdmobTest picks between two ad unit ids; the Android branch
                        // has a single id.
                        if (intersicialSolicitado == false)
                        {
                            if (App._AdmobTest == true)
                            {
                                CrossMTAdmob.Current.LoadInterstitial("ca-app-pub-3940256099942544/4411468910");
                            }
                            else
                            {
                                CrossMTAdmob.Current.LoadInterstitial("YOUR_ADMOB_IOS_INTERSTITIAL_ID");
                            }
                            intersicialSolicitado = true;
                        }
                        break;
                    case Device.Android:
                        if (intersicialSolicitado == false)
                        {
                            CrossMTAdmob.Current.LoadInterstitial("YOUR_ADMOB_ANDROID_INTERSTITIAL_ID");
                            intersicialSolicitado = true;
                        }
                        break;
                }
                // Showing the ad calls ResetOperaciones and allows a new request; if the ad has
                // not loaded yet, nothing is shown and the next click checks again.
                if (CrossMTAdmob.Current.IsInterstitialLoaded())
                {
                    CrossMTAdmob.Current.ShowInterstitial();
                    App.Database.ResetOperaciones();
                    intersicialSolicitado = false;
                }
            }

            // Each check also needs HayErrores false, so only the first out-of-range field is
            // marked, focused and toasted, and later fields are not checked on this click. Hours
            // run up to 23 and minutes up to 59.
            if (int_h1 > 23 && !HayErrores)
            {
                HayErrores = true;
                h1Calcular.BackgroundColor = Color.Red;
                h1Calcular.Focus();
                await ToastAsync(AppResources._err1, 1500, Xamarin.Forms.Color.Green);
            }

            if (int_h2 > 23 && !HayErrores)
            {
                HayErrores = true;
                h2Calcular.BackgroundColor = Color.Red;
                h2Calcular.Focus();
                await ToastAsync(AppResources._err1, 1500, Xamarin.Forms.Color.Green);
            }

            if (int_m1 > 59 && !HayErrores)
            {
                HayErrores = true;
                m1Calcular.BackgroundColor = Color.Red;
                m1Calcular.Focus();
                await ToastAsync(AppResources._err2, 1500, Xamarin.Forms.Color.Green);
            }

            if (int_m2 > 59 && !HayErrores)
            {
                HayErrores = true;
                m2Calcular.BackgroundColor = Color.Red;
                m2Calcular.Focus();
                await ToastAsync(AppResources._err2, 1500, Xamarin.Forms.Color.Green);
            }

            // Ticks the overnight box when the exit time is earlier than the entry time. A box that
            // the last calculation ticked is cleared first, so a later same-day range gets no 24
            // hours; a box the user ticked stays and still adds them.
            if (diaSiguienteAlCalcular)
            {
                dsCalcular.IsChecked = diaSiguienteAlCalcular = false;
            }
            // Example: entry 22:30 and exit 01:15 tick the box; 10:40 to 10:20 ticks it through
            // the equal-hour minute comparison; equal times leave it clear.
            if (int_h1 > int_h2)
            {
                dsCalcular.IsChecked = diaSiguienteAlCalcular = true;
            } else
            {
                if (int_h1 == int_h2)
                {
                    if (int_m1 > int_m2)
                    {
                        dsCalcular.IsChecked = diaSiguienteAlCalcular = true;
                    }
                }
            }

            // On an error no total is computed here, and the flag is reset for the next click.
            if (HayErrores)
            {
                HayErrores = false;
            }
            else
            {
                if (dsCalcular.IsChecked)
                {
                    // The overnight case adds 24 hours to the exit. Example: 22:30 to 01:15 with a
                    // 15 minute break gives (25*60+15) - (22*60+30) - 15 = 1515 - 1350 - 15 = 150
                    // minutes.
                    totalminutos = ((int_h2+24)*60) + int_m2 - ((int_h1*60) + int_m1)-int_timebreak;
                } else
                {
                    totalminutos = ((int_h2) * 60) + int_m2 - ((int_h1 * 60) + int_m1)-int_timebreak;
                }
                // 150 minutes gives 2 and 30, shown as "2:30"; 125 minutes gives 2 and 5, which
                // the branch below pads to "2:05".
                totalhora = totalminutos / 60;
                restohora = totalminutos % 60;
                strtotalminutos = totalminutos.ToString();
                if (restohora<10)
                {
                    strtotalhora = totalhora.ToString() +":0"+ restohora.ToString();
                }
                else
                {
                    strtotalhora = totalhora.ToString() + ":" + restohora.ToString();
                }
                // A break longer than the stay leaves a negative total. The result is then not
                // shown and cannot be saved, and the break field is marked instead.
                if (totalminutos < 0)
                {
                    btn_guardarCalcular.IsEnabled = false;
                    await ToastAsync(AppResources._err3, 1500, Xamarin.Forms.Color.Green);
                    timebreakCalcular.BackgroundColor = Color.Red;
                } else
                {
                    MostrarResultado();
                }
            }
            // Runs on every click, both after an error and after a result is shown.
            CalcularImporteTotal();
        }

        /// <summary>
        /// A time field's whole number: null is 0, and text that is not a whole number is
        /// int.MaxValue, past every range that the calculation checks.
        /// </summary>
        static int Numero(string texto)
        {
            return texto == null ? 0 : int.TryParse(texto, out int numero) ? numero : int.MaxValue;
        }

        /// <summary>
        /// With the filter switch on, a month and a year must both be picked. The first one missing
        /// is marked red with a toast and nothing is loaded; otherwise the pickers turn black and
        /// aplicarFiltroDiario does the filtering.
        /// </summary>
        public async void OnDiarioButtonClicked(object sender, EventArgs e)
        {
            if (switch_filtroDiario.IsToggled)
            {
                if (pick_mesDiario.SelectedItem == null)
                {
                    await ToastAsync(AppResources._err4, 1500, Xamarin.Forms.Color.Green);
                    pick_mesDiario.BackgroundColor = Color.Red;
                    return;
                }

                if (pick_añoDiario.SelectedItem == null)
                {
                    await ToastAsync(AppResources._err4, 1500, Xamarin.Forms.Color.Green);
                    pick_añoDiario.BackgroundColor = Color.Red;
                    return;
                }
                pick_mesDiario.TextColor = Color.Black;
                pick_añoDiario.TextColor = Color.Black;
                aplicarFiltroDiario();
                return;
            }
            // With the filter off, the list shows GetItemsAsyncOrderDate's records and the pickers
            // turn grey to show they are not applied.
            listViewProDiario.ItemsSource = await App.Database.GetItemsAsyncOrderDate();
            pick_mesDiario.TextColor = Color.Gray;
            pick_añoDiario.TextColor = Color.Gray;
        }

        public async void OnMensualButtonClicked(object sender, EventArgs e)
        {
            // The year picker turns black before the switch is checked, so it stays black on the
            // filtered path and turns grey again only when the filter is off.
            pick_yearMensual.TextColor = Color.Black;
            if (switch_filtroMensual.IsToggled)
            {

                if (pick_yearMensual.SelectedItem == null)
                {
                    await ToastAsync(AppResources._err4, 1500, Xamarin.Forms.Color.Green);
                    pick_yearMensual.BackgroundColor = Color.Red;
                    return;
                }
                aplicarFiltroMensual();
                return;
            }

            // Without the filter the list shows GetItemsResumenMensual's result.
            listViewProMensual.ItemsSource = await App.Database.GetItemsResumenMensual();
            pick_yearMensual.TextColor = Color.Gray;
        }

    }
}
