/*
 * Builds a multi-select picker inside a caller-supplied Grid and waits for the user's choice.
 * PickItemsAsync sets four rows on that grid: the title, All/None buttons, a scrolling list of
 * switch-and-label pairs, and OK/Cancel buttons. One switch handler keeps a shared pickedItems
 * list in sync, and the All/None buttons and label taps only flip switches, so changes pass
 * through that handler. A TaskCompletionSource holds the awaiting caller until OK returns the list
 * or Cancel returns null.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionSheetWithMultipleItems : ContentPage
    {
        public Grid RootGrid { get; set; }

        public ActionSheetWithMultipleItems()
        {
            this.Style = SharedVisualConstants.PageStyle;

            InitializeComponent();

            // TopGrid exists only after InitializeComponent has run, so this assignment must
            // follow it.
            RootGrid = TopGrid;
        }

        /// <summary>
        /// Callers must pass a non-null source, toStringFunc and rootGrid. Items are matched with
        /// List.Contains, so equality decides both preselection and removal. A preselected item
        /// that is missing from source has no switch, so it is never removed and stays in the OK
        /// result.
        /// </summary>
        public async static Task<List<T>> PickItemsAsync<T>(string title, List<T> source, Func<T, string> toStringFunc, Grid rootGrid, List<T> preselectedItems = null)
        {
            // Only the third row is Star, so the list takes the leftover height and the title and
            // button rows keep their natural size.
            rootGrid.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition{ Height = GridLength.Auto},
                new RowDefinition{ Height = GridLength.Auto},
                new RowDefinition{ Height = GridLength.Star},
                new RowDefinition{ Height = GridLength.Auto},
            };

            rootGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition{ Width = GridLength.Star},
            };

            Label titleLabel = new Label
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                Text = title,
                HorizontalTextAlignment = TextAlignment.Center,
            };

            ViewHelper.AddElementToGrid(titleLabel, rootGrid, 0, 0);

            List<SingleSwitch> switches = new List<SingleSwitch>();

            // Completed only by the OK or Cancel command, so the await at the end waits for one of
            // them.
            var tcs = new TaskCompletionSource<List<T>>();

            // The selection starts as a copy, so the caller's preselectedItems list is never
            // changed.
            List<T> pickedItems = new List<T>();
            if (preselectedItems != null)
            {
                pickedItems.AddRange(preselectedItems);
            }

            StackLayout selectDeselectStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
            };

            WrapButton selectAll = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = LocalizationManager.SharedStrings.All,
                Command = new Command(() =>
                {
                    // Only the switches are flipped here; each switch's PropertyChanged handler
                    // then updates pickedItems.
                    foreach (SingleSwitch singleSwitch in switches)
                    {
                        singleSwitch.IsToggled = true;
                    }
                })
            };

            WrapButton deselectAll = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = LocalizationManager.SharedStrings.None,
                Command = new Command(() =>
                {
                    foreach (SingleSwitch singleSwitch in switches)
                    {
                        singleSwitch.IsToggled = false;
                    }
                })
            };

            selectDeselectStackLayout.Children.Add(selectAll);
            selectDeselectStackLayout.Children.Add(deselectAll);

            ViewHelper.AddElementToGrid(selectDeselectStackLayout, rootGrid, 1, 0);

            ScrollView listWrapper = new ScrollView();

            Grid listGrid = new Grid
            {
                Padding = new Thickness(0, 20, 0, 20)
            };

            StackLayout valuesStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };


            foreach (T item in source)
            {
                StackLayout itemStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                Label itemLabel = new Label
                {
                    Style = SharedVisualConstants.LabelWhiteStyle,
                    Text = toStringFunc(item),
                };

                SingleSwitch itemSwitch = new SingleSwitch
                {
                    Style = SharedVisualConstants.SingleSwitchStyle,
                };
                // This runs before the handler is attached, which is fine because pickedItems
                // already holds the preselected items.
                itemSwitch.IsToggled = pickedItems.Contains(item);
                switches.Add(itemSwitch);
                itemSwitch.PropertyChanged += (sender, args) =>
                {
                    // Other property changes on the switch are ignored.
                    if (args.PropertyName == nameof(itemSwitch.IsToggled))
                    {
                        // The Contains checks stop an item from being added twice or removed when
                        // absent. Example: with Apple preselected, turning it off removes it, and
                        // turning it on again adds it back once.
                        if (!itemSwitch.IsToggled && pickedItems.Contains(item))
                        {
                            pickedItems.Remove(item);
                        }
                        else if (itemSwitch.IsToggled && !pickedItems.Contains(item))
                        {
                            pickedItems.Add(item);
                        }
                    }
                };

                itemLabel.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() =>
                    {
                        // Tapping the label flips the switch, and that change reaches pickedItems
                        // through the handler.
                        itemSwitch.IsToggled = !itemSwitch.IsToggled;
                    })
                });

                itemStack.Children.Add(itemSwitch);
                itemStack.Children.Add(itemLabel);

                valuesStackLayout.Children.Add(itemStack);
            }

            listGrid.Children.Add(valuesStackLayout);
            listWrapper.Content = listGrid;

            ViewHelper.AddElementToGrid(listWrapper, rootGrid, 2, 0);

            StackLayout submitButtonsStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
            };

            WrapButton okButton = new WrapButton
            {
                Text = LocalizationManager.SharedStrings.Ok,
                Style = SharedVisualConstants.ButtonStyle,
                Command = new Command(() =>
                {
                    // TrySetResult makes the first OK or Cancel press decide the result, and later
                    // presses are ignored. OK hands over the live pickedItems list itself.
                    tcs.TrySetResult(pickedItems);
                })
            };
            WrapButton cancelButton = new WrapButton
            {
                Text = LocalizationManager.SharedStrings.Cancel,
                Style = SharedVisualConstants.ButtonStyle,
                Command = new Command(() =>
                {
                    tcs.TrySetResult(null);
                })
            };

            submitButtonsStackLayout.Children.Add(okButton);
            submitButtonsStackLayout.Children.Add(cancelButton);

            ViewHelper.AddElementToGrid(submitButtonsStackLayout, rootGrid, 3, 0);

            return await tcs.Task;
        }
    }
}
