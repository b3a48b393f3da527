using System;
using System.Globalization;
using System.IO;
using System.Resources;
using SQLite;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ParkingTime.Tests
{
    /// <summary>
    /// Every test of this run shares one new data folder (the database and the PDF files) and the
    /// Android platform that Forms.Init sets up; Ejecutar runs the whole program.
    /// </summary>
    static class Plataforma
    {
        static Plataforma()
        {
            var carpeta = Path.Combine(Path.GetTempPath(), "parkingtime-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", carpeta);
            // The tests read the English texts and formats, whatever the machine's language.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
            // The head's activity loads the head's assembly first, so DependencyService finds its classes.
            Xamarin.Forms.Forms.Init(new ParkingTime.Droid.MainActivity(), null);
        }

        public static void Iniciar() { }

        /// <summary>A view of the main page that the last run left on screen.</summary>
        public static T Vista<T>(string nombre) where T : Element => Application.Current.MainPage.FindByName<T>(nombre);

        /// <summary>A string of the app's resources, in the language the tests run in.</summary>
        public static string Texto(string nombre) => new ResourceManager("ParkingTime.Resources.AppResources", typeof(App).Assembly).GetString(nombre);

        /// <summary>Prepares or clears data straight in the program's database file.</summary>
        public static void Sql(string sql, params object[] args)
        {
            using (var conexion = new SQLiteConnection(Constants.DatabasePath))
                conexion.Execute(sql, args);
        }

        /// <summary>
        /// Runs the program as the README's start command does, with these lines as its standard
        /// input (touches and answers to alerts); returns what it printed.
        /// </summary>
        public static string Ejecutar(params string[] lineas) => Ejecutar(new StringReader(string.Join("\n", lineas)));

        public static string Ejecutar(TextReader toques)
        {
            var (entrada, salida) = (Console.In, Console.Out);
            var pantalla = new StringWriter();
            Console.SetIn(toques);
            Console.SetOut(pantalla);
            try
            {
                ParkingTime.Droid.Program.Main();
            }
            finally
            {
                Console.SetIn(entrada);
                Console.SetOut(salida);
            }
            return pantalla.ToString();
        }

        /// <summary>Waits for a write that the program starts and does not wait for.</summary>
        public static async Task Esperar(Func<Task<bool>> condicion)
        {
            var limite = DateTime.UtcNow.AddSeconds(10);
            while (!await condicion())
            {
                Assert.True(DateTime.UtcNow < limite, "the expected change never happened");
                await Task.Delay(20);
            }
        }
    }
}
