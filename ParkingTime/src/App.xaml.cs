using ParkingTime.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParkingTime
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        static TimeItemDatabase database;

        // Valores de la tabla Configuracion que leen y escriben las páginas
        public static int _operacionesSeguidas;
        public static string _settings_precio_hora = "0";
        public static string _settings_minutos_gratis = "0";
        public static bool _settings_usar_precio;
        public static bool _settings_usuario_pro;
        public static string _settings_moneda;

        public static bool _HayMarcajes;
        public static bool _primerRegistroDelMes;

        // Totales de los informes PDF
        public static double _totalImporteInforme2;
        public static double _MediaImporteInforme2;
        public static int _PDF_registrosTotalMes;
        public static double _PDF_importeTotalMes;

        // Suscripción PRO y anuncios
        public static bool _TieneSuscripcion;
        public static bool _YaHaRealizadoLaConsulta;
        public static bool _mostrarAds = true;
        public static bool _AdmobTest;

        public App()
        {
            InitializeComponent();

            MainPage = new MainTabs();
        }

        /// <summary>
        /// Una sola base de datos para toda la app, creada en el primer uso.
        /// </summary>
        public static TimeItemDatabase Database
        {
            get
            {
                if (database == null)
                {
                    database = new TimeItemDatabase();
                }
                return database;
            }
        }
    }
}
