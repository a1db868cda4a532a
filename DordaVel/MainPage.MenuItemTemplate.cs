/*
 * Builds a list item template whose factory makes a two-column row for each bound item: a
 * half-scaled image bound to MenuPicture in an auto-width column and a styled label bound to
 * MenuTitle filling the remaining width.
 */
using Xamarin.Forms;

namespace DordaVel
{
   public partial class MainPage : ContentPage
   {
        #region Menu Item Template
        DataTemplate CreateMenuItemTemplate()
        {
            // The factory runs once per created cell, so every row gets its own grid, image and
            // label.
            return new DataTemplate(() =>
            {
                var menuGrid = new Grid();
                menuGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                menuGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var menuImage = new Image
                {
                    Scale = 0.5,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(menuImage, 0);
                menuImage.SetBinding(Image.SourceProperty, "MenuPicture");
                menuGrid.Children.Add(menuImage);

                var menuLabel = new Label();
                Grid.SetColumn(menuLabel, 1);
                menuLabel.SetBinding(Label.TextProperty, "MenuTitle");
                // A dynamic resource reapplies the style whenever "MenuText" is replaced in
                // resources.
                menuLabel.SetDynamicResource(VisualElement.StyleProperty, "MenuText");
                // This local font size takes precedence over any size the style sets.
                menuLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                menuGrid.Children.Add(menuLabel);

                return new ViewCell { View = menuGrid };
            });
        }
        #endregion
   }
}
