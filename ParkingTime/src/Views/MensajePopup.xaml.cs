using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace ParkingTime.Views
{
    /// <summary>
    /// Lists what the PRO subscription brings; the button closes it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MensajePopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public MensajePopup()
        {
            InitializeComponent();
        }

        async void btn_cerrar_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
