/*
 * Decides whether a navigation control should show for the item currently displayed by the app's
 * NavigationManager. NavigationView walks its delimiters and counts one only when its type is one
 * of the current item's view types. TopStackNavigationView wires a tap command onto an image and
 * narrows the base answer with an optional predicate.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers.NavigationHelpers
{
    public abstract class NavigationView
    {
        private readonly List<ViewVisibleDelimiter> _mainTypesWhenVisible;

        protected NavigationView(List<ViewVisibleDelimiter> mainTypesWhenVisible)
        {
            _mainTypesWhenVisible = mainTypesWhenVisible;
        }

        public virtual bool ShouldBeVisible(bool isDualScreen)
        {
            // The manager is read on every call, and nothing shows while no item is displayed.
            var actualNav = ((AppBase) Application.Current).NavigationManager.CurrentlyShownItem;
            if (actualNav == null)
            {
                return false;
            }

            foreach (var item in _mainTypesWhenVisible)
            {
                
                // Delimiters for views that are not part of the current item are ignored.
                if (item.TypeOfView != actualNav._rightViewTypeType && item.TypeOfView != actualNav._leftViewType && item.TypeOfView != actualNav._bothSidesType)
                {
                    continue;
                }

                // The delimiter must allow the screen mode, and on a single screen its type must
                // be the main view; with (A, B, left main) shown, a delimiter for B counts only on
                // a dual screen.
                if (item.ShouldBeVisible(isDualScreen) && (item.TypeOfView == actualNav.TypeOfMainView || isDualScreen))
                {
                    return true;
                }
            }

            return false;
        }
    }

    public class TopStackNavigationView : NavigationView 
    {
        public  Image Image { get; set; }

        public TopStackNavigationView(List<ViewVisibleDelimiter> mainTypesWhenVisible, Command taskWhenClicked,
            Image image, Func<bool> shouldBeVisibleFunc = null) : base(mainTypesWhenVisible)
        {
            _shouldBeVisibleFunc = shouldBeVisibleFunc;
           
            Image = image;
            // The recognizer is added to the Image object passed in by the caller.
            Image.GestureRecognizers.Add(new TapGestureRecognizer() {Command = taskWhenClicked});
            
        }

        private readonly Func<bool> _shouldBeVisibleFunc;

        public override bool ShouldBeVisible(bool isDualScreen)
        {
            if (!base.ShouldBeVisible(isDualScreen))
            {
                return false;
            }

            // With no predicate the base rules alone decide.
            return _shouldBeVisibleFunc == null || _shouldBeVisibleFunc();
        }
    }
}
