/*
 * Handles the calculation tab's events: checking the time entries and computing their difference,
 * saving a time record while keeping a per-month summary in step, showing toasts, and switching
 * the monthly list between a year filter and the full list. The save handler reads page fields
 * such as int_h1, totalminutos, strtotalhora and precioCalculado, so those must hold the current
 * calculation when it runs. It then writes a Tiempos row and either creates or updates the Mensual
 * row for the chosen date's month and year.
 */
using Rg.Plugins.Popup.Services;
using SQLite;
using System;
using System.Globalization;
using System.Threading.Tasks;
using ParkingTime.Models;
using ParkingTime.Resources;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParkingTime
{
    public partial class MainTabs : ContentPage
    {
        /// <summary>
        /// Does nothing unless ComprobarConexion returns true. Only null texts count as missing, so
        /// an empty hour or minute field still reaches CalculaDiferencia.
        /// </summary>
        async void btn_calcularClicked(object sender, EventArgs e)
        {
            if (ComprobarConexion())
            {
                //COMPROBAMOS QUE TODOS LOS DATOS ESTEN INFORMADOS
                if (h1Calcular.Text == null || h2Calcular.Text == null ||
                    m1Calcular.Text == null || m2Calcular.Text == null)
                {
                    // Sets HayErrores to record that validation failed.
                    HayErrores = true;
                    await ToastAsync(AppResources._err4, 1500, Color.Red);
                }
                else
                {
                    CalculaDiferencia();
                }
            }
        }

        async void btn_guardarCalcularClicked(object sender, EventArgs e)
        {
            App._HayMarcajes = true;
            bool HayComentario;
            // Runs before the record is built, so any page fields it sets are current when they
            // are read below.
            CalcularImporteTotal();
            //COMPROBAMOS QUE NO HAYA COMENTARIO TAMBIEN QUE NO ESTE NULO
            if (entry_comentarioCalcular.Text == "" || entry_comentarioCalcular.Text == null)
            {
                // Both null and empty text count as no comment; text of only spaces counts as a
                // comment.
                HayComentario = false;
            }
            else
            {
                HayComentario = true;
            }
            //AGREGAMOS EL MARCAJE
            await App.Database.SaveItemAsync(new Tiempos
            {
                data_h1 = int_h1,
                data_m1 = int_m1,
                data_h2 = int_h2,
                data_m2 = int_m2,
                data_break = int_timebreak,
                data_minutos = totalminutos,
                data_total_h = totalhora,
                data_total_m = restohora,
                data_total = strtotalhora,
                data_ds = dsCalcular.IsChecked,
                data_entrada = h1Calcular.Text + ":" + m1Calcular.Text,
                data_salida = h2Calcular.Text + ":" + m2Calcular.Text,
                data_fecha = fechaCalcular.Date,
                data_fecha_mes = fechaCalcular.Date.Month,
                data_fecha_año = fechaCalcular.Date.Year,
                data_fecha_dia = fechaCalcular.Date.Day,
                data_detalle = entry_comentarioCalcular.Text,
                data_precio_hora = PrecioHora(),
                data_precio_total = precioCalculado,
                data_matricula = entry_matricula.Text,
                data_tiene_comentarios = HayComentario
            });

            //AGREGAMOS EL MENSUAL
            int HayRegistrosMes = 0;
            // The count's return value is ignored; its outcome is read through
            // App._primerRegistroDelMes, which is why the call is awaited first.
            await App.Database.CountMensualAsync(fechaCalcular.Date.Month, fechaCalcular.Date.Year);
            if (App._primerRegistroDelMes == true)
            {
                HayRegistrosMes = 0;
            }
            else
            {
                HayRegistrosMes = 1;
            }
            // Zero means no Mensual row exists yet for this month and year, so one is created;
            // otherwise the existing row is updated.
            if (HayRegistrosMes == 0)
            {
                HayRegistrosMes++; //se pone que hay registros para que en el siguiente marcaje no entre aquie (Se cuenta para que marque 1)
                // The new row starts with a count of 1 and splits the minutes into hours and
                // remainder, e.g. 135 minutes gives 2 h and 15 m.
                await App.Database.SaveMensual(new Mensual
                {
                    mensual_fecha = fechaCalcular.Date,
                    mensual_fecha_mes = fechaCalcular.Date.Month,
                    mensual_fecha_año = fechaCalcular.Date.Year,
                    mensual_registros_total = HayRegistrosMes,
                    mensual_precio_total = precioCalculado,
                    mensual_total_minutos = totalminutos,
                    mensual_total_h = totalminutos / 60,
                    mensual_total_m = totalminutos - ((totalminutos / 60) * 60)
                });
            }
            else
            {
                // Passes this record's price and minutes so they are added to the month identified
                // by the date's month and year.
                App.Database.actualizarMensual(fechaCalcular.Date.Month, fechaCalcular.Date.Year, precioCalculado, totalminutos);
            }
            HayRegistrosMes = 0;
            // Turning the button off stops the same calculation from being saved again from it.
            btn_guardarCalcular.IsEnabled = false;
            await ToastAsync(AppResources._men1, 1500, Color.Green);
        }

        /// <summary>
        /// Shows white 16-point text on the given background colour for the given number of
        /// milliseconds.
        /// </summary>
        async Task ToastAsync(string texto, int duracion, Color color)
        {
            await this.DisplayToastAsync(new Xamarin.CommunityToolkit.UI.Views.Options.ToastOptions
            {
                MessageOptions = new Xamarin.CommunityToolkit.UI.Views.Options.MessageOptions
                {
                    Foreground = Color.White,
                    Font = Font.SystemFontOfSize(16),
                    Message = texto
                },
                Duration = TimeSpan.FromMilliseconds(duracion),
                BackgroundColor = color,
                IsRtl = false,
            });
        }

        async void switch_filtroMensual_Toggled(object sender, ToggledEventArgs e)
{
            // When switched on, filtering needs a selected year first.
            if (switch_filtroMensual.IsToggled == true)
            {
                //COMPROBAMOS QUE SE HAYA SELECCIONADO AÑO
                if (pick_yearMensual.SelectedItem == null)
                {
                    await ToastAsync(AppResources._err4, 1500, Color.Green);
                    // A missing year turns the picker's background red, and the filter is not
                    // applied.
                    pick_yearMensual.BackgroundColor = Color.Red;
                }
                else
                {
                    pick_yearMensual.TextColor = Color.Black;
                    aplicarFiltroMensual(); //FUNCION PARA APLICAR EL FILTRO
                }
            }
else
{
                // When switched off, the list shows every monthly summary again and the picker
                // text turns grey.
                listViewProMensual.ItemsSource = await App.Database.GetItemsResumenMensual();
                pick_yearMensual.TextColor = Color.Gray;
            }
        }
    }
}
