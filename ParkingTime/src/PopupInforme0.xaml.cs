/*
 * Shows a popup where the user picks a month and year and builds a one-page PDF report of that
 * month's records, which it hands to the platform's ISave service. The constructor fills the month
 * picker and selects today's month and year. OnAppearing attaches handlers to the shared
 * rewarded-ad plugin and OnDisappearing detaches them. A tap on ShowReward_OnClicked calls
 * lanzarInfome at once for pro users. For other users it loads an ad whose loaded, reward and
 * closed events chain back to lanzarInfome. lanzarInfome queries the database for the period,
 * draws a header band, hand-placed column titles and a table, then saves the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using System.IO;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Stream = System.IO.Stream;
using Color = Syncfusion.Drawing.Color;
using Xamarin.Forms.Xaml;
using Syncfusion.SfBusyIndicator.XForms;
using Rg.Plugins.Popup.Pages;
using MarcTron.Plugin;

namespace ParkingTime
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupInforme0 : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// True while the ad handlers are detached; SetEvents clears it and OnDisappearing sets it
        /// again, so repeated OnAppearing calls never attach the same handlers twice.
        /// </summary>
        bool _shouldSetEvents = true;
        /// <summary>
        /// Guard for lanzarInfome: once it is nonzero, later calls on this popup do nothing; it
        /// goes back to 0 only when the chosen period has no data.
        /// </summary>
        int informesLanzados;
        /// <summary>
        /// Set by the reward event and read by the closed event, which launches the report only
        /// when it is true and then clears it.
        /// </summary>
        bool HaVistoElVideo = false;
        public int añoActual;
        public int mesActual;

        /// <summary>
        /// Period actually queried, month 1–12 and a full year, derived from the picker indexes in
        /// lanzarInfome.
        /// </summary>
        public int filtro_mes;
        public int filtro_año;

        private Color gray = Color.FromArgb(255, 77, 77, 77);
        private Color black = Color.FromArgb(255, 0, 0, 0);
        private Color white = Color.FromArgb(255, 255, 255, 255);
        private Color violet = Color.FromArgb(255, 151, 108, 174);
        /// <summary>
        /// The three-argument FromArgb takes red, green and blue and yields an opaque color,
        /// matching the four-argument ones above that pass alpha 255.
        /// </summary>
        private Color yelow = Color.FromArgb(239, 200, 74);
        private Color blue = Color.FromArgb(64, 133, 198);

        /// <summary>
        /// Kept in fields so BodyContent and HeaderPoints draw on the page lanzarInfome created;
        /// each report run replaces both.
        /// </summary>
        PdfDocument doc;
        PdfPage page;

        public PopupInforme0()
        {
            InitializeComponent();

            lbl_año.Text = ParkingTime.Resources.AppResources._año;
            lbl_mes.Text = ParkingTime.Resources.AppResources._mes;

            // Months go in calendar order, so item index equals month number minus one, which
            // posicionarlosPicker and lanzarInfome both rely on.
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._enero);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._febrero);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._marzo);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._abril);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._mayo);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._junio);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._julio);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._agosto);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._septiembre);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._octubre);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._noviembre);
            pick_mes.Items.Add(ParkingTime.Resources.AppResources._diciembre);

            // Runs after the items exist, because it selects by index.
            posicionarlosPicker();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            SetEvents();

            // Follows the same App._settings_usuario_pro flag that ShowReward_OnClicked uses to
            // skip the ad.
            if (App._settings_usuario_pro)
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
            CrossMTAdmob.Current.OnRewardedOpened -= Current_OnRewardedVideoStarted;
            CrossMTAdmob.Current.OnUserEarnedReward -= Current_OnRewarded;
            CrossMTAdmob.Current.OnRewardedClosed -= Current_OnRewardedVideoAdClosed;
            CrossMTAdmob.Current.OnRewardedFailedToLoad -= Current_OnRewardedVideoAdFailedToLoad;
            CrossMTAdmob.Current.OnRewardedClosed -= Current_OnRewardedVideoAdLeftApplication;
            CrossMTAdmob.Current.OnRewardedLoaded -= Current_OnRewardedVideoAdLoaded;
            CrossMTAdmob.Current.OnRewardedOpened -= Current_OnRewardedVideoAdOpened;
        }
        private void pick_año_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void pick_mes_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void posicionarlosPicker()
        {
            DateTime fechaSistema = DateTime.Today;
            añoActual = fechaSistema.Year;
            mesActual = fechaSistema.Month;
            // Maps calendar values to indexes: March gives 2, and year 2024 gives 24, since
            // pick_año's item n is taken as year 2000 + n, the mapping lanzarInfome reverses.
            pick_mes.SelectedIndex = mesActual - 1;
            pick_año.SelectedIndex = añoActual - 2000;
        }

        private async void lanzarInfome(object sender, EventArgs e)
        {

            // The counter rises before any await, so a second call arriving while the query is
            // pending already finds it nonzero and returns.
            if (informesLanzados == 0)
            {
                informesLanzados++;

                doc = new PdfDocument();

                PdfFont headingFont = new PdfStandardFont(PdfFontFamily.TimesRoman, 35);
                PdfFont subHeadingFont = new PdfStandardFont(PdfFontFamily.TimesRoman, 16);
                PdfFont subHeadingFont10 = new PdfStandardFont(PdfFontFamily.TimesRoman, 10);

                PdfSolidBrush solidBrushOrange = new PdfSolidBrush(new PdfColor(247, 148, 29));

                PdfSolidBrush solidBrushGray = new PdfSolidBrush(new PdfColor(170, 171, 171));

                PdfSolidBrush solidBrushYelow = new PdfSolidBrush(new PdfColor(239, 200, 74));

                PdfSolidBrush solidBrushBlack = new PdfSolidBrush(new PdfColor(0, 0, 0));

                PdfBrush solidWhite = new PdfSolidBrush(new PdfColor(255, 255, 255));

                // A 40-point band along the bottom edge, assigned below as the document's bottom
                // template so it is drawn on every page.
                PdfPageTemplateElement footer = new PdfPageTemplateElement(new RectangleF(new PointF(0, doc.PageSettings.Height - 40), new SizeF(doc.PageSettings.Width, 40)));
                footer.Graphics.DrawRectangle(new PdfSolidBrush(blue), footer.Bounds);

                footer.Graphics.DrawString("http://www.apps-studio.example", subHeadingFont10, solidWhite, new PointF(footer.Width - footer.Width / 4, 15));
                footer.Graphics.DrawString("Discover all our Apps", subHeadingFont10, solidWhite, new PointF(20, 15));

                //Add the template at the bottom
                doc.Template.Bottom = footer;

                // Zero margins let the header band start at x = 0 and span the full page width.
                doc.PageSettings.Margins.All = 0;
                page = doc.Pages.Add();
                PdfGraphics graphicsPage = page.Graphics;

                #region MyRegion

                graphicsPage.DrawRectangle(new PdfSolidBrush(blue), new RectangleF(0, 0, page.Graphics.ClientSize.Width, 70));

                graphicsPage.DrawRectangle(new PdfSolidBrush(white), new RectangleF(0, 400, page.Graphics.ClientSize.Width, page.Graphics.ClientSize.Height - 450));

                #endregion

                graphicsPage.DrawString("ParkingTime", headingFont, new PdfSolidBrush(white), new PointF(10, 10));


                DateTime fechaSistema = DateTime.Today;

                //Draw the text
                graphicsPage.DrawString(ParkingTime.Resources.AppResources._informeLanzadoEl + fechaSistema.ToString("D"), subHeadingFont10, new PdfSolidBrush(white), new PointF(200, 5));


                // The header shows the pickers' display texts, the localized month name and the
                // year item.
                string textoCabecera = ParkingTime.Resources.AppResources._btnRegistroMensual0 + pick_mes.SelectedItem.ToString() + " " + pick_año.SelectedItem.ToString();

                graphicsPage.DrawString(textoCabecera, subHeadingFont, new PdfSolidBrush(white), new PointF(200, 35));

                #region Detalle de cada día

                // Cleared before the totals query, so the count drawn below comes only from this
                // month's call.
                App._PDF_registrosTotalMes = 0;
                App._PDF_importeTotalMes = 0;

                filtro_mes = pick_mes.SelectedIndex + 1;
                filtro_año = pick_año.SelectedIndex + 2000;

                List<RegistrosInforme0> info0 = await App.Database.ObtenDatosParaInforme0(filtro_mes, filtro_año);

                // An empty period shows a warning and resets the guard, so the user can pick
                // another period and try again.
                if (info0.Count() == 0)
                {
                    await DisplayAlert(ParkingTime.Resources.AppResources._advertencia, ParkingTime.Resources.AppResources._SinDatosEnPeriodo, ParkingTime.Resources.AppResources._ok);
                    informesLanzados = 0;
                    return;
                }

                // Not awaited; its result is read back from App._PDF_registrosTotalMes on the next
                // line.
                App.Database.ObtenerTotalesDeUnMes(pick_mes.SelectedIndex + 1, pick_año.SelectedIndex + 2000);

                String TotalRegistros = ParkingTime.Resources.AppResources._totalRegistros + App._PDF_registrosTotalMes.ToString();

                graphicsPage.DrawString(TotalRegistros, subHeadingFont10, new PdfSolidBrush(white), new PointF(445, 15));

                // Column title band from y 90 to 110, with titles 100 points apart at x 10 to 510.
                // The table is drawn at y 110 directly beneath it and its own header is turned
                // off.
                graphicsPage.DrawRectangle(new PdfSolidBrush(blue), new RectangleF(0, 90, page.Graphics.ClientSize.Width, 20));
                graphicsPage.DrawString(ParkingTime.Resources.AppResources._dia, subHeadingFont10, new PdfSolidBrush(white), new PointF(10, 95));
                graphicsPage.DrawString(ParkingTime.Resources.AppResources._entrada, subHeadingFont10, new PdfSolidBrush(white), new PointF(110, 95));
                graphicsPage.DrawString(ParkingTime.Resources.AppResources._salida, subHeadingFont10, new PdfSolidBrush(white), new PointF(210, 95));
                graphicsPage.DrawString(ParkingTime.Resources.AppResources._minutosGratis, subHeadingFont10, new PdfSolidBrush(white), new PointF(310, 95));
                graphicsPage.DrawString(ParkingTime.Resources.AppResources._totalHoras, subHeadingFont10, new PdfSolidBrush(white), new PointF(410, 95));
                graphicsPage.DrawString(ParkingTime.Resources.AppResources._comentario, subHeadingFont10, new PdfSolidBrush(white), new PointF(510, 95));

                PdfLightTable pdfLightTable = new PdfLightTable();

                // The popup's stack_popup is hidden once data for the period exists and drawing
                // begins.
                stack_popup.IsVisible = false;

                pdfLightTable.Style.ShowHeader = false;
                // With a list as DataSource, PdfLightTable builds one column per public property
                // of RegistrosInforme0 and one row per record.
                pdfLightTable.DataSource = info0;

                pdfLightTable.Style.CellPadding = 2f;

                PdfCellStyle headerStyleNegrita = new PdfCellStyle();
                headerStyleNegrita.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Bold);
                headerStyleNegrita.StringFormat = new PdfStringFormat(PdfTextAlignment.Center);
                pdfLightTable.Style.HeaderStyle = headerStyleNegrita;

                PdfCellStyle cellStyle = new PdfCellStyle();
                cellStyle.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Regular);
                cellStyle.StringFormat = new PdfStringFormat(PdfTextAlignment.Center);
                pdfLightTable.Style.DefaultStyle = cellStyle;

                // Every cell uses the default style: regular Helvetica 10, centered, with 2 points
                // of padding.
                pdfLightTable.Draw(page, new PointF(0, 110));

                #region texto subrayado

                PdfTextElement underlinedText = new PdfTextElement("The Experts");
                #endregion

                Stream imageStream = typeof(MainTabs).GetTypeInfo().Assembly.GetManifestResourceStream("ParkingTime.PDF.Samples.Assets.Xamarin_bannerEdit.jpg");

                #endregion


                // Close(true) releases the document after its bytes are in stream; the stream
                // itself stays open for ISave to write out under the given file name and MIME
                // type.
                MemoryStream stream = new MemoryStream();
                doc.Save(stream);
                doc.Close(true);

                //Save and launch the file.
                DependencyService.Get<ISave>().Save("ParkingTime_inf00.pdf", "application/pdf", stream);
            }
        }

        /// <summary>
        /// Draws one violet ZapfDingbats character at x 35 as a bullet, then white Times Roman 17
        /// text in a 450×130 box at x 60 on the same y. The returned layout result lets a caller
        /// place the next item below the text's bounds. LineLimit drops lines that do not fit the
        /// box.
        /// </summary>
        private PdfLayoutResult BodyContent(string text, float yPosition)
        {
            float stringMargin = 35;

            PdfTextElement bullet = new PdfTextElement("3");
            bullet.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 16);
            bullet.Brush = new PdfSolidBrush(violet);

            bullet.StringFormat = new PdfStringFormat();
            bullet.StringFormat.WordWrap = PdfWordWrapType.Word;
            bullet.StringFormat.LineLimit = true;
            bullet.Draw(this.page, new RectangleF(stringMargin, yPosition, 320, 100));

            PdfTextElement element = new PdfTextElement(text);
            element.Font = new PdfStandardFont(PdfFontFamily.TimesRoman, 17);
            element.Brush = new PdfSolidBrush(new PdfColor(255, 255, 255));
            element.StringFormat = new PdfStringFormat();
            element.StringFormat.WordWrap = PdfWordWrapType.Word;
            element.StringFormat.LineLimit = true;
            return element.Draw(this.page, new RectangleF(stringMargin + 25, yPosition, 450, 130));

        }

        /// <summary>
        /// Same pattern as BodyContent, shifted right and smaller: a 10-point bullet at x 220 and
        /// 11-point text in a 320×100 box at x 240.
        /// </summary>
        private PdfLayoutResult HeaderPoints(string text, float yPosition)
        {
            float stringMargin = 220;
            PdfTextElement bullet = new PdfTextElement("l");

            bullet.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 10);
            bullet.Brush = new PdfSolidBrush(violet);


            bullet.StringFormat = new PdfStringFormat();
            bullet.StringFormat.WordWrap = PdfWordWrapType.Word;
            bullet.StringFormat.LineLimit = true;
            bullet.Draw(this.page, new RectangleF(stringMargin, yPosition, 300, 100));


            PdfTextElement element = new PdfTextElement(text);
            element.Font = new PdfStandardFont(PdfFontFamily.TimesRoman, 11);
            element.Brush = new PdfSolidBrush(new PdfColor(255, 255, 255));
            element.StringFormat = new PdfStringFormat();
            element.StringFormat.WordWrap = PdfWordWrapType.Word;
            element.StringFormat.LineLimit = true;
            return element.Draw(this.page, new RectangleF(stringMargin + 20, yPosition, 320, 100));
        }

        /// <summary>
        /// OnRewardedClosed receives two handlers and OnRewardedOpened receives two, so each of
        /// those events runs both.
        /// </summary>
        void SetEvents()
        {
            if (_shouldSetEvents)
            {
                _shouldSetEvents = false;
                //----------  REWARDED  -----------
                CrossMTAdmob.Current.OnRewardedOpened += Current_OnRewardedVideoStarted;
                CrossMTAdmob.Current.OnUserEarnedReward += Current_OnRewarded;
                CrossMTAdmob.Current.OnRewardedClosed += Current_OnRewardedVideoAdClosed;
                CrossMTAdmob.Current.OnRewardedFailedToLoad += Current_OnRewardedVideoAdFailedToLoad;
                CrossMTAdmob.Current.OnRewardedClosed += Current_OnRewardedVideoAdLeftApplication;
                CrossMTAdmob.Current.OnRewardedLoaded += Current_OnRewardedVideoAdLoaded;
                CrossMTAdmob.Current.OnRewardedOpened += Current_OnRewardedVideoAdOpened;
            }
        }
        void Current_OnRewardedVideoAdOpened(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the ad as soon as it loads, so the load started by the tap leads straight into
        /// playback.
        /// </summary>
        void Current_OnRewardedVideoAdLoaded(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowRewarded();
        }

        void Current_OnRewardedVideoAdLeftApplication(object sender, EventArgs e)
        {

        }

        void Current_OnRewardedVideoAdFailedToLoad(object sender, EventArgs e)
        {
            // The alert is not awaited; the indicator is reset at once so the failed attempt
            // leaves no busy state behind.
            DisplayAlert("Error", "Internet connection required", "Ok");
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;
        }
        /// <summary>
        /// Closing without a reward only hides the indicator; the report runs only if the reward
        /// event fired first.
        /// </summary>
        void Current_OnRewardedVideoAdClosed(object sender, EventArgs e)
        {
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;

            if (HaVistoElVideo)
            {
                // The flag is cleared after the call; lanzarInfome runs up to its first await
                // before returning here.
                lanzarInfome(sender, e);
                HaVistoElVideo = false;
            }
        }
        void Current_OnRewarded(object sender, EventArgs e)
        {
            // Every report popup still open hears this event: only the one whose tap asked for the
            // ad (its busy indicator runs) takes the reward.
            HaVistoElVideo = busyindicator.IsBusy;
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;
        }
        void Current_OnRewardedVideoStarted(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Entry point for a report request. Pro users skip the ad; others turn the busy indicator
        /// on, and Current_OnRewarded later uses it to recognize this popup as the one that asked.
        /// </summary>
        void ShowReward_OnClicked(object sender, EventArgs e)
        {
            if (App._settings_usuario_pro)
            {
                lanzarInfome(sender, e);
                return;
            }

            busyindicator.IsVisible = true;
            busyindicator.IsBusy = true;
            // The rewarded ad unit is chosen per platform; on iOS, App._AdmobTest picks between
            // two units.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (App._AdmobTest)
                {
                    CrossMTAdmob.Current.LoadRewarded("ca-app-pub-3940256099942544/1712485313", null);
                }
                else
                {
                    CrossMTAdmob.Current.LoadRewarded("YOUR_IOS_REWARDED_AD_UNIT_ID", null);
                }
            }
            else
            {
                CrossMTAdmob.Current.LoadRewarded("YOUR_ANDROID_REWARDED_AD_UNIT_ID", null);
            }
        }

        void IsRewardLoaded_OnClicked(object sender, EventArgs e)
        {

        }
    }
}
