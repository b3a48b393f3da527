using Syncfusion.XForms.TabView;
using ParkingTime.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace ParkingTime {
    public partial class MainTabs : ContentPage {
        /// <summary>
        /// Builds one row of the monthly summary list: a grey header band with the month and record
        /// count, and below it the month's total cost and total time.
        /// </summary>
        private sealed class MonthlySummaryTemplate
        {
            internal object[] parentValues;
            internal MainTabs root;

            internal object LoadDataTemplate()
            {
                var viewCell = new ViewCell();
                // Each cell gets its own name scope, so named elements inside one row never clash
                // with those in other rows or the page.
                NameScope.SetNameScope(viewCell, new NameScope());

                var container = new StackLayout();
                container.Orientation = StackOrientation.Vertical;

                var header = new StackLayout();
                header.Margin = new Thickness(5, 0, 5, 0);
                header.Orientation = StackOrientation.Horizontal;
                header.VerticalOptions = LayoutOptions.CenterAndExpand;
                header.BackgroundColor = Color.LightGray;

                var label = new Label();
                // The date is formatted as full month name and year using the current culture, so
                // the header text follows the device language.
                label.SetBinding(Label.TextProperty, new Binding("mensual_fecha", stringFormat: "{0:MMMM, yyyy}"));
                label.VerticalTextAlignment = TextAlignment.Start;
                label.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                label.HorizontalOptions = LayoutOptions.Start;
                label.FontAttributes = FontAttributes.Bold;
                header.Children.Add(label);

                var label2 = new Label();
                label2.Text = AppResources._registros;
                // EndAndExpand takes the spare width of the header, pushing this caption and the
                // count to the right edge.
                label2.HorizontalOptions = LayoutOptions.EndAndExpand;
                header.Children.Add(label2);

                var label3 = new Label();
                label3.SetBinding(Label.TextProperty, new Binding("mensual_registros_total"));
                label3.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                label3.FontAttributes = FontAttributes.Bold;
                label3.HorizontalOptions = LayoutOptions.End;
                header.Children.Add(label3);

                container.Children.Add(header);

                var stackLayout = new StackLayout();
                stackLayout.Margin = new Thickness(10, 0, 10, 0);
                stackLayout.Orientation = StackOrientation.Horizontal;
                stackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                stackLayout.VerticalOptions = LayoutOptions.StartAndExpand;

                var label4 = new Label();
                // The currency text is read once when the cell is built and is not bound, so a
                // change to the setting shows only in cells created after it.
                label4.Text = App._settings_moneda;
                label4.VerticalTextAlignment = TextAlignment.Start;
                stackLayout.Children.Add(label4);

                var label5 = new Label();
                label5.SetBinding(Label.TextProperty, new Binding("mensual_precio_total"));
                label5.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                label5.FontAttributes = FontAttributes.Bold;
                label5.HorizontalOptions = LayoutOptions.StartAndExpand;
                stackLayout.Children.Add(label5);

                var label6 = new Label();
                label6.Text = AppResources._totalHoras;
                label6.VerticalTextAlignment = TextAlignment.Start;
                label6.HorizontalOptions = LayoutOptions.End;
                stackLayout.Children.Add(label6);

                // Hours and minutes are bound separately and joined by the ":" label below, so
                // each value must already be its own number; the row does no arithmetic itself.
                var label7 = new Label();
                label7.SetBinding(Label.TextProperty, new Binding("mensual_total_h"));
                label7.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                label7.FontAttributes = FontAttributes.Bold;
                label7.HorizontalOptions = LayoutOptions.End;
                stackLayout.Children.Add(label7);

                var label8 = new Label();
                label8.Text = ":";
                label8.VerticalTextAlignment = TextAlignment.Start;
                label8.HorizontalOptions = LayoutOptions.End;
                stackLayout.Children.Add(label8);

                var label9 = new Label();
                label9.SetBinding(Label.TextProperty, new Binding("mensual_total_m"));
                label9.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                label9.FontAttributes = FontAttributes.Bold;
                label9.HorizontalOptions = LayoutOptions.End;
                stackLayout.Children.Add(label9);

                // This label and the next stay hidden, but the total minutes are still bound, so
                // the value stays available without taking space in the row.
                var label10 = new Label();
                label10.Text = AppResources._minutos;
                label10.IsVisible = false;
                label10.VerticalTextAlignment = TextAlignment.Start;
                stackLayout.Children.Add(label10);

                var label11 = new Label();
                label11.SetBinding(Label.TextProperty, new Binding("mensual_total_minutos"));
                label11.IsVisible = false;
                label11.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                label11.FontAttributes = FontAttributes.Bold;
                label11.HorizontalOptions = LayoutOptions.Start;
                stackLayout.Children.Add(label11);

                container.Children.Add(stackLayout);

                viewCell.View = container;
                return viewCell;
            }
        }
    }
}
