/*
 * Declares Graph as a partial ViewGestures view whose constructor does nothing.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using SharedHelpers;

namespace SharedProjectQuamemex.SkiasVisuals;

public partial class Graph : ViewGestures
{
   public Graph()
   {
   }
}
