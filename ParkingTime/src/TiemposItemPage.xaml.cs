/*
 * Edits one Tiempos record shown as a modal page, with the record taken from BindingContext. Save
 * first sets the comment switch from whether the comment entry holds text, then stores the record
 * and closes the page. Delete asks for confirmation, removes the record, subtracts its minutes
 * from its month's total, clears empty months and closes. Cancel only closes the page.
 */
namespace ParkingTime
{
    using ParkingTime.Models;
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using ParkingTime.Resources;
    using System.Globalization;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TiemposItemPage : ContentPage
    {
        CultureInfo culture = new CultureInfo("en-US");

        public TiemposItemPage()
        {
            InitializeComponent();
        }

        async void OnSaveClicked(object sender, EventArgs e)
        {
            // Only null, empty or a single space count as no comment, so the switch is turned off
            // just in those cases and on for any other text.
            if(entry_comentario.Text == "" || entry_comentario.Text == null || entry_comentario.Text == " ")
            {
                switch_comentrario.IsToggled = false;
            }
            else
            {
                switch_comentrario.IsToggled = true;
            }
            // The caller must set BindingContext to a Tiempos before showing the page, or this
            // cast throws.
            Tiempos item = (Tiempos)BindingContext;
            await App.Database.SaveItemAsync(item);
            await Navigation.PopModalAsync();
        }

        async void OnDeleteClicked(object sender, EventArgs e)
        {
            
            // The answer is true only when the first button is chosen, so nothing is deleted on
            // the second.
            bool answer = await DisplayAlert(AppResources._advertencia, AppResources._men2, AppResources._si, AppResources._no);
            
            if (answer)
            {
                var item = (Tiempos)BindingContext;
                await App.Database.DeleteItemAsync(item);
                // Runs after the row is removed, using the deleted record's month, year and
                // minutes, so the monthly total drops by exactly this record's time. It is
                // awaited, so the clean-up below sees the new totals.
                await App.Database.actualizarMensualBorra(item.data_fecha_mes, item.data_fecha_año, item.data_minutos);
                App.Database.MensualEliminarMesesVacios();
                await Navigation.PopModalAsync();
            }
        }

        async void OnCancelClicked(object sender, EventArgs e)
        {
            // Closes without writing to the database.
            await Navigation.PopModalAsync();

        }

    }
}
