// Stand-in for Xamarin.Forms.Platform.Android's activity and for the phone around the app: the host
// starts the MainLauncher activity as Android does, shows the app's pages, prints alerts and takes
// their answers and the user's touches from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        /// <summary>Shows the app's main page, and each modal page that the app pushes on top of it.</summary>
        protected void LoadApplication(Application application)
        {
            application.ModalPushed += (s, e) =>
            {
                (Host.Modals.LastOrDefault() ?? application.MainPage)?.SendDisappearing();
                Host.Modals.Add(e.Modal);
                Host.Show(e.Modal);
            };
            application.ModalPopped += (s, e) =>
            {
                Host.Modals.Remove(e.Modal);
                e.Modal.SendDisappearing();
                (Host.Modals.LastOrDefault() ?? application.MainPage)?.SendAppearing();
            };
            if (application.MainPage != null)
                Host.Show(application.MainPage);
        }
    }

    public static class Host
    {
        internal static readonly List<Page> Modals = new List<Page>();
        static TextReader input;

        /// <summary>
        /// Creates the app's [Activity(MainLauncher = true)] class and calls its OnCreate, then takes
        /// one touch a line from the input until it ends; the main loop runs until idle after each.
        /// </summary>
        public static void Run(Assembly app, TextReader touches)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new MainLoop.Context());
            input = touches;
            // A start shows no page yet, even when an earlier start in this process left some open.
            Modals.Clear();
            while (PopupNavigation.Instance.PopupStack.Count > 0) PopupNavigation.Instance.PopAsync();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Host), Page.AlertSignalName, (page, alert) => MainLoop.Post(() => Answer(alert)));
            try
            {
                var launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                ((Activity)Activator.CreateInstance(launcher)).OnCreate(null);
                MainLoop.RunUntilIdle();
                for (string line; (line = input.ReadLine()) != null; MainLoop.RunUntilIdle())
                    Touch(line);
            }
            finally
            {
                MessagingCenter.Unsubscribe<Page, AlertArguments>(typeof(Host), Page.AlertSignalName);
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        internal static void Show(Page page)
        {
            ((IVisualElementController)page).IsPlatformEnabled = true;
            page.SendAppearing();
        }

        /// <summary>
        /// An alert with two buttons takes the next line: a non-empty one picks accept; an empty one,
        /// or no more input, picks cancel. An alert with one button takes no line.
        /// </summary>
        static void Answer(AlertArguments alert)
        {
            Console.WriteLine($"Alert: {alert.Title} | {alert.Message} [{(alert.Accept == null ? "" : alert.Accept + "/")}{alert.Cancel}]");
            alert.SetResult(alert.Accept != null && !string.IsNullOrEmpty(input.ReadLine()));
        }

        static Page Top => PopupNavigation.Instance.PopupStack.LastOrDefault() ?? Modals.LastOrDefault() ?? Application.Current?.MainPage;

        static void Touch(string line)
        {
            var words = line.Split(new[] { ' ' }, 3);
            if (words[0] == "") return;
            string command = words[0], name = words.Length > 1 ? words[1] : "", text = words.Length > 2 ? words[2] : "";
            if (command == "back")
            {
                // Android's back button: closes the top popup, else the top modal page.
                if (PopupNavigation.Instance.PopupStack.Count > 0) PopupNavigation.Instance.PopAsync();
                else Modals.LastOrDefault()?.Navigation.PopModalAsync();
                return;
            }
            if (command == "tab") (name, text) = ("tabView", name);
            var view = (command == "tab" ? Application.Current?.MainPage : Top)?.FindByName<object>(name);
            var number = int.TryParse(text, out var n) ? n : -1;
            if (command != "show" && view is Element element && !OnScreen(element))
            {
                Console.WriteLine($"Cannot {line}: {name} is hidden or disabled");
                return;
            }
            switch (command)
            {
                case "tap" when view is Button button: ((IButtonController)button).SendClicked(); break;
                case "type" when view is InputView entry: entry.Text = text; break;
                case "pick" when view is Picker picker && number >= 0: picker.SelectedIndex = number; break;
                case "check" when view is CheckBox box: box.IsChecked = !box.IsChecked; break;
                case "toggle" when view is Switch toggle: toggle.IsToggled = !toggle.IsToggled; break;
                case "date" when view is DatePicker picker && DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date):
                    picker.Date = date; break;
                case "select" when view is ListView list && number >= 0 && number < Rows(list).Count: list.SelectedItem = Rows(list)[number]; break;
                case "tab" when view != null && number >= 0: view.GetType().GetProperty("SelectedIndex").SetValue(view, number); break;
                case "show" when view is ListView list:
                    foreach (var row in Rows(list)) Console.WriteLine(RowText(list, row));
                    break;
                case "show" when Text(view) is string shown: Console.WriteLine(shown); break;
                default: Console.WriteLine(view == null && name != "" ? "No view named " + name : "Cannot " + line); break;
            }
        }

        /// <summary>A touch reaches only a view that shows and is enabled, as do the views around it.</summary>
        static bool OnScreen(Element element) =>
            element == null || (!(element is VisualElement v) || v.IsVisible && v.IsEnabled) && OnScreen(element.Parent);

        static string Text(object view)
        {
            switch (view)
            {
                case Label label: return label.Text ?? "";
                case Button button: return button.Text ?? "";
                case InputView entry: return entry.Text ?? "";
                case Picker picker: return picker.SelectedItem?.ToString() ?? "";
                case Switch toggle: return toggle.IsToggled ? "on" : "off";
                case CheckBox box: return box.IsChecked ? "on" : "off";
                case DatePicker picker: return picker.Date.ToString("yyyy-MM-dd");
                default: return null;
            }
        }

        static List<object> Rows(ListView list) => list.ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        /// <summary>
        /// A row as the list draws it: its cell from the item template, the texts of the cell's
        /// visible labels.
        /// </summary>
        static string RowText(ListView list, object item)
        {
            var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
            if (template == null) return item.ToString();
            var cell = (Cell)template.CreateContent();
            cell.BindingContext = item;
            return string.Join(" ", Labels(cell).Select(l => l.Text));
        }

        static IEnumerable<Label> Labels(Element element) =>
            element is VisualElement v && !v.IsVisible ? Enumerable.Empty<Label>()
            : element is Label label ? new[] { label }
            : ((IElementController)element).LogicalChildren.SelectMany(Labels);
    }
}
