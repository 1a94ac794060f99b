// Stand-in for System.Windows.Forms.DataVisualization (the chart control), which Mono leaves
// unfinished. Only the types and members that DCmA Link's MainForm uses; it draws plainly: the
// plot rectangle, Y grid lines and labels, the line, markers, point labels and cursor lines.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    [Flags]
    public enum LabelAutoFitStyles { None = 0, IncreaseFont = 1, DecreaseFont = 2, StaggeredLabels = 4, LabelsAngleStep30 = 8, LabelsAngleStep45 = 16, LabelsAngleStep90 = 32, WordWrap = 64 }
    public enum Docking { Top, Right, Bottom, Left }
    public enum SeriesChartType { Point, Line }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartElementType { Nothing, Title, PlottingArea, Axis, TickMarks, Gridlines, StripLines, AxisLabelImage, AxisLabels, AxisTitle, ScrollBarThumbTracker, ScrollBarSmallDecrement, ScrollBarSmallIncrement, ScrollBarLargeDecrement, ScrollBarLargeIncrement, ScrollBarZoomReset, DataPoint, DataPointLabel, LegendArea, LegendTitle, LegendHeader, LegendItem, Annotation }

    /// <summary>
    /// Anything that belongs to a chart; a change redraws the chart it belongs to.
    /// </summary>
    public abstract class ChartElement
    {
        internal object parent;

        internal Chart Chart
        {
            get
            {
                object p = parent;
                while (p is ChartElement)
                {
                    p = ((ChartElement)p).parent;
                }
                return p as Chart;
            }
        }

        internal void Changed()
        {
            Chart chart = Chart;
            if (chart != null)
            {
                chart.Invalidate();
            }
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// A collection whose items take its owner as their parent.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly object owner;

        internal ChartElementCollection(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only insertion and clearing are overridden. Replacing an item by index sets no parent,
        /// and removing one does not redraw, whereas the library redraws on any change.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            item.parent = owner;
            base.InsertItem(index, item);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (owner is ChartElement)
            {
                ((ChartElement)owner).Changed();
            }
            else if (owner is Chart)
            {
                ((Chart)owner).Invalidate();
            }
        }
    }

    public class ChartPaintEventArgs : EventArgs
    {
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public int PointIndex { get; internal set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Series = new ChartElementCollection<Series>(this);
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartElementCollection<Legend> Legends { get; private set; }
        public ChartElementCollection<Series> Series { get; private set; }

        public event EventHandler<ChartPaintEventArgs> PrePaint;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Plot rectangle in pixels: InnerPlotPosition in percent of the control.
        /// </summary>
        internal RectangleF PlotRectangle
        {
            get
            {
                ElementPosition p = ChartAreas[0].InnerPlotPosition;
                if (p.Auto)
                {
                    // Auto uses fixed fractions of the control (10% left and 5% top margins, 85%
                    // by 85%). The library sizes an auto plot from its labels, titles and legends.
                    return new RectangleF(Width * 0.1F, Height * 0.05F, Width * 0.85F, Height * 0.85F);
                }
                return new RectangleF(Width * p.X / 100F, Height * p.Y / 100F, Width * p.Width / 100F, Height * p.Height / 100F);
            }
        }

        internal PointF PointToPixel(int index, double y)
        {
            return new PointF((float)ChartAreas[0].AxisX.ValueToPixelPosition(index + 1), (float)ChartAreas[0].AxisY.ValueToPixelPosition(y));
        }

        /// <summary>
        /// Only the first series' points and the plot rectangle are tested, so this never reports
        /// axes, labels, titles or legends as the library's HitTest does. A point counts within
        /// max(5, MarkerSize/2 + 2) pixels, and the nearest one wins.
        /// </summary>
        public HitTestResult HitTest(int x, int y)
        {
            HitTestResult result = new HitTestResult();
            result.PointIndex = -1;
            if (ChartAreas.Count == 0)
            {
                return result;
            }
            RectangleF plot = PlotRectangle;
            if (Series.Count > 0)
            {
                Collection<DataPoint> points = Series[0].Points;
                double best = double.MaxValue;
                for (int i = 0; i < points.Count; i++)
                {
                    if (points[i].IsEmpty)
                    {
                        continue;
                    }
                    PointF p = PointToPixel(i, points[i].YValues[0]);
                    if (!plot.Contains(p))
                    {
                        continue;
                    }
                    double d = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y));
                    if (d <= Math.Max(5, points[i].MarkerSize / 2 + 2) && d < best)
                    {
                        best = d;
                        result.ChartElementType = ChartElementType.DataPoint;
                        result.PointIndex = i;
                    }
                }
            }
            if (result.ChartElementType == ChartElementType.Nothing && plot.Contains(x, y))
            {
                result.ChartElementType = ChartElementType.PlottingArea;
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Raised once per paint with empty arguments. The library raises PrePaint for each
            // chart element and passes that element and the graphics to draw on.
            if (PrePaint != null)
            {
                PrePaint(this, new ChartPaintEventArgs());
            }
            if (ChartAreas.Count > 0)
            {
                Draw(e.Graphics);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws only the first chart area and its first series. It draws Y grid lines and labels
        /// but no X grid, X labels, axis titles, interlacing or legend, all of which the library
        /// draws when set.
        /// </summary>
        private void Draw(Graphics g)
        {
            ChartArea area = ChartAreas[0];
            RectangleF plot = PlotRectangle;
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            Axis axisY = area.AxisY;
            double yMin = axisY.ScaleView.ViewMinimum;
            double yMax = axisY.ScaleView.ViewMaximum;
            double step = axisY.Interval > 0 ? axisY.Interval : (yMax - yMin) / 10;

            using (Pen gridPen = new Pen(axisY.MajorGrid.LineColor))
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                // Grid lines are always dotted here, whatever LineDashStyle holds; the library
                // honours that setting.
                gridPen.DashStyle = DashStyle.Dot;
                StringFormat right = new StringFormat();
                right.Alignment = StringAlignment.Far;
                right.LineAlignment = StringAlignment.Center;
                if (step > 0 && yMax > yMin)
                {
                    for (double v = Math.Ceiling(yMin / step) * step; v <= yMax + step / 1000; v += step)
                    {
                        float py = (float)axisY.ValueToPixelPosition(v);
                        g.DrawLine(gridPen, plot.Left, py, plot.Right, py);
                        g.DrawString(v.ToString(axisY.LabelStyle.Format), Font, textBrush, new RectangleF(0, py - 8, plot.Left - 3, 16), right);
                    }
                }
            }
            g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            if (Series.Count > 0)
            {
                DrawSeries(g, Series[0]);
            }
            DrawCursor(g, area.CursorX, true, plot);
            DrawCursor(g, area.CursorY, false, plot);
            g.Restore(state);
        }

        /// <summary>
        /// Every series is drawn as a line whatever ChartType says. The library's Point type draws
        /// markers only.
        /// </summary>
        private void DrawSeries(Graphics g, Series series)
        {
            Collection<DataPoint> points = series.Points;
            using (Pen linePen = new Pen(series.Color))
            {
                for (int i = 1; i < points.Count; i++)
                {
                    if (!points[i - 1].IsEmpty && !points[i].IsEmpty)
                    {
                        g.DrawLine(linePen, PointToPixel(i - 1, points[i - 1].YValues[0]), PointToPixel(i, points[i].YValues[0]));
                    }
                }
            }
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint point = points[i];
                if (point.IsEmpty)
                {
                    continue;
                }
                PointF p = PointToPixel(i, point.YValues[0]);
                float size = point.MarkerSize;
                // Markers come only from the point's own settings. Points do not take the series'
                // MarkerColor or MarkerSize, as they do in the library.
                if (point.MarkerStyle != MarkerStyle.None && size > 0)
                {
                    using (Brush markerBrush = new SolidBrush(point.MarkerColor))
                    {
                        RectangleF r = new RectangleF(p.X - size / 2, p.Y - size / 2, size, size);
                        // Circle gives a disc and every other style a filled square. The library
                        // draws diamonds, triangles, crosses and stars for those styles.
                        if (point.MarkerStyle == MarkerStyle.Circle)
                        {
                            g.FillEllipse(markerBrush, r);
                        }
                        else
                        {
                            g.FillRectangle(markerBrush, r);
                        }
                    }
                }
                if (!String.IsNullOrEmpty(point.Label))
                {
                    SizeF textSize = g.MeasureString(point.Label, Font);
                    g.DrawString(point.Label, Font, Brushes.Black, p.X - textSize.Width / 2, p.Y - size / 2 - textSize.Height - 2);
                }
            }
        }

        private void DrawCursor(Graphics g, Cursor cursor, bool vertical, RectangleF plot)
        {
            if (cursor.LineWidth <= 0 || double.IsNaN(cursor.Position))
            {
                return;
            }
            using (Pen pen = new Pen(cursor.LineColor, cursor.LineWidth))
            {
                // Cursor lines are always dashed; the cursor's LineDashStyle is ignored here.
                pen.DashStyle = DashStyle.Dash;
                Axis axis = vertical ? cursor.Area.AxisX : cursor.Area.AxisY;
                float pos = (float)axis.ValueToPixelPosition(cursor.Position);
                if (vertical)
                {
                    g.DrawLine(pen, pos, plot.Top, pos, plot.Bottom);
                }
                else
                {
                    g.DrawLine(pen, plot.Left, pos, plot.Right, pos);
                }
            }
        }
    }

    public class ChartArea : ChartElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            CursorX = new Cursor(this);
            CursorY = new Cursor(this);
            InnerPlotPosition = new ElementPosition();
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
        public ElementPosition InnerPlotPosition { get; private set; }
    }

    public class ElementPosition
    {
        public ElementPosition()
        {
            Auto = true;
        }

        public bool Auto { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class Axis : ChartElement
    {
        private readonly bool isX;
        private double minimum = double.NaN;
        private double maximum = double.NaN;
        private double interval;

        internal Axis(ChartArea area, bool isX)
        {
            parent = area;
            this.isX = isX;
            ScaleView = new AxisScaleView(this);
            LabelStyle = new LabelStyle();
            MajorGrid = new Grid();
        }

        public AxisScaleView ScaleView { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public Grid MajorGrid { get; private set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public bool IsInterlaced { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public bool IsStartedFromZero { get; set; }
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public string Title { get; set; }
        public StringAlignment TitleAlignment { get; set; }
        public Font TitleFont { get; set; }
        public double Crossing { get; set; }

        /// <summary>
        /// Y grid step.
        /// </summary>
        public double Interval
        {
            get { return interval; }
            set { interval = value; Changed(); }
        }

        /// <summary>
        /// As set; unset, the range drawn (X: 0 to point count + 1, Y: the data's least value).
        /// </summary>
        public double Minimum
        {
            get { return double.IsNaN(minimum) ? AutoRange(true) : minimum; }
            set { minimum = value; Changed(); }
        }

        /// <summary>
        /// As set; unset, the range drawn (X: point count + 1, Y: the data's greatest value).
        /// </summary>
        public double Maximum
        {
            get { return double.IsNaN(maximum) ? AutoRange(false) : maximum; }
            set { maximum = value; Changed(); }
        }

        /// <summary>
        /// Y uses the exact least or greatest value and ignores IsStartedFromZero. The library
        /// widens an auto range to round values and by default starts Y at zero.
        /// </summary>
        private double AutoRange(bool least)
        {
            Chart chart = Chart;
            if (chart == null || chart.Series.Count == 0)
            {
                return 0;
            }
            Collection<DataPoint> points = chart.Series[0].Points;
            if (isX)
            {
                return least ? 0 : points.Count + 1;
            }
            double result = double.NaN;
            foreach (DataPoint point in points)
            {
                if (!point.IsEmpty && (double.IsNaN(result) || (least ? point.YValues[0] < result : point.YValues[0] > result)))
                {
                    result = point.YValues[0];
                }
            }
            return double.IsNaN(result) ? 0 : result;
        }

        private RectangleF Plot
        {
            get { return Chart.PlotRectangle; }
        }

        internal double ValueToPixelPosition(double value)
        {
            double span = ScaleView.ViewMaximum - ScaleView.ViewMinimum;
            double share = span == 0 ? 0.5 : (value - ScaleView.ViewMinimum) / span;
            RectangleF plot = Plot;
            return isX ? plot.Left + share * plot.Width : plot.Bottom - share * plot.Height;
        }

        public double PixelPositionToValue(double position)
        {
            RectangleF plot = Plot;
            double share = isX ? (position - plot.Left) / plot.Width : (plot.Bottom - position) / plot.Height;
            return ScaleView.ViewMinimum + share * (ScaleView.ViewMaximum - ScaleView.ViewMinimum);
        }
    }

    public class AxisScaleView
    {
        private readonly Axis axis;
        private bool zoomed;
        private double viewMinimum;
        private double viewMaximum;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        public double ViewMinimum
        {
            get { return zoomed ? viewMinimum : axis.Minimum; }
        }

        public double ViewMaximum
        {
            get { return zoomed ? viewMaximum : axis.Maximum; }
        }

        public void Zoom(double viewStart, double viewEnd)
        {
            viewMinimum = viewStart;
            viewMaximum = viewEnd;
            zoomed = true;
            axis.Changed();
        }

        public void ZoomReset()
        {
            zoomed = false;
            axis.Changed();
        }
    }

    public class LabelStyle
    {
        public double Interval { get; set; }
        public string Format { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Grid
    {
        public Grid()
        {
            LineColor = Color.Black;
        }

        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Cursor : ChartElement
    {
        private double position = double.NaN;
        private int lineWidth = 1;

        internal Cursor(ChartArea area)
        {
            parent = area;
            LineColor = Color.Red;
        }

        internal ChartArea Area
        {
            get { return (ChartArea)parent; }
        }

        internal double Position
        {
            get { return position; }
        }

        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public Color SelectionColor { get; set; }

        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; Changed(); }
        }

        public void SetCursorPosition(double newPosition)
        {
            position = newPosition;
            Changed();
        }
    }

    public class Legend : ChartElement
    {
        public Docking Docking { get; set; }
    }

    public class Series : ChartElement
    {
        public Series()
        {
            Points = new ChartElementCollection<DataPoint>(this);
        }

        public ChartElementCollection<DataPoint> Points { get; private set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public string Legend { get; set; }
        public Color MarkerColor { get; set; }
        public int MarkerSize { get; set; }
        public bool IsVisibleInLegend { get; set; }
    }

    public class DataPoint : ChartElement
    {
        private bool isEmpty;
        private MarkerStyle markerStyle;
        private int markerSize;
        private Color markerColor;
        private string label;

        public DataPoint()
        {
            YValues = new double[] { 0 };
        }

        public string AxisLabel { get; set; }
        public double[] YValues { get; set; }

        /// <summary>
        /// A string x becomes the point's axis label; the point is placed by its index.
        /// </summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            AxisLabel = xValue as string;
            YValues = new double[] { Convert.ToDouble(yValue[0]) };
            Changed();
        }

        public bool IsEmpty
        {
            get { return isEmpty; }
            set { isEmpty = value; Changed(); }
        }
        public MarkerStyle MarkerStyle
        {
            get { return markerStyle; }
            set { markerStyle = value; Changed(); }
        }
        public int MarkerSize
        {
            get { return markerSize; }
            set { markerSize = value; Changed(); }
        }
        public Color MarkerColor
        {
            get { return markerColor; }
            set { markerColor = value; Changed(); }
        }
        public string Label
        {
            get { return label; }
            set { label = value; Changed(); }
        }
    }
}
