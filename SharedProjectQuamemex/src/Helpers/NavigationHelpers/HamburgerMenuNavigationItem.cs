/*
 * Builds one tappable menu row: a grid holding a text label and an image, whose tap runs the
 * supplied command. The row's visibility follows the NavigationView rules for the current
 * navigation item, further narrowed by an optional predicate.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers.NavigationHelpers
{
    public class HamburgerMenuNavigationItem : NavigationView
    { 
       
        public Grid ItemStack { get; set; }

        public HamburgerMenuNavigationItem(List<ViewVisibleDelimiter> mainTypesWhenVisible, Command taskWhenClicked, ImageSource image,
            string text,Func<bool>shouldBeVisible = null) : base(mainTypesWhenVisible)
        {
            _shouldBeVisible = shouldBeVisible;
            Image = new Image() {Source = image};
          
            TextLabel = new Label()
            {
                Text = text,
                Style = SharedVisualConstants.LabelWhiteStyle,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5, 0, 10, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // The star column takes the remaining width and the auto column is sized to its
            // content; ItemStack is the view exposed for placing the row.
            ItemStack = new Grid()
            {
                BackgroundColor = SharedVisualConstants.PageBackground,
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() {Width = GridLength.Star},
                    new ColumnDefinition() {Width = GridLength.Auto},
                }
            };
            ViewHelper.AddElementToGrid(TextLabel, ItemStack, 0, 0, 1, 1);
            ViewHelper.AddElementToGrid(Image, ItemStack, 0, 1, 1, 1);
           
            ItemStack.HeightRequest = SharedVisualConstants.ConstantHeigthListItem;
            // The recognizer sits on the whole grid, so tapping either the label or the image runs
            // the command.
            ItemStack.GestureRecognizers.Add(new TapGestureRecognizer() {Command = taskWhenClicked});
        }

        private readonly Func<bool> _shouldBeVisible;
        private Image Image { get; set; }
        private Label TextLabel { get; set; }
        public override bool ShouldBeVisible(bool isDualScreen)
        {
            if (!base.ShouldBeVisible(isDualScreen))
            {
                return false;
            }

            // The row is visible only when the base rules pass and, if a predicate was supplied,
            // that predicate returns true; with no predicate the base rules alone decide.
            return _shouldBeVisible != null ? base.ShouldBeVisible(isDualScreen) && _shouldBeVisible() : base.ShouldBeVisible(isDualScreen);
        }
    }
}
