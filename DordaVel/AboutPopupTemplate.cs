/*
 * Builds the About popup's content as a four-row grid. A translucent dark frame and the logo both
 * span every row, and two caption-and-value lines made by CreateLine sit in the two middle rows
 * above them.
 */
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// The About popup's content: the logo behind the app's name, version kind and release.
    /// </summary>
    public class AboutPopupTemplate
    {
        internal object[] parentValues;
        internal object root;

        internal object LoadDataTemplate()
        {
            var grid = new Grid();
            // The two star rows share the leftover height equally, which keeps the two 40-unit
            // text rows centred vertically.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var frame = new Frame { BackgroundColor = Color.FromHex("#393E46"), Opacity = 0.2 };
            Grid.SetRowSpan(frame, 4);
            grid.Children.Add(frame);

            // The logo is added after the frame, so it draws above it, and the text lines added
            // later draw above the logo.
            var logo = new Image { Source = "logotransparent.png", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Opacity = 0.8 };
            Grid.SetRowSpan(logo, 4);
            grid.Children.Add(logo);

            grid.Children.Add(CreateLine("Drilling Studio: ", "Limited Version"), 0, 1);
            grid.Children.Add(CreateLine("Release: ", "1.0"), 0, 2);
            return grid;
        }

        /// <summary>
        /// Returns one centred black label of two spans at the platform's medium size, with the
        /// caption bold and the value plain.
        /// </summary>
        static Label CreateLine(string caption, string value)
        {
            var text = new FormattedString();
            text.Spans.Add(new Span { Text = caption, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            text.Spans.Add(new Span { Text = value, FontAttributes = FontAttributes.None, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            return new Label { TextColor = Color.Black, HorizontalTextAlignment = TextAlignment.Center, FormattedText = text };
        }
    }
}
