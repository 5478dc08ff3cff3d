/*
 * Base ContentView for drawn controls that need touch input; the constructor attaches tap, pinch,
 * and left and right swipe recognizers. A tap becomes a PositionEventArgs holding the touch point
 * relative to this view. It is raised through Tap only while the view is enabled. Swipes in either
 * direction are passed unchanged to Swiped.
 */
using System;
using Xamarin.Forms;

namespace SharedProjectQuamemex.SkiasVisuals
{
    /// <summary>
    /// The base for all elements that are built with skia and need to detect touch events : registers the position of the touch 
    /// </summary>
    public class ViewGestures : ContentView
    {
        public event EventHandler<PositionEventArgs> Tap;
        protected virtual void OnTap(PositionEventArgs e)
        {
            // Disabled views drop taps before any subscriber sees them.
            if (!IsEnabled) return;
            // The local copy keeps a handler removed between the null check and the call from
            // causing a NullReferenceException.
            EventHandler<PositionEventArgs> handler = Tap;
            handler?.Invoke(this, e);
        }

        public event EventHandler<SwipedEventArgs> Swiped;

        public ViewGestures()
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            var pinchGestureRecognizer = new PinchGestureRecognizer();
            pinchGestureRecognizer.PinchUpdated += PinchUpdated;
            var swipeLeftRecognizer = new SwipeGestureRecognizer { Direction = SwipeDirection.Left };
            var swipeRightRecognizer = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };

            swipeLeftRecognizer.Swiped += Swipe_Swiped;
            swipeRightRecognizer.Swiped += Swipe_Swiped;

            this.GestureRecognizers.Add(tapGestureRecognizer);
            this.GestureRecognizers.Add(pinchGestureRecognizer);
            this.GestureRecognizers.Add(swipeLeftRecognizer);
            this.GestureRecognizers.Add(swipeRightRecognizer);
        }

        private void Swipe_Swiped(object sender, SwipedEventArgs e)
        {
            OnSwipe(e);
        }

        public new void OnSwipe(SwipedEventArgs swipedEventArgs)
        {
            EventHandler<SwipedEventArgs> handler = Swiped;
            handler?.Invoke(this, swipedEventArgs);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // GetPosition can return null, so the coordinates are passed on as nullable values.
            var position = ((TapGestureRecognizer)sender).GetPosition(this);
            OnTap(new PositionEventArgs(position?.X, position?.Y));
        }

        private void PinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
        }
    }
}
