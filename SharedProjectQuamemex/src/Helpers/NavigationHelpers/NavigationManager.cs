/*
 * Runs screen navigation on a back stack of NavigationItems whose top is the item being shown.
 * NavigateToView asks ShouldNavigateTo whether the target differs, tells the current views
 * OnNavigatedFrom, optionally pops the current entry and pushes the target. It then makes the
 * target CurrentlyShownItem and has the main page manager lay out the views before calling
 * OnNavigatedTo. GoBack, BackToRoot and BackToView move backwards by popping and re-navigating to
 * the new top, and none of them goes past the last entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers.NavigationHelpers
{
    public class NavigationManager : INotifyPropertyChanged
    {
        public readonly NavigationItem DefaultNavItem;

        /// <summary>
        /// Each call builds a new manager and stores it in _instance, and every manager built is
        /// also appended to managerInstances.
        /// </summary>
        public static NavigationManager GetFreshInstance(NavigationItem defaultNavItem)
        {
            _instance = new NavigationManager(defaultNavItem);
            return _instance;
        }

        private static NavigationManager _instance = null;
        /// <summary>
        /// Read once at construction; Application.Current must be an AppBase or the cast throws.
        /// </summary>
        private readonly AppBase _currentApp = (AppBase) Application.Current;
        private Stack<NavigationItem> _backPressViews;
        private NavigationItem _currentlyShownItem;
        
        private NavigationManager(NavigationItem defaultNavItem)
        {
            DefaultNavItem = defaultNavItem;
            _backPressViews = new Stack<NavigationItem>();
            // An empty stack has no top item, so NavigateToView returns on null and the new
            // manager starts with nothing shown.
            SetBackStack(new Stack<NavigationItem>());
            managerInstances.Add(this);
        }

        public static List<NavigationManager> managerInstances = new List<NavigationManager>();

        public void PushBackItem(NavigationItem item)
        {
            _backPressViews.Push(item);
            RaisePropertyChanged(nameof(BackNavigationItemsCount));
        }


        public void PopNavigationItem()
        {
            if (_backPressViews.Count > 0)
            {
                _backPressViews.Pop();
                RaisePropertyChanged(nameof(BackNavigationItemsCount));
            }
        }

        public int BackNavigationItemsCount => _backPressViews.Count;

        public void GoBack(bool wasWantredByUserPress)
        {
            // The non-short-circuit & evaluates both sides; the move is refused only for user
            // presses made while the loading indicator is visible.
            if (DialogsManager.IsLoadingVisible & wasWantredByUserPress)
            {
                return;
            }

            // The root entry is never popped. The current entry is popped, then NavigateToView
            // pops the new top and pushes it again, so the stack ends one shorter whether or not
            // the navigation is accepted.
            if (_backPressViews.Count > 1)
            {
                PopNavigationItem();
                NavigateToView(GetNavigaionItemAtTop(), true, true);
            }
        }

        public NavigationItem CurrentlyShownItem
        {
            get => _currentlyShownItem;
            private set
            {
                // The screen refresh and title update run on every assignment, even when Set finds
                // the value unchanged.
                Set(ref _currentlyShownItem, value);
                _currentApp.ActualiseScreen();
                _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("Title");
            }
        }

        private NavigationItem GetNavigaionItemAtTop()
        {
            if (_backPressViews.Count == 0)
            {
                return null;
            }

            return _backPressViews.Peek();
        }

        public void NavigateToView(Type viewOcupyingBothSides, bool shouldRemoveActualFromBackStack = false)
        {
            var navItem = new NavigationItem(viewOcupyingBothSides);
            NavigateToView(navItem, shouldRemoveActualFromBackStack);
        }

        public void NavigateToView(Type leftView, Type rightView, bool isLeftTheMainView, bool shouldRemoveActualItemBackStack = false)
        {
            // Only this two-view overload clears MainPageBase.AcceptBack.
            MainPageBase.AcceptBack = false;
            var navItem = new NavigationItem(leftView, rightView, isLeftTheMainView);
            NavigateToView(navItem, shouldRemoveActualItemBackStack);
        }

        private bool ShouldNavigateTo(NavigationItem navItem)
        {
            if (CurrentlyShownItem == null)
            {
                return true;
            }

            if (ReferenceEquals(navItem, CurrentlyShownItem))
            {
                return false;
            }

            // Single-column layouts, and two full-screen items, compare only main view types, so
            // (A, B, left main) against (A, C, left main) is not a new target in one column.
            var bothSidesTypeSelected = navItem.OcupiesBothSides && CurrentlyShownItem.OcupiesBothSides;           
            if (_currentApp.MainPageBase.MainPageManager.ColumnCount == 1 || bothSidesTypeSelected)
            {
                return navItem.TypeOfMainView != CurrentlyShownItem.TypeOfMainView;
            }
            else
            {
                // In two columns the same pair of side types in either order counts as already
                // shown, whichever side is main, so going from (A, B) to (B, A) only raises
                // OnNavigatedToTheSame.
                if (navItem._leftViewType == CurrentlyShownItem._rightViewTypeType &&
                    navItem._rightViewTypeType == CurrentlyShownItem._leftViewType && !navItem.OcupiesBothSides)
                {
                    return false;
                }

                if (navItem._leftViewType == CurrentlyShownItem._leftViewType &&
                    navItem._rightViewTypeType == CurrentlyShownItem._rightViewTypeType && !navItem.OcupiesBothSides)
                {
                    return false;
                }

                return !navItem.Equals(CurrentlyShownItem);
            }
        }

        public void NavigateToView(NavigationItem navItem, bool shouldRemoveActualFromBackStack = false, bool isNavigatingBack = false)
        {
            if (navItem == null)
            {
                return;
            }

            if (!ShouldNavigateTo(navItem))
            {
                RaiseNavEvent((view) => view.OnNavigatedToTheSame());
                return;
            }

            // OnNavigatedFrom must run before CurrentlyShownItem changes, because RaiseNavEvent
            // addresses the current item's views; OnNavigatedTo runs in the ActualiseViews
            // callback so it reaches the new views after they are placed.
            RaiseNavEvent((view) => view.OnNavigatedFrom(isNavigatingBack));
            if (shouldRemoveActualFromBackStack)
            {
                PopNavigationItem();
            }

            PushBackItem(navItem);
            // The top of the stack is navItem, which was just pushed.
            CurrentlyShownItem = GetNavigaionItemAtTop();
            _currentApp.MainPageBase.MainPageManager.ActualiseViews(CurrentlyShownItem, () => RaiseNavEvent((view) => view.OnNavigatedTo(isNavigatingBack)));
        }

        public void SetBackStack(Stack<NavigationItem> backNavItems)
        {
            // The passed stack object itself becomes the back stack; navigating to its top with
            // removal pops and re-pushes that entry, so the stack size is unchanged.
            _backPressViews = backNavItems;
            RaisePropertyChanged(nameof(BackNavigationItemsCount));
            NavigateToView(GetNavigaionItemAtTop(), true, false);
        }

        public void BackToRoot(bool wasWantredByUserPress = false)
        {
            if (DialogsManager.IsLoadingVisible & wasWantredByUserPress)
            {
                return;
            }

            // Each GoBack removes one entry, so the loop stops at the root.
            while (_backPressViews.Count > 1)
            {
                GoBack(wasWantredByUserPress);
            }
        }

        public bool IsViewInBackStack(Type mainViewType)
        {
            if (_backPressViews == null)
            {
                return false;
            }

            return _backPressViews.Any(x => x.TypeOfMainView == mainViewType);
        }

        public void BackToView(Type mainViewType, bool wasWantredByUserPress)
        {
            if (DialogsManager.IsLoadingVisible & wasWantredByUserPress)
            {
                return;
            }

            // Stops at the first entry whose main type matches, or at the root if none does.
            while (_backPressViews.Count > 1 && CurrentlyShownItem.TypeOfMainView != mainViewType)
            {
                GoBack(wasWantredByUserPress);
            }
        }

        private void RaiseNavEvent(Action<INavigateToView> actionToBeInvoked)
        {
            if (CurrentlyShownItem == null)
            {
                return;
            }

            // Covers the current item's left, right and full-screen view types;
            // RaiseNavEventForType skips the null ones.
            RaiseNavEventForType(CurrentlyShownItem._leftViewType, actionToBeInvoked);
            RaiseNavEventForType(CurrentlyShownItem._rightViewTypeType, actionToBeInvoked);
            RaiseNavEventForType(CurrentlyShownItem._bothSidesType, actionToBeInvoked);
        }

        private void RaiseNavEventForType(Type viewType, Action<INavigateToView> actionToBeInvoked)
        {
            if (viewType != null)
            {
                var viewItem = _currentApp.ViesGetter.GetItems().FirstOrDefault(x => x.TypeOfView == viewType);
                // Holders whose WasAlreadyInitialized is false, or whose view does not implement
                // INavigateToView, get no call.
                if (viewItem != null && viewItem.WasAlreadyInitialized())
                {
                    if (viewItem.GetTheView() is INavigateToView view)
                    {
                        actionToBeInvoked(view);
                    }
                }
            }
        }

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Set<TR>(ref TR storage, TR value, [CallerMemberName] string propertyName = null)
        {
            // Returns false without raising when the name is null or the value is unchanged by
            // object.Equals.
            if (propertyName == null)
            {
                return false;
            }

            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
