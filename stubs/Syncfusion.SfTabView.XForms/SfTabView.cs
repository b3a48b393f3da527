// Stand-in for the Syncfusion.SfTabView.XForms package: a Grid holding every tab's content, only the selected one visible.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public int Index { get; set; }
        public string Name { get; set; }
    }

    [ContentProperty(nameof(Content))]
    public class SfTabItem : Element
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SfTabItem), null);
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfTabItem), null,
            propertyChanged: (b, o, n) => ((SfTabItem)b).Owner?.Rebuild());

        internal SfTabView Owner;
        /// <summary>
        /// Only stored in this stub; no header strip with the titles is drawn, unlike Syncfusion's
        /// tab view, which shows one.
        /// </summary>
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    [ContentProperty(nameof(Items))]
    public class SfTabView : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0,
            propertyChanged: (b, o, n) => ((SfTabView)b).OnSelected((int)n));

        public SfTabView() => Items.CollectionChanged += (s, e) => Rebuild();

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        internal void Rebuild()
        {
            Children.Clear();
            foreach (var item in Items)
            {
                item.Owner = this;
                if (item.Content != null) Children.Add(item.Content);
            }
            UpdateVisibility();
        }

        void UpdateVisibility()
        {
            for (int i = 0; i < Items.Count; i++)
                if (Items[i].Content != null) Items[i].Content.IsVisible = i == SelectedIndex;
        }

        void OnSelected(int index)
        {
            UpdateVisibility();
            if (index >= 0 && index < Items.Count)
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { Index = index, Name = Items[index].StyleId });
        }
    }
}
