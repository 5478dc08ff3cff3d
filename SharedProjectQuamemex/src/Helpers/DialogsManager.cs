/*
 * Shows modal dialogs, toasts and a loading overlay on the current app's main page, and returns
 * user input to callers as awaitable tasks. Each public dialog method creates a
 * TaskCompletionSource, builds its view inside a factory passed to DisplayInDialogsGrid, and
 * awaits the task that a button, tap or key completes. GetDialogsStack wraps content in a titled
 * frame, and GetOkCancelButtonsStack stores the OK and Cancel handlers in the shared enterAction
 * and escapeAction fields so that KeyPressed can trigger them. All UI changes are posted to the
 * main thread, so public methods can be called from any thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using SharedProjectQuamemex.Helpers.Models.Dialogs;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using WebModels.Enums;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers
{
    public static class DialogsManager
    {
        /// <summary>
        /// Set on the main thread inside the posted callbacks, so right after MyShowLoading or
        /// MyHideLoading returns it still holds the previous value.
        /// </summary>
        public static bool IsLoadingVisible;
        /// <summary>
        /// Set on the calling thread right away, before the loading grid is actually shown.
        /// </summary>
        public static DateTime LastShowLoading;
        /// <summary>
        /// Created on the first ShowTimeDialog call and reused by every later call.
        /// </summary>
        private static SkiaTimePicker timePicker;
        /// <summary>
        /// Handlers that KeyPressed runs for Enter and Escape. GetOkCancelButtonsStack sets them
        /// and DisplayInDialogsGrid clears them. They stay set after a dialog closes until the next
        /// DisplayInDialogsGrid call.
        /// </summary>
        static Action enterAction;
        static Action escapeAction = null;

        /// <summary>
        /// Builds a new Style on each call that centres the element, gives it a white background
        /// and requests a width of 350.
        /// </summary>
        static Style GetStyle(Type targetType)
        {
            var style = new Style(targetType);
            style.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            style.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            style.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = SharedVisualConstants.WhiteColor });
            style.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 350 });
            return style;
        }

        /// <summary>
        /// Exposes a callback that completes the open action sheet with an empty result;
        /// DisplayActionSheet assigns it.
        /// </summary>
        public static Action DialogMadeInvisibleBecauseOfPress {get;private set;}
        /// <summary>
        /// The cast throws InvalidCastException if Application.Current is not an AppBase.
        /// </summary>
        static AppBase CurrentApp { get => (AppBase)Application.Current; }

        public static void MyShowLoading(string message)
        {
            LastShowLoading = DateTime.Now;
            Device.BeginInvokeOnMainThread(() =>
            {
                CurrentApp.AppWidthDataBaseNotGeneric.LoadingText = message;
                CurrentApp.MainPageBase.MakeLoadingsGridVisible();
                IsLoadingVisible = true;
            });
        }

        public static void MyHideLoading()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                CurrentApp.MainPageBase.MakeLoadingsGridInVisible();
                IsLoadingVisible = false;
            });
        }

        public static void ShowError(string message)
        {
            ShowToastWithColor(Color.Red, message);
        }

        public static void ShowToast(string message)
        {
            ShowToastWithColor(SharedVisualConstants.GreyColorElementsAndUnselected, message);
        }

        public static void ShowSuccess(string message)
        {
            ShowToastWithColor(Color.Green, message);
        }

        private async static void ShowToastWithColor(Color color, string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                CurrentApp.MainPageBase.ToastStack.BackgroundColor = color;
                ((Label)CurrentApp.MainPageBase.ToastStack.Children[0]).Text = message;
                CurrentApp.MainPageBase.ToastStack.IsVisible = true;
            });

            // The toast hides 3.5 seconds after the call, whatever else was shown in between.
            await Task.Delay(3500);

            Device.BeginInvokeOnMainThread(() =>
            {
                CurrentApp.MainPageBase.ToastStack.IsVisible = false;
            });
        }

        /// <summary>
        /// Returns null on Cancel and the picked time on OK.
        /// </summary>
        public async static Task<TimePickerDialogResult> ShowTimeDialog(TimeSpan defaultValue, int minutesIncrement = 10)
        {
            var tcs = new TaskCompletionSource<TimePickerDialogResult>();

            // Only the first call creates the picker, subscribes to SizeChanged and sets
            // MinutesIncrement. A different minutesIncrement passed on a later call has no effect
            // on the reused picker.
            if (timePicker == null)
            {
                timePicker = new SkiaTimePicker()
                {
                    Style = SharedVisualConstants.GetSkiaTimePickerStyle(),
                    MinutesIncrement = minutesIncrement,
                };

                timePicker.VerticalOptions = LayoutOptions.Center;
                CurrentApp.MainPageBase.SizeChanged += TimePickerSizeChanged;
            }

            // Both commands are replaced on each call so that they complete this call's tcs and
            // not an earlier one.
            timePicker.OkPressedCommad = new Command(() =>
            {
                tcs.TrySetResult(new TimePickerDialogResult(timePicker.SelectedTime));

                DialogsManager.HideDialogsGrid();
            });

            timePicker.CancelPressedCommand = new Command(() =>
            {
                tcs.TrySetResult(null);

                DialogsManager.HideDialogsGrid();
            });

            timePicker.SelectedTime = defaultValue;
            // Passing tcs with shouldAddTap false leaves no backdrop tap, so the tcs is not used
            // by the grid here.
            DisplayInDialogsGrid(() => timePicker, false, tcs);
            // Sizes the picker at once, without waiting for the next page SizeChanged event.
            TimePickerSizeChanged(null, null);
            return await tcs.Task;
        }

        private static void TimePickerSizeChanged(object sender, EventArgs e)
        {
            // Clamps to the page. For a page 320 wide and 800 high the picker gets width 320 and
            // height 450.
            timePicker.WidthRequest = Math.Min(350, CurrentApp.MainPage.Width);

            timePicker.HeightRequest = Math.Min(450, CurrentApp.MainPage.Height);
        }

        /// <summary>
        /// No cancel button is built. OK completes with the okPressed value null, and Escape
        /// completes with default(object), which is also null, so the task only signals that the
        /// dialog closed.
        /// </summary>
        public async static Task<object> ShowOkImageDialog(string tittle, string message, ImageSource imageSource, DialogType dialogType)
        {
            var tcs = new TaskCompletionSource<object>();

            DisplayInDialogsGrid<object>(() =>
            {
                var contentStack = new StackLayout();

                var messageLabel = new Label() { Text = message, Style = SharedVisualConstants.LabelBlackStyle };
                var image = new Image() { Source = imageSource, HeightRequest = 100, WidthRequest = 100 };

                contentStack.Children.Add(image);
                contentStack.Children.Add(messageLabel);

                return GetDialogsStack(tittle, true, contentStack, () => null, tcs, dialogType, null, SharedStrings.Ok);
            }, false);

            return await tcs.Task;
        }

        /// <summary>
        /// Yes completes with true, and No or Escape completes with false.
        /// </summary>
        public async static Task<bool> ShowYesNoAnswer(string tittle, string message, DialogType dialogType)
        {
            return await ShowOkCancelMeesage(tittle, message, dialogType, SharedStrings.Yes, SharedStrings.No);
        }

        /// <summary>
        /// Returns the value shown on OK and null on Cancel or Escape.
        /// </summary>
        public async static Task<double?> ShowTempPicker(double data, double step, double minValue, double maxValue)
        {
            var tcs = new TaskCompletionSource<double?>();

            DisplayInDialogsGrid<object>(() =>
            {
                var stack = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };

                var minusImage = new Image() { Source = SharedVisualConstants.MinusProgramImageSource };
                var numberLabel = new Label() { Style = SharedVisualConstants.LabelBlackStyle, WidthRequest = 75, FontSize = 25, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
                var plusImage = new Image() { Source = SharedVisualConstants.PlusProgramImageSource };

                stack.Children.Add(minusImage);
                stack.Children.Add(numberLabel);
                stack.Children.Add(plusImage);

                // The label always shows one decimal place, for example 21.0°C.
                numberLabel.Text = $"{data.ToString("F1")}°C";

                minusImage.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                {
                    // The captured data parameter holds the current value, and each tap changes it
                    // in place. With data 16.2, step 0.5 and minValue 16, a tap gives Math.Max(16,
                    // 15.7) = 16.
                    data = Math.Max(minValue, data - step);
                    numberLabel.Text = $"{data.ToString("F1")}°C";
                }) });

                plusImage.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = new Command(() =>
                    {
                        // With data 29.8, step 0.5 and maxValue 30, a tap gives Math.Min(30, 30.3)
                        // = 30, so the value never passes the bounds.
                        data = Math.Min(maxValue, data + step);
                        numberLabel.Text = $"{data.ToString("F1")}°C";
                    })
                });

                // The OK closure reads data when it is pressed, so it returns the last value
                // shown.
                return GetDialogsStack(SharedStrings.Temperature, true, stack, () => data, tcs, DialogType.Info, cancelPressed: () => null);
            }, false);

            return await tcs.Task;
        }

        /// <summary>
        /// OK or Enter completes with true, and Cancel or Escape completes with false. Null button
        /// texts fall back to the shared Ok and Cancel strings in GetDialogsStack.
        /// </summary>
        public async static Task<bool> ShowOkCancelMeesage(string tittle, string message, DialogType dialogType = DialogType.Info, string okText = null, string cancelText = null)
        {
            var tcs = new TaskCompletionSource<bool>();

            DisplayInDialogsGrid<object>(() =>
            {

                var messageLabel = new Label() { Style = SharedVisualConstants.LabelBlackStyle, Text = message };

                return GetDialogsStack(tittle, true, messageLabel, () => true, tcs, dialogType, () => false, okText, cancelText);

            }, false);

            return await tcs.Task;
        }

        /// <summary>
        /// The task completes once, through whichever of these happens first: tapping a row gives
        /// that item, the special button gives null data plus specialButtonsText, and tapping the
        /// backdrop, a delete icon or the add button gives null data and an empty string.
        /// </summary>
        public async static Task<ActionSheetResult<T>> DisplayActionSheet<T>(string title, List<T> items, Func<T, string> wayToGetData, Func<Task> addButtonCommand = null, Action<T> deletePressedFunc = null, string specialButtonsText = null) where T:class
        {
            var tcs = new TaskCompletionSource<ActionSheetResult<T>>();

            // No dialog is shown for a null or empty list, and the caller gets a result with null
            // data at once.
            if(items == null || items.Count == 0)
            {
                return new ActionSheetResult<T>(null, "");
            }

            DisplayInDialogsGrid(() =>
            {
                var scroll = new ScrollView();
                var stack = new StackLayout();
                stack.Style = GetStyle(typeof(StackLayout));

                var contentStack = new StackLayout() { BackgroundColor = SharedVisualConstants.BlackColor, Padding = new Thickness(0, 2, 0, 2), Spacing = 2 };

                foreach (var item in items)
                {
                    var label = new Label() { HorizontalOptions = LayoutOptions.StartAndExpand, Text = wayToGetData.Invoke(item), Style = SharedVisualConstants.LabelBlackStyle, VerticalOptions = LayoutOptions.Center };

                    var innerStack = new StackLayout() { Orientation = StackOrientation.Horizontal, BackgroundColor = SharedVisualConstants.WhiteColor, Padding = 10 };

                    innerStack.Children.Add(label);

                    if (deletePressedFunc != null)
                    {
                        var deleteIcon = new Image() { Source = SharedVisualConstants.TrashImageSource, HorizontalOptions = LayoutOptions.End, HeightRequest = 40, WidthRequest = 40 };

                        deleteIcon.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                        {
                            // Hides and resolves before calling the delete callback, so the
                            // caller's await finishes with an empty result and the callback runs
                            // next.
                            DialogsManager.HideDialogsGrid();
                            tcs.TrySetResult(new ActionSheetResult<T>(default(T), ""));
                            deletePressedFunc.Invoke(item);
                        })});

                        innerStack.Children.Add(deleteIcon);
                    }

                    innerStack.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                    {
                        DialogsManager.HideDialogsGrid();
                        tcs.TrySetResult(new ActionSheetResult<T>(item, ""));
                    })});

                    // Assigned on each loop pass, always to an action of the same kind, so the
                    // value stays set to the last one.
                    DialogMadeInvisibleBecauseOfPress = () =>
                    {
                        tcs.TrySetResult(new ActionSheetResult<T>(default(T), ""));
                    };

                    contentStack.Children.Add(innerStack);
                }

                scroll.Content = contentStack;

                stack.Children.Add(scroll);

                if (addButtonCommand != null)
                {
                    stack.Children.Add(new WrapButton()
                    { Text = SharedStrings.Add, Command = new Command(async () =>
                    {
                        // The sheet's task completes only after the add callback's task finishes.
                        await addButtonCommand.Invoke();
                        tcs.TrySetResult(new ActionSheetResult<T>(default(T), ""));
                    }), Style = SharedVisualConstants.BlueButtonStyle});
                }

                if (!string.IsNullOrEmpty(specialButtonsText))
                {
                    stack.Children.Add(new WrapButton() { Text = specialButtonsText, Command = new Command(() =>
                    {
                        DialogsManager.HideDialogsGrid();
                        tcs.TrySetResult(new ActionSheetResult<T>(default(T), specialButtonsText));
                    }), Style = SharedVisualConstants.BlueButtonStyle});
                }

                // No OK or Cancel buttons are built (isOkCancelVisible false), so Enter and Escape
                // do nothing while the sheet is open.
                return GetDialogsStack(title, false, stack, null, tcs, DialogType.Info);
            }, true, tcs, null, new ActionSheetResult<T>(default(T), ""));

            return await tcs.Task;
        }

        /// <summary>
        /// Returns null for a null or empty list without showing anything. Cancel, Escape and a
        /// backdrop tap also give null, and OK gives the list of toggled items.
        /// </summary>
        public async static Task<List<T>> DisplayActionSheetMultipleItems<T>(string title, List<T> items, Func<T,string> wayToGetData, List<T> preselectedItems = null) where T : class
        {
            if(items == null || items.Count == 0)
            {
                return null;
            }

            var tcs = new TaskCompletionSource<List<T>>();

            DisplayInDialogsGrid(() =>
            {
                var switches = new List<SingleSwitch>();

                var mainGridMultipleItem = new Grid() { RowDefinitions = new RowDefinitionCollection() {
                    new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Star},
                },
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition { Width = GridLength.Star },
                }};

                mainGridMultipleItem.GestureRecognizers.Add(new TapGestureRecognizer());

                var allNoneSwStack = new StackLayout() {Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, };

                var allButton = new WrapButton() { Style = SharedVisualConstants.BlueButtonStyle, Text = SharedStrings.All, Command = new Command(() =>
                {
                    foreach (var sw in switches)
                    {
                        sw.IsToggled = true;
                    }
                })};

                var noneButton = new WrapButton() { Style = SharedVisualConstants.BlueButtonStyle, Text = SharedStrings.None, Command = new Command(() =>
                {
                    foreach (var sw in switches)
                    {
                        sw.IsToggled = false;
                    }
                })};

                allNoneSwStack.Children.Add(allButton);
                allNoneSwStack.Children.Add(noneButton);

                ViewHelper.AddElementToGrid(allNoneSwStack, mainGridMultipleItem, 0, 0, 1, 1);

                // Starts from the preselected items. Preselected items that are not in items are
                // never shown, so they stay in the result.
                var pickedItems = new List<T>();

                if (preselectedItems != null)
                {
                    pickedItems.AddRange(preselectedItems);
                }

                var itemGridScroll = new ScrollView() { BackgroundColor = SharedVisualConstants.WhiteColor };

                var innerGrid = new Grid();

                var innerstack = new StackLayout() { BackgroundColor = SharedVisualConstants.BlackColor, Spacing = 2, Padding = new Thickness(0, 2, 0, 2) };

                foreach (var item in items)
                {
                    var stack = new StackLayout() { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0, 10, 0, 10), BackgroundColor = SharedVisualConstants.WhiteColor };

                    var label = new Label() { Style = SharedVisualConstants.LabelBlackStyle, Text = wayToGetData.Invoke(item) };

                    // Contains uses the type's Equals, which for a class without an override
                    // compares references.
                    var itemSwitch = new SingleSwitch() { Style = SharedVisualConstants.SingleSwitchStyle, IsToggled = pickedItems.Contains(item) };
                    switches.Add(itemSwitch);
                    // Keeps pickedItems in step with each switch, whether a switch is toggled
                    // directly, by its label, or by the All and None buttons. The Contains checks
                    // stop duplicate entries.
                    itemSwitch.PropertyChanged += (sender, args) =>
                    {
                        if(args.PropertyName == nameof(itemSwitch.IsToggled))
                        {
                            if(!itemSwitch.IsToggled && pickedItems.Contains(item))
                            {
                                pickedItems.Remove(item);
                            }
                            else if (itemSwitch.IsToggled && !pickedItems.Contains(item))
                            {
                                pickedItems.Add(item);
                            }
                        }
                    };

                    label.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                    {
                        itemSwitch.IsToggled = !itemSwitch.IsToggled;
                    }) });

                    stack.Children.Add(itemSwitch);
                    stack.Children.Add(label);

                    innerstack.Children.Add(stack);
                }

                innerGrid.Children.Add(innerstack);

                itemGridScroll.Content = innerGrid;

                ViewHelper.AddElementToGrid(itemGridScroll, mainGridMultipleItem, 1, 0, 1, 1);

                // OK returns the same pickedItems list that the switches update, and not a copy.
                return GetDialogsStack(title, true, mainGridMultipleItem, () => pickedItems, tcs, DialogType.Info, () => null);
            }, true, tcs);

            return await tcs.Task;
        }

        public async static Task<bool> LetUserDoWifiSettings()
        {
            var tcs = new TaskCompletionSource<bool>();

            DisplayInDialogsGrid<object>(() =>
            {
                // The title text depends on whether the app's device types include
                // QuamemexMirrorFromHell.
                return GetDialogsStack(CurrentApp.AppSpecificData.DeviceTypesInTheApp.Contains(DeviceType.QuamemexMirrorFromHell) ? SharedStrings.InsertIpAddresInCorrectFormPt32 : SharedStrings.InsertIpAddresInCorrectForm,
                    true,
                    SettingsPageViewsGenerator.GenerateSettingsWifiGrid(),
                    () => {
                        // OK saves the currently selected device by its name before completing
                        // with true; Cancel or Escape completes with false and saves nothing.
                        CurrentApp.AppSpecificData.UsedDevicesRepositoryBase.SaveItemBasedOnName(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice);
                        return true;
                    },
                    tcs, DialogType.Info, ()=>false);
            }, false);

            return await tcs.Task;
        }

        public async static Task<string> PromptAsync(string title, string entryText, string placeholder, DialogType dialogType, int maxCharsLength = int.MaxValue, bool isNumeric = false, bool isAcsiiOnly = false, string regexText = null, bool isPassword = false)
        {
            var tcs = new TaskCompletionSource<string>();

            // Created outside the view factory so that the focus action passed to
            // DisplayInDialogsGrid can reach the entry after it has been added to the grid.
            var entry = new EntryStyled()
            {
                IsOnWhiteBackground = true,
                Text = entryText,
                Placeholder = placeholder,
                MaxLength = maxCharsLength,
                IsNumeric = isNumeric,
                IsAsciiOnly = isAcsiiOnly,
                IsPassword = isPassword,
            };

            if (Device.RuntimePlatform != "iOS")
            {
                entry.TextColor = Color.Black;
            }

            DisplayInDialogsGrid<object>(() =>
            {
                if (!string.IsNullOrEmpty(regexText))
                {
                    entry.RegexText = regexText;
                }

                if (isNumeric)
                {
                    entry.Keyboard = Keyboard.Numeric;
                }

                // OK returns the entry's current text and Cancel returns null.
                return GetDialogsStack(title, true, entry, () => entry.Text, tcs, dialogType, cancelPressed: () => null);
            }, false, null, () => entry.Focus());

            return await tcs.Task;
        }

        /// <summary>
        /// Returns the zero-based index of the tapped image, or -1 when the backdrop is tapped. No
        /// buttons are built, so Enter and Escape do nothing.
        /// </summary>
        public async static Task<int> PickImage(string title, List<ImageSource> images, Color bgColor)
        {
            var tcs = new TaskCompletionSource<int>();

            DisplayInDialogsGrid<object>(() =>
            {
                // Added inside the factory because DisplayInDialogsGrid clears the grid's gesture
                // recognizers before it calls the factory. The grid's own tap path needs a
                // reference-type result, and this task's result is an int.
                CurrentApp.MainPageBase.GetDialogsGrid().GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                {
                    HideDialogsGrid();
                    tcs.TrySetResult(-1);
                }) });

                var grid = new Grid();

                var scroll = new ScrollView() { BackgroundColor = bgColor };

                var flex = new FlexLayout() { Margin = 10, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Direction = FlexDirection.Column, Wrap = FlexWrap.Wrap, AlignItems = FlexAlignItems.Start, JustifyContent = FlexJustify.Center, AlignContent = FlexAlignContent.Start };

                scroll.Content = flex;

                ViewHelper.AddElementToGrid(scroll, grid, 0, 0, 1, 1);

                int index = -1;
                foreach (var img in images)
                {
                    index++;
                    var image = new Image() { Source = img, HeightRequest = SharedVisualConstants.ImagePickerItemHeight, Margin = 3 };

                    flex.Children.Add(image);

                    // index is declared outside the loop, so each tap handler needs its own copy.
                    // Tapping the third image completes with 2.
                    var counter1 = index;

                    image.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                    {
                        tcs.TrySetResult(counter1);
                        HideDialogsGrid();
                    }) });
                }

                return GetDialogsStack(title, false, grid, null, tcs, DialogType.Info);
            }, false);

            return await tcs.Task;
        }

        /// <summary>
        /// No cancel button is built. OK or Enter gives true, and Escape gives default(bool), which
        /// is false.
        /// </summary>
        public async static Task<bool> ShowOkMeesage(string tittle, string message, DialogType dialogType)
        {
            var tcs = new TaskCompletionSource<bool>();

            DisplayInDialogsGrid<object>(() =>
            {
                var messageLabel = new Label() { Style = SharedVisualConstants.LabelBlackStyle, Text = message };

                return GetDialogsStack(tittle, true, messageLabel, () => true, tcs, dialogType);

            }, false);

            return await tcs.Task;
        }

        /// <summary>
        /// Prompts until the text parses as a 4-byte (IPv4) address, or returns null when the
        /// prompt gives back null or an empty string.
        /// </summary>
        public async static Task<IPAddress> GetIpFromUserAsync(string initialAddress)
        {
            IPAddress ipAddress = null;

            string resultIpString = null;

            while (ipAddress == null || ipAddress.GetAddressBytes().Length != 4)
            {
                // The 15-character limit fits the longest dotted IPv4 form, for example
                // 255.255.255.255.
                resultIpString = await DialogsManager.PromptAsync(SharedStrings.IPAddress, initialAddress == null ? "" : initialAddress, 
                    SharedStrings.IPAddress, DialogsManager.DialogType.Info, 15, false, false, "[^0-9.]");

                if (string.IsNullOrEmpty(resultIpString))
                {
                    return null;
                }

                // When parsing fails, an error toast is shown and the loop prompts again. A parsed
                // address that is not 4 bytes long also prompts again, without a toast.
                if (!IPAddress.TryParse(resultIpString, out ipAddress))
                {
                    DialogsManager.ShowError(SharedStrings.IncorrectPassword);
                }
            }

            return ipAddress;
        }

        /// <summary>
        /// Replaces whatever the dialogs grid showed before; only one dialog is shown at a time.
        /// The tap path runs only when shouldAddTap is true, and a null tcs then just hides the
        /// grid.
        /// </summary>
        public static void DisplayInDialogsGrid<T>(Func<View> view, bool shouldAddTap, TaskCompletionSource<T> tcs = null, Action tasksAfterLayout = null, T tappedResult = null) where T : class
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var dialogsGrid = CurrentApp.MainPageBase.GetDialogsGrid();

                // The clearing must happen before view.Invoke(). The factory sets new Enter and
                // Escape handlers through GetOkCancelButtonsStack and may add its own backdrop
                // recognizer, and clearing them afterwards would remove them.
                dialogsGrid.Children.Clear();
                dialogsGrid.GestureRecognizers.Clear();
                enterAction = null;
                escapeAction = null;

                dialogsGrid.IsVisible = true;

                dialogsGrid.Children.Add(view.Invoke());

                if (shouldAddTap)
                {
                    CurrentApp.MainPageBase.GetDialogsGrid().GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
                    {
                        HideDialogsGrid();

                        if(tcs != null)
                        {
                            // TrySetResult has no effect if a button already completed this task.
                            tcs.TrySetResult(tappedResult);
                            dialogsGrid.IsVisible = false;
                        }
                    }) });
                }

                if(tasksAfterLayout != null)
                {
                    tasksAfterLayout.Invoke();
                }
            });
        }

        /// <summary>
        /// Only hides the grid; completing the task is left to the caller.
        /// </summary>
        public static void HideDialogsGrid()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                CurrentApp.MainPageBase.GetDialogsGrid().IsVisible = false;
            });
        }

        /// <summary>
        /// Each click hides the grid and then completes cts. Cancel uses default(T) when no
        /// cancelPressed is given, and in that case no cancel button is built, although Escape
        /// still runs it.
        /// </summary>
        static StackLayout GetOkCancelButtonsStack<T>(Func<T> okPressed, Func<T> cancelPressed, string okText, string cancelText, TaskCompletionSource<T> cts)
        {
            var stack = new StackLayout() { HorizontalOptions = LayoutOptions.End, Orientation = StackOrientation.Horizontal, Padding = new Thickness(10, 0, 10, 10) };

            Action okClicked = () =>
            {
                HideDialogsGrid();
                cts.TrySetResult(okPressed.Invoke());
            };

            // Stored here so that Enter runs the same code as the OK button.
            enterAction = okClicked;

            Action cancelClicked = () =>
            {
                HideDialogsGrid();

                if (cancelPressed == null)
                {
                    cts.TrySetResult(default(T));
                }
                else
                {
                    cts.TrySetResult(cancelPressed.Invoke());
                }
            };

            escapeAction = cancelClicked;

            WrapButton okButton = new WrapButton() { Style = SharedVisualConstants.BlueButtonStyle, Text = okText, Command = new Command(okClicked) };

            stack.Children.Add(okButton);

            if (cancelPressed != null)
            {
                var cancelButton = new WrapButton() { Style = SharedVisualConstants.BlueButtonStyle, Text = cancelText, Command = new Command(cancelClicked) };

                // Short labels get a fixed width of 80. "Ok" (2 characters) or "Cancel" (6) get
                // it, and a 7-character label keeps its natural width.
                if (okText.Length < 7)
                {
                    okButton.WidthRequest = 80;
                }
                if (cancelText.Length < 7)
                {
                    cancelButton.WidthRequest = 80;
                }

                stack.Children.Add(cancelButton);
            }

            return stack;
        }

        /// <summary>
        /// Builds a stack with a coloured title bar, the content and, when isOkCancelVisible is
        /// true, the button row. Null okText and cancelText fall back to the shared Ok and Cancel
        /// strings.
        /// </summary>
        public static StackLayout GetDialogsStack<T>(string title, bool isOkCancelVisible, View content, Func<T> okPressed, TaskCompletionSource<T> tcs, DialogType dialogType, Func<T> cancelPressed = null, string okText = null, string cancelText = null)
        {
            var mainStackLayout = new StackLayout() { Spacing = 0 };
            mainStackLayout.Style = GetStyle(typeof(StackLayout));

            // Any type other than Error gets the blue header, including every alias of Info.
            var headerColor = dialogType == DialogType.Info ? SharedVisualConstants.BlueColor : SharedVisualConstants.RedColor;

            mainStackLayout.Children.Add(new ContentView() { BackgroundColor = headerColor, Padding = new Thickness(10,10,10,10), Content = new Label() {Style = SharedVisualConstants.LabelWhiteStyle, Text = title} });

            // Overwrites any margin the caller set on the content.
            content.Margin = 10;

            mainStackLayout.Children.Add(content);

            if (isOkCancelVisible)
            {
                 mainStackLayout.Children.Add(GetOkCancelButtonsStack(okPressed, cancelPressed, okText == null ? SharedStrings.Ok : okText , cancelText == null ? SharedStrings.Cancel : cancelText, tcs));
            }

            return mainStackLayout;
        }

        /// <summary>
        /// Lower-cases the key so that "Enter", "ENTER" and "enter" all match. Only enter and
        /// escape are acted on, and all other keys, null and the empty string are ignored.
        /// </summary>
        public static void KeyPressed(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            key = key.ToLower();

            if(key == "enter")
            {
                if(enterAction != null)
                {
                    enterAction.Invoke();
                }

                return;
            }

            if(key == "escape")
            {
                if(escapeAction != null)
                {
                    escapeAction.Invoke();
                }
            }
        }

        /// <summary>
        /// Carries either the picked item or the text of the special button; DisplayActionSheet
        /// returns null data with an empty string when nothing was picked.
        /// </summary>
        public class ActionSheetResult <T>
        {
            public T Data { get; set; }
            public string SpecialDataSelected { get; set; }

            public ActionSheetResult(T data, string specialDataselected)
            {
                Data = data;
                SpecialDataSelected = specialDataselected;
            }
        }

        public enum DialogType
        {
            /// <summary>
            /// The only member that gives a dialog the red header; every other name equals Info.
            /// </summary>
            Error,
            Info,
            // Names the apps use for informational dialogs; they share the Info header.
            Message = Info,
            FreeText = Info,
            textPrompt = Info,
            APP_SPEC_MESSAGE = Info,
        }
    }
}
