/*
 * Adds a pan recognizer on top of the base gestures. While a pan runs, the view fades to 0.75
 * opacity. When the pan completes, the view fades back to full and returns TranslationX to the
 * value stored when the pan started.
 */
using Xamarin.Forms;

namespace SharedProjectQuamemex.SkiasVisuals

{
    public class ViewGesturesTranslateXOnly : ViewGestures
    {
        double oldTranslation;

        public ViewGesturesTranslateXOnly() : base()
        {
            var panGestureRecognizer = new PanGestureRecognizer();
            panGestureRecognizer.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(panGestureRecognizer);
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            if (e.StatusType == GestureStatus.Started)
            {
                oldTranslation = TranslationX;
                this.FadeTo(0.75);
            }

            if (e.StatusType == GestureStatus.Completed)
            {
                this.FadeTo(1);
                TranslationX -= e.TotalX / 5;
                TranslationX = oldTranslation;
            }
        }
    }
}
