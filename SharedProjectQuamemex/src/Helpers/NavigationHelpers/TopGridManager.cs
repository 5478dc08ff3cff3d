/*
 * Builds the app's top bar, which has a back arrow, the logo and a row of view icons, and later
 * refreshes which icons that row holds. GetTopStack creates the grid once and places the single
 * _iconsStack in its right-hand column. ActualiseTopStacks then refills that same stack, so the
 * new icons appear inside the grid that was already returned. The back arrow needs no refresh
 * call, because its visibility is bound to NavigationManager.BackNavigationItemsCount, and tapping
 * it runs the command passed to the constructor.
 */
using System.Collections.Generic;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers.NavigationHelpers
{
    /// <summary>
    /// The top bar: a back arrow while there is somewhere to go back to, the app logo and the
    /// icons of the shown views.
    /// </summary>
    public class TopGridManager
    {
        private readonly Command _backCommand;
        private readonly NavigationManager _navigationManager;
        /// <summary>
        /// Created once per manager and shared by GetTopStack and ActualiseTopStacks; the end
        /// alignment pushes the icons to the right edge.
        /// </summary>
        private readonly StackLayout _iconsStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.End,
        };

        public TopGridManager(AppWidthDataBaseNotGeneric appData, Command backCommand, NavigationManager navigationManager)
        {
            _backCommand = backCommand;
            _navigationManager = navigationManager;
        }

        public View GetTopStack()
        {
            // The first column is as wide as one icon, the logo column sizes to the logo, and the
            // icons take the rest of the width.
            var grid = new Grid
            {
                BackgroundColor = SharedVisualConstants.PageBackgroundColor,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = SharedVisualConstants.TopStackItemWidth },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                },
            };

            var backImage = new Image { Source = SharedVisualConstants.BackImageSource, VerticalOptions = LayoutOptions.Center };
            backImage.GestureRecognizers.Add(new TapGestureRecognizer { Command = _backCommand });
            // The binding's Source is the navigation manager, not the BindingContext, and the
            // converter turns the count of back items into the arrow's visibility.
            backImage.SetBinding(VisualElement.IsVisibleProperty, new Binding
            {
                Source = _navigationManager,
                Path = nameof(NavigationManager.BackNavigationItemsCount),
                Converter = Views.PartViews.AlternativeTopStack.BackItemsCountToIsBackButtonVisibleConverter,
            });

            var logo = new Image { Source = SharedVisualConstants.AppIconImageSource, VerticalOptions = LayoutOptions.Center };

            grid.Children.Add(backImage, 0, 0);
            grid.Children.Add(logo, 1, 0);
            grid.Children.Add(_iconsStack, 2, 0);
            return grid;
        }

        /// <summary>
        /// Shows the icons whose views are on screen now.
        /// </summary>
        public void ActualiseTopStacks(List<TopStackNavigationView> images, bool isDualScreen)
        {
            // The layout's children are changed on the main thread, so callers may invoke this
            // from any thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Clearing first means each call shows only the icons chosen now, with no repeats
                // from earlier calls.
                _iconsStack.Children.Clear();
                foreach (var item in images)
                {
                    // Items for which ShouldBeVisible returns false for the current screen mode
                    // are left out; the list order is kept.
                    if (item.ShouldBeVisible(isDualScreen))
                    {
                        // Matches the width of the back-arrow column, so every item in the bar has
                        // the same width.
                        item.Image.WidthRequest = SharedVisualConstants.TopStackItemWidth;
                        _iconsStack.Children.Add(item.Image);
                    }
                }
            });
        }
    }
}
