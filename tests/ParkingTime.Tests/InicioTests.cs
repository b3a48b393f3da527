/*
 * Starts the program once with an emptied settings table and no stored consent, then expects the
 * tabbed main page, settings row 1, consent stored as Obtained, at most one consent form and a
 * registered ISave.
 */
using System.Text.RegularExpressions;
using ParkingTime.Models;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace ParkingTime.Tests
{
    public class InicioTests
    {
        [Fact]
        public void AlArrancarMuestraLasPestañasCreaLosAjustesYGuardaElConsentimiento()
        {
            Plataforma.Iniciar();
            // A separate connection creates the settings table if needed and empties it before the
            // start.
            using (var conexion = new SQLiteConnection(Constants.DatabasePath))
            {
                conexion.CreateTable<Configuracion>();
                conexion.DeleteAll<Configuracion>();
            }
            Xamarin.Essentials.Preferences.Set("_GDPR", null);

            var salida = Plataforma.Ejecutar();

            Assert.Equal("ParkingTime.MainTabs", Application.Current.MainPage?.GetType().FullName);
            Assert.Equal(1, App.Database.GetConfig().Result?.ID);
            Assert.Equal("Obtained", Xamarin.Essentials.Preferences.Get("_GDPR", null));
            Assert.True(Regex.Matches(salida, "Consent form:").Count <= 1, salida);
            Assert.NotNull(DependencyService.Get<ISave>());
        }
    }
}
