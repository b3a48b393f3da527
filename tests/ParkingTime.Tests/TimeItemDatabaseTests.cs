/*
 * Tests the parking-stay database layer by saving stays through TimeItemDatabase and checking the
 * monthly summaries, reports and settings it keeps. Each test follows the app's own order of
 * calls: save or delete a stay, then update or prune the month, then read back. Results that the
 * app writes into static App fields are checked there. Calls the tests do not await are followed
 * by Plataforma.Esperar, which repeats a database read until the expected state appears.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ParkingTime.Data;
using ParkingTime.Models;
using Xunit;

namespace ParkingTime.Tests
{
    public class TimeItemDatabaseTests
    {
        readonly TimeItemDatabase db;

        public TimeItemDatabaseTests()
        {
            // Runs before App.Database is read, so every test gets its database from the prepared
            // platform.
            Plataforma.Iniciar();
            db = App.Database;
        }

        /// <summary>
        /// Builds a stay on the given day, splitting the date into day, month and year fields.
        /// data_total is minutes shown as h:mm, so 100 becomes "1:40" and 45 becomes "0:45". Break,
        /// hourly price and plate are fixed, and report tests check the price and plate.
        /// </summary>
        static Tiempos Estancia(DateTime dia, string entrada, string salida, int minutos, double importe, string comentario = null) => new Tiempos
        {
            data_fecha = dia,
            data_fecha_dia = dia.Day,
            data_fecha_mes = dia.Month,
            data_fecha_año = dia.Year,
            data_entrada = entrada,
            data_salida = salida,
            data_break = 10,
            data_minutos = minutos,
            data_total = $"{minutos / 60}:{minutos % 60:00}",
            data_precio_hora = 2.5,
            data_precio_total = importe,
            data_detalle = comentario,
            data_matricula = "1234ABC"
        };

        /// <summary>
        /// Returns null when the month has no summary row. It throws if two rows match the same
        /// month and year.
        /// </summary>
        async Task<Mensual> Mes(int mes, int año) => (await db.GetItemsResumenMensual()).SingleOrDefault(m => m.mensual_fecha_mes == mes && m.mensual_fecha_año == año);

        [Fact]
        public async Task UnaEstanciaCreaSuMesYLaSegundaLoSuma()
        {
            var dia = new DateTime(2011, 3, 14);
            await db.SaveItemAsync(Estancia(dia, "08:15", "10:45", 100, 4.17));
            // For the first stay of March, the count sets _primerRegistroDelMes. The test then
            // creates the summary itself: 100 minutes is 1 h 40 m.
            await db.CountMensualAsync(3, 2011);
            Assert.True(App._primerRegistroDelMes);
            await db.SaveMensual(new Mensual { mensual_fecha = dia, mensual_fecha_mes = 3, mensual_fecha_año = 2011, mensual_registros_total = 1, mensual_total_minutos = 100, mensual_total_h = 1, mensual_total_m = 40, mensual_precio_total = 4.17 });

            await db.SaveItemAsync(Estancia(dia.AddDays(1), "09:00", "09:55", 45, 1.88));
            await db.CountMensualAsync(3, 2011);
            Assert.False(App._primerRegistroDelMes);
            // Not awaited, so the summary is polled until it shows two records. The totals become
            // 100+45 = 145 minutes = 2 h 25 m and 4.17+1.88 = 6.05.
            db.actualizarMensual(3, 2011, 1.88, 45);

            await Plataforma.Esperar(async () => (await Mes(3, 2011)).mensual_registros_total == 2);
            var mes = await Mes(3, 2011);
            Assert.Equal(145, mes.mensual_total_minutos);
            Assert.Equal(2, mes.mensual_total_h);
            Assert.Equal(25, mes.mensual_total_m);
            Assert.Equal(6.05, mes.mensual_precio_total, 2);
        }

        [Fact]
        public async Task BorrarUnaEstanciaLaQuitaDelMesYBorraElMesVacio()
        {
            var dia = new DateTime(2012, 5, 2);
            var primera = Estancia(dia, "08:00", "09:30", 90, 3.75);
            var segunda = Estancia(dia, "10:00", "10:40", 40, 1.67);
            await db.SaveItemAsync(primera);
            await db.SaveItemAsync(segunda);
            // The starting summary matches both stays: 90+40 = 130 minutes = 2 h 10 m, and
            // 3.75+1.67 = 5.42.
            await db.SaveMensual(new Mensual { mensual_fecha = dia, mensual_fecha_mes = 5, mensual_fecha_año = 2012, mensual_registros_total = 2, mensual_total_minutos = 130, mensual_total_h = 2, mensual_total_m = 10, mensual_precio_total = 5.42 });

            await db.DeleteItemAsync(primera);
            // Subtracting 90 minutes leaves 40, which is 0 h 40 m, with one record.
            await db.actualizarMensualBorra(5, 2012, 90);
            db.MensualEliminarMesesVacios();
            var mes = await Mes(5, 2012);
            Assert.Equal(1, mes.mensual_registros_total);
            Assert.Equal(40, mes.mensual_total_minutos);
            Assert.Equal(0, mes.mensual_total_h);
            Assert.Equal(40, mes.mensual_total_m);
            Assert.Equal(1.67, mes.mensual_precio_total, 2);

            await db.DeleteItemAsync(segunda);
            await db.actualizarMensualBorra(5, 2012, 40);
            db.MensualEliminarMesesVacios();
            // After the last stay is removed, the month is empty, and its row must disappear once
            // the unawaited pruning finishes.
            await Plataforma.Esperar(async () => await Mes(5, 2012) == null);
        }

        [Fact]
        public async Task LosInformesDevuelvenSoloElMesOElDiaPedido()
        {
            var dia = new DateTime(2013, 7, 9);
            await db.SaveItemAsync(Estancia(dia, "08:00", "09:00", 50, 2.08, "pagado"));
            await db.SaveItemAsync(Estancia(dia.AddDays(3), "11:00", "12:30", 80, 3.33));
            // The August 2013 and July 2014 stays check that reports match on both month and year.
            await db.SaveItemAsync(Estancia(new DateTime(2013, 8, 9), "07:00", "08:00", 50, 2.08));
            await db.SaveItemAsync(Estancia(new DateTime(2014, 7, 9), "07:00", "08:00", 50, 2.08));

            var informe0 = await db.ObtenDatosParaInforme0(7, 2013);
            Assert.Equal(new[] { 9, 12 }, informe0.Select(r => r.data_fecha_dia).OrderBy(d => d));
            Assert.Equal("pagado", informe0.Single(r => r.data_fecha_dia == 9).data_detalle);

            var informe1 = await db.ObtenDatosParaInforme1(7, 2013);
            Assert.Equal(new[] { 2.08, 3.33 }, informe1.Select(r => r.data_precio_total).OrderBy(p => p));
            Assert.All(informe1, r => Assert.Equal(2.5, r.data_precio_hora));

            // This report matches a single day, so only the stay on the 9th is returned.
            var informe2 = await db.ObtenDatosParaInforme2(dia);
            var fila = Assert.Single(informe2);
            Assert.Equal("08:00", fila.data_entrada);
            Assert.Equal("1234ABC", fila.data_matricula);
            await db.SumaRegistrosInforme2();
            Assert.Equal(2.08, App._totalImporteInforme2, 2);

            // These stays have no Mensual row: the month's totals are 0.
            App._PDF_registrosTotalMes = 9;
            // The 9 set just before this call proves it overwrites the field rather than leaving
            // the old value.
            db.ObtenerTotalesDeUnMes(7, 2013);
            Assert.Equal((0, 0.0), (App._PDF_registrosTotalMes, App._PDF_importeTotalMes));
        }

        [Fact]
        public async Task LosAjustesSeCreanEnUnaBaseVaciaYSeLeenDespues()
        {
            // Empties the settings table so the first check has to create a default row.
            Plataforma.Sql("DELETE FROM [Configuracion]");

            db.VerificarSiHaySettings();
            Assert.NotNull(await db.GetConfig());

            db.GuardarPrecioPorDefecto("2.5");
            db.GuardarMinutosGratis("10");
            db.GuardarMoneda("€");
            await Plataforma.Esperar(async () => (await db.GetConfig()) is var c && c.settings_moneda == "€" && c.settings_minutos_gratis == "10");
            // Clearing the cached settings proves that the next check reloads them from the
            // database.
            App._settings_precio_hora = App._settings_minutos_gratis = App._settings_moneda = null;

            db.VerificarSiHaySettings();
            Assert.Equal("2.5", App._settings_precio_hora);
            Assert.Equal("10", App._settings_minutos_gratis);
            Assert.Equal("€", App._settings_moneda);
        }
    }
}
