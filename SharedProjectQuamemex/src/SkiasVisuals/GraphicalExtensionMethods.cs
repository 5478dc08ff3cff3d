/*
 * Extension helpers that map Xamarin.Forms text alignment to SkiaSharp alignment and queue a
 * canvas redraw on the main thread, logging and rethrowing if queuing fails.
 */
using Newtonsoft.Json;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using Xamarin.Forms;

namespace SharedProjectQuamemex.SkiasVisuals
{
    public static class GraphicalExtensionMethods
    {
        public static SKTextAlign GetSkTextAlign(this TextAlignment align)
        {
            switch (align)
            {
                case TextAlignment.Start:
                    return SKTextAlign.Left;
                case TextAlignment.End:
                    return SKTextAlign.Right;
                case TextAlignment.Center:
                    return SKTextAlign.Center;
                // Any value other than the three named members falls back to left alignment.
                default:
                    return SKTextAlign.Left;
            }
        }

        /// <summary>
        /// Only on main thread
        /// </summary>
        public static void MyInvalidateSurface(this SKCanvasView canvasView)
        {
            try
            {
                // The redraw is only queued, so the call can return before it runs, and errors
                // thrown inside the lambda are not caught here.
                Device.BeginInvokeOnMainThread(() =>
                {
                    canvasView.InvalidateSurface();
                });
            }
            catch (Exception e)
            {
                Logger.GetInstance().LogToFile(LogType.Error, e.Message);
                // Callers receive a generic exception, and the original message is kept only in
                // the log file.
                throw new Exception("My invalidate");
            }
        }

    }

}
