// Stand-in for Syncfusion's SfPicker (assembly Syncfusion.SfPicker.XForms): a picker over
// ItemsSource, either one column of items or, when ItemsSource is a collection of collections,
// one column per inner collection. SelectedItem is the chosen item or, with several columns, an
// ObservableCollection<object> holding one item per column (the first item of each column until
// one is chosen). While open (IsOpen) it shows its header, its columns and OK / Cancel buttons;
// OK closes it and raises OkButtonClicked, Cancel closes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfPicker.XForms
{
    public enum PickerMode
    {
        Dialog
    }

    public class SfPicker : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfPicker), null,
                propertyChanged: (b, o, n) => ((SfPicker)b).OnItemsSourceChanged());

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfPicker), null,
                propertyChanged: (b, o, n) => ((SfPicker)b).OnSelectedItemChanged());

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfPicker), -1,
                propertyChanged: (b, o, n) => ((SfPicker)b).OnSelectedIndexChanged());

        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPicker), false,
                propertyChanged: (b, o, n) => ((SfPicker)b).OnIsOpenChanged());

        // Looks, set through styles: kept, not drawn.
        public static readonly BindableProperty SelectedItemFontSizeProperty = Look(nameof(SelectedItemFontSize), typeof(double));
        public static readonly BindableProperty SelectedItemTextColorProperty = Look(nameof(SelectedItemTextColor), typeof(Color));
        public static readonly BindableProperty UnSelectedItemFontSizeProperty = Look(nameof(UnSelectedItemFontSize), typeof(double));
        public static readonly BindableProperty UnSelectedItemTextColorProperty = Look(nameof(UnSelectedItemTextColor), typeof(Color));
        public static readonly BindableProperty ShowHeaderProperty = Look(nameof(ShowHeader), typeof(bool));
        public static readonly BindableProperty HeaderFontSizeProperty = Look(nameof(HeaderFontSize), typeof(double));
        public static readonly BindableProperty HeaderBackgroundColorProperty = Look(nameof(HeaderBackgroundColor), typeof(Color));
        public static readonly BindableProperty PickerModeProperty = Look(nameof(PickerMode), typeof(PickerMode));
        public static readonly BindableProperty ShowColumnHeaderProperty = Look(nameof(ShowColumnHeader), typeof(bool));
        public static readonly BindableProperty PickerHeightProperty = Look(nameof(PickerHeight), typeof(double));
        public static readonly BindableProperty PickerWidthProperty = Look(nameof(PickerWidth), typeof(double));
        public static readonly BindableProperty ShowFooterProperty = Look(nameof(ShowFooter), typeof(bool));
        public static readonly BindableProperty CancelButtonBackgroundColorProperty = Look(nameof(CancelButtonBackgroundColor), typeof(Color));
        public static readonly BindableProperty OKButtonBackgroundColorProperty = Look(nameof(OKButtonBackgroundColor), typeof(Color));
        public static readonly BindableProperty ColumnHeaderBackgroundColorProperty = Look(nameof(ColumnHeaderBackgroundColor), typeof(Color));
        public static readonly BindableProperty OKButtonTextColorProperty = Look(nameof(OKButtonTextColor), typeof(Color));
        public static readonly BindableProperty CancelButtonTextColorProperty = Look(nameof(CancelButtonTextColor), typeof(Color));

        static BindableProperty Look(string name, Type type) =>
            BindableProperty.Create(name, type, typeof(SfPicker), type.IsValueType ? Activator.CreateInstance(type) : null);

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public string HeaderText { get; set; }

        public object ColumnHeaderText { get; set; }

        public double SelectedItemFontSize { get => (double)GetValue(SelectedItemFontSizeProperty); set => SetValue(SelectedItemFontSizeProperty, value); }
        public Color SelectedItemTextColor { get => (Color)GetValue(SelectedItemTextColorProperty); set => SetValue(SelectedItemTextColorProperty, value); }
        public double UnSelectedItemFontSize { get => (double)GetValue(UnSelectedItemFontSizeProperty); set => SetValue(UnSelectedItemFontSizeProperty, value); }
        public Color UnSelectedItemTextColor { get => (Color)GetValue(UnSelectedItemTextColorProperty); set => SetValue(UnSelectedItemTextColorProperty, value); }
        public bool ShowHeader { get => (bool)GetValue(ShowHeaderProperty); set => SetValue(ShowHeaderProperty, value); }
        public double HeaderFontSize { get => (double)GetValue(HeaderFontSizeProperty); set => SetValue(HeaderFontSizeProperty, value); }
        public Color HeaderBackgroundColor { get => (Color)GetValue(HeaderBackgroundColorProperty); set => SetValue(HeaderBackgroundColorProperty, value); }
        public PickerMode PickerMode { get => (PickerMode)GetValue(PickerModeProperty); set => SetValue(PickerModeProperty, value); }
        public bool ShowColumnHeader { get => (bool)GetValue(ShowColumnHeaderProperty); set => SetValue(ShowColumnHeaderProperty, value); }
        public double PickerHeight { get => (double)GetValue(PickerHeightProperty); set => SetValue(PickerHeightProperty, value); }
        public double PickerWidth { get => (double)GetValue(PickerWidthProperty); set => SetValue(PickerWidthProperty, value); }
        public bool ShowFooter { get => (bool)GetValue(ShowFooterProperty); set => SetValue(ShowFooterProperty, value); }
        public Color CancelButtonBackgroundColor { get => (Color)GetValue(CancelButtonBackgroundColorProperty); set => SetValue(CancelButtonBackgroundColorProperty, value); }
        public Color OKButtonBackgroundColor { get => (Color)GetValue(OKButtonBackgroundColorProperty); set => SetValue(OKButtonBackgroundColorProperty, value); }
        public Color ColumnHeaderBackgroundColor { get => (Color)GetValue(ColumnHeaderBackgroundColorProperty); set => SetValue(ColumnHeaderBackgroundColorProperty, value); }
        public Color OKButtonTextColor { get => (Color)GetValue(OKButtonTextColorProperty); set => SetValue(OKButtonTextColorProperty, value); }
        public Color CancelButtonTextColor { get => (Color)GetValue(CancelButtonTextColorProperty); set => SetValue(CancelButtonTextColorProperty, value); }

        public event EventHandler OkButtonClicked;

        /// <summary>The items of each column: one list per column.</summary>
        public IList<IList<object>> Columns
        {
            get
            {
                var items = (ItemsSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
                if (items.Count > 0 && items.All(i => i is IEnumerable && !(i is string)))
                    return items.Select(i => (IList<object>)((IEnumerable)i).Cast<object>().ToList()).ToList();
                return new List<IList<object>> { items };
            }
        }

        void OnItemsSourceChanged()
        {
            IList<IList<object>> columns = Columns;
            if (columns.Count > 1 && SelectedItem == null)
                SelectedItem = new ObservableCollection<object>(columns.Select(c => c.FirstOrDefault()));
        }

        void OnSelectedItemChanged()
        {
            IList<IList<object>> columns = Columns;
            if (columns.Count == 1)
                SelectedIndex = columns[0].IndexOf(SelectedItem);
        }

        void OnSelectedIndexChanged()
        {
            IList<IList<object>> columns = Columns;
            if (columns.Count == 1 && SelectedIndex >= 0 && SelectedIndex < columns[0].Count)
                SelectedItem = columns[0][SelectedIndex];
        }

        void OnIsOpenChanged()
        {
            if (!IsOpen)
            {
                Content = null;
                return;
            }
            // In Dialog mode the real picker opens a popup over the page. Its header, column
            // headers and footer follow ShowHeader, ShowColumnHeader and ShowFooter, and its items
            // are chosen by scrolling. This stub instead replaces its own Content with labels and
            // two buttons and shows every part whatever those flags say. It lists each column's
            // items as comma-separated text that cannot be picked from, so the selection changes
            // only when code sets SelectedItem or SelectedIndex.
            var dialog = new StackLayout();
            dialog.Children.Add(new Label { Text = HeaderText });
            IList<IList<object>> columns = Columns;
            List<object> headers = (ColumnHeaderText as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            for (int i = 0; i < columns.Count; i++)
            {
                string header = i < headers.Count ? headers[i] + ": " : "";
                dialog.Children.Add(new Label { Text = header + string.Join(", ", columns[i]) });
            }
            var ok = new Button { Text = "OK" };
            ok.Clicked += (s, e) =>
            {
                IsOpen = false;
                OkButtonClicked?.Invoke(this, EventArgs.Empty);
            };
            var cancel = new Button { Text = "Cancel" };
            cancel.Clicked += (s, e) => IsOpen = false;
            dialog.Children.Add(ok);
            dialog.Children.Add(cancel);
            Content = dialog;
        }
    }
}
