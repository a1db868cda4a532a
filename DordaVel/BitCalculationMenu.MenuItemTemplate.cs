/*
 * Builds the data template for this page's rows: each row is a two-column grid, with a half-scaled
 * image bound to MenuPicture in an auto-width column and a label bound to MenuTitle filling the
 * rest.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
	public partial class BitCalculationMenu : ContentPage
	{
		private DataTemplate CreateMenuItemTemplate ()
		{
			// Passing the factory method rather than a built cell lets the template create a fresh
			// cell for each item.
			return new DataTemplate (CreateMenuItemCell);
		}

		private ViewCell CreateMenuItemCell ()
		{
			var grid = new Grid ();
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });

			var picture = new Image
			{
				Scale = 0.5,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn (picture, 0);
			picture.SetBinding (Image.SourceProperty, "MenuPicture");
			grid.Children.Add (picture);

			var title = new Label ();
			Grid.SetColumn (title, 1);
			title.SetBinding (Label.TextProperty, "MenuTitle");
			// If "MenuText" is found in neither resource dictionary, or is not a Style, null is
			// assigned.
			title.Style = FindStyle ("MenuText");
			title.FontSize = Device.GetNamedSize (NamedSize.Medium, typeof (Label));
			grid.Children.Add (title);

			return new ViewCell { View = grid };
		}

		private Style FindStyle (string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value as Style;
			// Page resources win, and application resources are checked only when the page has no
			// entry for the key.
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
				return value as Style;
			return null;
		}
	}
}
