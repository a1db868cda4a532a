// Stand-in for Syncfusion's SfPopupLayout (assembly Syncfusion.SfPopupLayout.XForms, namespace
// Syncfusion.XForms.PopupLayout): while open (IsOpen, Show) it holds the view made from
// PopupView.ContentTemplate; while closed (Dismiss) it is invisible and holds nothing.
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public class PopupStyle
    {
        public Color HeaderBackgroundColor { get; set; }
        public FontAttributes HeaderFontAttribute { get; set; }
        public string HeaderFontFamily { get; set; }
        public double HeaderFontSize { get; set; }
        public TextAlignment HeaderTextAlignment { get; set; }
        public Color OverlayColor { get; set; }
        public double OverlayOpacity { get; set; }
        public Color HeaderTextColor { get; set; }
    }

    public class PopupView
    {
        public string HeaderTitle { get; set; }
        public bool ShowHeader { get; set; }
        public DataTemplate ContentTemplate { get; set; }
        public PopupStyle PopupStyle { get; set; }
    }

    public class SfPopupLayout : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPopupLayout), false,
                propertyChanged: (b, o, n) => ((SfPopupLayout)b).OnIsOpenChanged((bool)n));

        public SfPopupLayout()
        {
            IsVisible = false;
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public bool StaysOpen { get; set; }

        public PopupView PopupView { get; set; }

        /// <summary>Opens the popup.</summary>
        public void Show(bool isFullScreen)
        {
            // isFullScreen is ignored here, while Syncfusion's Show(true) opens the popup over the
            // whole screen.
            IsOpen = true;
        }

        /// <summary>Closes the popup.</summary>
        public void Dismiss()
        {
            IsOpen = false;
        }

        void OnIsOpenChanged(bool open)
        {
            if (!open)
            {
                Content = null;
                IsVisible = false;
                return;
            }
            // Content is replaced by the popup's view, with no header, while Syncfusion keeps
            // Content and shows the popup, header included, above it.
            Content = (View)PopupView.ContentTemplate.CreateContent();
            IsVisible = true;
        }
    }
}

namespace Syncfusion.SfPopupLayout.XForms
{
    // TubularSpecs imports this namespace and uses none of its types.
    internal static class NamespaceHolder
    {
    }
}
