/*
 * Static SkiaSharp drawing and geometry helpers for Xamarin.Forms views, holding no state between
 * calls. They cover touch-coordinate scaling per platform, chart grids, axis ticks and labels,
 * bitmaps, and fitted text. Shape builders (half ovals, ovals, ring sectors, rings) all sample
 * arcs through GetCyrclePartPoints and join the samples with straight segments. The text helpers
 * share one pipeline. A paint is first sized to the rectangle height, then the text is split into
 * lines, and MakeTextPaintToHaveTheBiggerTextSize adjusts that same paint until GetIsValid accepts
 * it. The splitting step also changes TextSize, so these calls must run in that order on one
 * paint.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace SharedProjectQuamemex.GraphEfModel
{
    public class GraphicalHelper
    {
        /// <summary>
        /// Android coordinates are returned unchanged, while iOS and every other platform multiply
        /// both axes by the ratio; with ratio 2, a press at (10, 5) on iOS becomes (20, 10).
        /// </summary>
        public static Point GetTouchedPositionPxBasedOnPlatform(double pressedX, double pressedY, double compressRationToDiu)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return new Point(pressedX * compressRationToDiu, pressedY * compressRationToDiu);
                case Device.Android:
                    return new Point(pressedX, pressedY);
                default:
                    return new Point(pressedX * compressRationToDiu, pressedY * compressRationToDiu);
            }
        }

        public static void DrawBitmapInRect(byte[] data, SKCanvas canvas, Rectangle rect)
        {
            // The bytes are decoded again on every call; if decoding yields null nothing is drawn,
            // and the bitmap and paint are disposed when the block ends.
            using (SKBitmap bitmap = SKBitmap.Decode(data))
            using (SKPaint paint = new SKPaint())
            {
                if (bitmap != null)
                {
                    canvas.DrawBitmap(bitmap, rect.ToSKRect(), paint);
                }
            }
        }

        public static double RadiansToDegrees(double radians)
        {
            // PI radians gives 180 and PI/2 gives 90.
            return radians / Math.PI * 180;
        }

        public static double DegreesToRadians(double degrees)
        {
            return degrees / 180 * Math.PI;
        }

        /// <summary>
        /// Returns an offset along one axis: Start gives minMargin, Center ignores minMargin, End
        /// keeps minMargin from the far side, and other values such as Fill give 0; with total 100,
        /// element 30 and margin 5 these are 5, 35 and 65.
        /// </summary>
        public static double GetVerticalOffset(LayoutAlignment verticalOptions, double totalWidth, double elementWidth, double minMargin = 0)
        {
            switch (verticalOptions)
            {
                case LayoutAlignment.Start:
                    return minMargin;
                case LayoutAlignment.Center:
                    return (totalWidth - elementWidth) / 2;
                case LayoutAlignment.End:
                    return totalWidth - elementWidth - minMargin;
                default:
                    return 0;
            }
        }

        internal static void DrawGridTexts(SKPoint startPoint, SKPoint endPoint, SKCanvas canvas, List<double> doubles, SKPaint textPaint, List<DateTime> dateTimes, double yIncrement, double xIncrement, double gridOffsetDown)
        {
            // Value labels are drawn bottom-up, starting gridOffsetDown above endPoint.Y and
            // moving up by yIncrement per value.
            var yPosition = (float)(endPoint.Y - gridOffsetDown);

            for (int i = 0; i < doubles.Count; i++)
            {
                // The custom format "#.00" drops a zero integer part, so 0.5 is drawn as ".50°"
                // and 12.345 as "12.35°".
                canvas.DrawText(doubles[i].ToString("#.00") + "°", startPoint.X, yPosition, textPaint);
                yPosition = (float)(yPosition - yIncrement);
            }

            for (int i = 0; i < dateTimes.Count; i++)
            {
                // Date labels sit xIncrement apart from startPoint.X; the last one is pulled 20
                // units left.
                var xPosition = (float)(startPoint.X + i * xIncrement);
                if (i == dateTimes.Count - 1)
                {
                    xPosition = xPosition - 20;
                }
                // Each date is drawn on two lines, with the date one TextSize above endPoint.Y and
                // the time at endPoint.Y; escaping the slashes keeps a literal '/' instead of the
                // culture's date separator.
                canvas.DrawText(dateTimes[i].ToString("dd\\/MM\\/yy"), xPosition, endPoint.Y - textPaint.TextSize, textPaint);
                canvas.DrawText(dateTimes[i].ToString("    HH:mm   "), xPosition, endPoint.Y, textPaint);
            }
        }

        public static double GetDiuToPixelRatio()
        {
            // The platform implementation is looked up through DependencyService on every call.
            return DependencyService.Get<IDiuToPixelRatio>().GetDiuToPixelRatio();
        }

        /// <summary>
        /// Returns numVerticies + 1 points: the first lies at angleOffsetRaidans and each next one
        /// is (max - min) / numVerticies further on, so the sign of that difference sets the
        /// direction. Because Y grows downward, a positive step turns clockwise on screen. With 2
        /// vertices, min 0, max PI, offset 0 and radius 1 at (0,0), the points are (1,0), (0,1) and
        /// (-1,0). Note that max comes before min in the parameter list.
        /// </summary>
        public static List<SKPoint> GetCyrclePartPoints(int numVerticies, double centerX, double centerY, double r,
            double maxAngleRadians, double minAngleRadians, double angleOffsetRaidans)
        {
            var points = new List<SKPoint>();
            var angleNow = angleOffsetRaidans;
            var angleDelta = (maxAngleRadians - minAngleRadians);
            for (int i = 0; i <= numVerticies; i++)
            {
                var p = new SKPoint((float)(centerX + r * Math.Cos(angleNow)),
                                     (float)(centerY + r * Math.Sin(angleNow)));
                angleNow += angleDelta / numVerticies;
                points.Add(p);
            }
            return points;
        }

        public static void DrawGrid(SKPoint startPoint, SKPoint endPoint, double rowsCount, double colsCount, SKCanvas surfaceCanvas, SKPaint linesPaint, out double yStep, out double xStep)
        {
            //rows count и столбцов count
            yStep = (endPoint.Y - startPoint.Y) / rowsCount;
            // With start Y 0, end Y 100 and 4 rows, yStep is 25 and horizontal lines fall at 100,
            // 75, 50 and 25. The steps are returned so callers can place labels on the same
            // spacing.
            xStep = (endPoint.X - startPoint.X) / colsCount;

            float yStepNow = endPoint.Y;
            // The loop compares an int with a double, so a fractional count such as 2.5 still
            // draws 3 lines.
            for (int i = 0; i < rowsCount; i++)
            {
                surfaceCanvas.DrawLine(startPoint.X, yStepNow, endPoint.X, yStepNow, linesPaint);
                yStepNow = (float)(yStepNow - yStep);
            }

            float xStepNow = startPoint.X;
            for (int i = 0; i < colsCount; i++)
            {
                surfaceCanvas.DrawLine(xStepNow, startPoint.Y, xStepNow, endPoint.Y, linesPaint);
                xStepNow = (float)(xStepNow + xStep);
            }

            // The loops draw the bottom and left edges but stop one step short of the far ones, so
            // the top and right borders are added here.
            surfaceCanvas.DrawLine(startPoint.X, startPoint.Y, endPoint.X, startPoint.Y, linesPaint);
            surfaceCanvas.DrawLine(endPoint.X, startPoint.Y, endPoint.X, endPoint.Y, linesPaint);

        }

        /// <summary>
        /// Fills a background inset by margin on every side, then draws only the axis lines and
        /// tick marks of length linesOffset rather than full grid lines. When isVertical is true,
        /// the horizontal axis and column ticks sit on the top edge and rows step downward.
        /// Otherwise they sit on the bottom edge and rows step upward. The row ticks always stick
        /// out left of x = margin.
        /// </summary>
        public static void DrawGridAxes(float width, float height, float margin, double rows, double cols,
            SKCanvas surfaceCanvas, SKPaint linesPaint, SKColor gridBackground, bool isVertical,
            int linesOffset)
        {
            float gridHeight = height - 2 * margin;
            float gridWidth = width - 2 * margin;
            surfaceCanvas.DrawRect(new SKRect(margin, margin, gridWidth + margin, gridHeight + margin), new SKPaint { Color = gridBackground });

            float yPerStep = (float)(gridHeight / rows);
            // A negative step makes the row ticks climb from the bottom edge when the axis is at
            // the bottom.
            if (!isVertical)
                yPerStep *= -1;

            float xPerStep = (float)(gridWidth / cols);
            float xMarginStep = margin;

            int rowsFloor = (int)Math.Floor(rows);
            int colsFloor = (int)Math.Floor(cols);

            if (isVertical)
                surfaceCanvas.DrawLine(xMarginStep, margin - linesOffset, xMarginStep, gridHeight + margin, linesPaint);
            else
                surfaceCanvas.DrawLine(xMarginStep, margin, xMarginStep, gridHeight + margin + linesOffset, linesPaint);

            // Floor + 1 iterations put a tick at both ends when the count is whole; with height
            // 200, margin 10 and 4 rows, gridHeight is 180 and bottom-axis ticks fall at 190, 145,
            // 100, 55 and 10.
            for (int i = 0; i < colsFloor + 1; i++)
            {
                if (isVertical)
                    surfaceCanvas.DrawLine(xMarginStep, margin - linesOffset, xMarginStep, margin, linesPaint);
                else
                    surfaceCanvas.DrawLine(xMarginStep, margin, xMarginStep, margin + linesOffset, linesPaint);

                xMarginStep += xPerStep;
            }

            float yMarginStep;
            if (isVertical)
                yMarginStep = margin;
            else
                yMarginStep = margin + gridHeight;

            surfaceCanvas.DrawLine(margin - linesOffset, yMarginStep, gridWidth + margin, yMarginStep, linesPaint);

            for (int i = 0; i < rowsFloor + 1; i++)
            {
                surfaceCanvas.DrawLine(margin - linesOffset, yMarginStep, margin, yMarginStep, linesPaint);
                yMarginStep += yPerStep;
            }
        }

        public static void DrawGrid(float width, float height, float startX, float startY, double rows, double cols, SKCanvas surfaceCanvas, SKPaint linesPaint, SKColor gridBackground,
            int linesOffset = 0)
        {
            int rowsFloor = (int)Math.Floor(rows);
            int colsFloor = (int)Math.Floor(cols);
            // The background starts linesOffset in from the top-left, but its width and height are
            // reduced by the same amount, so its far edges stay at startX + width and startY +
            // height.
            surfaceCanvas.DrawRect(new Rectangle(startX + linesOffset, startY + linesOffset, width - linesOffset, height - linesOffset).ToSKRect(), new SKPaint { Color = gridBackground });

            float yPerStep = (float)((height - linesOffset) / rows);
            float xPerStep = (float)((width - linesOffset) / cols);
            float xMarginStep = startX + linesOffset;

            // Vertical lines run the full height, including the linesOffset band above the
            // background, so they stick out as ticks; with width 100, linesOffset 10 and 3 columns
            // they fall at startX + 10, 40, 70 and 100.
            for (int i = 0; i < colsFloor + 1; i++)
            {
                surfaceCanvas.DrawLine(xMarginStep, startY, xMarginStep, height + startY, linesPaint);

                xMarginStep += xPerStep;
            }

            float yMarginStep = startY + linesOffset;

            // Horizontal lines likewise span from startX, across the left band, to startX + width.
            for (int i = 0; i < rowsFloor + 1; i++)
            {
                surfaceCanvas.DrawLine(startX, yMarginStep, width + startX, yMarginStep, linesPaint);

                yMarginStep += yPerStep;
            }
        }

        /// <summary>
        /// Builds a closed shape made of a half circle of the given radius plus a straight body of
        /// length bodyLength running away from it.
        /// </summary>
        public static SKPath GetHalfOvalPath(int pointNumberOnCircle, double circleCenterX, float centerY, double cyrcleRadius, double bodyLength, bool isOnTheLeft)
        {
            var path = new SKPath();
            SKPoint leftTopPoint;
            SKPoint leftBotPoint;
            List<SKPoint> currPoints;
            // Rounded end on the left: the arc starts at the top (-90°) and sweeps -PI through the
            // leftmost point to the bottom, and the body corners sit bodyLength to the right of
            // the centre.
            if (isOnTheLeft)
            {
                leftTopPoint = new SKPoint((float)(circleCenterX + bodyLength), (float)(centerY - cyrcleRadius));
                leftBotPoint = new SKPoint((float)(circleCenterX + bodyLength), (float)(cyrcleRadius + centerY));
                currPoints = GraphicalHelper.GetCyrclePartPoints(pointNumberOnCircle,
                    circleCenterX,
                    centerY,
                    cyrcleRadius,
                    0,
                    GraphicalHelper.DegreesToRadians(180),
                     GraphicalHelper.DegreesToRadians(-90));
            }
            else
            {
                // Rounded end on the right: the arc starts at the bottom (90°) and sweeps -PI
                // through the rightmost point to the top. Here leftTopPoint is actually the
                // lower-left corner and leftBotPoint the upper-left one, so the path order still
                // traces a single loop.
                leftBotPoint = new SKPoint((float)(circleCenterX - bodyLength), (float)(centerY - cyrcleRadius));
                leftTopPoint = new SKPoint((float)(circleCenterX - bodyLength), (float)(cyrcleRadius + centerY));
                currPoints = GraphicalHelper.GetCyrclePartPoints(pointNumberOnCircle,
                 circleCenterX,
                 centerY,
                 cyrcleRadius,
                     //goes backwards
                     GraphicalHelper.DegreesToRadians(0),
                  GraphicalHelper.DegreesToRadians(180),
                  GraphicalHelper.DegreesToRadians(90));
            }
            // The path goes from one body corner along the arc, across to the other corner, and
            // back to the start.
            path.MoveTo(leftTopPoint);
            foreach (var point in currPoints)
            {
                path.LineTo(point);
            }
            path.LineTo(leftBotPoint);
            path.LineTo(leftTopPoint);
            return path;
        }

        /// <summary>
        /// Builds a stadium shape from two half circles whose centres are bodyLength apart on the
        /// same y. The first arc runs from the top through the left side to the bottom. The second
        /// runs from the bottom through the right side to the top. The straight top and bottom
        /// edges come from the segments joining the two arcs.
        /// </summary>
        public static SKPath GetOvalPath(int pointNumberOnCircle, double firstCircleCenterX, double y, double cyrcleRadius, double bodyLength)
        {
            var firstCirclePoints = GraphicalHelper.GetCyrclePartPoints(pointNumberOnCircle,
                      firstCircleCenterX,
             y,
             cyrcleRadius,
             0,
             GraphicalHelper.DegreesToRadians(180),
              GraphicalHelper.DegreesToRadians(-90));

            //contains reverse orserved list to create a lens
            var secondCirclePoints = GraphicalHelper.GetCyrclePartPoints(pointNumberOnCircle,
                firstCircleCenterX + bodyLength,
                y,
                cyrcleRadius,
              GraphicalHelper.DegreesToRadians(0),
              GraphicalHelper.DegreesToRadians(180),
                    GraphicalHelper.DegreesToRadians(90));


            var path = new SKPath();
            // The first arc point is added again by the first LineTo as a zero-length segment; the
            // shape ends with a LineTo back to that point rather than Close.
            path.MoveTo(firstCirclePoints.First());
            foreach (var point in firstCirclePoints)
            {
                path.LineTo(point);
            }

            foreach (var point in secondCirclePoints)
            {
                path.LineTo(point);
            }

            path.LineTo(firstCirclePoints.First());

            return path;

        }

        /// <summary>
        /// Covers width × height with translucent grey (alpha 150). SrcATop blends the grey only
        /// where the canvas already has content, so transparent areas stay transparent.
        /// </summary>
        public static void DrawDisableForeground(float width, float height, SKCanvas surfaceCanvas)
        {
            var disablePaint = new SKPaint();
            disablePaint.Color = new SKColor(155, 155, 155, 150);
            disablePaint.BlendMode = SKBlendMode.SrcATop;
            surfaceCanvas.DrawRect(new SKRect(0, 0, width, height), disablePaint);
        }

        /// <summary>
        /// Measures the box that fitted text would occupy without drawing it; black is used only
        /// because a colour is needed to build the paint. Unlike DrawTextInRect, newlines are not
        /// treated as line breaks here.
        /// </summary>
        public static Rectangle GetRealRectForText(Rectangle r, string text, SKTextAlign textAlign, int maxTextSize = int.MaxValue, int maxLinesCount = int.MaxValue)
        {
            var textPaint = GetPaintForTextInRect(r, new Color(0, 0, 0), textAlign, maxTextSize);
            var substrings = GetSubstringsToBeDrawnInRect(r, text, textPaint, maxLinesCount);
            MakeTextPaintToHaveTheBiggerTextSize(r, substrings, textPaint, maxTextSize); //if required

            // The height is line count × TextSize and the width is the widest measured line, and
            // the box is always centred vertically. With r = (0, 0, 200, 50), one line of size 40
            // and width 120, right alignment gives (80, 5, 120, 40).
            var maxHeight = substrings.Count * textPaint.TextSize;
            double maxWidth = 0;
            foreach (var item in substrings)
            {
                maxWidth = Math.Max(maxWidth, textPaint.MeasureText(item));
            }

            if (textAlign == SKTextAlign.Left)
            {
                return new Rectangle(r.X, r.Y + (r.Height - maxHeight) / 2, maxWidth, maxHeight);
            }
            else if (textAlign == SKTextAlign.Right)
            {
                return new Rectangle(r.X + r.Width - maxWidth, r.Y + (r.Height - maxHeight) / 2, maxWidth, maxHeight);
            }
            else
            {
                // For centred text, x is placed so the box sits in the middle of the rectangle
                // horizontally.
                return new Rectangle(r.X + (r.Width - maxWidth) / 2, r.Y + (r.Height - maxHeight) / 2, maxWidth, maxHeight);
            }
        }

        /// <summary>
        /// Runs the same sizing pipeline as DrawTextInRect without drawing and returns the
        /// resulting TextSize, or 0 for null or empty text. The value passed as
        /// verticalTextAlignment is what sets the paint's horizontal TextAlign.
        /// </summary>
        public static double GetTextSize(Rectangle r, string text, Color textColor, TextAlignment verticalTextAlignment, TextAlignment horizontalTextAlignment, double maxTextSize = double.MaxValue, bool shouldKeepAreasBetweenLines = true, int maxLinesCount = int.MaxValue, Func<string> maxTextFunc = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            var textPaint = GetPaintForTextInRect(r, textColor, verticalTextAlignment.GetSkTextAlign(), maxTextSize);
            //some values are wider than others
            var substrings = GetSubstrings(r, text, maxLinesCount, maxTextFunc, textPaint);
            MakeTextPaintToHaveTheBiggerTextSize(r, substrings, textPaint, maxTextSize);
            return textPaint.TextSize;
        }

        /// <summary>
        /// Fits the text to r and draws it line by line on horizontal paths across the rectangle,
        /// returning the final text size, or 0 for empty input. The value passed as
        /// horizontalTextAlignment picks the vertical placement.
        /// </summary>
        public static double DrawTextInRect(Rectangle r, string text, Color textColor, SKCanvas surfaceCanvas,
            TextAlignment verticalTextAlignment, TextAlignment horizontalTextAlignment, double maxTextSize = double.MaxValue, bool shouldKeepAreasBetweenLines = true, int maxLinesCount = int.MaxValue, Func<string> maxTextFunc = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            var textPaint = GetPaintForTextInRect(r, textColor, verticalTextAlignment.GetSkTextAlign(), maxTextSize);
            //some values are wider than others
            var substrings = GetSubstrings(r, text, maxLinesCount, maxTextFunc, textPaint);
            MakeTextPaintToHaveTheBiggerTextSize(r, substrings, textPaint, maxTextSize);

            // Three quarters of TextSize is used as the height of one line when spacing the lines.
            double maxSize = textPaint.TextSize * 3 / 4;
            double areaBetweenLines;
            if (shouldKeepAreasBetweenLines)
            {
                // With spacing kept, leftover height is split into count + 1 equal gaps. With
                // height 100, TextSize 40 (line height 30) and 2 lines, each gap is 13.33, so
                // baselines fall at 43.33 and 86.67 when centred. Otherwise the leftover is split
                // only above and below the block.
                areaBetweenLines = (r.Height - maxSize * substrings.Count) / (substrings.Count + 1);
            }
            else
            {
                areaBetweenLines = (r.Height - maxSize * substrings.Count) / 2;
            }

            var lineStep = maxSize + areaBetweenLines;
            double startY;
            if (horizontalTextAlignment == TextAlignment.Center)
            {
                startY = areaBetweenLines + maxSize; //text offset from the top
            }
            else if (horizontalTextAlignment == TextAlignment.Start)
            {
                // Start puts the first baseline one line height below the top, raised by
                // TextDownOffsetRatio of that height.
                startY = maxSize - GraphicalConstants.TextDownOffsetRatio * maxSize;
            }
            else
            {
                //end
                startY = r.Height - GraphicalConstants.TextDownOffsetRatio * maxSize - (substrings.Count - 1) * lineStep; //text offset from the top
            }

            // When a sample text was used for sizing with a single line, the real text is drawn
            // once on one baseline at the size fitted to the sample.
            if (maxTextFunc != null && !string.IsNullOrEmpty(maxTextFunc.Invoke()) && maxLinesCount == 1)
            {
                var path = new SKPath();
                path.MoveTo((float)r.Left, (float)(r.Top + startY)); // Start point
                path.LineTo((float)r.Right, (float)(r.Top + startY)); // End point
                surfaceCanvas.DrawTextOnPath(text, path, 0, 0, textPaint);
            }
            else
            {
                for (int i = 0; i < substrings.Count; i++)
                {
                    // A null line stops drawing and returns 0, leaving any earlier lines already
                    // on the canvas.
                    if (substrings[i] == null)
                    {
                        return 0;
                    }

                    var path = new SKPath();

                    double currentTargetY;
                    // With spacing kept, baselines are lineStep apart; otherwise they are packed
                    // one line height apart below startY.
                    if (shouldKeepAreasBetweenLines)
                    {
                        currentTargetY = r.Top + i * lineStep + startY;//top offset for total rect + step down + offset from the top
                    }
                    else
                    {
                        currentTargetY = r.Top + startY + i * maxSize;//top offset for total rect + step down + offset from the top
                    }

                    path.MoveTo((float)r.Left, (float)currentTargetY); // Start point
                    path.LineTo((float)r.Right, (float)currentTargetY); // End point
                    surfaceCanvas.DrawTextOnPath(substrings[i], path, 0, 0, textPaint);
                }
            }

            return textPaint.TextSize;
        }

        /// <summary>
        /// Text that contains '\n' is split there and used as is, with no width-based splitting and
        /// no limit from maxLinesCount. Single-line text is split by GetSubstringsToBeDrawnInRect,
        /// which also lowers textPaint.TextSize.
        /// </summary>
        private static List<string> GetSubstrings(Rectangle r, string text,
            int maxLinesCount, Func<string> maxTextFunc,
            SKPaint textPaint)
        {
            var substrings = text.Split('\n').ToList();
            if (substrings.Count <= 1)
            {
                // If there is a non-empty sample text and only one line is allowed, the sample is
                // what gets split and measured, so the size suits the sample rather than the
                // actual text.
                if (maxTextFunc != null && !string.IsNullOrEmpty(maxTextFunc.Invoke())
                    && maxLinesCount == 1)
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
        /// First grows TextSize by 1 while the lines still fit, stopping at maxTextSize. It then
        /// shrinks by 1 until they fit or the size reaches 2. Starting at 10 with a largest fitting
        /// size of 14, it grows to 15 and then drops back to 14. If nothing fits, it ends at 2.
        /// </summary>
        private static void MakeTextPaintToHaveTheBiggerTextSize(Rectangle r, List<string> substrings, SKPaint textPaint, double maxTextSize = double.MaxValue)
        {
            while (GetIsValid(r, substrings, textPaint))
            {
                if (textPaint.TextSize >= maxTextSize)
                    break;

                textPaint.TextSize++; //Increases the text size if needed
            }

            while (!GetIsValid(r, substrings, textPaint) && textPaint.TextSize > 2)
            {
                textPaint.TextSize--; //Decreases the text size if needed
            }
        }

        /// <summary>
        /// Starts with the whole text as one line. While it does not fit, fewer lines than maxCount
        /// exist and the size is above 2, the size is cut to size / (counter + 1) + 1 and the text
        /// is re-split by character count.
        /// </summary>
        private static List<string> GetSubstringsToBeDrawnInRect(Rectangle r, string text, SKPaint textPaint, int maxCount)
        {
            int substringsCount = 1;
            var substrings = new List<string> { text };
            while (!GetIsValid(r, substrings, textPaint) && substrings.Count < maxCount && textPaint.TextSize > 2)
            {
                textPaint.TextSize = textPaint.TextSize / (substringsCount + 1) + 1; //Decreases the text size if needed
                // The post-increment makes the line count lag the counter by one. From size 40,
                // the first pass gives size 21 with 1 line and the second gives size 8 with 2
                // lines.
                substrings = GetSubstrings(substringsCount++, text);
            }

            return substrings;
        }

        private static SKPaint GetPaintForTextInRect(Rectangle r, Color textColor, SKTextAlign textAlign, double maxTextSize)
        {
            // The starting size is the rectangle height, capped at maxTextSize.
            return new SKPaint
            {
                TextAlign = textAlign,
                Color = textColor.ToSKColor(),
                IsAntialias = true,
                TextSize = (float)Math.Min(r.Height, maxTextSize)
            };
        }

        /// <summary>
        /// Splits text into consecutive pieces by character count, not at word boundaries. The
        /// first (length % count) pieces get one extra character, so "abcdefg" into 3 gives "abc",
        /// "de", "fg". If count exceeds the length, the trailing pieces are empty, as with "ab"
        /// into 3 giving "a", "b", "".
        /// </summary>
        private static List<string> GetSubstrings(int numberOfSubstrings, string text)
        {
            var substrings = new List<string>();
            var substringLength = text.Length / numberOfSubstrings;
            var rest = text.Length % numberOfSubstrings;
            int startIndex = 0;

            for (int i = 0; i < numberOfSubstrings - 1; i++)
            {
                if (i < rest)
                {
                    substrings.Add(text.Substring(startIndex, substringLength + 1));
                    startIndex += substringLength + 1;
                }
                else
                {
                    substrings.Add(text.Substring(startIndex, substringLength));
                    startIndex += substringLength;
                }
            }

            // The last piece takes the remainder of the string.
            substrings.Add(text.Substring(startIndex));
            return substrings;
        }

        /// <summary>
        /// The lines fit when the list is non-empty, line count × TextSize does not exceed the
        /// height, and no non-null line measures wider than the rectangle. This check uses the full
        /// TextSize per line, not the three-quarter line height used when drawing.
        /// </summary>
        private static bool GetIsValid(Rectangle rectangle, List<string> substrings, SKPaint textPaint)
        {
            if (substrings == null || substrings.Count == 0)
            {
                return false;
            }

            if (substrings.Count * textPaint.TextSize > rectangle.Height)
            {
                return false;
            }

            foreach (var item in substrings)
            {
                if (item != null && textPaint.MeasureText(item) > rectangle.Width)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Scales the area by the ratios and places the result inside it. verticalAlignment sets x
        /// and horizontalAlignment sets y, and any other value leaves that coordinate at 0. A 200 ×
        /// 100 area with ratios 0.5 and Center on both gives (50, 25, 100, 50).
        /// </summary>
        public static Rectangle GetSubRect(double widthPx, double heightPx, double widthRatio, double heightRatio, TextAlignment horizontalAlignment, TextAlignment verticalAlignment)
        {
            double x = 0;
            double y = 0;
            double w, h;
            w = widthPx * widthRatio;
            h = heightPx * heightRatio;
            switch (verticalAlignment)
            {
                case TextAlignment.Start:
                    x = 0;
                    break;
                case TextAlignment.Center:
                    x = (widthPx - w) / 2;
                    break;
                case TextAlignment.End:
                    x = widthPx - w;
                    break;
                default:
                    break;
            }
            switch (horizontalAlignment)
            {
                case TextAlignment.Start:
                    y = 0;
                    break;
                case TextAlignment.Center:
                    y = (heightPx - h) / 2;
                    break;
                case TextAlignment.End:
                    y = heightPx - h;
                    break;
                default:
                    break;
            }
            return new Rectangle(x, y, w, h);
        }

        /// <summary>
        /// Returns current - new, but when the plain difference is more than PI it wraps by 2PI so
        /// the result takes the shorter way around. Current 6.0 and new 0.2 give about -0.483, and
        /// the reverse gives about 0.483.
        /// </summary>
        public static double GetAngleDelta(double currentAngle, double newAngle)
        {
            if (currentAngle + newAngle > Math.PI
                && Math.Abs(currentAngle - newAngle) > Math.PI)
            {
                if (currentAngle > newAngle)
                {
                    return currentAngle - (2 * Math.PI) - newAngle;
                }
                else
                {
                    return currentAngle + (2 * Math.PI) - newAngle;
                }
            }
            else
            {
                return currentAngle - newAngle;
            }
        }

        public static bool IsPointInRect(Rectangle rectPx, Point pointPx)
        {
            // The comparisons are strict, so a point lying exactly on an edge counts as outside.
            return pointPx.X > rectPx.Left &&
                 pointPx.X < rectPx.Right &&
                 pointPx.Y < rectPx.Bottom &&
                 pointPx.Y > rectPx.Top;
        }

        /// <summary>
        /// Draws cirlce part path.
        /// The path is drawed in Pixels.
        /// </summary>
        /// <param name="center">Center.</param>
        /// <param name="innerRadius">Inner circle radius.</param>
        /// <param name="angleOffsetRaidans">.</param>
        /// <param name="minAngleRadians">In radians</param>
        /// <param name="maxAngleRadians">.</param>
        /// <param name="thickness">Thickness.</param>
        public static SKPath GetCirclePartPath(Point center,
            double innerRadius, double minAngleRadians, double maxAngleRadians, double angleOffsetRaidans,
            double thickness, int circlePointsCount)
        {
            // Samples the outer arc forward and the inner arc backward so the two join into one
            // band-shaped outline. At least one segment is needed, because ElementAt(1) requires
            // two outer points.
            var drawingPointsInner = GetCyrclePartPoints(circlePointsCount, center.X, center.Y, innerRadius, maxAngleRadians, minAngleRadians, angleOffsetRaidans);
            var drawingPointsOuter = GetCyrclePartPoints(circlePointsCount, center.X, center.Y, innerRadius + thickness, maxAngleRadians, minAngleRadians, angleOffsetRaidans);
            var path = new SKPath();

            path.MoveTo(drawingPointsOuter.First());
            foreach (var p in drawingPointsOuter)
            {
                path.LineTo(p);
            }


            for (int i = drawingPointsInner.Count - 1; i >= 0; i--)
            {
                path.LineTo(drawingPointsInner.ElementAt(i));
            }

            path.LineTo(drawingPointsOuter.First());

            //Needed for proper dot drawing
            path.LineTo(drawingPointsOuter.ElementAt(1));

            return path;
        }

        public static SKPath GetTrianglePath(SKPoint leftUpPoint, SKPoint rigthIUpPoint, SKPoint topUpPoint)
        {
            // Only two segments are added; a stroke shows two sides, while a fill closes the shape
            // implicitly.
            var path = new SKPath();
            path.MoveTo(leftUpPoint);
            path.LineTo(rigthIUpPoint);
            path.LineTo(topUpPoint);
            return path;
        }

        public static double GetAngleFromPoints(Point pointPx, Point centerPointPx)
        {
            var radious = pointPx.Distance(centerPointPx);
            // Acos gives 0 to PI from the x offset over the distance. Points with a larger Y,
            // which lie below the centre on screen, are mirrored to 2PI - angle, so the result
            // runs counter-clockwise on screen from the +x axis. A point straight above the centre
            // gives PI/2, and one straight below gives 3PI/2.
            var angleX = Math.Acos((pointPx.X - centerPointPx.X) / radious);

            if (pointPx.Y > centerPointPx.Y)
            {
                angleX = Math.PI * 2 - angleX;
            }

            return angleX;
        }

        public static double GetAngleFromValue(double value, List<double> data, double minAngle, double maxAngle)
        {
            if (data == null || data.Count == 0)
            {
                return minAngle;
            }

            // A value not in the list falls back to index 0 and so to minAngle; with duplicates,
            // the first match is used.
            int index = 0;
            if (data.Contains(value))
            {
                index = data.IndexOf(value);
            }

            var angle = minAngle + (maxAngle - minAngle) * ((double)index / (double)(data.Count - 1));

            // The angle is converted to screen form as 3PI/2 - angle, wrapped into the positive
            // range. With three values, min 0 and max PI, the last value gives PI/2 and the middle
            // one gives PI.
            var angleX = 3 * Math.PI / 2 - angle;
            if (angleX < 0)
            {
                angleX += Math.PI * 2;
            }

            return angleX;
        }

        /// <summary>
        /// Gets circle part percentage from the ACTUAL angle (not normalized 0 to 2Pi, real one)
        /// for the <paramref name="angle"/>.
        /// </summary>
        /// <returns>The percentage.</returns>
        /// <param name="angle">Angle.</param>
        public static double GetPercentageOnCircle(double angle, double minAngle, double maxAngle)
        {
            // Reverses the 3PI/2 - angle mapping used by GetAngleFromValue, adding a full turn for
            // angles of 3PI/2 or more. For example, PI/2 maps back to PI, which with min 0 and max
            // PI is 100%.
            if (angle < 3 * Math.PI / 2)
            {
                angle = 3 * Math.PI / 2 - angle;
            }
            else
            {
                angle = Math.PI * 2 - angle + 3 * Math.PI / 2;
            }

            if (angle < 0)
            {
                angle += Math.PI * 2;
            }

            // The fraction is passed to PropertiesHelper.SetToRange with bounds 0 and 1.
            var result = (angle - minAngle) / (maxAngle - minAngle);
            PropertiesHelper.SetToRange(ref result, 0, 1);
            return result;
        }

        public static void DrawRing(Point center, double ringWidthPx, double totalRadisu, SKCanvas canvas, SKPaint paint)
        {
            // totalRadisu is passed as the inner radius, so the ring reaches out to totalRadisu +
            // ringWidthPx. It is a full 0 to 2PI sweep drawn as a 15-segment polygon.
            var pathBack = GraphicalHelper.GetCirclePartPath(center,
                totalRadisu, 0, Math.PI * 2, 0,
                ringWidthPx, 15);
            canvas.DrawPath(pathBack, paint);
        }
    }
}
