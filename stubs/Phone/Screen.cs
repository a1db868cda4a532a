// What the phone's screen shows, as text: a snapshot of the current page's visible elements, of
// the open popups and of the open alerts, with what a tap on each element does and how each
// named input is set. Built on the UI thread; the commands act on the same snapshot that is
// printed, so a command finds exactly what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.SfPicker.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>One thing on the screen, or a group of them.</summary>
    sealed class ScreenNode
    {
        public Element Element;
        /// <summary>What it prints of its own; null prints nothing of its own.</summary>
        public string Display;
        /// <summary>Its own text, as a tap names it.</summary>
        public string Text;
        /// <summary>An input: printed as [Name] = Value and set with Set (which returns an error or null).</summary>
        public bool IsField;
        public string Name;
        public string Value;
        public Func<string, string> Set;
        /// <summary>Printed with its descendants on one line (list rows, tappable containers).</summary>
        public bool Inline;
        public Action Tap;
        public readonly List<ScreenNode> Children = new List<ScreenNode>();

        public IEnumerable<ScreenNode> Descendants()
        {
            foreach (var child in Children)
            {
                yield return child;
                foreach (var d in child.Descendants())
                    yield return d;
            }
        }

        public string Own => (Tap != null ? "*" : "") + (IsField ? "[" + Name + "] = " + Value : Display);
    }

    /// <summary>A layer of the screen: the page, an open popup or an open alert.</summary>
    sealed class ScreenLayer
    {
        public string Heading;
        public readonly List<ScreenNode> Nodes = new List<ScreenNode>();
    }

    sealed class ScreenSnapshot
    {
        static readonly MethodInfo SendTapped =
            typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        readonly Dictionary<object, string> fieldNames = new Dictionary<object, string>();
        readonly List<SfPopupLayout> popups = new List<SfPopupLayout>();

        public readonly List<ScreenLayer> Layers = new List<ScreenLayer>();
        public Page Page;

        /// <summary>Reads the screen: the page, then the open popups, then the open alerts.</summary>
        public ScreenSnapshot(Page page, IEnumerable<ScreenLayer> alerts)
        {
            Page = page;
            if (page == null)
                return;
            for (Type type = page.GetType(); type != null && type != typeof(Page); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.IsStatic ? field.GetValue(null) : field.GetValue(page);
                    if (value is Element && !fieldNames.ContainsKey(value))
                        fieldNames[value] = field.Name;
                }
            }

            var pageLayer = new ScreenLayer { Heading = "== " + (string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title) + " ==" };
            Add(pageLayer.Nodes, Build(page));
            Layers.Add(pageLayer);
            for (int i = 0; i < popups.Count; i++)
            {
                var layer = new ScreenLayer { Heading = "-- popup --" };
                Add(layer.Nodes, Build(popups[i].Content));
                Layers.Add(layer);
            }
            Layers.AddRange(alerts);
            NameFields();
        }

        static void Add(List<ScreenNode> nodes, ScreenNode node)
        {
            if (node != null)
                nodes.Add(node);
        }

        public IEnumerable<ScreenNode> AllNodes() =>
            Layers.SelectMany(l => l.Nodes.SelectMany(n => new[] { n }.Concat(n.Descendants())));

        /// <summary>The layers a tap reaches: the top alert, else the open popups, else the page.</summary>
        public IEnumerable<ScreenLayer> TappableLayers()
        {
            var alert = Layers.LastOrDefault(l => l.Heading.StartsWith("-- alert", StringComparison.Ordinal));
            if (alert != null)
                return new[] { alert };
            var open = Layers.Where(l => l.Heading == "-- popup --").ToList();
            return open.Count > 0 ? open : Layers.Take(1);
        }

        public override string ToString()
        {
            if (Page == null)
                return "(no page)" + Environment.NewLine;
            var lines = new List<string>();
            foreach (var layer in Layers)
            {
                lines.Add(layer.Heading);
                foreach (var node in layer.Nodes)
                    Print(node, lines);
            }
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        static void Print(ScreenNode node, List<string> lines)
        {
            if (node.Inline)
            {
                var parts = new List<string>();
                if (node.Display != null || node.IsField)
                    parts.Add((node.IsField ? node.Own : node.Display));
                Flatten(node, parts);
                if (parts.Count > 0)
                    lines.Add((node.Tap != null ? "*" : "") + string.Join(" | ", parts));
                return;
            }
            if (node.Display != null || node.IsField)
                lines.Add(node.Own);
            foreach (var child in node.Children)
                Print(child, lines);
        }

        static void Flatten(ScreenNode node, List<string> parts)
        {
            foreach (var child in node.Children)
            {
                if (child.Display != null || child.IsField)
                    parts.Add(child.Own);
                Flatten(child, parts);
            }
        }

        // Names: StyleId, else x:Name (the page field holding it, or its name in the template
        // that made it), else its own text, else the text of the label before it, else its
        // type. A name met again on the screen gets #2, #3...
        void NameFields()
        {
            var seen = new Dictionary<string, int>();
            foreach (var node in AllNodes().Where(n => n.IsField))
            {
                string name = BaseName(node.Element);
                seen[name] = seen.TryGetValue(name, out int count) ? count + 1 : 1;
                node.Name = seen[name] == 1 ? name : name + "#" + seen[name];
            }
        }

        string BaseName(Element element)
        {
            if (!string.IsNullOrEmpty(element.StyleId))
                return element.StyleId;
            if (fieldNames.TryGetValue(element, out string field))
                return field;
            string scoped = NameInScope(element);
            if (scoped != null)
                return scoped;
            if (element is ToggleButton toggle && !string.IsNullOrEmpty(toggle.Text))
                return toggle.Text;
            if (element.Parent is Layout<View> layout)
            {
                var before = layout.Children.TakeWhile(c => c != element).OfType<Label>().Select(LabelText).LastOrDefault(t => !string.IsNullOrWhiteSpace(t));
                if (before != null)
                    return before.Trim();
            }
            return element.GetType().Name;
        }

        // x:Name inside a data template is registered in the name scope of the template's root.
        static string NameInScope(Element element)
        {
            for (Element e = element; e != null; e = e.Parent)
            {
                if (!(NameScope.GetNameScope(e) is NameScope scope))
                    continue;
                foreach (var field in typeof(NameScope).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                {
                    if (field.GetValue(scope) is IDictionary names)
                        foreach (DictionaryEntry entry in names)
                            if (ReferenceEquals(entry.Value, element))
                                return (string)entry.Key;
                }
            }
            return null;
        }

        ScreenNode Build(Element element)
        {
            if (element == null || element is VisualElement hidden && !hidden.IsVisible)
                return null;
            var node = new ScreenNode { Element = element };
            switch (element)
            {
                case SfPopupLayout popup:
                    if (popup.IsOpen)
                        popups.Add(popup);
                    return null;
                case Label label:
                    node.Text = LabelText(label);
                    node.Display = string.IsNullOrWhiteSpace(node.Text) ? null : node.Text;
                    break;
                case Button button:
                    node.Text = button.Text;
                    node.Display = "(" + button.Text + ")";
                    if (button.IsEnabled)
                        node.Tap = () => ((IButtonController)button).SendClicked();
                    break;
                case ImageButton imageButton:
                    node.Text = ImageName(imageButton.Source);
                    node.Display = "<" + node.Text + ">";
                    if (imageButton.IsEnabled)
                        node.Tap = () => ((IButtonController)imageButton).SendClicked();
                    break;
                case Entry entry:
                    Field(node, entry.Text, v =>
                    {
                        entry.Text = v;
                        ((IEntryController)entry).SendCompleted();
                        return null;
                    });
                    break;
                case Picker picker:
                    Field(node, picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "", v =>
                    {
                        int index = IndexOf(picker.Items.Cast<object>().ToList(), v);
                        if (index < 0)
                            return "no choice " + v + " in " + string.Join(", ", picker.Items);
                        picker.SelectedIndex = index;
                        return null;
                    });
                    break;
                case DatePicker datePicker:
                    Field(node, datePicker.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), v =>
                    {
                        if (!DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                            return "not a date: " + v;
                        datePicker.Date = date.Date;
                        return null;
                    });
                    break;
                case SfNumericTextBox numeric:
                    Field(node, Format(numeric.Value), v => SetNumber(v, d => numeric.Value = d));
                    break;
                case SfPicker sfPicker:
                    Field(node, PickerValue(sfPicker), v => SetPicker(sfPicker, v));
                    if (sfPicker.IsOpen)
                        Add(node.Children, Build(sfPicker.Content));
                    return node;
                case SfRadioButton radio:
                    node.Text = radio.Text;
                    node.Display = "(" + (radio.IsChecked == true ? "x" : " ") + ") " + radio.Text;
                    if (radio.IsEnabled)
                        node.Tap = () => radio.IsChecked = true;
                    return node;
                case ToggleButton check:
                    node.Text = check.Text;
                    Field(node, check.IsChecked == true ? "true" : "false", v => SetBool(v, b => check.IsChecked = b));
                    if (check.IsEnabled)
                        node.Tap = () => check.IsChecked = check.IsChecked != true;
                    return node;
                case Xamarin.Forms.ListView list:
                    BuildRows(node, list);
                    return node;
                case SfDataGrid grid:
                    BuildGrid(node, grid);
                    return node;
                case SfChart chart:
                    BuildChart(node, chart);
                    return node;
                default:
                    foreach (var child in ((IElementController)element).LogicalChildren)
                        Add(node.Children, Build(child));
                    break;
            }

            var view = element as View;
            var taps = view?.GestureRecognizers.OfType<TapGestureRecognizer>().Where(t => t.NumberOfTapsRequired == 1).ToList();
            if (node.Tap == null && taps != null && taps.Count > 0 && view.IsEnabled)
            {
                node.Tap = () =>
                {
                    foreach (var tap in taps)
                        SendTapped.Invoke(tap, new object[] { view });
                };
                node.Inline = node.Children.Count > 0;
                if (node.Display == null && !node.Descendants().Any(d => d.Display != null || d.IsField))
                {
                    node.Text = TextlessName(view);
                    node.Display = "<" + node.Text + ">";
                }
            }
            return node;
        }

        void Field(ScreenNode node, string value, Func<string, string> set)
        {
            node.IsField = true;
            node.Value = value ?? "";
            node.Set = set;
        }

        void BuildRows(ScreenNode node, Xamarin.Forms.ListView list)
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (int i = 0; i < cells.Count; i++)
            {
                int index = i;
                Cell cell = cells[i];
                var row = new ScreenNode { Element = cell, Inline = true };
                if (list.IsEnabled)
                    row.Tap = () => list.NotifyRowTapped(index, cell);
                if (cell is ViewCell viewCell)
                    Add(row.Children, Build(viewCell.View));
                node.Children.Add(row);
            }
        }

        static void BuildGrid(ScreenNode node, SfDataGrid grid)
        {
            var columns = grid.Columns.Where(c => !c.IsHidden).ToList();
            node.Children.Add(new ScreenNode { Element = grid, Display = string.Join(" | ", columns.Select(c => c.HeaderText)) });
            if (grid.ItemsSource is IEnumerable items)
            {
                foreach (object item in items)
                {
                    var cells = columns.Select(c =>
                    {
                        object value = ReadPath(item, c.MappingName);
                        if (c.DisplayBinding is Binding display && display.StringFormat != null)
                            return string.Format(CultureInfo.InvariantCulture, display.StringFormat, value).Trim();
                        return string.IsNullOrEmpty(c.Format) ? Format(value) : string.Format(CultureInfo.InvariantCulture, "{0:" + c.Format + "}", value);
                    });
                    node.Children.Add(new ScreenNode { Element = grid, Display = string.Join(" | ", cells) });
                }
            }
        }

        static void BuildChart(ScreenNode node, SfChart chart)
        {
            foreach (ChartSeries series in chart.Series)
            {
                var points = new List<string>();
                if (series.ItemsSource is IEnumerable items)
                    foreach (object item in items)
                        points.Add("(" + Point(ReadPath(item, series.XBindingPath)) + ", " + Point(ReadPath(item, series.YBindingPath)) + ")");
                string name = string.IsNullOrEmpty(series.Label) ? series.YBindingPath : series.Label;
                node.Children.Add(new ScreenNode { Element = chart, Display = name + ": " + string.Join(" ", points) });
            }
        }

        static string Point(object value) =>
            value is IConvertible && !(value is string) ? Math.Round(Convert.ToDouble(value, CultureInfo.InvariantCulture), 3).ToString(CultureInfo.InvariantCulture) : Format(value);

        static object ReadPath(object item, string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            foreach (string part in path.Split('.'))
            {
                if (item == null)
                    return null;
                item = item.GetType().GetProperty(part)?.GetValue(item);
            }
            return item;
        }

        // A tappable thing with no text is called by its name, else by the image in it or under
        // it (the back arrow is a transparent box over an image), else "tap".
        string TextlessName(View view)
        {
            if (!string.IsNullOrEmpty(view.StyleId))
                return view.StyleId;
            if (fieldNames.TryGetValue(view, out string field))
                return field;
            var image = view as Image ?? ((IElementController)view).Descendants().OfType<Image>().FirstOrDefault();
            if (image == null && view.Parent is Layout<View> layout)
                image = layout.Children.OfType<Image>().FirstOrDefault(i =>
                    Grid.GetRow(i) == Grid.GetRow(view) && Grid.GetColumn(i) == Grid.GetColumn(view));
            return image != null ? ImageName(image.Source) : "tap";
        }

        static string ImageName(ImageSource source) =>
            source is FileImageSource file && !string.IsNullOrEmpty(file.File) ? Path.GetFileNameWithoutExtension(file.File) : "image";

        public static string LabelText(Label label) =>
            label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

        public static string Format(object value) =>
            value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);

        static string PickerValue(SfPicker picker) =>
            picker.Columns.Count > 1 && picker.SelectedItem is IEnumerable items && !(picker.SelectedItem is string)
                ? string.Join(" ", items.Cast<object>().Select(Format))
                : Format(picker.SelectedItem);

        static string SetPicker(SfPicker picker, string text)
        {
            var columns = picker.Columns;
            if (columns.Count == 1)
            {
                int index = IndexOf(columns[0], text);
                if (index < 0)
                    return "no choice " + text + " in " + string.Join(", ", columns[0].Select(Format));
                picker.SelectedItem = columns[0][index];
                return null;
            }
            string[] values = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length != columns.Count)
                return "give one value per column (" + columns.Count + ")";
            var chosen = new ObservableCollection<object>();
            for (int i = 0; i < columns.Count; i++)
            {
                int index = IndexOf(columns[i], values[i]);
                if (index < 0)
                    return "no choice " + values[i] + " in " + string.Join(", ", columns[i].Select(Format));
                chosen.Add(columns[i][index]);
            }
            picker.SelectedItem = chosen;
            return null;
        }

        // The item whose text is the given text (a person does not see leading or trailing spaces).
        static int IndexOf(IList<object> items, string text)
        {
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(Format(items[i]), text, StringComparison.Ordinal))
                    return i;
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(Format(items[i]).Trim(), text, StringComparison.Ordinal))
                    return i;
            return -1;
        }

        static string SetBool(string text, Action<bool> set)
        {
            if (!bool.TryParse(text, out bool value))
                return "not true or false: " + text;
            set(value);
            return null;
        }

        static string SetNumber(string text, Action<double> set)
        {
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                return "not a number: " + text;
            set(value);
            return null;
        }
    }
}
