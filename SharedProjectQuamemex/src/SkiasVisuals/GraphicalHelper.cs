/*
 * Static helpers for drawing custom controls with SkiaSharp inside Xamarin.Forms, with no shared
 * state between calls. They cover touch and pixel-ratio conversion, grid and axis drawing, path
 * builders for arcs, ovals, rings and triangles, angle math for circular controls, and fitting
 * text into a rectangle. Every arc-based path is built from GetCyrclePartPoints. DrawTextInRect,
 * GetTextSize and GetRealRectForText size text the same way: GetPaintForTextInRect makes a paint,
 * the text is split into lines, and MakeTextPaintToHaveTheBiggerTextSize changes that one paint's
 * TextSize until the lines fit. GetAngleFromValue and GetPercentageOnCircle both measure from
 * 1.5π, so each undoes the other's mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SharedProjectQuamemex.CustomTypes;

using SharedProjectQuamemex.Helpers;
using Xamarin.Forms;


namespace SharedProjectQuamemex.SkiasVisuals
{
  
    public class GraphicalHelper
    {
        /* this is being called from the UIElement, no matter if it is a grid or an  CyrcleProgressBar or any other, wherever we press, those coords are calculated base on ios/android */
        public static Xamarin.Forms.Point GetTouchedPositionPxBasedOnPlatform(double pressedX, double pressedY, double compressRationToDiu)
        {
            // Android coordinates pass through unchanged, while iOS and every other platform are
            // scaled by the ratio. For example, with a ratio of 2, a press at (10, 20) becomes
            // (20, 40) on iOS and stays (10, 20) on Android.
            switch (Xamarin.Forms.Device.RuntimePlatform)
            {
                case Xamarin.Forms.Device.iOS:
                    return new Xamarin.Forms.Point(pressedX * compressRationToDiu, pressedY * compressRationToDiu);
                case Xamarin.Forms.Device.Android:
                    return new Xamarin.Forms.Point(pressedX, pressedY);
                default:
                    return new Xamarin.Forms.Point(pressedX * compressRationToDiu, pressedY * compressRationToDiu);

            }

        }

        //this function does not get A PICTURE, it gets a BITEMAP data, And it gets a rectangle
        public static void DrawBitmapInRect(byte[] data, SKCanvas canvas, Xamarin.Forms.Rectangle rect)
        {
            // The bytes are decoded here, and if decoding gives null nothing is drawn. The bitmap
            // is stretched to fill the given rectangle.
            using (SKBitmap image = SKBitmap.Decode(data))
            {
                using (SKPaint photoPaint = new SKPaint())
                {
                    if (image != null)
                        canvas.DrawBitmap(image, rect.ToSKRect(), photoPaint);
                }
            }
        }

        public static double RadiansToDegrees(double radians)
        {
            // Example: Math.PI gives 180.
            return radians / Math.PI * 180.0;
        }

        public static double DegreesToRadians(double degrees)
        {
            // Example: 90 gives Math.PI / 2.
            return degrees / 180.0 * Math.PI;
        }


        //this is used to get your children position x or y in center or up down to side/etc... 
        public static double GetVerticalOffset(LayoutAlignment verticalOptions, double totalWidth, double elementWidth, double minMargin = 0)
        {
            // Only the total and element sizes are used, not the axis. For example, with total
            // 100, element 40 and margin 5, Start gives 5, Center gives 30 (the margin is ignored)
            // and End gives 55. Any other alignment, such as Fill, gives 0.
            switch (verticalOptions)
            {
                case LayoutAlignment.Start:
                    return minMargin;
                case LayoutAlignment.Center:
                    return (totalWidth - elementWidth) / 2;
                case LayoutAlignment.End:
                    return totalWidth - (elementWidth) - minMargin;

                default:
                    return 0;
            }


        }

        internal static void DrawGridTexts(SKPoint startPoint, SKPoint endPoint, SKCanvas canvas, List<double> doubles, SKPaint textPaint, List<DateTime> dateTimes , double yIncrement, double xIncrement, double gridOffsetDown)
        {

            // The value labels start at the bottom edge, raised by gridOffsetDown, and climb one
            // yIncrement per label. This matches DrawGrid, which draws its rows from endPoint.Y
            // upward and returns the step through its out parameter.
            float currentDrawY = (float) (endPoint.Y-gridOffsetDown);

            for (int i = 0; i < doubles.Count; i++)
            {
                // Each value is drawn at startPoint.X with two decimals and a degree sign
                // appended.
                canvas.DrawText(doubles[i].ToString("#.00") +"°", startPoint.X, currentDrawY, textPaint);
                currentDrawY -= (float)yIncrement;
            }

            for (int i = 0; i < dateTimes.Count; i++)
            {

                // Date labels step right by xIncrement from the left edge. The last one is pulled
                // 20 px left, which keeps it from running past the right edge.
                float currentX = (float)(startPoint.X + i * xIncrement);

                if (i == dateTimes.Count-1)
                    currentX -= 20;

                // Each date takes two lines: the date sits one text size above endPoint.Y and the
                // time sits on endPoint.Y.
                canvas.DrawText(dateTimes[i].ToString("dd\\/MM\\/yy"), currentX, endPoint.Y-textPaint.TextSize, textPaint );
                canvas.DrawText(dateTimes[i].ToString("    HH:mm   "), currentX, endPoint.Y , textPaint);


            }

        }

       
        //returns a ratio that we must multiply all the shapes by, to display it correctly no matter what smartphone...
        public static double GetDiuToPixelRatio()
        {
            // The platform implementation is looked up through DependencyService on every call,
            // and nothing is cached.
            var v = DependencyService.Get<IDiuToPixelRatio>();
            var q = v.GetDiuToPixelRatio();
            return q;
        }

        /// <summary>
        /// This returns numVerticies + 1 points on a circle, starting at angleOffsetRaidans and
        /// stepping (maxAngleRadians - minAngleRadians) / numVerticies each time, so numVerticies
        /// must be above zero. Callers that pass (0, 180°) get a step of -180°/n, which sweeps in
        /// the negative direction. Because screen y points down, an offset of -90° then runs top →
        /// left → bottom, and an offset of 90° runs bottom → right → top.
        /// </summary>
        public static List<SKPoint> GetCyrclePartPoints(int numVerticies, double centerX, double centerY, double R, double maxAngleRadians, double minAngleRadians, double angleOffsetRaidans)
        {


            var points = new List<SKPoint>();

            var radius = R;
            var curAngle = angleOffsetRaidans;
            var angleDelta = maxAngleRadians - minAngleRadians;

            // The loop uses <= so that the end angle is included. With n = 2 that gives three
            // points: the start, the middle and the end.
            for (var i = 0; i <= numVerticies; i++)
            {
                var point = new SKPoint((float)(centerX + radius * Math.Cos(curAngle)),
                         (float)(centerY + radius * Math.Sin(curAngle)));

                curAngle += angleDelta / numVerticies;

                points.Add(point);
            }

           
            return points;
        }


        public static void DrawGrid(SKPoint startPoint, SKPoint endPoint, double rowsCount, double colsCount, SKCanvas surfaceCanvas, SKPaint linesPaint, out double yStep, out double xStep)
        {
            // height and width come out negative if endPoint does not lie below and to the right
            // of startPoint.
            double height = endPoint.Y - startPoint.Y,

            width = endPoint.X - startPoint.X;
            // The steps are handed back so that DrawGridTexts can place labels on the same lines.
            yStep = (height) / rowsCount;
            xStep = (width) / colsCount;
            var currY = endPoint.Y;
            // Horizontal lines start at the bottom edge and move up, so the bottom line is drawn
            // here and the top line is not. With a fractional rowsCount the loop runs
            // ceil(rowsCount) times.
            for (int i = 0; i < rowsCount; i++)
            {
                    surfaceCanvas.DrawLine(startPoint.X, currY , endPoint.X, currY, linesPaint);
                    currY -= (float)yStep;

            }
            float currX = startPoint.X;
            // Vertical lines start at the left edge, so the right edge is left to the border lines
            // below.
            for (int i = 0; i < colsCount; i++)
            {
                surfaceCanvas.DrawLine(currX, startPoint.Y, currX, endPoint.Y, linesPaint);
                currX += (float)xStep;
            }
            // These draw the top and right borders, which the two loops never reach.
            surfaceCanvas.DrawLine(startPoint.X, startPoint.Y, endPoint.X, startPoint.Y,linesPaint);
            surfaceCanvas.DrawLine(endPoint.X, startPoint.Y , endPoint.X, endPoint.Y, linesPaint);

        }
        /// <summary>
        /// Draws a background inset by margin on every side, a main line on each axis, and tick
        /// marks linesOffset long outside the grid. isVertical puts the x axis at the top with
        /// ticks pointing up; otherwise it sits at the bottom with ticks pointing down.
        /// </summary>
        public static void DrawGridAxes(float width, float height, float margin, double rows, double cols, SKCanvas surfaceCanvas, SKPaint linesPaint, SKColor gridBackground, bool isVertical, int linesOffset)
        {
            //of the grid outside to in ! margin should be equal to the width and height of the self and we should put canvas to a propper center 
            float gridHeight = (float) (height - 2* margin),

            gridWidth = (float) (width - 2* margin);




            // The background fills from (margin, margin) to (margin + gridWidth, margin +
            // gridHeight), which is the full size less margin on each side.
            surfaceCanvas.DrawRect(new SKRect(margin, margin, gridWidth+margin, gridHeight+margin ), new SKPaint() { Color = gridBackground  });

                float yStep = (float)(gridHeight / rows);
              
                // When the axis is at the bottom the row step is negated, so the row ticks below
                // climb up from the bottom edge.
                if(!isVertical)
                {
                 yStep *= -1;
                }
                // Example: width 200, margin 20 and cols 4 give a gridWidth of 160 and an xStep of
                // 40, so column ticks fall at 20, 60, 100, 140 and 180.
                float xStep = (float)(gridWidth / cols); //rows and collumns...

                float currX = margin;
                // Rows and columns are floored for the loop counts, while the steps above still
                // divide by the unfloored values.
                int rIntValue = (int)Math.Floor(rows);
                int cIntValue = (int)Math.Floor(cols);

                // This is the vertical axis line at the left edge. It runs past the grid by
                // linesOffset on the side where the column ticks are.
                if (isVertical)
                {
                    surfaceCanvas.DrawLine(currX, margin - linesOffset, currX, gridHeight + margin, linesPaint);

                }
                else
                {
                    surfaceCanvas.DrawLine(currX, margin, currX, gridHeight + margin + linesOffset, linesPaint);
                }
                // floor(cols) + 1 ticks are drawn so that both the left and right ends get one.
                for (int i = 0; i < cIntValue + 1; i++)
                {
                    if (isVertical)
                    {
                        surfaceCanvas.DrawLine(currX, margin - linesOffset, currX, margin , linesPaint);

                    }
                    else
                    {
                        surfaceCanvas.DrawLine(currX, margin, currX, margin + linesOffset, linesPaint);
                    }
                    currX += xStep;
                }
            float currY;
            // The horizontal axis lies on the top edge when isVertical is set and on the bottom
            // edge otherwise. Its left end reaches out by linesOffset.
            if (isVertical)
                {
                    currY = margin;
                }else
                {
                    currY = margin + gridHeight;
                }
                surfaceCanvas.DrawLine(margin - linesOffset, currY, gridWidth + margin, currY, linesPaint);

                // Row ticks run from margin - linesOffset to margin, to the left of the grid,
                // starting at the axis edge and moving by yStep.
                for (int i = 0; i < rIntValue + 1; i++)
                {
                    surfaceCanvas.DrawLine(margin-linesOffset, currY, margin, currY, linesPaint);
                    currY += yStep;

                }

        }

        /// <summary>
        /// The filled background and its outline start at startX + linesOffset and startY +
        /// linesOffset and reach to startX + width and startY + height. The grid lines start at
        /// startX and startY, so each line sticks out by linesOffset on the left or top and forms a
        /// tick.
        /// </summary>
        public static void DrawGrid(float width,float height, float startX, float startY,   double rows, double cols, SKCanvas surfaceCanvas, SKPaint linesPaint, SKColor gridBackground, int linesOffset =0)
        {
            int rIntValue = (int)Math.Floor(rows);
            int cIntValue = (int)Math.Floor(cols);

            // The background is filled first so that the outline and lines drawn next stay on top.
            surfaceCanvas.DrawRect(new Xamarin.Forms.Rectangle((startX +linesOffset), (startY + linesOffset), (width-linesOffset), height-linesOffset ).ToSKRect(), new SKPaint(){Color = gridBackground });

           surfaceCanvas.DrawRect(new Xamarin.Forms.Rectangle((startX + linesOffset), (startY + linesOffset), (width - linesOffset), height - linesOffset).ToSKRect(), linesPaint);

            // The steps divide only the inset area. For example, width 100, linesOffset 10 and
            // cols 3 give an xStep of 30, with vertical lines at startX + 10, 40, 70 and 100.
            float yStep = (float) ((height-linesOffset) / rows);


            float xStep = (float) ((width-linesOffset) / cols); //rows and collumns...

            float currX = startX + linesOffset;
            float currY;
            // floor(cols) + 1 lines are drawn, so the first and last land on the left and right
            // edges of the inset area.
            for (int i = 0; i < cIntValue + 1; i++)
            {

                surfaceCanvas.DrawLine(currX, startY, currX, height + startY, linesPaint);
                currX += xStep;

            }

             // Horizontal lines start at the inset top and run the full width from startX.
             currY= startY + linesOffset;
            for (int i = 0; i < rIntValue + 1; i++)
            {

                surfaceCanvas.DrawLine(startX, currY, width + startX, currY, linesPaint);
                currY += yStep;

            }

        }

        /*to be used to set a seekbar image as a lock,  x,y is the center, and the cyrcleRadius i sthe radius of the half cyrcle , bodylength is the lenght of a half cyrcle and a body, isOnTheLeft - we are putting the half cyrcle on the left*/
        public static SKPath GetHalfOvalPath(int pointNumberOnCircle, double circleCenterX, float centerY, double cyrcleRadius, double bodyLength, bool isOnTheLeft)
        {
            SKPath path = new SKPath();
            SKPoint firstMove, lastMove;

            var differentPoints = new List<SKPoint>();
            // On the left: the path starts at the body's top-right corner, follows the left half
            // circle from top to bottom, then goes to the bottom-right corner.
            if (isOnTheLeft)
            {
                firstMove = new SKPoint((float)(circleCenterX + bodyLength), (float)(centerY - cyrcleRadius));
                lastMove = new SKPoint((float)(circleCenterX + bodyLength), (float)(cyrcleRadius + centerY));
                differentPoints = GetCyrclePartPoints(pointNumberOnCircle, circleCenterX, centerY, cyrcleRadius, 0, DegreesToRadians(180), DegreesToRadians(-90));
            }
            else
            {
                // On the right it is mirrored: the path starts at the bottom-left corner, follows
                // the right half circle from bottom to top, then goes to the top-left corner.
                lastMove = new SKPoint((float)(circleCenterX - bodyLength), (float)(centerY - cyrcleRadius));
                firstMove = new SKPoint((float)(circleCenterX - bodyLength), (float)(cyrcleRadius + centerY));
                differentPoints = GetCyrclePartPoints(pointNumberOnCircle, circleCenterX, centerY, cyrcleRadius, DegreesToRadians(0), DegreesToRadians(180), DegreesToRadians(90));
            }



            path.MoveTo(firstMove);
            foreach (var differentPoint in differentPoints)
            {
                path.LineTo(differentPoint);

            }
            path.LineTo(lastMove);
            // Drawing a line back to firstMove closes the outline without calling Close.
            path.LineTo(firstMove);
            return path;
        }

        /// <summary>
        /// Builds a stadium shape with a left half circle centred at firstCircleCenterX and a right
        /// half circle bodyLength further right. The total width is bodyLength + 2 × cyrcleRadius.
        /// </summary>
        public static SKPath GetOvalPath(int pointNumberOnCircle, double firstCircleCenterX, double y, double cyrcleRadius, double bodyLength)
        {

            // The left arc runs top → left → bottom and the right arc runs bottom → right → top.
            // Joining them in order forms the straight bottom and top edges with no extra points.
            var circleLeft = GetCyrclePartPoints(pointNumberOnCircle, firstCircleCenterX, y, cyrcleRadius, 0, DegreesToRadians(180), DegreesToRadians(-90));
            var circleRight = GetCyrclePartPoints(pointNumberOnCircle, firstCircleCenterX + bodyLength, y, cyrcleRadius, DegreesToRadians(0), DegreesToRadians(180), DegreesToRadians(90));
            SKPath path = new SKPath();


            path.MoveTo(circleLeft.First());
            foreach (SKPoint pta in circleLeft)
            {
                path.LineTo(pta);
            }

            foreach (SKPoint sKPoint in circleRight)
            {
                path.LineTo(sKPoint);
            }
            // The path returns to the first left point, which closes the top edge.
            path.LineTo(circleLeft.First());
            
            return path;
        }

        public static void DrawDisableForeground(float width, float height, SKCanvas surfaceCanvas)
        {
            var disabledPaint = new SKPaint();
            // The paint is a translucent grey, with an alpha of 150 out of 255.
            disabledPaint.Color = new SKColor(155, 155, 155, 150);
            // SrcATop draws the grey only where the canvas already has content and keeps the alpha
            // that is there. Transparent areas stay transparent, so the control is greyed out
            // without adding a box around it.
            disabledPaint.BlendMode = SKBlendMode.SrcATop;
           

            surfaceCanvas.DrawRect(new SKRect(0, 0, width, height), disabledPaint);
        }

        //this one is used to calculate the right offsets so that it would not start there, where the title is... 
        public static Xamarin.Forms.Rectangle GetRealRectForText(Xamarin.Forms.Rectangle r, string text, SKTextAlign textAlign, int maxTextSize = int.MaxValue, int maxLinesCount =int.MaxValue)
        {
            // The colour makes no difference here, because this paint is only used for measuring.
            // The steps run in the same order as in DrawTextInRect: make the paint, split the
            // text, then resize it.
            var textPaint = GetPaintForTextInRect(r, new Xamarin.Forms.Color(0,0,0), textAlign, maxTextSize);
            var substrings = GetSubstringsToBeDrawnInRect(r, text, textPaint, maxLinesCount);
            MakeTextPaintToHaveTheBiggerTextSize(r, substrings, textPaint, maxTextSize);

            // The block height is lines × text size, and its width is that of the widest measured
            // line.
            double height = substrings.Count * textPaint.TextSize;
            double width = 0;
            foreach (var substring in substrings)
            {

                width = Math.Max(width, textPaint.MeasureText(substring));
            }
            // The block is always centred vertically in r. Horizontally it follows textAlign:
            // flush left, flush right, or centred for any other value.
            if (textAlign == SKTextAlign.Left)
            {
                return new Xamarin.Forms.Rectangle(r.X, r.Y + (r.Height - height) / 2, width, height);
            }
            else if (textAlign == SKTextAlign.Right)
            {
                return new Xamarin.Forms.Rectangle(r.X + r.Width - width , r.Y + (r.Height - height) / 2, width, height);

            }
            else 
            {
                return new Xamarin.Forms.Rectangle(r.X + (r.Width - width) / 2, r.Y + (r.Height - height) / 2, width, height);

            }
        }

      /// <summary>
      /// Get the text size that the DrawTextInRect would give...
      /// 
      /// </summary>
        public static double GetTextSize(Xamarin.Forms.Rectangle r, string text, Xamarin.Forms.Color textColor, Xamarin.Forms.TextAlignment verticalTextAlignment, Xamarin.Forms.TextAlignment horizontalTextAlignment, double maxTextSize = double.MaxValue, bool shouldKeepAreasBetweenLines = true, int maxLinesCount = int.MaxValue, Func<string> maxTextFunc = null)
        {

            // Empty or null text returns 0 before any paint is made.
            if (string.IsNullOrEmpty(text))return 0;
            // Only the paint's alignment, maxTextSize, maxLinesCount and maxTextFunc affect the
            // size, passed the same way as in DrawTextInRect, so this returns the size that
            // DrawTextInRect would draw with.
            var textPaint = GetPaintForTextInRect(r, textColor, verticalTextAlignment.GetSkTextAlign(), maxTextSize);

            List<string> substrings = GetSubstrings(r, text, maxLinesCount, maxTextFunc, textPaint);


            MakeTextPaintToHaveTheBiggerTextSize(r, substrings, textPaint, maxTextSize);

            return textPaint.TextSize;


        }




        //this function is used to draw the text let's say on the EditPage to actually show all the words...
        public static double DrawTextInRect(Xamarin.Forms.Rectangle r, string text,
            Xamarin.Forms.Color textColor, SKCanvas surfaceCanvas,
            TextAlignment verticalTextAlignment, TextAlignment horizontalTextAlignment, double maxTextSize  = double.MaxValue,
            bool shouldKeepAreasBetweenLines = true, int maxLinesCount = int.MaxValue, Func<string> maxTextFunc = null)
        {
            if (string.IsNullOrEmpty(text)) return 0; 

            // verticalTextAlignment sets the paint's horizontal SKTextAlign, and
            // horizontalTextAlignment further down picks the vertical start position.
            var textPaint = GetPaintForTextInRect(r, textColor, verticalTextAlignment.GetSkTextAlign(), maxTextSize);

            List<string> substrings = GetSubstrings(r, text, maxLinesCount, maxTextFunc, textPaint);

            MakeTextPaintToHaveTheBiggerTextSize(r, substrings, textPaint, maxTextSize);

            // for the font sizes 14 and 12, somehow the text displayed is equal to the text size...
            var textHeight = textPaint.TextSize * 3 / 4;//maxTextSize upper font border...

            double gapHeight;
            if (shouldKeepAreasBetweenLines)
            {

                // With spacing kept, the free height is split into n + 1 equal gaps, above,
                // between and below the lines. For example, height 100, size 40 (line height 30)
                // and 2 lines give a gap of 40 / 3 ≈ 13.33 and a yIncrement of ≈ 43.33.
                gapHeight = (r.Height - textHeight * substrings.Count) / (substrings.Count + 1);
            }
            else
            {
                // Without spacing, the free height is split into only two gaps, above and below
                // the block.
                gapHeight = (r.Height - textHeight * substrings.Count) / 2;
            }
            double yIncrement = textHeight + gapHeight;


            double initialDrawingY = 0;
            // Center puts the first baseline one gap plus one line height down; with the numbers
            // above that is ≈ 43.33, and the second line is at ≈ 86.67. Start places it near the
            // top, using GraphicalConstants.TextDownOffsetRatio. Any other value works back from
            // the bottom so that the last line ends near r.Height.
            if (horizontalTextAlignment == TextAlignment.Center)
            {
                    initialDrawingY = gapHeight + textHeight;
          
            }
            else if (horizontalTextAlignment == TextAlignment.Start)
            {
                initialDrawingY = textHeight - GraphicalConstants.TextDownOffsetRatio * textHeight;
            }
            else
            {
                initialDrawingY = r.Height - GraphicalConstants.TextDownOffsetRatio * textHeight - (substrings.Count - 1) * yIncrement;
            }

            // When a template string is given for one line, the sizing above came from that
            // template. The real text is then drawn whole on one baseline at the template's fitted
            // size.
            if (maxTextFunc != null && !string.IsNullOrEmpty(maxTextFunc.Invoke()) && maxLinesCount == 1)
            {

                var textPath = new SKPath();
                textPath.MoveTo((float)r.Left, (float)(r.Top + initialDrawingY));
                textPath.LineTo((float)r.Right, (float)(r.Top + initialDrawingY));
                surfaceCanvas.DrawTextOnPath(text, textPath, 0, 0, textPaint);
            }
            else
            {
                for (int i = 0; i < substrings.Count; i++)
                {
                    // A null line stops drawing at once and returns 0, leaving any earlier lines
                    // already drawn.
                    if (substrings[i] == null) { return 0; }

                    var textPath = new SKPath();

                    double drawingY;
                    // With spacing kept, lines are one full yIncrement apart. Otherwise they are
                    // only one line height apart, counted from the first baseline.
                    if (shouldKeepAreasBetweenLines)
                    {
                        drawingY = (r.Top + (i * yIncrement) + initialDrawingY);
                    }
                    else
                    {
                        drawingY = (r.Top + initialDrawingY + i * textHeight);
                    }


                    // Each line is drawn along a straight horizontal path at its baseline,
                    // spanning the rectangle's width.
                    textPath.MoveTo((float)r.Left, (float)drawingY);//here the device can be an issue...
                    textPath.LineTo((float)r.Right, (float)drawingY);

                    surfaceCanvas.DrawTextOnPath(substrings[i], textPath, 0, 0, textPaint);
                }
            }


            return textPaint.TextSize;

        }

        /// <summary>
        /// Text that already contains '\n' is kept as its own lines, with no further splitting or
        /// limit on the number of lines. Only single-line text is broken up automatically by width.
        /// Either way, GetSubstringsToBeDrawnInRect may lower textPaint.TextSize as a side effect.
        /// </summary>
        private static List<string> GetSubstrings(Xamarin.Forms.Rectangle r, string text, int maxLinesCount, Func<string> maxTextFunc, SKPaint textPaint)
        {
            var substrings = text.Split('\n').ToList();

            if (substrings.Count <= 1)
            {
                



                // With a template and a one-line limit, the template string is split in place of
                // the real text, so the size depends on the template, not on the current value.
                if (maxTextFunc != null && !string.IsNullOrEmpty(maxTextFunc.Invoke()) && maxLinesCount == 1)
                {
                    substrings = GetSubstringsToBeDrawnInRect(r, maxTextFunc.Invoke(), textPaint, maxLinesCount);
                }
                else
                {
                    substrings = GetSubstringsToBeDrawnInRect(r, text, textPaint, maxLinesCount);
                }
            }

            return substrings;
        }

        /// <summary>
        /// The first loop grows the size by 1 while the lines fit and the size is below
        /// maxTextSize. It stops at the first size that no longer fits, or at the maximum. The
        /// second loop steps down until the lines fit, never going below 2. For example, if 17 is
        /// the largest size that fits, growth stops at 18 and shrinking brings it back to 17. If
        /// nothing fits even at size 2, the paint stays at 2.
        /// </summary>
        private static void MakeTextPaintToHaveTheBiggerTextSize(Xamarin.Forms.Rectangle r, List<string> substrings, SKPaint textPaint, double maxTextSize = double.MaxValue)
        {
            while (GetIsValid(r, substrings, textPaint))
            {
                if (textPaint.TextSize >= maxTextSize)
                    break;

                textPaint.TextSize += 1;
            }
            while (!GetIsValid(r, substrings, textPaint) && textPaint.TextSize > 2)
            {
                textPaint.TextSize -= 1;
            }
        }

        /// <summary>
        /// Tries the whole text on one line first, then keeps lowering the size and splitting
        /// further while the lines do not fit. It stops once the list reaches maxCount or the size
        /// drops to 2 or below. With a maxCount of 1 it returns the text unchanged and leaves the
        /// size alone.
        /// </summary>
        private static List<string> GetSubstringsToBeDrawnInRect(Xamarin.Forms.Rectangle r, string text, SKPaint textPaint, int maxCount)
        {
            //first try to put all the text in one line..           
            int numberOfSubstrings = 1;

            var substrings = new List<string>() { text };
            while (!GetIsValid(r, substrings, textPaint) && (substrings.Count < maxCount && (textPaint.TextSize > 2)))
            {


                // The count passed below is taken before it is incremented. So the first pass only
                // lowers the size and keeps one line, and the second pass makes two. For example,
                // size 60 becomes 31 with one line, then 31 / 3 + 1 ≈ 11.33 with two lines.
                textPaint.TextSize = textPaint.TextSize / (numberOfSubstrings + 1) + 1;
                substrings = GetSubstrings(numberOfSubstrings++, text);
            }

            return substrings;
        }

        private static SKPaint GetPaintForTextInRect(Rectangle r, Xamarin.Forms.Color textColor, SKTextAlign textAlign, double maxTextSize)
        {
            // The starting size is the lesser of the rectangle height and maxTextSize, which is
            // the largest size one line could fit at vertically.
            SKPaint textPaint = new SKPaint()
            {
                Typeface = GetTypeFaceFontFamily(),
                TextAlign = textAlign,
                Color = textColor.ToSKColor(),
                IsAntialias = true,
                TextSize = (float)Math.Min(r.Height, maxTextSize)
            };
            return textPaint;
        }

        public static SKTypeface GetTypeFaceFontFamily()
        {
            // The typeface is looked up by the family name "arial".
            return SKTypeface.FromFamilyName("arial");
        }



        /// <summary>
        /// Splits text into equal runs of characters, not at word breaks. The first (length % n)
        /// pieces get one extra character, and the last piece takes whatever is left. For example,
        /// "abcdefg" split into 3 gives "abc", "de" and "fg".
        /// </summary>
        private static List<string> GetSubstrings(int numberOfSubstrings, string text)
        {
            var result = new List<string>();

            int intValIncrement = text.Length / numberOfSubstrings;
            int remainder = text.Length % numberOfSubstrings;
            int startIndex = 0;

            for (var i = 0; i < numberOfSubstrings - 1; i++)
            {
                if (i < remainder)
                {
                    result.Add(text.Substring(startIndex, intValIncrement + 1));
                    startIndex += (intValIncrement + 1);
                }
                else
                {
                    result.Add(text.Substring(startIndex, intValIncrement));
                    startIndex += intValIncrement;
                }
            }
            result.Add(text.Substring(startIndex));

            return result;
        }

        private static bool GetIsValid(Rectangle rectangle, List<string> substrings, SKPaint textPaint)
        {
            // A null or empty list never counts as fitting, which also stops the growth loop in
            // MakeTextPaintToHaveTheBiggerTextSize at once.
            if (substrings == null || substrings.Count == 0) return false;

            // The lines fit when lines × text size is at most the height and each line's measured
            // width is at most the width. Null lines are skipped in the width check.
            if (substrings.Count * textPaint.TextSize > rectangle.Height) return false;

            foreach (var substr in substrings)
            {
                if (substr != null && textPaint.MeasureText(substr) > rectangle.Width) return false;
            }

            return true;
        }

        /// <summary>
        /// Scales a width × height box by the ratios and places it inside. The parameter named
        /// verticalAlignment sets x, and horizontalAlignment sets y. For example, width 200 with a
        /// ratio of 0.5 gives a new width of 100, with x at 0 for Start, 50 for Center and 100 for
        /// End. Any other alignment leaves x or y at 0.
        /// </summary>
        public static Rectangle GetSubRect(double widthPx, double heightPx, double widthRatio, double heightRatio, TextAlignment horizontalAlignment, TextAlignment verticalAlignment)
        {
            double x = 0;
            double y = 0;
            double newWidth;
            double newHeight;

            newWidth = widthPx * widthRatio;
            newHeight = heightPx * heightRatio;

            switch (verticalAlignment)
            {
                case TextAlignment.Start:
                    x = 0;
                    break;
                case TextAlignment.Center:
                    x = (widthPx - newWidth) / 2;
                    break;
                case TextAlignment.End:
                    x = (widthPx - newWidth);
                    break;
            }


            switch (horizontalAlignment)
            {
                case TextAlignment.Start:
                    y = 0;
                    break;
                case TextAlignment.Center:
                    y = (heightPx - newHeight) / 2;
                    break;
                case TextAlignment.End:
                    y = (heightPx - newHeight);
                    break;
            }




            return new Rectangle(x, y, newWidth, newHeight);




        }

        public static double GetAngleDelta(double currentAngle, double newAngle)
        {
            // When the two angles lie on either side of the 0/2π seam, the difference is adjusted
            // by 2π so the small step across the seam comes back. For example, 0.1 and 6.2 give
            // 0.1 + 2π − 6.2 ≈ 0.18 rather than −6.1, and 6.2 and 0.1 give ≈ −0.18.
            if (currentAngle + newAngle > Math.PI && Math.Abs(currentAngle - newAngle) > Math.PI)
            {
                if (currentAngle > newAngle) return currentAngle - (2 * Math.PI) - newAngle;
                return currentAngle + (2 * Math.PI) - newAngle;
            }
            return currentAngle - newAngle;
        }

        public static bool IsPointInRect(Xamarin.Forms.Rectangle rectPx, Xamarin.Forms.Point pointPx)
        {
            // The comparisons are strict, so a point lying exactly on an edge counts as outside.
            return pointPx.X > rectPx.Left && pointPx.X < rectPx.Right && pointPx.Y < rectPx.Bottom && pointPx.Y > rectPx.Top;
        }

        public static SKPath GetCirclePartPath(Xamarin.Forms.Point center, double innerRadius, double minAngleRadians, double maxAngleRadians, double angleOffsetRaidans, double thickness, int circlePointsCount)
        {
            // Here the arguments go to GetCyrclePartPoints in its own (max, min) order, so the
            // sweep is maxAngleRadians − minAngleRadians.
            var innerPoints = GetCyrclePartPoints(circlePointsCount, center.X, center.Y, innerRadius, maxAngleRadians, minAngleRadians, angleOffsetRaidans);
            var outerPoints = GetCyrclePartPoints(circlePointsCount, center.X, center.Y, innerRadius + thickness, maxAngleRadians, minAngleRadians, angleOffsetRaidans);

            SKPath path = new SKPath();

            // The band is traced along the outer arc forward, then back along the inner arc in
            // reverse, then closed at the first outer point.
            path.MoveTo(outerPoints.First());
            foreach (SKPoint pta in outerPoints)
            {
                path.LineTo(pta);
            }

            for (var i = innerPoints.Count - 1; i >= 0; i--)
            {
                path.LineTo(innerPoints.ElementAt(i));

            }
            path.LineTo(outerPoints.First());
            // The path then runs one more segment along the first outer step. This needs at least
            // two outer points, which any circlePointsCount of 1 or more gives.
            path.LineTo(outerPoints.ElementAt(1));
            return path;
        }

        public static SKPath GetTrianglePath(SKPoint leftUpPoint, SKPoint rigthIUpPoint, SKPoint topUpPoint)
        {
            // The path is never closed. A fill closes it implicitly, but a stroke leaves the side
            // from topUpPoint back to leftUpPoint undrawn.
            var path = new SKPath();
            path.MoveTo(leftUpPoint);
            path.LineTo(rigthIUpPoint);
            path.LineTo(topUpPoint);
            return path;
        }

        public static double GetAngleFromPoints(Xamarin.Forms.Point pointPx, Xamarin.Forms.Point centerPointPx)
        {
            var hipotinuse = pointPx.Distance(centerPointPx);

            // Acos of the x offset over the distance gives an angle from 0 to π, with no side
            // chosen yet. A point at the centre gives 0/0, which makes NaN.
            var answer = Math.Acos((pointPx.X - centerPointPx.X) / hipotinuse);

            // Screen y grows downward, so a point below the centre is mirrored to 2π − angle. For
            // example, (0, 10) around (0, 0) gives acos(0) = π/2, which becomes 3π/2.
            if (pointPx.Y > centerPointPx.Y) answer = (2 * Math.PI) - answer;

            return answer;

        }

        public static double GetAngleFromValue(double value, List<double> data, double minAngle, double maxAngle)
        {
            if (data == null || data.Count == 0)
                return minAngle;

            int index = 0;

            // The value is found by exact double equality and its first match is used. A value
            // that is not in the list falls back to index 0, which is minAngle.
            if (data.Contains(value))
                index = data.IndexOf(value);

            // Example: with 5 items, index 2, minAngle 0 and maxAngle π, the result is 0 + π × 2/4
            // = π/2.
            double answer = minAngle + (maxAngle - minAngle) * (index / (double)(data.Count - 1));


            // The angle is measured back from 1.5π and wrapped into the positive range. With the
            // example above, 1.5π − π/2 gives π.
            double fix = 1.5 * Math.PI - answer;

            if (fix < 0)
                fix = fix + 2 * Math.PI;

            return fix;
        }


        public static double GetPercentageOnCircle(double angle, double minAngle, double maxAngle)
        {
            // This undoes GetAngleFromValue: below 1.5π the distance from 1.5π is taken directly,
            // and from 1.5π up 3.5π − angle is used. For example, an angle of π gives π/2, which
            // with a range of 0 to π is 0.5.
            if (angle < (1.5 * Math.PI))
            {
                angle = (1.5 * Math.PI) - angle;
            }
            else
            {
                angle = (2 * Math.PI) - angle + (1.5 * Math.PI);
            }

            if (angle < 0)
                angle = angle + (2 * Math.PI);

            double percentragePosition = ((angle - minAngle) / (maxAngle - minAngle));
            // The ratio is passed to PropertiesHelper.SetToRange with bounds 0 and 1 before it is
            // returned.
            PropertiesHelper.SetToRange(ref percentragePosition, 0, 1);
            return percentragePosition;
        }

        public static void DrawRing(Xamarin.Forms.Point center, double ringWidthPx, double totalRadisu, SKCanvas canvas, SKPaint paint)
        {
            // totalRadisu is used as the inner radius, so the ring spreads outward by ringWidthPx.
            // The full circle is drawn as 15 steps, which gives 16 points.
            SKPath arc = GetCirclePartPath(center, totalRadisu, 0, Math.PI * 2, 0, ringWidthPx, 15);
            canvas.DrawPath(arc, paint);
        }
    }
}
