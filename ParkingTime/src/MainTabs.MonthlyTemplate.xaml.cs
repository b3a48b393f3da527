/*
 * Builds, in code, the list cell for one month's parking summary. The cell has a light gray header
 * row with the month and the record count, and a detail row with the currency, the amount, and
 * hours and minutes. The nested class returns it as object, which matches the Func<object> shape a
 * Xamarin.Forms DataTemplate constructor takes. Each call creates a fresh ViewCell. Every value
 * except the currency symbol and the resource captions comes from a binding to the item's
 * mensual_* properties.
 */
using Syncfusion.XForms.TabView;
using ParkingTime.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace ParkingTime {
    public partial class MainTabs : ContentPage {
        private sealed class MonthlySummaryTemplate
        {
            /// <summary>
            /// Creates a new control tree on every call, so no two cells share labels. The bindings
            /// resolve against whatever BindingContext the returned cell is given.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var viewCell = new ViewCell();
                // Gives each cell its own name scope, so element names in one cell cannot clash
                // with those of another cell.
                NameScope.SetNameScope(viewCell, new NameScope());

                var container = new StackLayout();
                container.Orientation = StackOrientation.Vertical;

                var headerLayout = new StackLayout();
                headerLayout.Margin = new Thickness(5, 0, 5, 0);
                headerLayout.Orientation = StackOrientation.Horizontal;
                headerLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
                headerLayout.BackgroundColor = Color.LightGray;

                var fechaLabel = new Label();
                // A DateTime value shows as the full month name, a comma and the four-digit year.
                // The month name follows the current culture.
                fechaLabel.SetBinding(Label.TextProperty, new Binding("mensual_fecha", stringFormat: "{0:MMMM, yyyy}"));
                fechaLabel.VerticalTextAlignment = TextAlignment.Start;
                fechaLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                fechaLabel.HorizontalOptions = LayoutOptions.Start;
                fechaLabel.FontAttributes = FontAttributes.Bold;
                headerLayout.Children.Add(fechaLabel);

                var lbl_registros = new Label();
                lbl_registros.Text = AppResources._registros;
                // EndAndExpand takes the spare width in the header, which pushes the caption and
                // the count to the right while the date stays at the left.
                lbl_registros.HorizontalOptions = LayoutOptions.EndAndExpand;
                headerLayout.Children.Add(lbl_registros);

                var registrosLabel = new Label();
                registrosLabel.SetBinding(Label.TextProperty, new Binding("mensual_registros_total"));
                registrosLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                registrosLabel.FontAttributes = FontAttributes.Bold;
                registrosLabel.HorizontalOptions = LayoutOptions.End;
                headerLayout.Children.Add(registrosLabel);

                container.Children.Add(headerLayout);

                var detailLayout = new StackLayout();
                detailLayout.Margin = new Thickness(10, 0, 10, 0);
                detailLayout.Orientation = StackOrientation.Horizontal;
                detailLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                detailLayout.VerticalOptions = LayoutOptions.StartAndExpand;

                var lbl_moneda = new Label();
                // Assigned once rather than bound, so a later change to App._settings_moneda does
                // not reach cells that already exist.
                lbl_moneda.Text = App._settings_moneda;
                lbl_moneda.VerticalTextAlignment = TextAlignment.Start;
                detailLayout.Children.Add(lbl_moneda);

                var importeLabel = new Label();
                importeLabel.SetBinding(Label.TextProperty, new Binding("mensual_precio_total"));
                importeLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                importeLabel.FontAttributes = FontAttributes.Bold;
                // StartAndExpand lets the amount absorb the spare width, which keeps the hours
                // block at the right end of the row.
                importeLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                detailLayout.Children.Add(importeLabel);

                var lbl_totalHoras = new Label();
                lbl_totalHoras.Text = AppResources._totalHoras;
                lbl_totalHoras.VerticalTextAlignment = TextAlignment.Start;
                lbl_totalHoras.HorizontalOptions = LayoutOptions.End;
                detailLayout.Children.Add(lbl_totalHoras);

                var horasLabel = new Label();
                horasLabel.SetBinding(Label.TextProperty, new Binding("mensual_total_h"));
                horasLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                horasLabel.FontAttributes = FontAttributes.Bold;
                horasLabel.HorizontalOptions = LayoutOptions.End;
                detailLayout.Children.Add(horasLabel);

                // Hours and minutes are separate bindings joined by this literal colon. The
                // minutes binding has no format string, so a value of 7 shows as 7, not 07.
                var separadorLabel = new Label();
                separadorLabel.Text = ":";
                separadorLabel.VerticalTextAlignment = TextAlignment.Start;
                separadorLabel.HorizontalOptions = LayoutOptions.End;
                detailLayout.Children.Add(separadorLabel);

                var minutosLabel = new Label();
                minutosLabel.SetBinding(Label.TextProperty, new Binding("mensual_total_m"));
                minutosLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                minutosLabel.FontAttributes = FontAttributes.Bold;
                minutosLabel.HorizontalOptions = LayoutOptions.End;
                detailLayout.Children.Add(minutosLabel);

                var lbl_minutos = new Label();
                lbl_minutos.Text = AppResources._minutos;
                // The total-minutes caption and value are built hidden, and take no space in the
                // row unless IsVisible is later set to true.
                lbl_minutos.IsVisible = false;
                lbl_minutos.VerticalTextAlignment = TextAlignment.Start;
                detailLayout.Children.Add(lbl_minutos);

                var totalMinutosLabel = new Label();
                totalMinutosLabel.SetBinding(Label.TextProperty, new Binding("mensual_total_minutos"));
                totalMinutosLabel.IsVisible = false;
                totalMinutosLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                totalMinutosLabel.FontAttributes = FontAttributes.Bold;
                totalMinutosLabel.HorizontalOptions = LayoutOptions.Start;
                detailLayout.Children.Add(totalMinutosLabel);

                container.Children.Add(detailLayout);

                // The vertical stack holding both rows becomes the cell's only view.
                viewCell.View = container;
                return viewCell;
            }
        }
    }
}
