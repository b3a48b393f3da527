/*
 * Drives the Calcular tab through touch scripts. Each test builds lines such as "tab 0", "type
 * <field> <text>" and "tap <button>", runs them with Plataforma.Ejecutar on the program set up by
 * Plataforma.Iniciar, and checks what the "show" lines printed, the state of the views or the rows
 * saved in App.Database. Calcular writes the seven fields of a stay in a fixed order and then taps
 * calculate, and Guardar adds the save tap, so the other test classes reuse both to create their
 * own stays. Lineas splits the printed output so a test can compare the values of its last "show"
 * lines.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ParkingTime.Models;
using Xamarin.Forms;
using Xunit;
using static ParkingTime.Tests.Plataforma;

namespace ParkingTime.Tests
{
    /// <summary>The Calcular tab: calculate, save and clear, through the program as it starts.</summary>
    public class CalculadoraTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so Plataforma.Iniciar runs
        /// before every test.
        /// </summary>
        public CalculadoraTests() => Plataforma.Iniciar();

        /// <summary>The touches that fill in a stay on the Calcular tab and calculate it.</summary>
        internal static string[] Calcular(string fecha, string entrada, string salida, string descanso, string precio, string matricula = "", string comentario = "") => new[]
        {
            "tab 0", "date fechaCalcular " + fecha,
            "type h1Calcular " + entrada.Substring(0, 2), "type m1Calcular " + entrada.Substring(3),
            "type h2Calcular " + salida.Substring(0, 2), "type m2Calcular " + salida.Substring(3),
            "type timebreakCalcular " + descanso, "type entry_precioHoraCalcular " + precio,
            "type entry_matricula " + matricula, "type entry_comentarioCalcular " + comentario,
            "tap btn_calcularCalcular"
        };

        /// <summary>
        /// Calcular's touches with the save tap after them; unlike Calcular, it needs a plate.
        /// </summary>
        internal static string[] Guardar(string fecha, string entrada, string salida, string descanso, string precio, string matricula, string comentario = "") =>
            Calcular(fecha, entrada, salida, descanso, precio, matricula, comentario).Append("tap btn_guardarCalcular").ToArray();

        /// <summary>
        /// Splits on \n and drops any trailing \r, so values compare the same whether lines end in
        /// \n or \r\n.
        /// </summary>
        static string[] Lineas(string salida) => salida.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();

        [Fact]
        public void CalcularMuestraMinutosHorasEImporte()
        {
            // 08:15 to 10:45 is 150 minutes. Less the 10-minute break that is 140, shown as 2:20,
            // and 140 / 60 × 2.5 = 5.833 gives 5.83. The next-day box stays off.
            var salida = Plataforma.Ejecutar(Calcular("2001-02-03", "08:15", "10:45", "10", "2.5")
                .Concat(new[] { "show minutosCalcular", "show totalCalcular", "show TotalImporteCalcular", "show dsCalcular" }).ToArray());

            // Reverse, Skip(1), Take(4), Reverse drops the last piece of the split (what follows
            // the final newline) and keeps the four pieces before it in printed order.
            Assert.Equal(new[] { "140", "2:20", "5.83", "off" }, Lineas(salida).Reverse().Skip(1).Take(4).Reverse());
            Assert.True(Vista<Button>("btn_guardarCalcular").IsEnabled);
        }

        [Fact]
        public void UnaEstanciaDeNocheMarcaElDiaSiguienteYLaSiguienteDelMismoDiaLoQuita()
        {
            // 22:30 to 01:15 crosses midnight: 90 + 75 = 165 minutes, less 10 is 155 (2:35), and
            // the calculation ticks the next-day box. The second stay, 08:00 to 09:00 on the same
            // day, clears the box again and gives 60.
            var salida = Plataforma.Ejecutar(Calcular("2001-02-03", "22:30", "01:15", "10", "2")
                .Concat(new[] { "show dsCalcular", "show minutosCalcular", "show totalCalcular" })
                .Concat(Calcular("2001-02-03", "08:00", "09:00", "0", "2")).Concat(new[] { "show dsCalcular", "show minutosCalcular" })
                // A next day that the user ticks stays.
                .Concat(new[] { "check dsCalcular", "tap btn_calcularCalcular", "show minutosCalcular" }).ToArray());

            // 1500 is the same 60 minutes plus the 1440 minutes of a whole day, because the box
            // the user ticked makes the exit count as the next day.
            Assert.Equal(new[] { "on", "155", "2:35", "off", "60", "1500" }, Lineas(salida).Reverse().Skip(1).Take(6).Reverse());
        }

        /// <summary>
        /// Each case breaks one field: an hour of 24, an hour that is not a number, a minute of 60,
        /// and a 30-minute break longer than the 20-minute stay. The expected toast is the text the
        /// program prints for that case.
        /// </summary>
        [Theory]
        [InlineData("24:00", "10:00", "0", "h1Calcular", "Ouch")]
        [InlineData("8-:00", "10:00", "0", "h1Calcular", "Ouch")]
        [InlineData("08:00", "10:60", "0", "m2Calcular", "error: {0} {1}")]
        [InlineData("08:00", "08:20", "30", "timebreakCalcular", "A problem has occurred")]
        public void UnCampoFueraDeRangoSeMarcaEnRojoConSuAviso(string entrada, string salidaHora, string descanso, string campo, string aviso)
        {
            // The stay is first calculated without a break, then with the case's break.
            var salida = Plataforma.Ejecutar(Calcular("2001-02-04", entrada, salidaHora, "0", "2")
                .Concat(new[] { "type timebreakCalcular " + descanso, "tap btn_calcularCalcular" }).ToArray());

            Assert.Contains("Toast: " + aviso, salida);
            Assert.Equal(Color.Red, Vista<Entry>(campo).BackgroundColor);
            // A failed calculation leaves the save button disabled, so the stay can't be stored.
            Assert.False(Vista<Button>("btn_guardarCalcular").IsEnabled);
        }

        [Fact]
        public void TrasOchoCalculosSinSuscripcionSaleUnIntersticialYLaCuentaEmpiezaDeNuevo()
        {
            // Setting the stored count of calculations in a row to 0 means calculations from
            // earlier tests can't bring the interstitial forward.
            Plataforma.Sql("UPDATE [Configuracion] SET [settings_operaciones_seguidas] = 0");

            // Calcular's own tap plus nine more makes ten calculations in a row.
            var toques = Calcular("2001-02-05", "08:00", "09:00", "0", "2").Concat(Enumerable.Repeat("tap btn_calcularCalcular", 9));
            var salida = Plataforma.Ejecutar(toques.ToArray());

            // Exactly one interstitial appears in the ten calculations. The in-memory count
            // restarts after it, leaving 1 or 2 calculations since.
            Assert.Single(Regex.Matches(salida, "Ad: interstitial"));
            Assert.InRange(App._operacionesSeguidas, 1, 2);
        }

        [Fact]
        public async Task GuardarAlmacenaLaEstanciaYSumaSuMes()
        {
            // Three saves: June 2002 gets 140 minutes at 2.5 and 60 minutes at 3, and the July
            // 2007 stay is saved with no price.
            var salida = Plataforma.Ejecutar(Guardar("2002-06-10", "08:15", "10:45", "10", "2.5", "GUARDA1", "cliente fijo")
                .Concat(Guardar("2002-06-11", "09:00", "10:00", "0", "3", "GUARDA2"))
                .Concat(Guardar("2007-07-01", "09:00", "10:00", "0", "", "GUARDA3")).ToArray());

            // The toast is printed once for each saved stay.
            Assert.Equal(3, Regex.Matches(salida, "Toast: ¿Want to know your license\\?").Count);
            // An empty price is 0.
            Assert.Equal((0.0, 0.0), (await App.Database.GetItemsAsyncFilter(7, 2007)).Where(t => t.data_matricula == "GUARDA3").Select(t => (t.data_precio_hora, t.data_precio_total)).Single());
            Assert.False(Vista<Button>("btn_guardarCalcular").IsEnabled);
            // The first stay as stored: entry and exit split into hours and minutes, the 10-minute
            // break, 140 minutes and 2:20 as calculated, and a comment that sets the has-comments
            // flag.
            var estancia = (await App.Database.GetItemsAsyncFilter(6, 2002)).Single(t => t.data_matricula == "GUARDA1");
            Assert.Equal((8, 15, 10, 45, 10, 140, 2, 20), (estancia.data_h1, estancia.data_m1, estancia.data_h2, estancia.data_m2, estancia.data_break, estancia.data_minutos, estancia.data_total_h, estancia.data_total_m));
            Assert.Equal(("2:20", "08:15", "10:45", false), (estancia.data_total, estancia.data_entrada, estancia.data_salida, estancia.data_ds));
            Assert.Equal((new DateTime(2002, 6, 10), 10, 6, 2002), (estancia.data_fecha, estancia.data_fecha_dia, estancia.data_fecha_mes, estancia.data_fecha_año));
            Assert.Equal(("cliente fijo", true, 2.5, 5.83), (estancia.data_detalle, estancia.data_tiene_comentarios, estancia.data_precio_hora, estancia.data_precio_total));

            // Polls the June row until it counts both stays, and only then reads its totals.
            await Plataforma.Esperar(async () => (await App.Database.GetMensualFilterYear(2002)).SingleOrDefault()?.mensual_registros_total == 2);
            var mes = (await App.Database.GetMensualFilterYear(2002)).Single();
            // 200 = 140 + 60 minutes, which is 3 h 20 min, and 5.83 + 3.00 = 8.83, compared to two
            // decimals.
            Assert.Equal((6, 200, 3, 20), (mes.mensual_fecha_mes, mes.mensual_total_minutos, mes.mensual_total_h, mes.mensual_total_m));
            Assert.Equal(8.83, mes.mensual_precio_total, 2);
        }

        [Fact]
        public void LimpiarVaciaLaCalculadoraYRellenaPrecioYMinutosGuardados()
        {
            // On Más the hour price is set to 1.8 and the free minutes to 15 before a stay is
            // calculated and then cleared. The last three touches set both settings back to 0.
            var salida = Plataforma.Ejecutar(new[] { "tab 4", "type entry_precio_horaMas 1.8", "type entry_minutos_gratis 15" }
                .Concat(Calcular("2001-02-06", "08:00", "09:30", "5", "4", "LIMPIA", "nota"))
                .Concat(new[] { "tap btn_limpiarCalcular", "show h1Calcular", "show m2Calcular", "show entry_matricula", "show entry_comentarioCalcular",
                    "show minutosCalcular", "show totalCalcular", "show TotalImporteCalcular", "show entry_precioHoraCalcular", "show timebreakCalcular", "show dsCalcular",
                    "tab 4", "type entry_precio_horaMas 0", "type entry_minutos_gratis 0" }).ToArray());

            // After clearing, the stay's fields are empty and the results zero, while the price
            // and break fields take the 1.8 and 15 set on Más.
            Assert.Equal(new[] { "", "", "", "", "0", "00:00", "0", "1.8", "15", "off" }, Lineas(salida).Reverse().Skip(1).Take(10).Reverse());
            Assert.False(Vista<Button>("btn_guardarCalcular").IsEnabled);
        }
    }
}
