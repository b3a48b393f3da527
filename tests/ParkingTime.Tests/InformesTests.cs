/*
 * Checks the reports from end to end. A test saves stays through CalculadoraTests.Guardar, opens
 * the Informes tab, taps one report button, picks the month and year (or the day) in the report's
 * popup and launches it. It then reads both the printed output (ads, alerts, the file opened) and
 * the PDF written under the local application data folder. Borrado removes that PDF first, so what
 * Paginas reads back comes from the run under test. The last tests check that the back touch
 * closes the popup and that a closed popup is not kept alive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Services;
using Xunit;
using static ParkingTime.Tests.CalculadoraTests;
using static ParkingTime.Tests.Plataforma;

namespace ParkingTime.Tests
{
    /// <summary>
    /// The three PDF reports of the Informes tab, used as a person does: each test saves its own stays
    /// on the Calcular tab (in a month no other test uses, with its own plates), runs one report and
    /// reads the PDF back with PdfPig.
    /// </summary>
    public class InformesTests
    {
        public InformesTests() => Plataforma.Iniciar();

        /// <summary>The report's path beside the database, with any earlier file removed.</summary>
        static string Borrado(string nombre)
        {
            var ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), nombre);
            // File.Delete does nothing when the file is absent, so the first run needs no check.
            File.Delete(ruta);
            return ruta;
        }

        /// <summary>Each page's text, one line for each baseline, its words from left to right.</summary>
        static List<string> Paginas(string ruta)
        {
            // using var closes the PDF when the method returns, after ToList has read every page.
            using var pdf = UglyToad.PdfPig.PdfDocument.Open(ruta);
            // Words are grouped by their first letter's baseline rounded to a whole unit, so small
            // height differences stay on one line. Groups go from the highest y down because PDF y
            // grows upward, which gives lines from top to bottom.
            return pdf.GetPages().Select(p => string.Join("\n", p.GetWords()
                .GroupBy(w => Math.Round(w.Letters[0].StartBaseLine.Y))
                .OrderByDescending(l => l.Key)
                .Select(l => string.Join(" ", l.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text))))).ToList();
        }

        [Fact]
        public void ElInformeDelMesTrasElAnuncioListaLasEstanciasDeEseMes()
        {
            // Three February 2019 stays and one March stay that the report must leave out. Picks 1
            // and 19 select February 2019, as the heading check shows.
            var ruta = Borrado("ParkingTime_inf00.pdf");
            var salida = Plataforma.Ejecutar(Guardar("2019-02-04", "08:15", "10:45", "10", "2.5", "INF0A", "I0 uno")
                .Concat(Guardar("2019-02-04", "09:00", "12:30", "0", "2", "INF0B", "I0 dos"))
                .Concat(Guardar("2019-02-21", "14:10", "15:00", "5", "3", "INF0C", "I0 tres"))
                .Concat(Guardar("2019-03-01", "07:00", "08:00", "0", "1.5", "INF0D", "I0 marzo"))
                .Concat(new[] { "tab 3", "tap btn_inf0Informes", "show pick_mes", "show pick_año", "pick pick_mes 1", "pick pick_año 19", "tap btn_lanzarInfome" })
                .ToArray()).Replace("\r", "");

            // Month keys in calendar order, so today's month minus 1 indexes them.
            var meses = new[] { "_enero", "_febrero", "_marzo", "_abril", "_mayo", "_junio", "_julio", "_agosto", "_septiembre", "_octubre", "_noviembre", "_diciembre" };
            // Before anything is picked, the two "show" touches print today's month and year on
            // lines of their own.
            Assert.Contains($"\n{Texto(meses[DateTime.Today.Month - 1])}\n{DateTime.Today.Year}\n", salida);
            // The rewarded ad must be printed before the PDF is opened. The whole output is the
            // failure message.
            Assert.True(salida.IndexOf("Ad: rewarded ") >= 0 && salida.IndexOf("Ad: rewarded ") < salida.IndexOf($"Open file: {ruta} (application/pdf)"), salida);
            var paginas = Paginas(ruta);
            var texto = string.Join("\n", paginas);
            Assert.Contains(Texto("_informeLanzadoEl") + DateTime.Today.ToString("D"), texto);
            Assert.Contains(Texto("_btnRegistroMensual0") + Texto("_febrero") + " 2019", texto);
            Assert.Contains(Texto("_totalRegistros") + "3", texto);
            Assert.Contains(string.Join(" ", Texto("_dia"), Texto("_entrada"), Texto("_salida"), Texto("_minutosGratis"), Texto("_totalHoras"), Texto("_comentario")), texto);
            // Each row is day, entry, exit, break and total: 150 − 10 = 140 minutes gives 2:20,
            // 210 minutes gives 3:30, and 50 − 5 = 45 minutes gives 0:45.
            Assert.Contains("\n4 08:15 10:45 10 2:20 I0 uno\n4 09:00 12:30 0 3:30 I0 dos\n21 14:10 15:00 5 0:45 I0 tres\n", texto);
            Assert.DoesNotContain("marzo", texto);
            // Every page carries the footer line, not only the last one.
            Assert.All(paginas, p => Assert.Contains("Discover all our Apps", p));
        }

        [Fact]
        public void ElInformeDelMesConPreciosDaElImporteDeCadaEstanciaYLosTotales()
        {
            var ruta = Borrado("ParkingTime_inf01.pdf");
            // June 2018 stays at 2.5, 2.2 and 3, plus a July stay to be left out. Picks 5 and 18
            // select June 2018.
            var salida = Plataforma.Ejecutar(Guardar("2018-06-07", "08:15", "10:45", "10", "2.5", "INF1A", "I1 uno")
                .Concat(Guardar("2018-06-07", "09:00", "10:00", "0", "2.2", "INF1B", "I1 dos"))
                .Concat(Guardar("2018-06-22", "14:10", "15:00", "5", "3", "INF1C", "I1 tres"))
                .Concat(Guardar("2018-07-02", "07:00", "08:00", "0", "1.5", "INF1D", "I1 julio"))
                .Concat(new[] { "tab 3", "tap btn_inf1Informes", "pick pick_mes 5", "pick pick_año 18", "tap btn_lanzarInfome" })
                .ToArray());

            Assert.Contains($"Open file: {ruta} (application/pdf)", salida);
            var texto = string.Join("\n", Paginas(ruta));
            Assert.Contains(Texto("_btnRegistroMensual1") + Texto("_junio") + " 2018", texto);
            Assert.Contains(Texto("_totalRegistros") + "3", texto);
            // 10.28 = 5.83 + 2.2 + 2.25, where 2.25 is 45 minutes at 3. The number is concatenated
            // in the current culture, as the PDF writes it.
            Assert.Contains(Texto("_TotalImporte") + 10.28 + "\n", texto);
            // The braces format the prices in the current culture, so the check still holds where
            // the decimal separator is a comma.
            Assert.Contains($"\n7 08:15 10:45 10 2:20 {2.5} {5.83} I1 uno\n7 09:00 10:00 0 1:00 {2.2} {2.2} I1 dos\n22 14:10 15:00 5 0:45 3 {2.25} I1 tres\n", texto);
            Assert.DoesNotContain("julio", texto);
        }

        [Fact]
        public void UnUsuarioProTieneAlMomentoElInformeDelDiaConSuTotalYLaMediaPorVehiculo()
        {
            var ruta = Borrado("ParkingTime_inf02.pdf");
            // With the PRO subscription active in the billing plugin, the day report runs without
            // a rewarded ad.
            InAppBillingImplementation.SetSubscriptionActive("parkingtime.pro", true);
            try
            {
                var salida = Plataforma.Ejecutar(Guardar("2017-09-14", "08:15", "10:45", "10", "2.5", "INF2A", "I2 uno")
                    .Concat(Guardar("2017-09-14", "09:00", "10:00", "0", "2.2", "INF2B", "I2 dos"))
                    .Concat(Guardar("2017-09-15", "14:10", "15:00", "5", "3", "INF2C", "I2 otro"))
                    .Concat(new[] { "tab 3", "tap btn_inf2Informes", "date picker_fechaCalcular 2017-09-14", "tap btn_lanzarInfome" })
                    .ToArray());

                Assert.DoesNotContain("Ad: rewarded", salida);
                Assert.Contains($"Open file: {ruta} (application/pdf)", salida);
            }
            finally
            {
                // Turns the subscription off and runs once with no touches, so the next tests
                // start with a user who is not PRO.
                InAppBillingImplementation.SetSubscriptionActive("parkingtime.pro", false);
                Plataforma.Ejecutar();
            }
            // The PDF is read after the finally; the file stays on disk.
            var texto = string.Join("\n", Paginas(ruta));
            Assert.Contains(Texto("_btnRegistroMensual2") + " " + new DateTime(2017, 9, 14).ToShortDateString(), texto);
            Assert.Contains(Texto("_totalRegistros") + "2", texto);
            // Only the two stays of 14 September count: 5.83 + 2.2 = 8.03, and 8.03 / 2 = 4.015
            // appears as 4.02.
            Assert.Contains(Texto("_TotalImporte") + 8.03 + "\n", texto);
            Assert.Contains(Texto("_mediaPorVehiculo") + 4.02 + "\n", texto);
            // The day report has no day column and shows the plate where the month reports show
            // the comment. The 15 September stay is absent.
            Assert.Contains($"\n08:15 10:45 10 2:20 {2.5} {5.83} INF2A\n09:00 10:00 0 1:00 {2.2} {2.2} INF2B\n", texto);
            Assert.DoesNotContain("INF2C", texto);
        }

        [Fact]
        public void UnMesSinEstanciasDaElAvisoSinArchivoYElBotonVuelveAServir()
        {
            var ruta = Borrado("ParkingTime_inf00.pdf");
            // Only December 2016 has a stay. Month index 10 (November) is empty and gives the
            // alert, then index 11 (December) is launched with the same button.
            var salida = Plataforma.Ejecutar(Guardar("2016-12-05", "10:00", "11:00", "0", "2", "INFVA", "IV dic")
                .Concat(new[] { "tab 3", "tap btn_inf0Informes", "pick pick_mes 10", "pick pick_año 16", "tap btn_lanzarInfome", "pick pick_mes 11", "tap btn_lanzarInfome" })
                .ToArray());

            var aviso = $"Alert: {Texto("_advertencia")} | {Texto("_SinDatosEnPeriodo")} [{Texto("_ok")}]";
            var abierto = $"Open file: {ruta} (application/pdf)";
            // The alert comes before the file is opened, and a single "Open file:" shows that the
            // empty month wrote no PDF.
            Assert.True(salida.IndexOf(aviso) >= 0 && salida.IndexOf(aviso) < salida.IndexOf(abierto), salida);
            Assert.Equal(salida.IndexOf("Open file: "), salida.LastIndexOf("Open file: "));
            var texto = string.Join("\n", Paginas(ruta));
            Assert.Contains(Texto("_diciembre") + " 2016", texto);
            Assert.Contains("\n5 10:00 11:00 0 1:00 IV dic\n", texto);
        }

        [Fact]
        public void ElBotonAtrasCierraElPopupDelInformeYLaCalculadoraVuelveAServir()
        {
            var ruta = Borrado("ParkingTime_inf00.pdf");
            // After the report, the back touch closes its popup, and the calculation that follows
            // must still reach every view and print 5.83.
            var salida = Plataforma.Ejecutar(Guardar("2015-05-11", "10:00", "11:00", "0", "2", "INFAT")
                .Concat(new[] { "tab 3", "tap btn_inf0Informes", "pick pick_mes 4", "pick pick_año 15", "tap btn_lanzarInfome", "back" })
                .Concat(Calcular("2001-02-03", "08:15", "10:45", "10", "2.5")).Append("show TotalImporteCalcular")
                .ToArray()).Replace("\r", "");

            Assert.Contains($"Open file: {ruta} (application/pdf)", salida);
            // No touch of the later calculation failed to find its view.
            Assert.DoesNotContain("No view named", salida);
            Assert.EndsWith("\n5.83", salida.TrimEnd());
        }

        /// <summary>Opens a report's popup, then closes it as Android's back button does.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static WeakReference AbiertoYCerrado(string boton)
        {
            Plataforma.Ejecutar("tab 3", "tap " + boton);
            // Once the method returns, only this weak reference points at the popup. NoInlining
            // keeps the strong local inside this frame, so the caller's collections don't find it
            // still rooted.
            var popup = new WeakReference(PopupNavigation.Instance.PopupStack.Single());
            PopupNavigation.Instance.PopAsync();
            return popup;
        }

        [Theory]
        [InlineData("btn_inf0Informes")]
        [InlineData("btn_inf1Informes")]
        [InlineData("btn_inf2Informes")]
        public void UnPopupDeInformeCerradoSueltaLosAnunciosYSeLibera(string boton)
        {
            var popup = AbiertoYCerrado(boton);
            // Collect, let finalizers run, and collect again, so objects that only finalizable
            // objects kept alive are freed as well.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            // If anything still refers to the closed popup, it stays alive and the test fails.
            Assert.False(popup.IsAlive);
        }
    }
}
