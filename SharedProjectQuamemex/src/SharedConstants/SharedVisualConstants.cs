/*
 * Holds the app's shared visual settings: colours, paddings, sizes, image sources, Xamarin.Forms
 * Style objects for stock and custom controls, a bool-negating converter, and bindings onto the
 * application's user data. Static fields are set once, top to bottom, when the class is first
 * used, and the image fields are built then through GetImageSource. Every style, converter and
 * binding getter builds a new object on each read, so callers never share one Style instance.
 * Changes to the assignable colour or image fields therefore reach only objects built afterwards.
 * Several styles chain through BasedOn, and each call rebuilds the whole chain.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using SharedProjectQuamemex.Views;

namespace SharedProjectQuamemex.SharedConstants
{
    /// <summary>
    /// Holds no instance state: every member is static, so it is used through the class name and an
    /// instance adds nothing.
    /// </summary>
    public class SharedVisualConstants
    {
        /// <summary>
        /// A plain static double rather than a const or readonly field, so it is read at run time
        /// and any code may reassign it; the same holds for every field below that lacks readonly.
        /// </summary>
        public static double PagesDelimiterWidth = 10;

        public static double appLogoHeightWidth = 125;

        /// <summary>
        /// Zero on all four sides; Thickness takes (left, top, right, bottom), the argument order
        /// used by every Thickness in this class.
        /// </summary>
        public static Thickness appLogoPadding = new Thickness(0, 0, 0, 0);

        /// <summary>
        /// Only WhiteColor, BlackColor and GreyColorElementsAndUnselected are readonly among the
        /// colour fields. The others can be reassigned at run time, and a new value reaches only
        /// styles built afterwards, because each style getter copies the current value into a fresh
        /// Setter.
        /// </summary>
        public static readonly Xamarin.Forms.Color WhiteColor = Color.White;
        public static readonly Xamarin.Forms.Color BlackColor = Color.Black;

        /// <summary>
        /// FromRgb takes 0–255 integers and produces a fully opaque colour, here (66, 216, 34).
        /// </summary>
        public static Xamarin.Forms.Color GreenColor = Xamarin.Forms.Color.FromRgb(66, 216, 34);
        /// <summary>
        /// This grey is read by LabelGrayStyle, by the obsolete switch's off colour and by the
        /// radial selector's off text and stroke. Because it is readonly, changing it means editing
        /// this initializer, and that recolours all of them.
        /// </summary>
        public static readonly Xamarin.Forms.Color GreyColorElementsAndUnselected = Xamarin.Forms.Color.FromRgb(149, 149, 149);
        /// <summary>
        /// FromRgba with integer arguments scales each by 1/255, so alpha 85 gives about 0.333: a
        /// mid grey drawn at roughly one third opacity.
        /// </summary>
        public static Xamarin.Forms.Color DisableColor = Xamarin.Forms.Color.FromRgba(128, 128, 128, 85);
        public static Xamarin.Forms.Color BlueColor = Xamarin.Forms.Color.FromRgb(51, 165, 255);
        /// <summary>
        /// Same (46, 46, 46) grey as PageBackground below, but a separate field. The page, view,
        /// time picker and radial selector styles read PageBackground, so reassigning this one does
        /// not change them.
        /// </summary>
        public static Xamarin.Forms.Color PageBackgroundColor = Xamarin.Forms.Color.FromRgb(46, 46, 46);
        public static Xamarin.Forms.Color RedColor = Xamarin.Forms.Color.FromRgb(235, 33, 48);
        public static Xamarin.Forms.Color YellowColor = Xamarin.Forms.Color.FromRgb(248, 217, 11);
        public static Xamarin.Forms.Color OrangeColor = Color.FromRgb(252, 160, 47);
        /// <summary>
        /// The selected colour (204, 204, 204) is far lighter than the unselected (57, 57, 57),
        /// which sits close to the 46-grey page background.
        /// </summary>
        public static Xamarin.Forms.Color BottomNavigationSelectedColor = Color.FromRgb(204, 204, 204);
        public static Xamarin.Forms.Color BootomNavGrayColorUnselectedColor = Color.FromRgb(57, 57, 57);
        /// <summary>
        /// AlternativeTopColor and SelectedBlueBgColor hold the same (91, 91, 91) grey as two
        /// separate fields, so assigning one leaves the other unchanged.
        /// </summary>
        public static Xamarin.Forms.Color AlternativeTopColor = Color.FromRgb(91, 91, 91);
        public static Xamarin.Forms.Color SelectedBlueBgColor = Color.FromRgb(91, 91, 91);
        /// <summary>
        /// (left, top, right, bottom): 10 on three sides and 15 on the right, unlike the symmetric
        /// PagesPaddingNotInScroll.
        /// </summary>
        public static Thickness PaddingInScroll = new Thickness(10, 10, 15, 10);
        public static double BottomNavHeight = 50;
        /// <summary>
        /// Each image field from here down is built once, during static initialization, by
        /// GetImageSource. Views that read the same field share one ImageSource object. Passing
        /// "png" explicitly repeats the parameter's default.
        /// </summary>
        public static Xamarin.Forms.ImageSource SaveImageSource = GetImageSource("save", "png");
        public static Xamarin.Forms.ImageSource PlusImageSource = GetImageSource("plus", "png");
        public static Xamarin.Forms.ImageSource MinusImageSource = GetImageSource("minus", "png");
        public static Xamarin.Forms.ImageSource PlusProgramImageSource = GetImageSource("plusProgram", "png");
        public static Xamarin.Forms.ImageSource MinusProgramImageSource = GetImageSource("minusProgram", "png");
        public static Xamarin.Forms.ImageSource BackImageSource = GetImageSource("back", "png");
        /// <summary>
        /// Field name and file name differ: this loads "cancel", and GetSkiaTimePickerStyle uses it
        /// as the picker's cancel image.
        /// </summary>
        public static Xamarin.Forms.ImageSource DeleteImageSource = GetImageSource("cancel", "png");
        public static Xamarin.Forms.ImageSource TrashImageSource = GetImageSource("trash", "png");
        public static Xamarin.Forms.ImageSource DeleteBlackImageSource = GetImageSource("cancelBlack", "png");
        public static Xamarin.Forms.ImageSource OkImageSource = GetImageSource("ok", "png");
        public static Xamarin.Forms.ImageSource TimeProgramImageSource = GetImageSource("timeProgram", "png");
        public static Xamarin.Forms.ImageSource InfoImageSource = GetImageSource("info", "png");
        public static Xamarin.Forms.ImageSource CalendarImageSource = GetImageSource("calendar", "png");
        public static Xamarin.Forms.ImageSource EditImageSource = GetImageSource("edit", "png");
        public static Xamarin.Forms.ImageSource SynchroImageSource = GetImageSource("synchro", "png");
        public static Xamarin.Forms.ImageSource DisconnectedImageSource = GetImageSource("disconnect", "png");
        public static Xamarin.Forms.ImageSource ConnectedImageSource = GetImageSource("connect", "png");
        public static Xamarin.Forms.ImageSource CopyDayImageSource = GetImageSource("copyDay", "png");
        public static Xamarin.Forms.ImageSource CopyZoneImageSource = GetImageSource("copyZone", "png");
        public static Xamarin.Forms.ImageSource SetConstsImageSource = GetImageSource("setConsts", "png");
        public static Xamarin.Forms.ImageSource UserImageSource = GetImageSource("user", "png");
        /// <summary>
        /// Loads the "config" image; only the field name mentions network.
        /// </summary>
        public static Xamarin.Forms.ImageSource NetworkImageSource = GetImageSource("config", "png");
        public static Xamarin.Forms.ImageSource PickWhiteImageSource = GetImageSource("pickWhite", "png");
        public static Xamarin.Forms.ImageSource EmailGrayImageSource = GetImageSource("mailGray", "png");
        public static Xamarin.Forms.ImageSource PasswordGrayImageSource = GetImageSource("passwordGray", "png");
        public static Xamarin.Forms.ImageSource PhoneGrayImageSource = GetImageSource("phoneGray", "png");
        public static Xamarin.Forms.ImageSource PositionGrayImageSource = GetImageSource("positionGray", "png");
        public static Xamarin.Forms.ImageSource HolidayImageSource = GetImageSource("holiday", "png");
        public static Xamarin.Forms.ImageSource SettingsImageSource = GetImageSource("settings", "png");
        public static Xamarin.Forms.ImageSource QuamemexLogoImageSource = GetImageSource("quamemexLogo", "png");
        /// <summary>
        /// Has no initializer, so it holds null until some code assigns it; nothing in this class
        /// does.
        /// </summary>
        public static ImageSource AppIconImageSource;

        /// <summary>
        /// Static initializers run in textual order, but none of the image fields reads another, so
        /// their order among themselves has no effect.
        /// </summary>
        public static Xamarin.Forms.ImageSource ThermSelectImageSource = GetImageSource("thermSelect", "png");
        public static Xamarin.Forms.ImageSource EyePasswordImageSource = GetImageSource("eyePassword", "png");

        public static Xamarin.Forms.ImageSource LanguageImageSource = GetImageSource("language", "png");

        /// <summary>
        /// The screenHeight argument is ignored: every call returns 55 whatever the screen size.
        /// That is the same number as ConstantHeigthListItem, though the two are not linked.
        /// </summary>
        public static double GetHeightRequested(double screenHeight)
        {
            return 55;
        }

        #region Page Background

        /// <summary>
        /// GetColorFromBytes(46, 46, 46) gives 46/255 ≈ 0.180 on each channel with alpha 1, the
        /// same colour as PageBackgroundColor. Because static initializers run top to bottom, an
        /// initializer placed above this line that read PageBackground would see default(Color),
        /// all zeros, instead of this grey. The style getters are unaffected because they read it
        /// only when called.
        /// </summary>
        public static Xamarin.Forms.Color PageBackground = GetColorFromBytes(46, 46, 46);

        #endregion Page Background

        #region Padding For pages with not scroll

        /// <summary>
        /// (left, top, right, bottom): Left pads only the left by 10, Down only the bottom, UpDown
        /// top and bottom, LeftRight both sides, and NotInScroll all four.
        /// </summary>
        public static Thickness PagesPaddingLeft = new Thickness(10, 0, 0, 0);
        public static Thickness PagesPaddingDown = new Thickness(0, 0, 0, 10);
        public static Thickness PagesPaddingUpDown = new Thickness(0, 10, 0, 10);
        public static Thickness PagesPaddingLeftRight = new Thickness(10, 0, 10, 0);
        public static Thickness PagesPaddingNotInScroll = new Thickness(10, 10, 10, 10);

        #endregion Padding For pages with not scroll

        #region Public Styles

        /// <summary>
        /// Base for the four label colour styles below; it sets only a font size of 18. Being a
        /// getter, it returns a new Style on every read, so each derived style gets its own base
        /// instance.
        /// </summary>
        public static Style LabelBaseStyle
        {
            get
            {
                return new Style(typeof(Label))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = Label.FontSizeProperty,
                            Value = 18
                        },
                    }
                };
            }
        }

        /// <summary>
        /// Group container style: padding 10 and a MostTransparentColor background, whose alpha of
        /// 37/255 ≈ 0.145 lets the page grey show through.
        /// </summary>
        public static Style StyleForGroup
        {
            get
            {
                return new Style(typeof(StackLayout))
                {
                    Setters =
                   {
                         new Setter
                         {
                             Property = StackLayout.PaddingProperty,
                             Value = 10
                         },
                         new Setter
                         {
                             Property = StackLayout.BackgroundColorProperty,
                             Value = MostTransparentColor
                         }
                   }
                };
            }
        }

        /// <summary>
        /// The Obsolete attribute flags every use of this style and points to RadialItemsSelector.
        /// RadialItemsSelectorStyle below keeps the same pairing of grey for off and BlueColor for
        /// on.
        /// </summary>
        [Obsolete("Use RadialItemsSelector")]
        public static Style SingleSwitchStyle
        {
            get
            {
                return new Style(typeof(SingleSwitch))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = SingleSwitch.OffColorProperty,
                            Value = GreyColorElementsAndUnselected
                        },

                        new Setter
                        {
                            Property = SingleSwitch.OnColorProperty,
                            Value = BlueColor
                        },
                    }
                };
            }
        }

        /// <summary>
        /// Each label colour style adds one TextColor setter on top of a fresh LabelBaseStyle
        /// through BasedOn. All four therefore share font size 18 and differ only in colour, and an
        /// edit to LabelBaseStyle changes all of them.
        /// </summary>
        public static Style LabelBlackStyle => new Style(typeof(Label))
        {
            BasedOn = LabelBaseStyle,
            Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = Color.Black
                    },
                }
        };

        public static Style LabelWhiteStyle => new Style(typeof(Label))
        {
            BasedOn = LabelBaseStyle,
            Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = Color.White
                    },
                }
        };

        /// <summary>
        /// Uses BlueColor (51, 165, 255), not the stock Color.Blue used by the slider and graph
        /// styles, so the two blues differ.
        /// </summary>
        public static Style LabelBlueStyle => new Style(typeof(Label))
        {
            BasedOn = LabelBaseStyle,
            Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = BlueColor
                    },
                }
        };

        public static Style LabelGrayStyle => new Style(typeof(Label))
        {
            BasedOn = LabelBaseStyle,
            Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = GreyColorElementsAndUnselected
                    },
                }
        };

        /// <summary>
        /// Black text, for entries on a white background.
        /// </summary>
        public static Style EntryBlackTextStyle => new Style(typeof(Entry))
        {
            Setters =
                {
                    new Setter
                    {
                        // Only the text colour is set and there is no BasedOn, so unlike the label
                        // styles this leaves font size untouched.
                        Property = Entry.TextColorProperty,
                        Value = Color.Black
                    },
                }
        };

        /// <summary>
        /// Three ready-made step slider styles: int with both ends blue, double with blue-to-red
        /// ends, and double with both ends blue. The type argument must match the slider's own,
        /// because StepSlider&lt;int&gt; and StepSlider&lt;double&gt; are different closed types
        /// and a style's TargetType names exactly one of them.
        /// </summary>
        public static Style StepSliderIntStyle => GetStepSliderNoTimeNoTemp<int>();

        public static Style StepSliderDoubleTempStyle => GetStepSliderTempStyle<double>();

        public static Style StepSliderNoTempStyle => GetStepSliderNoTimeNoTemp<double>();

        /// <summary>
        /// Root of the step slider chain: a white handle of radius 13 with a black border, on a
        /// black unselected track 10 thick. The IComparable/IEquatable constraint is repeated on
        /// each public builder so each can pass T down to this one.
        /// </summary>
        private static Style GetStepSliderBaseStyle<T>() where T : IComparable<T>, IEquatable<T>
        {
            return new Style(typeof(StepSlider<T>))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = StepSlider<T>.CircleColorProperty,
                        Value = Xamarin.Forms.Color.White
                    },
                    new Setter
                    {
                        Property = StepSlider<T>.BorderColorProperty,
                        Value = Xamarin.Forms.Color.Black,
                    },
                    new Setter
                    {
                        Property = StepSlider<T>.UnselectedBackgroundProperty,
                        Value = Xamarin.Forms.Color.Black
                    },

                    new Setter
                    {
                        Property = StepSlider<T>.BarThicknessProperty,
                        Value = 10
                    },
                    new Setter
                    {
                        Property = StepSlider<T>.CircleRadiusProperty,
                        Value = 13
                    },
                }
            };
        }

        /// <summary>
        /// Time variant: both ends of the bar are green. Each call builds a new base through
        /// GetStepSliderBaseStyle&lt;T&gt;, so no Style object is shared between sliders.
        /// </summary>
        public static Style GetStepSliderTime<T>() where T: System.IComparable<T>, System.IEquatable<T>
            => new Style(typeof(StepSlider<T>))
            {
                BasedOn = GetStepSliderBaseStyle<T>(),
                Setters =
                    {
                        new Setter
                        {
                            Property = StepSlider<T>.MinColorProperty,
                            Value = Color.Green
                        },
                        new Setter
                        {
                            Property = StepSlider<T>.MaxColorProperty,
                            Value = Color.Green
                        },
                    }
            };

        /// <summary>
        /// Same base with both ends Color.Blue; StepSliderIntStyle and StepSliderNoTempStyle are
        /// this method closed over int and double.
        /// </summary>
        public static Style GetStepSliderNoTimeNoTemp<T>() where T : System.IComparable<T>, System.IEquatable<T>
            => new Style(typeof(StepSlider<T>))
            {
                BasedOn = GetStepSliderBaseStyle<T>(),
                Setters =
                    {
                        new Setter
                        {
                            Property = StepSlider<T>.MinColorProperty,
                            Value = Color.Blue
                        },
                        new Setter
                        {
                            Property = StepSlider<T>.MaxColorProperty,
                            Value = Color.Blue
                        },
                    }
            };

        /// <summary>
        /// Temperature variant: MinColor blue and MaxColor red, the same end colours used by
        /// RangeSliderStyle, the circular slider bar and the XY graph base.
        /// </summary>
        public static Style GetStepSliderTempStyle<T>() where T : IComparable<T>, IEquatable<T>
            => new Style(typeof(StepSlider<T>))
            {
                BasedOn = GetStepSliderBaseStyle<T>(),
                Setters =
                {
                    new Setter
                    {
                        Property = StepSlider<T>.MinColorProperty,
                        Value = Color.Blue
                    },
                    new Setter
                    {
                        Property = StepSlider<T>.MaxColorProperty,
                        Value = Color.Red
                    },
                }
            };

        /// <summary>
        /// The chain has three levels: this style, then GetStepSliderTempStyle&lt;T&gt;, then
        /// GetStepSliderBaseStyle&lt;T&gt;, all rebuilt on each call. This level adds only a Step
        /// of 0.5, the same step CircularSliderStyle uses.
        /// </summary>
        public static Style GetStepSliderWithTempStepStyle<T>() where T : IComparable<T>, IEquatable<T>
            => new Style(typeof(StepSlider<T>))
            {
                BasedOn = GetStepSliderTempStyle<T>(),
                Setters =
                {
                    new Setter
                    {
                        Property = StepSlider<T>.StepProperty,
                        Value = 0.5
                    }
                }
            };

        /// <summary>
        /// Builds a new time picker style on each call. It gives white selected text,
        /// cornflower-blue unselected text, a white grid and black pickers on page-grey buttons. It
        /// also sets a 10-minute increment and the shared OK and cancel images, centred
        /// horizontally at the top.
        /// </summary>
        public static Style GetSkiaTimePickerStyle()
        {
            // SharedStrings.SelectTime and the two image fields are read when this runs, and each
            // Setter keeps the value it got. A picker already styled keeps its title even if
            // SharedStrings.SelectTime later returns different text; a new style must be built to
            // pick that up.
            return new Style(typeof(SkiaTimePicker))
            {Setters =
                {
                    new Setter
                    {
                        Property = SkiaTimePicker.TextSelectedColorProperty,
                        Value = Color.White
                    },
                    new Setter
                    {
                        Property =  SkiaTimePicker.TextUnselectedColorProperty,
                        Value = Color.CornflowerBlue
                    },
                    new Setter
                    {
                        Property = SkiaTimePicker.GridColorProperty,
                        Value = Color.White
                    },
                    new Setter
                    {
                        Property = SkiaTimePicker.ButtonsBgColorProperty,
                        Value = PageBackground
                    },
                    new Setter
                    {
                        Property = SkiaTimePicker.PickersBgColorProperty,
                        Value = Color.Black
                    },
                    new Setter
                    {
                        Property = SkiaTimePicker.MinutesIncrementProperty,
                        Value = 10
                    },
                    new Setter
                    {
                        Property = SkiaTimePicker.TitleProperty,
                        Value = SharedStrings.SelectTime
                    },
                    new Setter
                    {
                        Property = SkiaTimePicker.OkImageSourceProperty,
                        Value = OkImageSource
                    },
                    new Setter
                    {
                        Property = SkiaTimePicker.CancelImageSourceProperty,
                        Value = DeleteImageSource
                    },
                    new Setter
                    {
                        Property = View.HorizontalOptionsProperty,
                        Value = LayoutOptions.Center
                    },
                    new Setter
                    {
                        Property = View.VerticalOptionsProperty,
                        Value = LayoutOptions.StartAndExpand
                    }
                }
            };

        }

        /// <summary>
        /// Uses the same handle, border and track as the step slider base: a white circle of radius
        /// 13, black border and unselected track, and bar thickness 10. It also has blue-to-red
        /// ends and BorderThickness 0, which the step slider base does not set. It is written out
        /// rather than derived through BasedOn, so edits to GetStepSliderBaseStyle&lt;T&gt; do not
        /// reach it.
        /// </summary>
        public static Style RangeSliderStyle
        {
            get
            {
                return new Style(typeof(RangeSlider))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = RangeSlider.CircleColorProperty,
                            Value = Xamarin.Forms.Color.White
                        },
                        new Setter
                        {
                            Property = RangeSlider.BorderColorProperty,
                            Value = Xamarin.Forms.Color.Black
                        },

                        new Setter
                        {
                            Property = RangeSlider.UnselectedBackgroundProperty,
                            Value = Xamarin.Forms.Color.Black
                        },
                        new Setter
                        {
                            Property = RangeSlider.MinColorProperty,
                            Value = Color.Blue
                        },
                        new Setter
                        {
                            Property = RangeSlider.MaxColorProperty,
                            Value = Color.Red
                        },
                         new Setter
                        {
                            Property = RangeSlider.BorderThicknessProperty,
                            Value = 0
                        },
                         new Setter
                        {
                            Property = RangeSlider.BarThicknessProperty,
                            Value = 10
                        },
                         new Setter
                        {
                            Property = RangeSlider.CircleRadiusProperty,
                            Value = 13
                        },
                    }
                };
            }
        }

        /// <summary>
        /// White text on a black oval with a red border 2 thick.
        /// </summary>
        public static Style SingleSwitchInOvalStyle
        {
            get
            {
                return new Style(typeof(SingleSwitchInOval))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = SingleSwitchInOval.TextColorProperty,
                            Value = Xamarin.Forms.Color.White
                        },
                        new Setter
                        {
                            Property = SingleSwitchInOval.BorderThicknessProperty,
                            Value = 2
                        },
                        new Setter
                        {
                            Property = SingleSwitchInOval.BorderColorProperty,
                            Value = Xamarin.Forms.Color.Red
                        },
                        new Setter
                        {
                            Property = SingleSwitchInOval.OvalBackgroundColorProperty,
                            Value = Xamarin.Forms.Color.Black
                        },
                    }
                };
            }
        }

        /// <summary>
        /// Empty by default. Only on Android, and only when the platform service reports an SDK
        /// version below 21, does it add a white background. If no IAndroidSdkGetter is registered,
        /// Get returns null, the null-conditional yields null and the lifted comparison null &lt;
        /// 21 is false, so no setter is added.
        /// </summary>
        public static Style PickerStyle
        {
            get
            {
                Style result = new Style(typeof(Picker));
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (DependencyService.Get<IAndroidSdkGetter>()?.GetSDKVersion() < 21)
                    {
                        // StackLayout.BackgroundColorProperty resolves to the
                        // BackgroundColorProperty that StackLayout inherits from VisualElement, so
                        // this setter applies to a Picker as well.
                        result.Setters.Add(new Setter
                        {
                            Property = StackLayout.BackgroundColorProperty,
                            Value = Xamarin.Forms.Color.White
                        });
                    }
                }
                return result;
            }
        }
        

        /// <summary>
        /// White text on BlueColor. ButtonStyle below differs only in its background,
        /// LessTransparentColor, whose alpha of 56/255 ≈ 0.22 makes it a faint light overlay on the
        /// page grey.
        /// </summary>
        public static Style BlueButtonStyle
        {
            get
            {
                return new Style(typeof(Button))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = Button.TextColorProperty,
                            Value = WhiteColor
                        },
                        new Setter
                        {
                            Property = Button.BackgroundColorProperty,
                            Value = BlueColor
                        }
                    }
                };
            }
        }

        public static Style ButtonStyle => new Style(typeof(Button))
        {
            Setters =
                    {
                        new Setter
                        {
                            Property = Button.TextColorProperty,
                            Value = WhiteColor
                        },
                        new Setter
                        {
                            Property = Button.BackgroundColorProperty,
                            Value = LessTransparentColor
                        }
                    }
        };

        /// <summary>
        /// Returns a new FunctionsConverter on each read. Its one function maps true to false and
        /// false to true, so a bool property can be bound to its opposite.
        /// </summary>
        public static IValueConverter NegateBoolConverter
        {
            get
            {
                return new FunctionsConverter<bool, bool>()
                {
                    ConvertValueFunc = (b) => !b
                };
            }
        }

        /// <summary>
        /// Circular temperature slider: white centre text and BlueColor actual-temperature text.
        /// The bar is 11 thick, runs blue to red and has a 3-thick black border. It also has a
        /// white handle of radius 5, a step of 0.5, a ParentRatio of 0.9, and resizing of the bar
        /// to its parent turned on.
        /// </summary>
        public static Style CircularSliderStyle
        {
            get
            {
                // MinAngleRadians 0.5235987756 equals π/6, or 30 degrees, and MaxAngleRadians
                // 5.7595865316 equals 11π/6, or 330 degrees. The two lie symmetric about 180
                // degrees, 300 degrees apart one way and 60 degrees the other.
                return new Style(typeof(CircularTempSlider))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = CircularTempSlider.CenterTextColorProperty,
                            Value = Xamarin.Forms.Color.White
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.ActualTempTextColorProperty,
                            Value = BlueColor
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.ParentRatioProperty,
                            Value = 0.9
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.StartBarColorProperty,
                            Value = Xamarin.Forms.Color.Blue
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.EndBarColorProperty,
                            Value = Xamarin.Forms.Color.Red
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.BarBorderColorProperty,
                            Value = Xamarin.Forms.Color.Black
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.StepProperty,
                            Value = 0.5
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.BarBorderThicknessProperty,
                            Value = 3
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.BarThicknessProperty,
                            Value = 11
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.MinAngleRadiansProperty,
                            Value = 0.523598775600000
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.MaxAngleRadiansProperty,
                            Value = 5.759586531600000
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.HandleCircleColorProperty,
                            Value = Xamarin.Forms.Color.White
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.HandleCircleRadiusProperty,
                            Value = 5
                        },
                        new Setter
                        {
                            Property = CircularTempSlider.ShouldResizeBarBasedOnParentProperty,
                            Value = true
                        },
                    }
                };
            }
        }

        /// <summary>
        /// A bar 30 high and 45 long with a white circle of radius 15, so the circle's diameter,
        /// 30, equals the bar height. The stroke is white and 2 thick.
        /// </summary>
        public static Style HugeSwitchStyle
        {
            get
            {
                return new Style(typeof(HugeSwitch))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = HugeSwitch.BarHeightProperty,
                            Value = 30
                        },
                        new Setter
                        {
                            Property = HugeSwitch.BodyLengthProperty,
                            Value = 45
                        },
                        new Setter
                        {
                            Property = HugeSwitch.CircleRadiusProperty,
                            Value = 15
                        },
                        new Setter
                        {
                            Property = HugeSwitch.CircleColorProperty,
                            Value = Xamarin.Forms.Color.White
                        },
                        new Setter
                        {
                            Property = HugeSwitch.StrokeThicknessProperty,
                            Value = 2
                        },
                        new Setter
                        {
                            Property = HugeSwitch.StrokeColorProperty,
                            Value = Xamarin.Forms.Color.White
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Page background comes from PageBackground, read at the moment the getter runs.
        /// </summary>
        public static Style PageStyle
        {
            get
            {
                return new Style(typeof(ContentPage))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = VisualElement.BackgroundColorProperty,
                            Value = PageBackground
                        }
                    }
                };
            }
        }

        /// <summary>
        /// TargetType is Layout, the base of the stock layouts. The style gives the page grey
        /// background and a margin of 10 on every side.
        /// </summary>
        public static Style ViewStyle
        {
            get
            {
                return new Style(typeof(Layout))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = VisualElement.BackgroundColorProperty,
                            Value = PageBackground
                        },
                        new Setter
                        {
                            Property = View.MarginProperty,
                            Value = new Thickness(10, 10, 10, 10)
                        },
                    }
                };
            }
        }

        /// <summary>
        /// Shared base for the two XY time graph styles: blue-to-red values, white text, an orange
        /// current-time line and MaxTime 23:50. TimeSpan(23, 50, 0) is 10 minutes before 24:00, the
        /// same 10-minute spacing as the time picker's MinutesIncrement.
        /// </summary>
        public static Style XYGraphBaseStyle
        {
            get
            {
                return new Style(typeof(XYTimeGraph))
                {
                    Setters =
                    {
                        new Setter
                        {
                            Property = XYTimeGraph.MinColorProperty,
                            Value = Xamarin.Forms.Color.Blue
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.MaxColorProperty,
                            Value = Xamarin.Forms.Color.Red
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.TextColorProperty,
                            Value = Xamarin.Forms.Color.White
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.CurrentTimeLineColorProperty,
                            Value = Color.Orange
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.MaxTimeProperty,
                            Value = new TimeSpan(23, 50, 0)
                        },
                    }
                };
            }
        }

        /// <summary>
        /// Read-only horizontal graph: adds white circles, IsViewOnly true and horizontal
        /// orientation on top of a fresh XYGraphBaseStyle.
        /// </summary>
        public static Style NotSelectableXYGraphStyle
        {
            get
            {
                return new Style(typeof(XYTimeGraph))
                {
                    BasedOn = XYGraphBaseStyle,
                    Setters =
                    {
                        new Setter
                        {
                            Property = XYTimeGraph.CircleColorProperty,
                            Value = Xamarin.Forms.Color.White
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.IsViewOnlyProperty,
                            Value = true
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.OrientationProperty,
                            Value = GraphOrientation.Horizontal
                        },



                    }
                };
            }
        }

        /// <summary>
        /// Interactive vertical graph: IsViewOnly false, circle radius 13 as on the sliders, and
        /// white circles. It adds BlueColor min/max text with a text height of 20, and an element
        /// margin of (15, 25, 15, 15), which is 10 more at the top than on the other sides.
        /// </summary>
        public static Style SelectableXYGraphVerticalStyle
        {
            get
            {
                return new Style(typeof(XYTimeGraph))
                {
                    BasedOn = XYGraphBaseStyle,
                    Setters =
                    {
                        new Setter
                        {
                            Property = XYTimeGraph.CircleRadiusProperty,
                            Value = 13
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.OrientationProperty,
                            Value = GraphOrientation.Vertical
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.IsViewOnlyProperty,
                            Value = false
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.ElementMarginProperty,
                            Value = new Thickness(15, 25, 15, 15)
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.TextHeightProperty,
                            Value = 20
                        },
                        new Setter
                        {
                            Property = XYTimeGraph.MinMaxTextColorProperty,
                            Value = BlueColor
                        },
                       new Setter
                       {
                           Property = XYTimeGraph.CircleColorProperty,
                           Value = Xamarin.Forms.Color.White
                       },

                    }
                };
            }
        }

        #endregion Public Styles

        #region Private Method

        /// <summary>
        /// Builds three candidate sources from the same name and extension, two under the "Images/"
        /// folder and one without it, and lets PlatformSpecificObject.GetValue choose. For ("save",
        /// "png") the candidates are "Images/save.png", "save.png" and "Images/save.png".
        /// </summary>
        public static ImageSource GetImageSource(string fileName, string fileExtension = "png")
        {
            // All three FromFile calls run before GetValue is entered, so each call creates three
            // ImageSource objects before one is chosen.
            return PlatformSpecificObject.GetValue<ImageSource>(ImageSource.FromFile("Images/" + fileName + "." + fileExtension), ImageSource.FromFile(fileName + "." + fileExtension), ImageSource.FromFile("Images/" + fileName + "." + fileExtension));
        }

        #region RadialItemsSelector

        /// <summary>
        /// Style for the selector that the obsolete SingleSwitchStyle points to: blue text for on,
        /// grey for off, and a grey stroke. It sets a vertical text offset of 5 and backgrounds of
        /// (63, 63, 63) for on against page grey for off, so an on item is slightly lighter than
        /// the page.
        /// </summary>
        public static Style RadialItemsSelectorStyle
        {
            get
            {
                return new Style(typeof(RadialItemsSelector))
                {
                    Setters =
                        {
                            new Setter
                            {
                                Property = RadialItemsSelector.OnTextColorProperty,
                                Value = BlueColor
                            },
                            new Setter
                            {
                                Property = RadialItemsSelector.TextOffsetVerticalProperty,
                                Value = 5
                            },
                            new Setter
                            {
                                Property = RadialItemsSelector.OffTextColorProperty,
                                Value = GreyColorElementsAndUnselected
                            },
                            new Setter
                            {
                                Property = RadialItemsSelector.StrokeColorProperty,
                                Value = GreyColorElementsAndUnselected
                            },
                            new Setter
                            {
                                Property = RadialItemsSelector.OnBackgroundColorProperty,
                                Value = Xamarin.Forms.Color.FromRgb(63, 63, 63)
                            },
                            new Setter
                            {
                                Property = RadialItemsSelector.OffBackgroundColorProperty,
                                Value = PageBackground
                            },
                        }
                };
            }

        }

        #endregion RadialItemsSelector

        /// <summary>
        /// Converts 0–255 channel values to the 0–1 doubles the Color constructor takes, with alpha
        /// left at 1. Multiplying by 1.0 makes the division floating point: 46 * 1.0 / 255 ≈ 0.180,
        /// whereas integer 46 / 255 would give 0 and turn the colour black.
        /// </summary>
        private static Xamarin.Forms.Color GetColorFromBytes(int r, int g, int b)
        {
            return new Xamarin.Forms.Color((r * 1.0) / 255, (g * 1.0) / 255, (b * 1.0) / 255);
        }

        #endregion Private Method

        #region Public properties

        /// <summary>
        /// Three expression-bodied whites (236, 236, 236) that differ only in alpha: 37, 56 and 119
        /// of 255, about 0.145, 0.220 and 0.467. The one named most transparent is therefore the
        /// faintest.
        /// </summary>
        public static Xamarin.Forms.Color MostTransparentColor => Xamarin.Forms.Color.FromRgba(236,236,236,37);
        public static Xamarin.Forms.Color LessTransparentColor => Xamarin.Forms.Color.FromRgba(236, 236, 236,56);
        public static Xamarin.Forms.Color LeastTransparentColor => Xamarin.Forms.Color.FromRgba(236, 236, 236,119);

        /// <summary>
        /// Expression-bodied properties have no setter and cannot be reassigned, unlike
        /// ConstantHeigthListItem and PaddingForTransparent, which are plain fields.
        /// </summary>
        public static double TopStackItemWidth => 45;
        public static double ViewsSideBySideEdge => 950;
        public static double ConstantHeigthListItem = 55;
        public static double ImagePickerItemHeight => 54;

        public static double PaddingForTransparent = 15;

        #endregion Public properties

        #region Binding

        /// <summary>
        /// Each binding getter returns a new Binding whose Source is whatever Application.Current
        /// is at that moment, so a read before the application object exists captures null. The
        /// path is a string resolved at run time, so renaming AppWidthDataBaseNotGeneric or the
        /// user properties is not caught at build time.
        /// </summary>
        public static Binding SelectedUserForEditingIsLoginErrorBinding
        {
            get
            {
                // No Mode is set, so each binding takes the default mode of the target property it
                // is applied to.
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.IsLoginError",
                };
            }
        }

        public static Binding SelectedUserForEditingIsPasswordErrorBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.IsPasswordError",
                };
            }
        }

        public static Binding SelectedUserForEditingIsPhoneNumberErrorBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.IsPhoneNumberError",
                };
            }
        }

        public static Binding SelectedUserForEditingIsCountryErrorBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.IsCountryError",
                };
            }
        }

        /// <summary>
        /// The value bindings pair with the four error flags above: Login, Password, PhoneNumber
        /// and Country each have an Is…Error counterpart on the same SelectedUserForEditing object.
        /// </summary>
        public static Binding SelectedUserForEditingLoginBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.Login",
                };
            }
        }

        public static Binding SelectedUserForEditingPasswordBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.Password",
                };
            }
        }

        public static Binding SelectedUserForEditingPhoneNumberBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.PhoneNumber",
                };
            }
        }

        public static Binding SelectedUserForEditingCountryBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUserForEditing.Country",
                };
            }
        }

        /// <summary>
        /// From here on the paths go through SelectedUser instead of SelectedUserForEditing, so
        /// these follow a different object; this set has no password binding.
        /// </summary>
        public static Binding SelectedUserLoginBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUser.Login",
                };
            }
        }

        public static Binding SelectedUserPhoneNumberBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUser.PhoneNumber",
                };
            }
        }

        public static Binding SelectedUserCountryBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUser.Country",
                };
            }
        }

        /// <summary>
        /// Same Application.Current source and string path as the others, so IsAdmin is read from
        /// whichever user SelectedUser holds when the binding resolves.
        /// </summary>
        public static Binding SelectedUserIsAdminBinding
        {
            get
            {
                return new Binding()
                {
                    Source = Xamarin.Forms.Application.Current,
                    Path = "AppWidthDataBaseNotGeneric.SelectedUser.IsAdmin",
                };
            }
        }
        #endregion
    }
}
