// Stands in for the phone's display: reads what a person would see on the screen (the page on top
// and its visible views) as lines of text, and keeps which view each
// line shows so that the typed commands can act on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>One line of the screen: a view and what it shows.</summary>
    public class ScreenItem
    {
        public string Kind;
        public string Text;
        public Element Element;
        /// <summary>Number among the entries, the pickers or the drawn controls (in screen order); -1 for others.</summary>
        public int Index = -1;
        public string Line;
    }

    public static class ScreenReader
    {
        /// <summary>The page the user sees: the top modal page, else the main page, down through navigation.</summary>
        public static Page TopPage(Application app)
        {
            Page page = app?.MainPage;
            if (page == null)
            {
                return null;
            }
            IReadOnlyList<Page> modals = page.Navigation.ModalStack;
            if (modals.Count > 0)
            {
                page = modals[modals.Count - 1];
            }
            while (true)
            {
                if (page is NavigationPage navigation && navigation.CurrentPage != null)
                {
                    page = navigation.CurrentPage;
                }
                else
                {
                    return page;
                }
            }
        }

        public static List<ScreenItem> Read(Application app)
        {
            var items = new List<ScreenItem>();
            var counters = new Dictionary<string, int>();
            Page page = TopPage(app);
            if (page != null)
            {
                Walk(page, items, counters);
            }
            return items;
        }

        public static string Print(Application app)
        {
            var text = new StringBuilder();
            Page page = TopPage(app);
            text.AppendLine("---- " + (page == null ? "(no page)" : page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\"")));
            foreach (ScreenItem item in Read(app))
            {
                text.AppendLine(item.Line);
            }
            return text.ToString();
        }

        private static int Next(Dictionary<string, int> counters, string kind)
        {
            counters.TryGetValue(kind, out int n);
            counters[kind] = n + 1;
            return n;
        }

        private static string Hint(string placeholder) => string.IsNullOrEmpty(placeholder) ? "" : "  (" + placeholder + ")";

        private static void Add(List<ScreenItem> items, Element element, string kind, string text, string line, int index = -1)
        {
            items.Add(new ScreenItem { Element = element, Kind = kind, Text = text, Line = line, Index = index });
        }

        private static void Walk(Element element, List<ScreenItem> items, Dictionary<string, int> counters)
        {
            if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0))
            {
                return;
            }
            string tap = IsTappable(element) ? "  (tap)" : "";
            switch (element)
            {
                case Label label:
                    string labelText = label.Text ?? label.FormattedText?.ToString();
                    if (!string.IsNullOrWhiteSpace(labelText))
                    {
                        Add(items, label, "Label", labelText, labelText + tap);
                    }
                    return;
                case Button button:
                    Add(items, button, "Button", button.Text, "[" + button.Text + "]" + (button.IsEnabled ? "" : " (disabled)"));
                    return;
                case Entry entry:
                    int e = Next(counters, "entry");
                    string shown = entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text;
                    Add(items, entry, "Entry", entry.Text, "Entry " + e + ": \"" + shown + "\"" + Hint(entry.Placeholder) + (Phone.IsDisabled(entry) || entry.IsReadOnly ? " (read-only)" : ""), e);
                    return;
                case Picker picker:
                    int p = Next(counters, "picker");
                    Add(items, picker, "Picker", picker.Title, "Picker " + p + ": " + picker.Title + " = " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "(none)") + "  [" + string.Join(" | ", picker.Items) + "]", p);
                    return;
                case DatePicker date:
                    int d = Next(counters, "picker");
                    Add(items, date, "Picker", null, "DatePicker " + d + ": " + date.Date.ToString(date.Format), d);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        Add(items, indicator, "Busy", null, "(busy)");
                    }
                    return;
                case Image image:
                    if (tap != "")
                    {
                        string source = (image.Source as FileImageSource)?.File ?? image.Source?.GetType().Name ?? "image";
                        Add(items, image, "Image", source, "Image " + source + tap);
                    }
                    return;
                case ListView list:
                    var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                    for (int i = 0; i < cells.Count; i++)
                    {
                        WalkCell(cells[i], items, counters);
                    }
                    return;
            }
            var children = ((IElementController)element).LogicalChildren;
            if (children.Count == 0 && element is View && element.GetType().Assembly != typeof(View).Assembly)
            {
                // A control drawn by its own code (a Skia canvas): only its type and owner can be shown.
                string name = element.GetType().Name;
                Element owner = element.Parent;
                while (owner != null && !(owner is Page) && (owner.GetType().Assembly == typeof(View).Assembly || owner.GetType().Assembly == element.GetType().Assembly))
                {
                    owner = owner.Parent;
                }
                if (owner != null && !(owner is Page))
                {
                    name += " in " + owner.GetType().Name;
                }
                // What the control draws (its value, texts, selection) and its number for touch/drag.
                int k = Next(counters, "drawn");
                Add(items, element, "Other", name, "[" + name + "] " + k + Drawn(owner) + tap, k);
                return;
            }
            foreach (Element child in children.ToList())
            {
                Walk(child, items, counters);
            }
        }

        private static void WalkCell(Cell cell, List<ScreenItem> items, Dictionary<string, int> counters)
        {
            switch (cell)
            {
                case ViewCell viewCell when viewCell.View != null:
                    Walk(viewCell.View, items, counters);
                    break;
            }
        }

        // The values a Skia-drawn control paints as text or as a selection.
        private static readonly string[] DrawnValues = { "Value", "ActualTemp", "SpecialCenterText", "SelectedIndex", "Text", "IsOn", "IsToggled",
            "CenterText", "LeftText", "RightText", "IsLeftSelected", "IsCenterSelected", "IsRightSelected", "ShownLowValue", "ShownHighValue" };

        private static string Drawn(Element owner)
        {
            if (owner == null || owner is Page)
            {
                return "";
            }
            var shown = new List<string>();
            foreach (string name in DrawnValues)
            {
                var property = owner.GetType().GetProperty(name);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    object value = property.GetValue(owner);
                    if (value != null && !(value is string text && text.Length == 0))
                    {
                        shown.Add(name + "=" + (value is IFormattable formattable ? formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value));
                    }
                }
            }
            return shown.Count == 0 ? "" : ": " + string.Join(", ", shown);
        }

        /// <summary>Whether a tap on the element does something: its own or its parent's tap recognizer, or a list row.</summary>
        public static bool IsTappable(Element element) => HasTap(element) || HasTap(element.Parent);

        public static bool HasTap(Element element) =>
            element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
    }
}
