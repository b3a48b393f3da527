/*
 * Builds a one-page PDF report of parking records for the date picked in the popup and hands it to
 * the platform's ISave service. Pro users get the report straight away; other users first load a
 * rewarded ad through the shared MarcTron AdMob plugin. The report is made only after that ad
 * reports an earned reward and then closes. The ad handlers are subscribed in OnAppearing and
 * unsubscribed in OnDisappearing, so only a popup on screen reacts to ad events. The busy
 * indicator is both the on-screen spinner and the marker showing which popup asked for the ad.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Rg.Plugins.Popup.Pages;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System.Linq;
using Syncfusion.Pdf.Tables;
using ParkingTime.Models.ParkingTime;
using ParkingTime.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParkingTime
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupInforme2 : PopupPage
    {
        /// <summary>
        /// Page colours for the Syncfusion drawing calls. The first four pass an explicit alpha of
        /// 255, and the last two use the three-argument red, green and blue form.
        /// </summary>
        private Syncfusion.Drawing.Color gray = Syncfusion.Drawing.Color.FromArgb(255, 77, 77, 77);
        private Syncfusion.Drawing.Color black = Syncfusion.Drawing.Color.FromArgb(255, 0, 0, 0);
        private Syncfusion.Drawing.Color white = Syncfusion.Drawing.Color.FromArgb(255, 255, 255, 255);
        private Syncfusion.Drawing.Color violet = Syncfusion.Drawing.Color.FromArgb(255, 151, 108, 174);
        private Syncfusion.Drawing.Color yelow = Syncfusion.Drawing.Color.FromArgb(239, 200, 74);
        private Syncfusion.Drawing.Color blue = Syncfusion.Drawing.Color.FromArgb(64, 133, 198);

        /// <summary>
        /// Re-entry guard for lanzarInfome. It is set to 1 before the first await, so a second tap
        /// while a report is being built does nothing. Only the empty-result path sets it back to
        /// 0, so after one saved report this popup instance makes no more.
        /// </summary>
        int informesLanzados = 0;
        /// <summary>
        /// Set in Current_OnRewarded and read and cleared in Current_OnRewardedVideoAdClosed. It
        /// carries "reward earned" from the reward event over to the close event.
        /// </summary>
        bool HaVistoElVideo = false;

        public int añoActual;
        public int mesActual;

        public int filtro_mes;
        public int filtro_año;

        #region SYNCFUSION / CON MARCAGUA
        /// <summary>
        /// Shared with BodyContent and HeaderPoints, which draw onto page. Those methods work only
        /// after lanzarInfome has added the page and before doc.Close runs.
        /// </summary>
        PdfDocument doc;
        PdfPage page;
        #endregion

        public PopupInforme2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pairs each appearance with exactly one subscription. SetEvents clears it and
        /// OnDisappearing sets it again, so reappearing never adds the handlers twice.
        /// </summary>
        bool _shouldSetEvents = true;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetEvents();
            // The button icon is shown only to users who aren't pro, since they are the ones sent
            // through the rewarded ad in ShowReward_OnClicked.
            if (App._settings_usuario_pro == true)
            {
                btn_lanzarInfome.ShowIcon = false;
            }
            else
            {
                btn_lanzarInfome.ShowIcon = true;
            }
        }

        /// <summary>
        /// The ad events belong to the one shared ad plugin: a popup that closes lets go of them,
        /// so it reacts to no later ad and can be freed, and SetEvents takes them again if it shows
        /// once more.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _shouldSetEvents = true;
            MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedOpened -= Current_OnRewardedVideoStarted;
            MarcTron.Plugin.CrossMTAdmob.Current.OnUserEarnedReward -= Current_OnRewarded;
            MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedClosed -= Current_OnRewardedVideoAdClosed;
            MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedFailedToLoad -= Current_OnRewardedVideoAdFailedToLoad;
            MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedClosed -= Current_OnRewardedVideoAdLeftApplication;
            MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedLoaded -= Current_OnRewardedVideoAdLoaded;
            MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedOpened -= Current_OnRewardedVideoAdOpened;
        }

        #region SYNCFUSION
        private async void lanzarInfome(object sender, EventArgs e)
        {
            // Both totals are zeroed before this report's query and read only after
            // SumaRegistrosInforme2 has been awaited.
            if (informesLanzados == 0)
            {
                informesLanzados++;
                //Create a new PDF document.
                doc = new PdfDocument();
                PdfFont fontLetra35 = new PdfStandardFont(PdfFontFamily.TimesRoman, 35);
                PdfFont subHeadingFont16 = new PdfStandardFont(PdfFontFamily.TimesRoman, 16);

                PdfFont subHeadingFont10 = new PdfStandardFont(PdfFontFamily.TimesRoman, 10);
                PdfSolidBrush orange = new PdfSolidBrush(new PdfColor(247, 148, 29));
                PdfSolidBrush grey = new PdfSolidBrush(new PdfColor(170, 171, 171));
                PdfSolidBrush yellow = new PdfSolidBrush(new PdfColor(239, 200, 74));
                PdfSolidBrush blackbrush = new PdfSolidBrush(new PdfColor(0, 0, 0));
                PdfBrush whitebrush = new PdfSolidBrush(new PdfColor(255, 255, 255));

                // The footer is a 40-point band set as the document's bottom template, so it is
                // repeated on every page the table spills onto.
                PdfPageTemplateElement footerBanner = new PdfPageTemplateElement(new Syncfusion.Drawing.RectangleF(new Syncfusion.Drawing.PointF(0, doc.PageSettings.Height - 40), new Syncfusion.Drawing.SizeF(doc.PageSettings.Width, 40)));
                footerBanner.Graphics.DrawRectangle(new PdfSolidBrush(new PdfColor(64, 133, 198)), footerBanner.Bounds);
                // The link text starts three quarters of the way across the footer. For example,
                // on a 600-point-wide page it starts at x = 600 - 150 = 450.
                footerBanner.Graphics.DrawString("http://www.peltaro.example", subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(footerBanner.Width - footerBanner.Width / 4, 15));
                footerBanner.Graphics.DrawString("Discover all our Apps", subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(20, 15));
                doc.Template.Bottom = footerBanner;

                // Margins are set to zero before the page is added, so the coordinates below are
                // measured from the paper's edge.
                doc.PageSettings.Margins.All = 0;
                page = doc.Pages.Add();
                //Drawing a background rectangle on the PDF page.
                PdfGraphics graphics = page.Graphics;

                // The blue header band covers y 0 to 70, and the title, the launch date and the
                // three summary lines are drawn in white on top of it.
                graphics.DrawRectangle(new PdfSolidBrush(blue), new Syncfusion.Drawing.RectangleF(0, 0, page.Graphics.ClientSize.Width, 70));

                graphics.DrawRectangle(new PdfSolidBrush(white), new Syncfusion.Drawing.RectangleF(0, 400, page.Graphics.ClientSize.Width, page.Graphics.ClientSize.Height - 450));

                graphics.DrawString("ParkingTime", fontLetra35, whitebrush, new Syncfusion.Drawing.PointF(10, 10));

                DateTime hoy = DateTime.Today;
                graphics.DrawString(AppResources._informeLanzadoEl + hoy.ToString("D"), subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(200, 5));


                string textoCabecera = AppResources._btnRegistroMensual2 + " " + picker_fechaCalcular.Date.ToShortDateString();
                graphics.DrawString(textoCabecera, subHeadingFont16, whitebrush, new Syncfusion.Drawing.PointF(200, 40));

                #region  RESPUESTA


                App._totalImporteInforme2 = 0;
                App._MediaImporteInforme2 = 0;

                // Only the date part of the picker value is passed, so any time of day is dropped
                // before the query.
                List<RegistrosInforme2> registros = await App.Database.ObtenDatosParaInforme2(picker_fechaCalcular.Date.Date);

                int totalRegistos = registros.Count();
                // With no records, the alert is shown and the guard is reset so the user can pick
                // another date. The document built so far is never saved.
                if (totalRegistos == 0)
                {
                    await DisplayAlert(AppResources._advertencia, AppResources._SinDatosEnPeriodo, AppResources._ok);
                    informesLanzados = 0;
                    return;

                }

                await App.Database.SumaRegistrosInforme2();
                string TotalRegistros = AppResources._totalRegistros + registros.Count().ToString();
                graphics.DrawString(TotalRegistros, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(435, 15));

                string TotalImporte = AppResources._TotalImporte + Math.Round(App._totalImporteInforme2, 2).ToString();
                graphics.DrawString(TotalImporte, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(435, 25));

                // The total and the average are rounded to two decimals for display only, e.g.
                // 12.3456 is printed as 12.35.
                string MediaImporte = AppResources._mediaPorVehiculo + Math.Round(App._MediaImporteInforme2, 2).ToString();
                graphics.DrawString(MediaImporte, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(435, 35));

                // A second blue strip at y 90 to 110 holds the column titles drawn by hand just
                // below. The table itself starts at y 110.
                graphics.DrawRectangle(new PdfSolidBrush(blue), new Syncfusion.Drawing.RectangleF(0, 90, page.Graphics.ClientSize.Width, 20));


                // These x positions are aligned by hand with the columns the table builds from
                // RegistrosInforme2. Changing the record's fields or the fonts means moving these
                // titles too.
                graphics.DrawString(AppResources._entrada, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(20, 95));
                graphics.DrawString(AppResources._salida, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(110, 95));
                graphics.DrawString(AppResources._minutosGratis, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(190, 95));
                graphics.DrawString(AppResources._totalHoras, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(280, 95));
                graphics.DrawString(AppResources._PrecioHora, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(365, 95));
                graphics.DrawString(AppResources._importe, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(455, 95));
                graphics.DrawString(AppResources._matricula, subHeadingFont10, whitebrush, new Syncfusion.Drawing.PointF(530, 95));

                PdfLightTable pdfLightTable = new PdfLightTable();
                // The popup's content is hidden once there is data to print, before the PDF is
                // saved.
                stack_popup.IsVisible = false;
                // The table's own header is turned off because the titles above replace it. The
                // header style set below is therefore not shown.
                pdfLightTable.Style.ShowHeader = false;
                pdfLightTable.DataSource = registros;

                PdfCellStyle headerStyle = new PdfCellStyle();
                headerStyle.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Bold);
                headerStyle.StringFormat = new PdfStringFormat(PdfTextAlignment.Center);
                pdfLightTable.Style.CellPadding = 2;
                pdfLightTable.Style.HeaderStyle = headerStyle;

                PdfCellStyle cellStyle = new PdfCellStyle();
                cellStyle.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Regular);
                cellStyle.StringFormat = new PdfStringFormat(PdfTextAlignment.Center);

                pdfLightTable.Style.DefaultStyle = cellStyle;
                //Draw the table.
                pdfLightTable.Draw(page, new Syncfusion.Drawing.PointF(0, 110));

                PdfTextElement underlinedText = new PdfTextElement("The Experts");

                Stream imageStream = typeof(MainTabs).GetTypeInfo().Assembly.GetManifestResourceStream("ParkingTime.PDF.Samples.Assets.Xamarin_bannerEdit.jpg");

                #endregion

                #region
                // The document is written to memory first and closed only after saving. The same
                // stream is then passed to the platform service with the file name and PDF MIME
                // type.
                MemoryStream stream = new MemoryStream();
                doc.Save(stream);
                doc.Close(true);

                DependencyService.Get<ISave>().Save("ParkingTime_inf02.pdf", "application/pdf", stream);
                #endregion

            }
        }

        /// <summary>
        /// Draws a violet ZapfDingbats glyph at x 35, then the text in white 17-point Times 25
        /// points to its right, word-wrapped within a 450 by 130 box. The layout result it returns
        /// lets a caller place the next block below the drawn text.
        /// </summary>
        private PdfLayoutResult BodyContent(string text, float yPosition)
        {
            float x = 35;

            PdfTextElement bullet = new PdfTextElement("3");
            bullet.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 16);
            bullet.Brush = new PdfSolidBrush(new PdfColor(violet.R, violet.G, violet.B));
            bullet.StringFormat = new PdfStringFormat();
            bullet.StringFormat.WordWrap = PdfWordWrapType.Word;
            bullet.StringFormat.LineLimit = true;
            bullet.Draw(page, new Syncfusion.Drawing.RectangleF(x, yPosition, 320, 100));

            PdfTextElement element = new PdfTextElement(text);
            element.Font = new PdfStandardFont(PdfFontFamily.TimesRoman, 17);
            element.Brush = new PdfSolidBrush(new PdfColor(white.R, white.G, white.B));
            element.StringFormat = new PdfStringFormat();
            element.StringFormat.WordWrap = PdfWordWrapType.Word;
            element.StringFormat.LineLimit = true;
            return element.Draw(page, new Syncfusion.Drawing.RectangleF(x + 25, yPosition, 450, 130));
        }

        /// <summary>
        /// Works the same way as BodyContent but is smaller and further right. The glyph sits at x
        /// 220 and the 11-point text at x 240, inside a 320 by 100 box.
        /// </summary>
        private PdfLayoutResult HeaderPoints(string text, float yPosition)
        {
            float x = 220;

            PdfTextElement bullet = new PdfTextElement("l");
            bullet.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 10);
            bullet.Brush = new PdfSolidBrush(new PdfColor(violet.R, violet.G, violet.B));
            bullet.StringFormat = new PdfStringFormat();
            bullet.StringFormat.WordWrap = PdfWordWrapType.Word;
            bullet.StringFormat.LineLimit = true;
            bullet.Draw(page, new Syncfusion.Drawing.RectangleF(x, yPosition, 300, 100));

            PdfTextElement element = new PdfTextElement(text);
            element.Font = new PdfStandardFont(PdfFontFamily.TimesRoman, 11);
            element.Brush = new PdfSolidBrush(new PdfColor(white.R, white.G, white.B));
            element.StringFormat = new PdfStringFormat();
            element.StringFormat.WordWrap = PdfWordWrapType.Word;
            element.StringFormat.LineLimit = true;
            return element.Draw(page, new Syncfusion.Drawing.RectangleF(x + 20, yPosition, 320, 100));
        }

        #endregion

        #region ADMOB

        /// <summary>
        /// Subscribes the popup's handlers to the plugin's rewarded-ad events. This must happen
        /// before ShowReward_OnClicked loads an ad, or the load, reward and close would go unheard.
        /// </summary>
        private void SetEvents()
        {
            if (_shouldSetEvents)
            {
                _shouldSetEvents = false;
                MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedOpened += Current_OnRewardedVideoStarted;
                MarcTron.Plugin.CrossMTAdmob.Current.OnUserEarnedReward += Current_OnRewarded;
                MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedClosed += Current_OnRewardedVideoAdClosed;
                MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedFailedToLoad += Current_OnRewardedVideoAdFailedToLoad;
                MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedClosed += Current_OnRewardedVideoAdLeftApplication;
                MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedLoaded += Current_OnRewardedVideoAdLoaded;
                MarcTron.Plugin.CrossMTAdmob.Current.OnRewardedOpened += Current_OnRewardedVideoAdOpened;
            }
        }

        private void Current_OnRewardedVideoAdOpened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the ad as soon as it has loaded, so a single tap leads straight from loading to
        /// playback.
        /// </summary>
        private void Current_OnRewardedVideoAdLoaded(object sender, EventArgs e)
        {
            MarcTron.Plugin.CrossMTAdmob.Current.ShowRewarded();
        }

        private void Current_OnRewardedVideoAdLeftApplication(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// No reward follows a failed load, so HaVistoElVideo stays false and no report is made.
        /// The spinner is cleared so the user can tap again.
        /// </summary>
        private void Current_OnRewardedVideoAdFailedToLoad(object sender, EventArgs e)
        {
            DisplayAlert("Error", "Internet connection required", "Ok");
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;
        }

        /// <summary>
        /// The report is started here, on close, rather than in Current_OnRewarded. lanzarInfome
        /// returns at its first await, so the flag is cleared while the report is still being
        /// built.
        /// </summary>
        private void Current_OnRewardedVideoAdClosed(object sender, EventArgs e)
        {
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;

            if (HaVistoElVideo == true)
            {
                lanzarInfome(sender, e);
                HaVistoElVideo = false;
            }
        }

        private void Current_OnRewarded(object sender, EventArgs e)
        {
            // Every report popup still open hears this event: only the one whose tap asked for the
            // ad (its busy indicator runs) takes the reward.
            HaVistoElVideo = busyindicator.IsBusy;
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;
        }

        private void Current_OnRewardedVideoStarted(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Pro users skip the ad. For everyone else, the busy indicator is switched on before the
        /// load request, because Current_OnRewarded reads it to decide whether this popup earned
        /// the reward.
        /// </summary>
        private void ShowReward_OnClicked(object sender, EventArgs e)
        {
            if (App._settings_usuario_pro == true)
            {
                lanzarInfome(sender, e);
            }
            else
            {
                busyindicator.IsVisible = true;
                busyindicator.IsBusy = true;
                // On iOS, the App._AdmobTest flag picks between a test ad unit and the production
                // one. Android always requests its own production unit.
                if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS)
                {
                    if (App._AdmobTest == true)
                    {
                        MarcTron.Plugin.CrossMTAdmob.Current.LoadRewarded("ca-app-pub-3940256099942544/1712485313");
                    }
                    else
                    {
                        MarcTron.Plugin.CrossMTAdmob.Current.LoadRewarded("ca-app-pub-0000000000000000/IOS_REWARDED_AD_UNIT_ID");
                    }
                }
                else
                {
                    MarcTron.Plugin.CrossMTAdmob.Current.LoadRewarded("ca-app-pub-0000000000000000/ANDROID_REWARDED_AD_UNIT_ID");
                }
            }
        }

        private void IsRewardLoaded_OnClicked(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
