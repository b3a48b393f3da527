/*
 * Builds a monthly PDF report for the month and year picked in this popup and hands the finished
 * file to a platform save service. Users with App._settings_usuario_pro set go straight to
 * lanzarInfome. Other users must first watch a rewarded video ad. In that flow,
 * ShowReward_OnClicked starts the busy indicator and loads the ad, the loaded handler shows it,
 * the reward handler sets HaVistoElVideo, and the closed handler builds the report when that flag
 * is set. The ad handlers are attached in OnAppearing through SetEvents and detached in
 * OnDisappearing, with _shouldSetEvents tracking which state they are in.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using MarcTron.Plugin;
using ParkingTime.Resources;


namespace ParkingTime
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupInforme1 : PopupPage
    {
        /// <summary>
        /// Guards lanzarInfome: a report is built only while this is 0. It becomes 1 when building
        /// starts and is reset only when the period has no data, so after one PDF is saved, later
        /// calls on this popup instance do nothing.
        /// </summary>
        private int informesLanzados = 0;
        /// <summary>
        /// Set by Current_OnRewarded, and read then cleared by Current_OnRewardedVideoAdClosed,
        /// which links the reward to the later close event.
        /// </summary>
        private bool HaVistoElVideo = false;
        /// <summary>
        /// Filled by posicionarlosPicker from today's date.
        /// </summary>
        public int añoActual;
        public int mesActual;
        /// <summary>
        /// Picker indexes converted to a real month and year: month is index + 1 and year is index
        /// + 2000, for example indexes 2 and 24 give March 2024.
        /// </summary>
        public int filtro_mes;
        public int filtro_año;
        /// <summary>
        /// No work on selection change; the pickers are read only when the report is built.
        /// </summary>
        void pick_año_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        void pick_mes_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shared with BodyContent and HeaderPoints, which draw on the page that lanzarInfome
        /// creates, so they are usable only after lanzarInfome has set these fields.
        /// </summary>
        PdfDocument doc ;
        PdfPage page ;
        /// <summary>
        /// True means the ad handlers are not attached; SetEvents clears it and OnDisappearing sets
        /// it again.
        /// </summary>
        bool _shouldSetEvents = true;
        Syncfusion.Drawing.Color gray = Syncfusion.Drawing.Color.FromArgb(255, 77, 77, 77);
        Syncfusion.Drawing.Color black = Syncfusion.Drawing.Color.FromArgb(255, 0, 0, 0);
        Syncfusion.Drawing.Color white = Syncfusion.Drawing.Color.FromArgb(255, 255, 255, 255);
        Syncfusion.Drawing.Color violet = Syncfusion.Drawing.Color.FromArgb(255, 151, 108, 174);
        /// <summary>
        /// The three-argument FromArgb gives an opaque colour.
        /// </summary>
        Syncfusion.Drawing.Color yelow = Syncfusion.Drawing.Color.FromArgb(239, 200, 74);
        Syncfusion.Drawing.Color blue = Syncfusion.Drawing.Color.FromArgb(64, 133, 198);
        public PopupInforme1()
        {
            // The months are added January to December, so picker index 0 to 11 equals the month
            // number minus one. posicionarlosPicker must run after the items exist, because it
            // sets SelectedIndex.
            InitializeComponent();
            lbl_año.Text = AppResources._año;
            lbl_mes.Text = AppResources._mes;

            pick_mes.Items.Add(AppResources._enero);
            pick_mes.Items.Add(AppResources._febrero);
            pick_mes.Items.Add(AppResources._marzo);
            pick_mes.Items.Add(AppResources._abril);
            pick_mes.Items.Add(AppResources._mayo);
            pick_mes.Items.Add(AppResources._junio);
            pick_mes.Items.Add(AppResources._julio);
            pick_mes.Items.Add(AppResources._agosto);
            pick_mes.Items.Add(AppResources._septiembre);
            pick_mes.Items.Add(AppResources._octubre);
            pick_mes.Items.Add(AppResources._noviembre);
            pick_mes.Items.Add(AppResources._diciembre);
           
            posicionarlosPicker();
            
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetEvents();
            // Pro users get the button without its icon; everyone else sees it each time the popup
            // appears.
            if (App._settings_usuario_pro)
            {
                btn_lanzarInfome.ShowIcon = false;      // quitar ICONO si es usuario PRO
                return;
            }
            btn_lanzarInfome.ShowIcon = true;
            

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

        /// <summary>
        /// Preselects today's period. For example, 15 March 2024 gives month index 2 and year index
        /// 24, using the same 2000 offset that lanzarInfome adds back.
        /// </summary>
        void posicionarlosPicker()
        {
            DateTime fechaSistema = DateTime.Today;
             añoActual = fechaSistema.Year;
             mesActual = fechaSistema.Month;
            pick_mes.SelectedIndex = mesActual - 1;
             pick_año.SelectedIndex = añoActual - 2000;
        }
        /// <summary>
        /// Lays out the header, footer and column titles first, then queries the records. If there
        /// are none it stops without saving; otherwise it draws the records as a table and saves
        /// the document.
        /// </summary>
        async void lanzarInfome(object sender, EventArgs e)
        {
            if (informesLanzados == 0)
            {

                informesLanzados++;
                doc = new PdfDocument();
                PdfFont titleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 35);
                PdfFont subHeadingFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
                PdfFont subHeadingFont10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10);

                PdfBrush orangeBrush = new PdfSolidBrush(new PdfColor(247, 148, 29));
                PdfBrush greyBrush = new PdfSolidBrush(new PdfColor(170, 171, 171));
                PdfBrush yellowBrush = new PdfSolidBrush(new PdfColor(239, 200, 74));
                PdfBrush blackBrush = new PdfSolidBrush(new PdfColor(0, 0, 0));
                PdfBrush whiteBrush = new PdfSolidBrush(new PdfColor(255, 255, 255));
                // The footer is a 40-point strip across the full page width at the bottom. As the
                // bottom template it is repeated on every page the table spills onto.
                PdfPageTemplateElement footer = new PdfPageTemplateElement(new Syncfusion.Drawing.RectangleF(new Syncfusion.Drawing.PointF(0, doc.PageSettings.Height - 40), new Syncfusion.Drawing.SizeF(doc.PageSettings.Width, 40)));

                footer.Graphics.DrawRectangle(new PdfSolidBrush(new PdfColor(64, 133, 198)), footer.Bounds);
                // The x position is three quarters of the footer width, so the text sits in the
                // right quarter.
                footer.Graphics.DrawString("http://www.apps.example", subHeadingFont10, whiteBrush, new Syncfusion.Drawing.PointF(footer.Width - (footer.Width / 4), 15));
                footer.Graphics.DrawString("Discover all our Apps", subHeadingFont10, whiteBrush, new Syncfusion.Drawing.PointF(20, 15));

                doc.Template.Bottom = footer;
                // With zero margins the header rectangles start at the page edge, at y = 0.
                doc.PageSettings.Margins.All = 0;
                page = doc.Pages.Add();
                PdfGraphics graphics = page.Graphics;

                // draw header --------------
                graphics.DrawRectangle(new PdfSolidBrush(blue), new Syncfusion.Drawing.RectangleF(0, 0, page.Graphics.ClientSize.Width, 70));
                // The white block starts at y = 400 and ends 50 points above the bottom of the
                // client area.
                graphics.DrawRectangle(new PdfSolidBrush(white), new Syncfusion.Drawing.RectangleF(0, 400, page.Graphics.ClientSize.Width,  page.Graphics.ClientSize.Height - 450));

                // body --------------

                graphics.DrawString("ParkingTime", titleFont, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(10, 10));

                DateTime fechaSistema = DateTime.Today;
                // "D" is the long date pattern of the current culture.
                graphics.DrawString(AppResources._informeLanzadoEl+ fechaSistema.ToString("D"), subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(200, 5));


                string textoCabecera = AppResources._btnRegistroMensual1 +  pick_mes.SelectedItem +" "+ pick_año.SelectedItem;
                graphics.DrawString(textoCabecera, subHeadingFont, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(200, 35));

                // These static totals are zeroed before the query; the header later prints
                // whatever they hold after ObtenerTotalesDeUnMes.
                App._PDF_registrosTotalMes = 0;
                App._PDF_importeTotalMes = 0;
                filtro_mes = pick_mes.SelectedIndex + 1;
                filtro_año = pick_año.SelectedIndex + 2000;
                var registros = await App.Database.ObtenDatosParaInforme1(filtro_mes, filtro_año);

                // On an empty period the counter is reset so the user can choose another period
                // and try again; the half-built document is never saved.
                if (registros.Count() == 0)
                {
                    await DisplayAlert(AppResources._advertencia, AppResources._SinDatosEnPeriodo, AppResources._ok);
                    informesLanzados = 0;
                    return;
                }

                App.Database.ObtenerTotalesDeUnMes(pick_mes.SelectedIndex + 1, pick_año.SelectedIndex + 2000);
                string TotalRegistros = AppResources._totalRegistros + App._PDF_registrosTotalMes.ToString();
                graphics.DrawString(TotalRegistros, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(445, 10));

                // The total is rounded to two decimals, for example 123.456 prints as 123.46.
                string TotalImporte = AppResources._TotalImporte + Math.Round(App._PDF_importeTotalMes, 2).ToString();
                graphics.DrawString(TotalImporte, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(445, 20));



                // This title bar covers y = 90 to 110, and the table is drawn at y = 110 directly
                // beneath it. The titles are spaced about 75 points apart, from x = 10 to x = 525.
                graphics.DrawRectangle(new PdfSolidBrush(blue), new Syncfusion.Drawing.RectangleF(0, 90, page.Graphics.ClientSize.Width, 20));
                graphics.DrawString(AppResources._dia, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(10, 95));
                graphics.DrawString(AppResources._entrada, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(85, 95));
                graphics.DrawString(AppResources._salida, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(160, 95));
                graphics.DrawString(AppResources._descanso, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(235, 95));
                graphics.DrawString(AppResources._totalHoras, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(305, 95));
                graphics.DrawString(AppResources._PrecioHora, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(385, 95));
                graphics.DrawString(AppResources._TotalImporte, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(450, 95));
                graphics.DrawString(AppResources._comentario, subHeadingFont10, new PdfSolidBrush(white), new Syncfusion.Drawing.PointF(525, 95));

                PdfLightTable pdfLightTable = new PdfLightTable();
                // The popup's input controls are hidden once there is data to report.
                stack_popup.IsVisible = false;
                // The table's own header is off because the column titles are drawn by hand above
                // it.
                pdfLightTable.Style.ShowHeader = false;
                pdfLightTable.DataSource = registros;
                pdfLightTable.Style.CellPadding = 2;
                PdfCellStyle headerStyle = new PdfCellStyle();
                headerStyle.Font = new PdfStandardFont(PdfFontFamily.Courier, 10, PdfFontStyle.Bold);
                headerStyle.StringFormat = new PdfStringFormat(PdfTextAlignment.Center);
                pdfLightTable.Style.HeaderStyle = headerStyle;

                PdfCellStyle cellStyle = new PdfCellStyle();
                cellStyle.Font = new PdfStandardFont(PdfFontFamily.Courier, 10,PdfFontStyle.Regular);
                cellStyle.StringFormat = new PdfStringFormat(PdfTextAlignment.Center);
                pdfLightTable.Style.DefaultStyle = cellStyle;
                pdfLightTable.Draw(page, new Syncfusion.Drawing.PointF(0, 110));

                PdfTextElement underlinedText = new PdfTextElement("The Experts");

                var imageStream = typeof(MainTabs).GetTypeInfo().Assembly.GetManifestResourceStream("SampleBrowser.PDF.Samples.Assets.Xamarin_bannerEdit.jpg");

                // The document is written to memory and closed. The stream, a file name and the
                // PDF MIME type then go to the ISave dependency service.
                MemoryStream stream = new MemoryStream();
                doc.Save(stream);
                doc.Close(true);
                DependencyService.Get<ISave>().Save("ParkingTime_inf01.pdf", "application/pdf", stream);
            }

        }
        /// <summary>
        /// Create body content
        /// </summary>
        PdfLayoutResult BodyContent(string text, float yPosition)
        {
            // Draws a ZapfDingbats glyph in violet at x = 35 and wraps the text in white Helvetica
            // 17 at x = 60, within a 450 × 130 box at the given y. The returned layout result
            // carries the bounds of the drawn text.
            float xPosition = 35;
            PdfTextElement bullet = new PdfTextElement("3");
            bullet.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 16);
            bullet.Brush = new PdfSolidBrush(new PdfColor(violet));
            bullet.StringFormat = new PdfStringFormat();
            bullet.StringFormat.WordWrap = PdfWordWrapType.Word;
            bullet.StringFormat.LineLimit = true;
            bullet.Draw(page, new Syncfusion.Drawing.RectangleF(xPosition, yPosition, 320, 100));
            PdfTextElement contentText = new PdfTextElement(text);
            contentText.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 17);
            contentText.Brush = new PdfSolidBrush(new PdfColor(white));
            contentText.StringFormat = new PdfStringFormat();
            contentText.StringFormat.WordWrap = PdfWordWrapType.Word;
            contentText.StringFormat.LineLimit = true;
            return contentText.Draw(page, new Syncfusion.Drawing.RectangleF(xPosition + 25, yPosition, 450, 130));
        }
        /// <summary>
        /// Create Header points
        /// </summary>
        PdfLayoutResult HeaderPoints(string text, float yPosition)
        {
            // Same pattern as BodyContent: a smaller glyph at x = 220, with the text at x = 240 in
            // a 320 × 100 box and Helvetica 11.
            float xPosition = 220;
            PdfTextElement bullet = new PdfTextElement("l");
            bullet.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 10);
            bullet.Brush = new PdfSolidBrush(new PdfColor(violet));
            bullet.StringFormat = new PdfStringFormat();
            bullet.StringFormat.WordWrap = PdfWordWrapType.Word;
            bullet.StringFormat.LineLimit = true;
            bullet.Draw(page, new Syncfusion.Drawing.RectangleF(xPosition, yPosition, 300, 100));
            PdfTextElement contentText = new PdfTextElement(text);
            contentText.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 11);
            contentText.Brush = new PdfSolidBrush(new PdfColor(255, 255, 255));
            contentText.StringFormat = new PdfStringFormat();
            contentText.StringFormat.WordWrap = PdfWordWrapType.Word;
            contentText.StringFormat.LineLimit = true;
            return contentText.Draw(page, new Syncfusion.Drawing.RectangleF(xPosition + 20, yPosition, 320, 100));
        }

//-------------- ADMOB -------------



        void SetEvents()
        {
            // The flag stops repeated OnAppearing calls from adding the handlers again, which
            // would run each handler several times per ad event.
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

        void Current_OnRewardedVideoAdOpened(object sender, EventArgs e)
        {
        }

        void Current_OnRewardedVideoAdLoaded(object sender, EventArgs e)
        {
            // The ad is shown as soon as it has loaded, with no further tap.
            CrossMTAdmob.Current.ShowRewarded();
        }

        void Current_OnRewardedVideoAdLeftApplication(object sender, EventArgs e)
        {
        }

        void Current_OnRewardedVideoAdFailedToLoad(object sender, EventArgs e)
        {

            // The alert is not awaited. Hiding the busy indicator lets the user tap again, and it
            // also means a later reward event is not claimed by this popup.
            DisplayAlert("Error", "Internet connection required", "Ok");
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;
            
        }
        void Current_OnRewardedVideoAdClosed(object sender, EventArgs e)
        {
            // The busy indicator is cleared on every close. The report runs only when a reward was
            // earned, and the flag is then cleared so the next close without a reward does
            // nothing.
            busyindicator.IsVisible = false;
            busyindicator.IsBusy = false;

            if (HaVistoElVideo)
            {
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
        /// Pro users skip the ad. For everyone else, the busy indicator is switched on before
        /// loading, because its IsBusy value is what Current_OnRewarded checks.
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

            // On iOS, App._AdmobTest chooses between the test unit and the live unit; every other
            // platform uses the Android unit.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (App._AdmobTest)
                {
                    CrossMTAdmob.Current.LoadRewarded("ca-app-pub-3940256099942544/1712485313", null);  //TEST
                }
                else
                {
                    CrossMTAdmob.Current.LoadRewarded("YOUR_IOS_REWARDED_AD_UNIT_ID", null);  // Reward anuncio de Video 
                }
            }
            else
            {
                CrossMTAdmob.Current.LoadRewarded("YOUR_ANDROID_REWARDED_AD_UNIT_ID", null); // Reward anuncio de Video 
            }
        }

        /// <summary>
        /// No work is done on this tap.
        /// </summary>
        void IsRewardLoaded_OnClicked(object sender, EventArgs e)
        {
        }
    }
}
