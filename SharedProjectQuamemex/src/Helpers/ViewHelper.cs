/*
 * Builds Xamarin.Forms controls in code for the app's screens, wiring each control to Binding
 * objects and Commands that the caller supplies. The Add… methods wrap the controls in a row or
 * block, optionally bind that wrapper's IsVisible, and append it to the given stack, so whole rows
 * hide together. The Get… methods return the block for the caller to place. Two private helpers
 * keep rows consistent: GetTwoColumnsGrid gives a stretching caption column and an auto-sized
 * control column, and SetBindingIfAny skips a null binding. Some parameters take a Func<Binding>
 * so a fresh Binding is created at the point of use, and a few methods switch the caller's Binding
 * to TwoWay.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedCommand;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.Views.PartViews;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers
{
    /// <summary>
    /// Builders of the small view blocks that the screens are put together from. The Add…
    /// methods append a block to the given stack; the Get… methods return it.
    /// </summary>
    public static class ViewHelper
    {
        #region Bindings and grid

        /// <summary>
        /// Extension on any object: the binding's Source is that object, so it works regardless of
        /// the target's BindingContext. For example, model.GetBinding("Name") binds to model.Name.
        /// </summary>
        public static Binding GetBinding(this object bindingContext, string propertyPath, IValueConverter converter = null, object converterParameter = null)
        {
            return new Binding
            {
                Source = bindingContext,
                Path = propertyPath,
                Converter = converter,
                ConverterParameter = converterParameter
            };
        }

        /// <summary>
        /// A new binding on each call (one Binding cannot serve several targets), true while the
        /// app is in service mode.
        /// </summary>
        public static Binding GetIsInServiceModeBinding()
        {
            // The binding tracks the ComProtocolConfig.Instance object as it is at the moment this
            // method is called.
            return GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.IsInServiceMode));
        }

        /// <summary>
        /// The row, column and span values are attached before the view is added, so the grid
        /// places it in its final cell at once. The defaults put it in the top-left single cell.
        /// </summary>
        public static void AddElementToGrid(this View view, Grid grid, int row = 0, int column = 0, int rowSpan = 1, int columnSpan = 1)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            Grid.SetRowSpan(view, rowSpan);
            Grid.SetColumnSpan(view, columnSpan);
            grid.Children.Add(view);
        }

        #endregion

        #region Labels

        public static Label GetLabel(Binding textBinding)
        {
            // Vertically centred so it lines up with controls when used inside a row.
            var label = new Label { Style = SharedVisualConstants.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };
            label.SetBinding(Label.TextProperty, textBinding);
            return label;
        }

        public static void AddLabel(this StackLayout stack, string text)
        {
            stack.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = text });
        }

        public static void AddLabel(this StackLayout stack, Binding textBinding)
        {
            stack.Children.Add(GetLabel(textBinding));
        }

        /// <summary>
        /// Caption and value in one row; a divider follows unless the row is the last one.
        /// </summary>
        public static void AddLabelAndDescription(this StackLayout stack, string labelText, Binding descriptionBinding, Binding isVisibleBinding = null, bool isLast = false)
        {
            // Zero spacing keeps the divider right under the labels. The visibility binding goes
            // on this row, so the caption and its divider hide together.
            var row = new StackLayout { Spacing = 0 };
            var labels = new RightAndLeftLabels { LeftLabelText = labelText, Margin = new Thickness(0, 5) };
            labels.SetBinding(RightAndLeftLabels.RightLabelTextProperty, descriptionBinding);
            row.Children.Add(labels);
            // The last row of a list has no divider below it.
            if (!isLast)
            {
                row.Children.Add(new ItemsDivider());
            }

            SetBindingIfAny(row, VisualElement.IsVisibleProperty, isVisibleBinding);
            stack.Children.Add(row);
        }

        /// <summary>
        /// Header of a detail screen: an icon and a title.
        /// </summary>
        public static Grid GetDetailHeaderLabelLayout(Binding imageSourceBinding, string labelText, bool hasBottomPadding)
        {
            // The bottom padding is 10 when hasBottomPadding is true and 0 otherwise. The auto
            // column fits the 30×30 icon and the title takes the rest.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                Padding = new Thickness(0, 0, 0, hasBottomPadding ? 10 : 0)
            };
            var image = new Image { HeightRequest = 30, WidthRequest = 30, VerticalOptions = LayoutOptions.Center };
            image.SetBinding(Image.SourceProperty, imageSourceBinding);
            var label = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText, FontSize = 22, VerticalOptions = LayoutOptions.Center };
            AddElementToGrid(image, grid, 0, 0);
            AddElementToGrid(label, grid, 0, 1);
            return grid;
        }

        /// <summary>
        /// Underlined blue text that runs the command when tapped.
        /// </summary>
        public static StackLayout GetHyperlinkLabelStack(string text, Command command)
        {
            var label = new Label { Style = SharedVisualConstants.LabelBlueStyle, Text = text, TextDecorations = TextDecorations.Underline, VerticalOptions = LayoutOptions.Center };
            // The recognizer sits on the label itself, so only a tap on the text runs the command.
            label.GestureRecognizers.Add(new TapGestureRecognizer { Command = command });
            return new StackLayout { VerticalOptions = LayoutOptions.Center, Children = { label } };
        }

        #endregion

        #region Rows with controls

        /// <summary>
        /// Not an extension method, so it is called as ViewHelper.AddSingleSwitchAndLabel(stack,
        /// …). The switch runs the command when a tap ends; a null isVisibleBinding leaves the row
        /// always visible.
        /// </summary>
        public static void AddSingleSwitchAndLabel(StackLayout stack, string labelText, Binding isSwitchToggledBinding, Command command, Thickness? labelMargin = null, Func<Binding> isVisibleBinding = null)
        {
            var row = GetTwoColumnsGrid();
            var label = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText, VerticalOptions = LayoutOptions.Center };
            // Without a margin, the label keeps whatever margin its style gives it.
            if (labelMargin.HasValue)
            {
                label.Margin = labelMargin.Value;
            }

            var singleSwitch = new SingleSwitch { Style = SharedVisualConstants.SingleSwitchStyle, VerticalOptions = LayoutOptions.Center, TapEndedCommand = command };
            singleSwitch.SetBinding(SingleSwitch.IsToggledProperty, isSwitchToggledBinding);
            AddElementToGrid(label, row, 0, 0);
            AddElementToGrid(singleSwitch, row, 0, 1);
            // The factory is invoked only when it is given, and SetBindingIfAny ignores the null
            // that results when it is not.
            SetBindingIfAny(row, VisualElement.IsVisibleProperty, isVisibleBinding?.Invoke());
            stack.Children.Add(row);
        }

        /// <summary>
        /// Caption and a two-item selector (left item selected while the bound value is true).
        /// </summary>
        public static void AddLableAndRadialSelector(StackLayout stack, string labelText, string leftText, string rightText, Binding isLeftSelectedBinding, Command stateChangedCommand, bool hasBottomPadding, Func<Binding> isVisibleBinding = null)
        {
            var block = new StackLayout { Padding = new Thickness(0, 0, 0, hasBottomPadding ? 10 : 0) };
            block.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText });
            var selector = new RadialItemsSelector
            {
                Style = SharedVisualConstants.RadialItemsSelectorStyle,
                LeftText = leftText,
                RightText = rightText,
                StateChangedCommand = stateChangedCommand
            };
            // This changes the caller's Binding object itself, so the selector writes the chosen
            // side back to the source, and any reuse of that Binding stays TwoWay.
            isLeftSelectedBinding.Mode = BindingMode.TwoWay;
            selector.SetBinding(RadialItemsSelector.IsLeftSelectedProperty, isLeftSelectedBinding);
            block.Children.Add(selector);
            SetBindingIfAny(block, VisualElement.IsVisibleProperty, isVisibleBinding?.Invoke());
            stack.Children.Add(block);
        }

        /// <summary>
        /// Caption, value and a pick icon in one row; a tap on the row runs the command. The icon
        /// shows only while isNavigatorVisibleBinding is true (always without it).
        /// </summary>
        public static void AddLabelAndNavigator(StackLayout stack, string labelText, Binding valueBinding, Command command, ImageSource imageSource, Color valueColor, Binding isNavigatorVisibleBinding = null)
        {
            // The caption fits its text, the value stretches and right-aligns against the icon,
            // and the icon takes its fixed 25 px.
            var row = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                }
            };
            var valueLabel = new Label { Style = SharedVisualConstants.LabelWhiteStyle, TextColor = valueColor, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
            valueLabel.SetBinding(Label.TextProperty, valueBinding);
            var image = new Image { Source = imageSource, HeightRequest = 25, WidthRequest = 25, VerticalOptions = LayoutOptions.Center };
            // With no binding the icon keeps its default visibility, so it is always shown.
            SetBindingIfAny(image, VisualElement.IsVisibleProperty, isNavigatorVisibleBinding);
            AddElementToGrid(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText, VerticalOptions = LayoutOptions.Center }, row, 0, 0);
            AddElementToGrid(valueLabel, row, 0, 1);
            AddElementToGrid(image, row, 0, 2);
            // The recognizer is on the whole row, so a tap on the caption, the value or the icon
            // runs the command.
            row.GestureRecognizers.Add(new TapGestureRecognizer { Command = command });
            stack.Children.Add(row);
        }

        public static void AddLabelAndButton(StackLayout stack, string labelText, string buttonText, Command buttonCommand, Binding isVisibleBinding = null)
        {
            var row = GetTwoColumnsGrid();
            AddElementToGrid(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText, VerticalOptions = LayoutOptions.Center }, row, 0, 0);
            // The button sits in the auto-sized right column of the two-column grid.
            AddElementToGrid(new WrapButton { Style = SharedVisualConstants.ButtonStyle, Text = buttonText, Command = buttonCommand }, row, 0, 1);
            SetBindingIfAny(row, VisualElement.IsVisibleProperty, isVisibleBinding);
            stack.Children.Add(row);
        }

        /// <summary>
        /// Caption and an entry. The command runs when the user finishes the text (Completed or
        /// leaving the entry).
        /// </summary>
        public static void AddLabelAndEntry(StackLayout stack, string labelText, Binding textBinding, Binding isVisibleBinding, int maxLength, bool isNumeric, Command textEnteredCommand, bool isAsciiOnly = false)
        {
            var block = new StackLayout();
            block.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText });
            var entry = new EntryStyled { IsOnWhiteBackground = false, MaxLength = maxLength, IsNumeric = isNumeric, IsAsciiOnly = isAsciiOnly };
            entry.SetBinding(Entry.TextProperty, textBinding);
            // With no command the entry only updates its text binding; no events are hooked.
            if (textEnteredCommand != null)
            {
                // Execute is called directly, without checking CanExecute. Pressing return and
                // then leaving the entry raises both events, which runs the command twice, so the
                // command has to tolerate repeated calls.
                entry.Completed += (sender, args) => textEnteredCommand.Execute(null);
                entry.Unfocused += (sender, args) => textEnteredCommand.Execute(null);
            }

            block.Children.Add(entry);
            SetBindingIfAny(block, VisualElement.IsVisibleProperty, isVisibleBinding);
            stack.Children.Add(block);
        }

        /// <summary>
        /// Picker of the helper's texts; the binding (with helper.GetConverter()) maps the selected
        /// text to the enum value.
        /// </summary>
        public static Picker GetPicker<T>(Binding binding, EnumHelperBase<T> helper)
        {
            // The items are the helper's texts, and the selected item is bound, so the bound value
            // receives or supplies one of those texts unless the binding's converter maps it.
            var picker = new Picker { Style = SharedVisualConstants.PickerStyle, ItemsSource = helper.EnumItemsSource, TextColor = SharedVisualConstants.WhiteColor };
            picker.SetBinding(Picker.SelectedItemProperty, binding);
            return picker;
        }

        /// <summary>
        /// Caption and picker; with isEnabledBinding the picker can be changed only while it is true.
        /// </summary>
        public static void AddLabelAndPicker<T>(StackLayout stack, string labelText, Binding binding, EnumHelperBase<T> helper, Func<Binding> isEnabledBinding = null)
        {
            var row = GetTwoColumnsGrid();
            var picker = GetPicker(binding, helper);
            // A null factory leaves the picker enabled. Otherwise the new binding controls only
            // the picker, while the caption stays as it is.
            SetBindingIfAny(picker, VisualElement.IsEnabledProperty, isEnabledBinding?.Invoke());
            AddElementToGrid(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText, VerticalOptions = LayoutOptions.Center }, row, 0, 0);
            AddElementToGrid(picker, row, 0, 1);
            stack.Children.Add(row);
        }

        #endregion

        #region Sliders

        /// <summary>
        /// Caption with the value the slider shows (formatted by formatString), then the slider
        /// itself; isVisibleBinding hides both.
        /// </summary>
        public static void AddRightLeftLabelsForSliderAndSlider(StackLayout stack, string labelText, StepSlider<double> slider, string formatString, Binding isVisibleBinding = null)
        {
            // The caption and the slider share one block, so the visibility binding hides both.
            var block = new StackLayout();
            block.Children.Add(GetSliderLabels(labelText, slider, formatString));
            block.Children.Add(slider);
            SetBindingIfAny(block, VisualElement.IsVisibleProperty, isVisibleBinding);
            stack.Children.Add(block);
        }

        /// <summary>
        /// Only the caption with the value the slider shows; the caller adds the slider.
        /// </summary>
        public static void AddRightLeftLabelsForSliderFunc(StackLayout stack, string labelText, StepSlider<double> slider, string formatString)
        {
            stack.Children.Add(GetSliderLabels(labelText, slider, formatString));
        }

        /// <summary>
        /// The right label follows the slider's ShownValue through StringFormat. For example, with
        /// formatString "{0:F1}°", a shown value of 21.46 appears as "21.5°".
        /// </summary>
        static RightAndLeftLabels GetSliderLabels(string labelText, StepSlider<double> slider, string formatString)
        {
            var labels = new RightAndLeftLabels { LeftLabelText = labelText };
            labels.SetBinding(RightAndLeftLabels.RightLabelTextProperty, new Binding { Source = slider, Path = nameof(StepSlider<double>.ShownValue), StringFormat = formatString });
            return labels;
        }

        /// <summary>
        /// Caption, a range slider between the bound total minimum and maximum (the low handle
        /// at most maxLow, the high one at least minHigh) and the chosen low and high values under
        /// it. leftLabelBinding and rightLabelBinding are the low and high values themselves.
        /// </summary>
        public static void AddRangeSlider(StackLayout stack, Binding minValueBinding, Binding maxValueBinding, Binding maxLowValueBinding, Binding minHighValueBinding,
            Command maxTouchEndedCommand, Command minTouchEndedCommand, double step, Binding isVisibleBinding, string labelsText, Binding rightLabelBinding, Binding leftLabelBinding,
            Thickness padding, double bottomControlLabelWidthRequest = -1)
        {
            var block = new StackLayout { Padding = padding };
            block.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelsText });

            // The low handle's touch end runs minTouchEndedCommand and the high handle's runs
            // maxTouchEndedCommand; the parameters come in the order max, then min.
            var slider = new RangeSlider
            {
                Style = SharedVisualConstants.RangeSliderStyle,
                Step = step,
                LowTouchEndedCommand = minTouchEndedCommand,
                HighTouchEndedCommand = maxTouchEndedCommand
            };
            // The total range comes from minValueBinding and maxValueBinding. maxLowValueBinding
            // caps the low handle and minHighValueBinding is the floor of the high one.
            slider.SetBinding(RangeSlider.MinValueProperty, minValueBinding);
            slider.SetBinding(RangeSlider.MaxValueProperty, maxValueBinding);
            slider.SetBinding(RangeSlider.MaxLowValueProperty, maxLowValueBinding);
            slider.SetBinding(RangeSlider.MinHightValueProperty, minHighValueBinding);
            // These change the caller's Binding objects to TwoWay, so dragging writes the low
            // value back through leftLabelBinding and the high value through rightLabelBinding.
            leftLabelBinding.Mode = BindingMode.TwoWay;
            rightLabelBinding.Mode = BindingMode.TwoWay;
            slider.SetBinding(RangeSlider.LowValueProperty, leftLabelBinding);
            slider.SetBinding(RangeSlider.HighValueProperty, rightLabelBinding);
            block.Children.Add(slider);

            // The default of -1 for the width is Xamarin.Forms' own "not set" value. The labels
            // show ShownLowValue and ShownHighValue with one decimal and a degree sign, so 18.46
            // becomes "18.5°".
            var lowLabel = new Label { Style = SharedVisualConstants.LabelWhiteStyle, MinimumWidthRequest = bottomControlLabelWidthRequest };
            lowLabel.SetBinding(Label.TextProperty, new Binding { Source = slider, Path = nameof(RangeSlider.ShownLowValue), StringFormat = "{0:F1}°" });
            // End alignment keeps the high value under the right end of the slider.
            var highLabel = new Label { Style = SharedVisualConstants.LabelWhiteStyle, MinimumWidthRequest = bottomControlLabelWidthRequest, HorizontalOptions = LayoutOptions.End };
            highLabel.SetBinding(Label.TextProperty, new Binding { Source = slider, Path = nameof(RangeSlider.ShownHighValue), StringFormat = "{0:F1}°" });
            var labelsRow = GetTwoColumnsGrid();
            AddElementToGrid(lowLabel, labelsRow, 0, 0);
            AddElementToGrid(highLabel, labelsRow, 0, 1);
            block.Children.Add(labelsRow);

            SetBindingIfAny(block, VisualElement.IsVisibleProperty, isVisibleBinding);
            stack.Children.Add(block);
        }

        #endregion

        #region Login and network blocks

        /// <summary>
        /// Entry on a white field with an icon on its left. isSecureTextEntry hides the text;
        /// password adds an eye icon that shows or hides it. Every image source is shown the same
        /// way, so imageIsSvgSource changes nothing here.
        /// </summary>
        public static Grid GetEntryWhiteWithImage(Binding textBinding, ImageSource imageSource, string placeholder, bool isSecureTextEntry = false, bool imageIsSvgSource = false, bool password = false)
        {
            // An icon column, an entry that stretches, and a third column that stays empty unless
            // the eye icon is added.
            var grid = new Grid
            {
                BackgroundColor = SharedVisualConstants.WhiteColor,
                Padding = new Thickness(5, 0),
                Margin = new Thickness(0, 5),
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                }
            };
            // isSecureTextEntry sets only the starting state of hiding; the eye icon can change it
            // later.
            var entry = new EntryStyled { IsOnWhiteBackground = true, Placeholder = placeholder, IsPassword = isSecureTextEntry };
            entry.SetBinding(Entry.TextProperty, textBinding);
            AddElementToGrid(new Image { Source = imageSource, HeightRequest = 25, WidthRequest = 25, VerticalOptions = LayoutOptions.Center }, grid, 0, 0);
            AddElementToGrid(entry, grid, 0, 1);
            // The password flag is separate from isSecureTextEntry. If password is true but
            // isSecureTextEntry is false, the text starts visible and the first tap hides it.
            if (password)
            {
                var eye = new Image { Source = SharedVisualConstants.EyePasswordImageSource, HeightRequest = 25, WidthRequest = 25, VerticalOptions = LayoutOptions.Center };
                // The lambda captures this grid's entry, so each eye icon toggles only its own
                // field.
                eye.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => entry.IsPassword = !entry.IsPassword) });
                AddElementToGrid(eye, grid, 0, 2);
            }

            return grid;
        }

        /// <summary>
        /// "Forgot password" link and the login button (running loginViewModel).
        /// </summary>
        public static StackLayout GetForgotPasswordLoginStack(Command loginViewModel)
        {
            var stack = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
            // StartAndExpand lets the link take the free width, which pushes the login button to
            // the right end of the row.
            var forgot = GetHyperlinkLabelStack(SharedStrings.ForgotPassword, ConnectCommands.ForgotPasswordCommand);
            forgot.HorizontalOptions = LayoutOptions.StartAndExpand;
            stack.Children.Add(forgot);
            stack.Children.Add(new WrapButton { Style = SharedVisualConstants.BlueButtonStyle, Text = SharedStrings.Login, Command = loginViewModel, HorizontalOptions = LayoutOptions.End });
            return stack;
        }

        /// <summary>
        /// Blue button, with a text above it when one is given.
        /// </summary>
        public static StackLayout GetTextAndBlueButton(string buttonText, string text, Command command)
        {
            var stack = new StackLayout();
            // When the text is null or empty, the stack holds only the button.
            if (!string.IsNullOrEmpty(text))
            {
                stack.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = text });
            }

            stack.Children.Add(new WrapButton { Style = SharedVisualConstants.BlueButtonStyle, Text = buttonText, Command = command });
            return stack;
        }

        /// <summary>
        /// Choice "Wi-Fi": a title, a description and the button that starts the Wi-Fi set-up.
        /// </summary>
        public static StackLayout GetWifiStack(Command wifiPressedCommand)
        {
            var stack = new StackLayout { VerticalOptions = LayoutOptions.Center };
            stack.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.ConnectCentralUnitUsingWifiDescription });
            stack.Children.Add(new WrapButton { Style = SharedVisualConstants.BlueButtonStyle, Text = SharedStrings.Wifi, Command = wifiPressedCommand });
            return stack;
        }

        /// <summary>
        /// Choice "Ethernet": a description, the button that starts the Ethernet set-up and the
        /// one of the advanced (static IP) settings.
        /// </summary>
        public static StackLayout GetEthStack(Command ethernetPressedCommand, Command advancedEthernetPressedCommand)
        {
            var stack = new StackLayout { VerticalOptions = LayoutOptions.Center };
            stack.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.ConnectCentralUnitUsingEthernetDescription });
            stack.Children.Add(new WrapButton { Style = SharedVisualConstants.BlueButtonStyle, Text = SharedStrings.Ethernet, Command = ethernetPressedCommand });
            // This button uses the plain ButtonStyle rather than the blue one, which sets it apart
            // from the main Ethernet button above it.
            stack.Children.Add(new WrapButton { Style = SharedVisualConstants.ButtonStyle, Text = SharedStrings.AdvancedWifiSettings, Command = advancedEthernetPressedCommand });
            return stack;
        }

        #endregion

        /// <summary>
        /// The first column takes all the width that remains and the second fits its control, so
        /// controls line up along the right edge.
        /// </summary>
        static Grid GetTwoColumnsGrid()
        {
            return new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                }
            };
        }

        /// <summary>
        /// A null binding leaves the property at its current value; for IsVisible or IsEnabled that
        /// is the default, true.
        /// </summary>
        static void SetBindingIfAny(BindableObject target, BindableProperty property, BindingBase binding)
        {
            if (binding != null)
            {
                target.SetBinding(property, binding);
            }
        }
    }
}
