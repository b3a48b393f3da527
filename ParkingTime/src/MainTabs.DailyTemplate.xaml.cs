/*
 * Builds, in code, one list cell that shows a day's parking record: a grey header row with a
 * comments icon, the date and a total, then a detail row with entry and exit times, plate and
 * earnings. Text and visibility come from bindings on the cell's binding context. Four caption and
 * amount labels are registered in a name scope attached to the cell, so they can be looked up by
 * name on that cell. The cell is returned typed as object.
 */
using ParkingTime.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ParkingTime
{
    public partial class MainTabs : ContentPage
    {
        object LoadDataTemplate()
        {
            // The platform's medium label size is read once per cell and shared by the bold header
            // labels and the earnings labels.
            double mediumSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            var cell = new ViewCell();
            // The scope must be attached to the cell before names are registered, so that name
            // lookups on this cell resolve to its own labels.
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(cell, nameScope);

            var image = new Image { Source = "icoSobre.png" };
            // The envelope icon shows only while the bound item's data_tiene_comentarios value is
            // true.
            image.SetBinding(VisualElement.IsVisibleProperty, "data_tiene_comentarios");

            var fechaLabel = new Label { FontSize = mediumSize, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.StartAndExpand };
            // The stringFormat is applied to the bound data_fecha value each time the binding
            // updates.
            fechaLabel.SetBinding(Label.TextProperty, "data_fecha", stringFormat: "{0:ddddd dd MMMM, yyyy}");

            // This caption's Text is copied from the resource once, when the cell is built; it has
            // no binding, so it does not follow later resource changes.
            var lbl_totalDiario = new Label { StyleId = "lbl_totalDiario", Text = AppResources._total, VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = mediumSize, FontAttributes = FontAttributes.Bold };
            nameScope.RegisterName("lbl_totalDiario", lbl_totalDiario);

            var totalLabel = new Label { VerticalTextAlignment = TextAlignment.Start, FontSize = mediumSize, HorizontalOptions = LayoutOptions.End, FontAttributes = FontAttributes.Bold };
            totalLabel.SetBinding(Label.TextProperty, "data_total");

            var headerLayout = new StackLayout
            {
                Margin = new Thickness(5, 0, 5, 0),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.LightGray,
                Children = { image, fechaLabel, lbl_totalDiario, totalLabel }
            };

            var entradaLabel = new Label { VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            entradaLabel.SetBinding(Label.TextProperty, "data_entrada");

            var salidaLabel = new Label { VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            salidaLabel.SetBinding(Label.TextProperty, "data_salida");

            var lbl_matricula = new Label { StyleId = "lbl_matricula", Text = AppResources._matricula, VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            nameScope.RegisterName("lbl_matricula", lbl_matricula);

            var matriculaLabel = new Label { VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            matriculaLabel.SetBinding(Label.TextProperty, "data_matricula");

            // The currency text is likewise read once from App._settings_moneda when the cell is
            // built. Unlike the amount beside it, this label has no visibility binding.
            var lbl_MonedaDiario = new Label { StyleId = "lbl_MonedaDiario", Text = App._settings_moneda, VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.EndAndExpand, FontSize = mediumSize, FontAttributes = FontAttributes.Bold };
            nameScope.RegisterName("lbl_MonedaDiario", lbl_MonedaDiario);

            var lbl_ganadoDiario = new Label { StyleId = "lbl_ganadoDiario", VerticalTextAlignment = TextAlignment.Start, FontSize = mediumSize, HorizontalOptions = LayoutOptions.End, FontAttributes = FontAttributes.Bold };
            // Visibility and text both resolve against the same item, so the earned amount hides
            // whenever that item's _MostrarMoneda value is false.
            lbl_ganadoDiario.SetBinding(VisualElement.IsVisibleProperty, "_MostrarMoneda");
            lbl_ganadoDiario.SetBinding(Label.TextProperty, "data_precio_total");
            nameScope.RegisterName("lbl_ganadoDiario", lbl_ganadoDiario);

            // The literal bracket and dash labels wrap the times, so a row reads as "[entry -
            // exit]" followed by the plate and earnings.
            var detailLayout = new StackLayout
            {
                Margin = new Thickness(10, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Start,
                Children =
                {
                    new Label { Text = "[", VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start },
                    entradaLabel,
                    new Label { Text = "-", VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start },
                    salidaLabel,
                    new Label { Text = "]", VerticalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start },
                    lbl_matricula,
                    matriculaLabel,
                    lbl_MonedaDiario,
                    lbl_ganadoDiario
                }
            };

            // Stacking the two rows vertically places the header above the detail row within the
            // cell.
            cell.View = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { headerLayout, detailLayout }
            };
            return cell;
        }
    }
}
