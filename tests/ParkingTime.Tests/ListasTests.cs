/*
 * Checks the lists of saved stays. Tests save stays with CalculadoraTests.Guardar, switch to the
 * Diario (tab 1) or Mensual (tab 2) list, set the filter pickers and switch, and compare the rows
 * that "show" prints. The page of one stay is opened by selecting a row, and its edits, cancels
 * and deletes are also checked in App.Database. Each test keeps to its own plates, months and
 * years, and Filas keeps only the rows with that text, so rows left by other tests don't count.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static ParkingTime.Tests.CalculadoraTests;

namespace ParkingTime.Tests
{
    /// <summary>The Diario and Mensual tabs and the page of one stay, through the program as it starts.</summary>
    public class ListasTests
    {
        public ListasTests() => Plataforma.Iniciar();

        /// <summary>The printed rows that hold this text, without the currency, which the settings choose.</summary>
        static string[] Filas(string salida, string texto) =>
            salida.Split('\n').Where(l => l.Contains(texto)).Select(l => Regex.Replace(l.TrimEnd('\r'), " [$€£¥] ", " ")).ToArray();

        /// <summary>
        /// Flattens a mix of touch arrays and single touches into one script. A string[] is kept as
        /// it is, and any other part is cast to string.
        /// </summary>
        static string[] Toques(params object[] partes) => partes.SelectMany(p => p as string[] ?? new[] { (string)p }).ToArray();

        [Fact]
        public void ElDiarioListaLasEstanciasYFiltraPorMesYAño()
        {
            // DIA-A is April 2003 (90 minutes at 2) and DIA-B is May 2003 (135 − 15 = 120 minutes
            // at 2).
            var salida = Plataforma.Ejecutar(Toques(
                Guardar("2003-04-02", "08:00", "09:30", "0", "2", "DIA-A"),
                Guardar("2003-05-20", "10:00", "12:15", "15", "2", "DIA-B", "nota"),
                "tab 1", "show listViewProDiario",
                "pick pick_mesDiario 3", "pick pick_añoDiario 3", "toggle switch_filtroDiario", "show listViewProDiario",
                "pick pick_mesDiario 4", "show switch_filtroDiario", "show listViewProDiario"));

            var filas = Filas(salida, "DIA-");
            // Unfiltered, newest first. Filtered on indexes 3 and 3 (April 2003), only DIA-A
            // shows. Picking May turns the filter off, so both rows show again.
            Assert.Equal(new[]
            {
                "Tuesday 20 May, 2003 Total 2:00 [ 10:00 - 12:15 ] License DIA-B 4",
                "Wednesday 02 April, 2003 Total 1:30 [ 08:00 - 09:30 ] License DIA-A 3",
                "Wednesday 02 April, 2003 Total 1:30 [ 08:00 - 09:30 ] License DIA-A 3",
                "Tuesday 20 May, 2003 Total 2:00 [ 10:00 - 12:15 ] License DIA-B 4",
                "Wednesday 02 April, 2003 Total 1:30 [ 08:00 - 09:30 ] License DIA-A 3",
            }, filas);
            // After the month changes, the switch prints off.
            Assert.Contains("\noff\n", salida);
        }

        [Fact]
        public async Task UnaEstanciaElegidaSeCambiaSeCancelaYSeBorraConSuMes()
        {
            // One stay in September and one in October 2004, each alone in its month.
            Plataforma.Ejecutar(Toques(Guardar("2004-09-01", "08:00", "09:00", "0", "2", "PAG-A"), Guardar("2004-10-01", "08:00", "10:00", "0", "2", "PAG-B")));
            // Selects the first row of the given month of 2004 with the filter on. The month
            // picker counts from 0.
            string[] Elegir(int mes) => new[] { "tab 1", $"pick pick_mesDiario {mes - 1}", "pick pick_añoDiario 4", "toggle switch_filtroDiario", "select listViewProDiario 0" };

            // The stay's page opens with PAG-A, gets a new plate and comment and is saved. Going
            // to tab 0 and back reloads the list.
            var salida = Plataforma.Ejecutar(Toques(Elegir(9), "show entry_matricula",
                "type entry_matricula PAG-C", "type entry_comentario pagado", "tap lbl_guardar", "tab 0", "tab 1", "show listViewProDiario"));
            Assert.Contains("PAG-A\n", salida);
            var cambiada = (await App.Database.GetItemsAsyncFilter(9, 2004)).Single();
            Assert.Equal(("PAG-C", "pagado", true), (cambiada.data_matricula, cambiada.data_detalle, cambiada.data_tiene_comentarios));
            Assert.Single(Filas(salida, "PAG-C"));

            // Cancelling drops the typed plate. The empty line answers the delete question with
            // something other than si, so the stay is still PAG-B.
            Plataforma.Ejecutar(Toques(Elegir(10), "type entry_matricula PAG-X", "tap lbl_cancelar",
                "select listViewProDiario 0", "tap lbl_eliminar", "", "tap lbl_cancelar"));
            Assert.Equal("PAG-B", (await App.Database.GetItemsAsyncFilter(10, 2004)).Single().data_matricula);

            // Answering si deletes the stay together with its October month, leaving September's
            // row: 1 stay, price 2, 1 hour 0 minutes.
            salida = Plataforma.Ejecutar(Toques(Elegir(10), "tap lbl_eliminar", "si", "tab 2", "show listViewProMensual"));
            Assert.True(salida.Contains("Alert: Warning |"), salida);
            Assert.Empty(await App.Database.GetItemsAsyncFilter(10, 2004));
            Assert.Null((await App.Database.GetMensualFilterYear(2004)).SingleOrDefault(m => m.mensual_fecha_mes == 10));
            Assert.Equal(new[] { "September, 2004 Records 1 2 Total Hours 1 : 0" }, Filas(salida, ", 2004 Records"));
        }

        [Fact]
        public async Task ElBotonDeAñadirAbreLaPaginaParaUnaEstanciaNueva()
        {
            var antes = await App.Database.GetTotalTiempos();
            Plataforma.Ejecutar("tab 1", "tap btn_nuevoDiario", "type entry_matricula NUEVA", "tap lbl_guardar");

            Assert.Equal(antes + 1, await App.Database.GetTotalTiempos());
            Assert.Contains(await App.Database.GetItemsAsync(), t => t.data_matricula == "NUEVA");
        }

        [Fact]
        public void ElMensualMuestraUnaFilaPorMesYFiltraPorAño()
        {
            // January 2021 holds 60 and 45 minutes (1:45, price 2 + 1.5 = 3.5), March 2021 holds
            // 150 minutes (2:30, price 5) and February 2022 holds 60 minutes (price 2).
            var salida = Plataforma.Ejecutar(Toques(
                Guardar("2021-01-10", "08:00", "09:00", "0", "2", "MES-A"),
                Guardar("2021-01-11", "08:00", "08:45", "0", "2", "MES-B"),
                Guardar("2021-03-01", "08:00", "10:30", "0", "2", "MES-C"),
                Guardar("2022-02-01", "08:00", "09:00", "0", "2", "MES-D"),
                "tab 2", "show listViewProMensual", "pick pick_yearMensual 21", "toggle switch_filtroMensual", "show listViewProMensual"));

            // Only rows of 2021 and 2022 are kept. The first three are the unfiltered list, newest
            // first, and the last two come after the year filter on 2021.
            var todos = salida.Split('\n').Where(l => Regex.IsMatch(l, ", 202[12] Records")).Select(l => Filas(l, "Records")[0]).ToArray();
            Assert.Equal(new[]
            {
                "February, 2022 Records 1 2 Total Hours 1 : 0",
                "March, 2021 Records 1 5 Total Hours 2 : 30",
                "January, 2021 Records 2 3.5 Total Hours 1 : 45",
                "March, 2021 Records 1 5 Total Hours 2 : 30",
                "January, 2021 Records 2 3.5 Total Hours 1 : 45",
            }, todos);
        }
    }
}
