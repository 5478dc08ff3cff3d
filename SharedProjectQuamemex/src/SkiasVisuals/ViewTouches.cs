/*
 * Defines a transparent ContentView that wraps its content in a full-size AbsoluteLayout and
 * raises gesture events through its public On methods. Subscribing to Tap or Drag sets the
 * matching bit in SupportGestures, and removing the last handler clears it again. OnTap and OnDrag
 * call their own handlers first and then raise Touch. Every event passes the wrapping layout,
 * which is what the Content getter returns, as its sender. The event argument classes carry
 * positions, drag distances or wheel deltas. A subclass changes only the Windows manipulation mode
 * value.
 */
using System;
using Xamarin.Forms;

namespace SharedProjectQuamemex.SkiasVisuals
{
    public class ViewGestures : ContentView
    {
        /// <summary>
        /// The composite members combine single-bit swipe directions, so gtSwipe covers all four
        /// directions.
        /// </summary>
        [Flags]
        public enum GestureType
        {
            gtNone = 0,
            gtTap = 1,
            gtLongTap = 2,
            gtDrag = 4,
            gtSwipeLeft = 8,
            gtSwipeRight = 16,
            gtSwipeUp = 32,
            gtSwipeDown = 64,
            gtSwipeHorizontal = gtSwipeLeft | gtSwipeRight,
            gtSwipeVertical = gtSwipeUp | gtSwipeDown,
            gtSwipe = gtSwipeHorizontal | gtSwipeVertical
        }

        /// <summary>
        /// The default setting permits simultaneous recognition on iOS, and subclasses may override
        /// it.
        /// </summary>
        public virtual Func<bool> ShouldDoSimultaneouslyOnIOsFunc => () => true;
        public virtual int WinManipulationMode { get; set; } = 65535; // ALL

        public ViewGestures()
        {
            // The transparent background keeps the whole area part of the view even where the
            // content draws nothing.
            BackgroundColor = Color.Transparent;
        }

        public ViewGestures(View content) : this()
        {
            this.Content = content;
        }

        public new View Content
        {
            get => base.Content;
            // Proportional flags with bounds (0, 0, 1, 1) make the assigned view fill the layout.
            // Reading Content afterwards returns the layout, not the assigned view.
            set
            {
                AbsoluteLayout absoluteLayout = new AbsoluteLayout();
                AbsoluteLayout.SetLayoutFlags(value, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(value, new Rectangle(0, 0, 1, 1));
                absoluteLayout.Children.Add(value);
                base.Content = absoluteLayout;
            }
        }

        public event EventHandler<PositionEventArgs> TouchBegan;
        public void OnTouchBegan(double positionX, double positionY)
        {
            TouchBegan?.Invoke(Content, new PositionEventArgs(positionX, positionY));
        }



        public event EventHandler Touch;
        /// <summary>
        /// Handlers receive EventArgs.Empty, so the gestureType argument never reaches them.
        /// </summary>
        public void OnTouch(GestureType gestureType)
        {
            Touch?.Invoke(Content, EventArgs.Empty);
        }

        public event EventHandler TouchEnded;
        public void OnTouchEnded()
        {
            TouchEnded?.Invoke(Content, EventArgs.Empty);
        }

        /// <summary>
        /// This is a bit set of gestures that currently have subscribers.
        /// </summary>
        public GestureType SupportGestures;
        public event EventHandler<PositionEventArgs> Tap
        {
            add
            {
                _tap += value;
                SupportGestures |= GestureType.gtTap;
            }
            remove
            {
                _tap -= value;
                // The XOR clears the gtTap bit only when no handlers remain, because the add
                // accessor set it.
                if (_tap == null)
                    SupportGestures ^= GestureType.gtTap;
            }
        }
        private EventHandler<PositionEventArgs> _tap;
        /// <summary>
        /// The lock object is static, so tap dispatch is serialized across all instances.
        /// </summary>
        private static readonly object TapLocker = new object();

        public void OnTap(double positionX, double positionY)
        {
            lock (TapLocker)
            {
                _tap?.Invoke(Content, new PositionEventArgs(positionX, positionY));
                OnTouch(GestureType.gtTap);
            }
        }

        private EventHandler _elementIteractionEnded;
        public event EventHandler ElementIteractionEnded
        {
            add
            {
                _elementIteractionEnded += value;
            }
            remove
            {
                _elementIteractionEnded -= value;
            }
        }

        public void OnElementIteractionEnded()
        {
            _elementIteractionEnded?.Invoke(Content, EventArgs.Empty);
        }

        /// <summary>
        /// Only handlers added through WheelScrolled receive the point and deltaY.
        /// </summary>
        public void OnWheelScrolled(Point point, double deltaY)
        {
            _wheelScroll?.Invoke(Content, new WheelScrolledEventArgs(point, deltaY));
        }

        private EventHandler<WheelScrolledEventArgs> _wheelScroll;
        public event EventHandler<WheelScrolledEventArgs> WheelScrolled
        {
            add
            {
                _wheelScroll += value;
            }
            remove
            {
                _wheelScroll -= value;
            }
        }

        private EventHandler<DragEventArgs> _drag;
        public event EventHandler<DragEventArgs> Drag
        {
            add
            {
                _drag += value;
                SupportGestures |= GestureType.gtDrag;
            }
            remove
            {
                _drag -= value;
                // This mirrors the Tap accessor: the gtDrag bit is cleared once the last handler
                // is removed.
                if (_drag == null)
                    SupportGestures ^= GestureType.gtDrag;
            }
        }

        /// <summary>
        /// Distances are passed through unchanged, and Touch fires after the Drag handlers.
        /// </summary>
        public void OnDrag(double distanceX, double distanceY)
        {
            _drag?.Invoke(Content, new DragEventArgs(distanceX, distanceY));
            OnTouch(GestureType.gtDrag);
        }
    }

    public class DragEventArgs : EventArgs
    {
        public readonly double DistanceX;
        public readonly double DistanceY;

        public DragEventArgs(double distanceX, double distanceY)
        {
            DistanceX = distanceX;
            DistanceY = distanceY;
        }
    }

    public class WheelScrolledEventArgs : EventArgs
    {
        public readonly Point point;
        public readonly double mouseDelta;

        public WheelScrolledEventArgs(Point point, double mouseDelta)
        {
            this.point = point;
            this.mouseDelta = mouseDelta;
        }
    }

    public class PositionEventArgs : EventArgs
	{
		public readonly double PositionX;
		public readonly double PositionY;

		public PositionEventArgs(double positionX, double positionY)
		{
			PositionX = positionX;
			PositionY = positionY;
		}
	}

    public class ViewGesturesTranslateXOnly : ViewGestures
    {
        /// <summary>
        /// This overrides only the initial manipulation mode value and changes no other behaviour.
        /// </summary>
        public override int WinManipulationMode { get; set; } = 65537;
    }
}
