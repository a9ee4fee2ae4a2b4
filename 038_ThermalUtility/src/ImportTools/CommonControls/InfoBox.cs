/*
 * Draws an information balloon next to a clicked point on a Graphics surface: a leader line from
 * the point to a title, and under the title a panel whose content depends on which properties are
 * set. Setting C, K or T samples that function once and caches its maximum, which Plot later uses
 * to scale the curve to the plot height. Plot picks one of four layouts in order: a C/K graph, a
 * text list of material values, a T graph, or the title alone. PlotFunction and PlotGrid draw into
 * a rectangle given by its bottom-left corner, width and height. Plot places the balloon from its
 * point argument.
 */
using System;
using System.Linq;
using System.Drawing;
using GalreTia.Math.LinAlg;
using Declarations2.Math.Functions;

namespace ThermalUtility.ImportTools.CommonControls
{
    /// <summary>
    /// A balloon which allows to show information about an object in a picturebox.
    /// </summary>
    public class InfoBox
    {
        /// <summary>
        /// Number of segments per curve; curves and the cached maxima use nPlot + 1 samples (j from
        /// 0 to 60). Plot also subtracts it from the panel height to get the plot height.
        /// </summary>
        const int nPlot = 60; // number of points for the curve
        /// <summary>
        /// Number of grid cells per axis; PlotGrid draws nGrid + 1 lines each way, borders
        /// included.
        /// </summary>
        const int nGrid = 11;

        /// <summary>
        /// Cmax is the max value of the C function on the interval 20-1000°C.
        /// </summary>
        double _Cmax;
        /// <summary>
        /// Kmax is the max value of the K function on the interval 20-1000°C.
        /// </summary>
        double _Kmax;
        /// <summary>
        /// Tmax is the max value of the T function.
        /// </summary>
        double _Tmax;

        /// <summary>
        /// The 2D position of the point that has this description.
        /// </summary>
        public Vector2 SelectedPoint { get; set; }
        /// <summary>
        /// Indicates wether or not the point info should be showned.
        /// </summary>
        public bool Show { get; set; }
        /// <summary>
        /// The title to show near the given point.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// The function Cp(T).
        /// </summary>
        public Function C
        {
            get { return _C; }
            set
            {
                _C = value;
                // Recomputing here keeps _Cmax in step with the function Plot draws; assigning
                // null skips the computation and leaves the old maximum, which Plot never reads
                // because PlotFunction rejects a null function.
                CalculateCmax();
            }
        }
        private void CalculateCmax()
        {
            if (C != null)
            {
                _Cmax = C.Y(293.0);
                // Samples C at x = 293 + 1000*j/60 for j = 0..60, so 293 to 1293 in steps of about
                // 16.7. These are the same x values PlotFunction uses with xo 293 and dx 1000. The
                // j = 0 sample repeats the seed value.
                for (int j = 0; j <= nPlot; j++)
                {
                    _Cmax = Math.Max(_Cmax, C.Y(293.0 + 1000.0 * j / 60));
                }
            }
        }
        /// <summary>
        /// The function K(T).
        /// </summary>
        public Function K
        {
            get { return _K; }
            set
            {
                _K = value;
                // Same sampling as CalculateCmax, matching the range K is plotted on.
                CalculateKmax();
            }
        }
        private void CalculateKmax()
        {
            if (K != null)
            {
                _Kmax = K.Y(293.0);
                for (int j = 0; j <= nPlot; j++)
                {
                    _Kmax = Math.Max(_Kmax, K.Y(293.0 + 1000.0 * j / 60));
                }
            }
        }
        /// <summary>
        /// The function T(t).
        /// </summary>
        public Function T
        {
            get { return _T; }
            set
            {
                _T = value;
                // _Tmax depends on T.Xmax as it is at the moment of assignment.
                CalculateTmax();
            }
        }
        private void CalculateTmax()
        {
            if (T != null)
            {
                // T is sampled over 0 to T.Xmax, the same range and points it is plotted with,
                // so the maximum used for scaling comes from the range that is drawn.
                _Tmax = T.Y(0.0);
                for (int j = 0; j <= nPlot; j++)
                {
                    _Tmax = Math.Max(_Tmax, T.Y(T.Xmax * j / nPlot));
                }
            }
        }
        /// <summary>
        /// The density.
        /// </summary>
        public double Density { get; set; }
        /// <summary>
        /// Emissivity.
        /// </summary>
        public double Emissivity { get; set; }
        /// <summary>
        /// Coefficient of thermal dilatation.
        /// </summary>
        public double Dilatation { get; set; }

        /// <summary>
        /// Clear the description.
        /// </summary>
        public void Clear()
        {
            // Going through the C, K and T setters with null leaves the cached maxima as they
            // were; Title and SelectedPoint are not reset, so Show is what hides the balloon.
            Show = false;
            C = null;
            K = null;
            T = null;
            Density = 0;
            Emissivity = 0;
            Dilatation = 0;
        }

        /// <summary>
        /// Plot the point info. Indicates the element and where the user 
        /// clicked in the picture.
        /// </summary>
        /// <param name="g">The graphics object used to plot.</param>
        /// <param name="p">The coordinates of the point where the user clicked in the screen.</param>
        public void Plot(Graphics g, Point p)
        {
            // Nothing is drawn without a title, even with Show set, because every layout is sized
            // from the measured title.
            if (Show && Title != null)
            {
                g.TextRenderingHint = (System.Drawing.Text.TextRenderingHint.ClearTypeGridFit);
                Font fontL = new Font("Tahoma", 8.0f);
                StringFormat stringFormatL = new StringFormat();
                stringFormatL.Alignment = StringAlignment.Near;
                stringFormatL.LineAlignment = StringAlignment.Center;

                // The title size sets the balloon's top edge (half its height above pt2) and, in
                // the C/K graph and title-only layouts, its width.
                SizeF sf = g.MeasureString(Title, fontL);

                SolidBrush sb = new SolidBrush(Color.FromArgb(220, 255, 255, 255));
                Point ptMain = p;
                // The leader goes from the click point 10 px right and 20 px up to pt1, then 5 px
                // horizontally to pt2, where the title starts; e.g. a click at (100, 200) gives
                // pt1 (110, 180) and pt2 (115, 180).
                Point pt1 = new Point(ptMain.X + 10, ptMain.Y - 20);
                Point pt2 = new Point(pt1.X + 5, pt1.Y);

                // Plot the C(T) and K(T) graphs
                if (((C != null) || (K != null)) && !((C is ConstantFunction) && (K is ConstantFunction)))
                {
                    #region Plot the graph

                    // Reached when C or K is set and they are not both ConstantFunction; C
                    // constant with K null still lands here, draws no curve and prints C's value
                    // below the plot instead.
                    int widthDiag = (int)(Math.Max(sf.Width + 2, 180.0));
                    int heightDiag = 150;

                    g.FillRectangle(sb, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), widthDiag, heightDiag + sf.Height);
                    g.DrawRectangle(Pens.Gainsboro, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), widthDiag, heightDiag + sf.Height);

                    // Leaves 15 px margins on each side; heightGraph is 150 - 60 = 90 px.
                    // graphOrigin is the plot's bottom-left corner, about 15 px above the panel
                    // bottom.
                    int widthGraph = widthDiag - 30;
                    int heightGraph = heightDiag - nPlot;
                    Point graphOrigin = new Point(pt2.X + 15, pt2.Y + (int)(0.5 * sf.Height) + heightDiag - 15);

                    Font fontR = new Font("Tahoma", 7.0f);
                    StringFormat stringFormatR = new StringFormat();
                    stringFormatR.LineAlignment = StringAlignment.Far;
                    stringFormatR.Alignment = StringAlignment.Near;
                    
                    // The material values sit in rows ending 28 and 16 px above the plot top;
                    // dilatation shares the top row at half the panel width.
                    g.DrawString(String.Format("ρ = {0:F0} kg/m³", Density), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y - heightGraph - 28, stringFormatR);
                    g.DrawString(String.Format("ɛ = {0:F2}", Emissivity), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y - heightGraph - 16, stringFormatR);
                    g.DrawString(String.Format("α = {0:0.0E0} 1/°C", Dilatation), fontR, Brushes.Black, graphOrigin.X + (int)(0.5 * widthDiag), graphOrigin.Y - heightGraph - 28, stringFormatR);

                    SolidBrush brush = new SolidBrush(Color.FromArgb(150, 240, 240, 240));
                    g.FillRectangle(brush, graphOrigin.X, graphOrigin.Y - heightGraph, widthGraph, heightGraph);

                    PlotGrid(g, graphOrigin, widthGraph, heightGraph, Pens.Gainsboro);

                    // Each curve is scaled to its own maximum, so each peaks at the plot top; only
                    // the x axis is shared.
                    bool drawC = PlotFunction(g, C, _Cmax, graphOrigin, widthGraph, heightGraph, Pens.Blue, 293, 1000);
                    bool drawK = PlotFunction(g, K, _Kmax, graphOrigin, widthGraph, heightGraph, Pens.Red, 293, 1000);

                    stringFormatR.LineAlignment = StringAlignment.Far;
                    stringFormatR.Alignment = StringAlignment.Near;
                    // Maxima labels end just above the plot top: C left-aligned at the left edge,
                    // K right-aligned at the right edge.
                    if (drawC)
                        g.DrawString(String.Format("C: {0:F2} J/kg", _Cmax), fontR, Brushes.Blue, graphOrigin.X, graphOrigin.Y - heightGraph, stringFormatR);
                    stringFormatR.Alignment = StringAlignment.Far;
                    if (drawK)
                        g.DrawString(String.Format("K: {0:F2} W/Km", _Kmax), fontR, Brushes.Red, graphOrigin.X + widthGraph, graphOrigin.Y - heightGraph, stringFormatR);

                    stringFormatR.Alignment = StringAlignment.Far;
                    // A function that was not drawn (constant, or with a maximum of 0 or less) is
                    // reported by its value at x = 0. The text is right-aligned to end at the
                    // plot's left edge, 8 px below the axis.
                    if (!drawC && C != null)
                        g.DrawString(String.Format("C = {0:F2} J/kg", C.Y(0)), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y + 8, stringFormatR);
                    if (!drawK && K != null)
                        g.DrawString(String.Format("K = {0:F2} W/Km", K.Y(0)), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y + 8, stringFormatR);

                    Font fontT = new Font("Tahoma", 6.0f);
                    stringFormatR.Alignment = StringAlignment.Center;
                    stringFormatR.LineAlignment = StringAlignment.Near;
                    // Axis end labels are centred under the plot's left and right edges, 2 px
                    // below the axis.
                    g.DrawString("20°C", fontT, Brushes.Gray, graphOrigin.X, graphOrigin.Y + 2, stringFormatR);
                    g.DrawString("1000°C", fontT, Brushes.Gray, graphOrigin.X + widthGraph, graphOrigin.Y + 2, stringFormatR);

                    #endregion
                }
                // Plot rho, eps
                else if (Density > 0 || Emissivity > 0 || C != null || K != null)
                {
                    #region Plot a text info

                    // Text layout, reached when C and K are both ConstantFunction, or neither is
                    // set while density or emissivity is positive. It uses a fixed 180 x 50 panel;
                    // graphOrigin is its bottom-left corner, 5 px in.
                    int widthDiag = 180;
                    int heightDiag = 50;

                    g.FillRectangle(sb, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), widthDiag, heightDiag + sf.Height);
                    g.DrawRectangle(Pens.Gainsboro, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), widthDiag, heightDiag + sf.Height);

                    Point graphOrigin = new Point(pt2.X + 5, pt2.Y + (int)(0.5 * sf.Height) + heightDiag);

                    Font fontR = new Font("Tahoma", 7.0f);
                    StringFormat stringFormatR = new StringFormat();
                    stringFormatR.LineAlignment = StringAlignment.Far;
                    stringFormatR.Alignment = StringAlignment.Near;

                    // dH walks the rows downward: lines end 38, 26, 14 and 2 px above the panel
                    // bottom, so four rows fit; a missing value moves the following ones up.
                    int dH = 38;
                    if (Density > 0)
                    {
                        g.DrawString(String.Format("ρ = {0:F0} kg/m³", Density), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y - dH, stringFormatR);
                        dH -= 12;
                    }
                    if (Emissivity > 0)
                    {
                        g.DrawString(String.Format("ɛ = {0:F2}", Emissivity), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y - dH, stringFormatR);
                        dH -= 12;
                    }

                    // Only the value at x = 0 is printed here.
                    if (C != null)
                    {
                        g.DrawString(String.Format("C = {0:F2} J/kg", C.Y(0)), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y - dH, stringFormatR);
                        dH -= 12;
                    }
                    if (K != null)
                    {
                        g.DrawString(String.Format("K = {0:F2} W/Km", K.Y(0)), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y - dH, stringFormatR);
                        dH -= 12;
                    }

                    #endregion
                }
                // Plot T(t)
                else if (T != null)
                {
                    #region Plot the graph

                    // Reached only when C and K are null and neither density nor emissivity is
                    // positive; same geometry as the C/K graph but with a fixed 180 px width.
                    int widthDiag = 180;
                    int heightDiag = 150;

                    g.FillRectangle(sb, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), widthDiag, heightDiag + sf.Height);
                    g.DrawRectangle(Pens.Gainsboro, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), widthDiag, heightDiag + sf.Height);

                    int widthGraph = widthDiag - 30;
                    int heightGraph = heightDiag - nPlot;
                    Point graphOrigin = new Point(pt2.X + 15, pt2.Y + (int)(0.5 * sf.Height) + heightDiag - 15);

                    Font fontR = new Font("Tahoma", 7.0f);
                    StringFormat stringFormatR = new StringFormat();
                    stringFormatR.LineAlignment = StringAlignment.Far;
                    stringFormatR.Alignment = StringAlignment.Near;

                    // T.Name takes the place of the material rows.
                    g.DrawString(T.Name, fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y - heightGraph - 28, stringFormatR);

                    SolidBrush brush = new SolidBrush(Color.FromArgb(150, 240, 240, 240));
                    g.FillRectangle(brush, graphOrigin.X, graphOrigin.Y - heightGraph, widthGraph, heightGraph);

                    PlotGrid(g, graphOrigin, widthGraph, heightGraph, Pens.Gainsboro);

                    // x runs from 0 to T.Xmax, matching the samples behind _Tmax.
                    bool drawT = PlotFunction(g, T, _Tmax, graphOrigin, widthGraph, heightGraph, Pens.Blue, 0, T.Xmax);

                    stringFormatR.LineAlignment = StringAlignment.Far;
                    stringFormatR.Alignment = StringAlignment.Near;
                    if (drawT)
                        g.DrawString(String.Format("T: {0:F2} °C", _Tmax-273.0), fontR, Brushes.Blue, graphOrigin.X, graphOrigin.Y - heightGraph, stringFormatR);

                    stringFormatR.Alignment = StringAlignment.Far;
                    if (!drawT && T != null)
                        g.DrawString(String.Format("T = {0:F2} °C", T.Y(0) - 273.0), fontR, Brushes.Black, graphOrigin.X, graphOrigin.Y + 8, stringFormatR);

                    Font fontT = new Font("Tahoma", 6.0f);
                    stringFormatR.Alignment = StringAlignment.Center;
                    stringFormatR.LineAlignment = StringAlignment.Near;
                    g.DrawString("0min", fontT, Brushes.Gray, graphOrigin.X, graphOrigin.Y + 2, stringFormatR);
                    // The right end label divides Xmax by 60 for minutes, e.g. 3600 gives 60min.
                    g.DrawString(String.Format("{0:F0}min", T.Xmax / 60.0), fontT, Brushes.Gray, graphOrigin.X + widthGraph, graphOrigin.Y + 2, stringFormatR);


                    #endregion
                }
                // Title only
                else
                {
                    #region Plot nothing else
                    // Title-only layout: the box just fits the measured title, and the outline is
                    // 2 px wider than the fill.
                    g.FillRectangle(sb, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), sf.Width, sf.Height);
                    g.DrawRectangle(Pens.Gainsboro, (float)pt2.X, (float)(pt2.Y - (int)(0.5 * sf.Height)), sf.Width + 2, sf.Height);
                    #endregion
                }
                stringFormatL.Trimming = StringTrimming.EllipsisCharacter;

                g.DrawString(Title, fontL, Brushes.Black, pt2.X, pt2.Y, stringFormatL);
                // Leader lines and the 4 px dot are drawn last so they sit over the panel.
                g.DrawLine(Pens.Black, ptMain, pt1);
                g.DrawLine(Pens.Black, pt1, pt2);

                g.FillEllipse(Brushes.Black, ptMain.X - 2, ptMain.Y - 2, 4, 4);
            }   
        }

        /// <summary>
        /// The function C(T) evaluated betweent the 20-1000°C interval.
        /// </summary>
        private Function _C;
        /// <summary>
        /// The function K(T) evaluated betweent the 20-1000°C interval.
        /// </summary>
        private Function _K;  
        /// <summary>
        /// The function T(t).
        /// </summary>
        private Function _T;

        /// <summary>
        /// Draws F over x from xo to xo + dx as nPlot segments into the plot whose bottom-left
        /// corner is pp. It returns whether it drew anything: false for null, ConstantFunction or
        /// Fmax of 0 or less, so Plot prints a value instead. Sample j sits j/nPlot*wp to the right
        /// and F/Fmax*hp above pp; e.g. with wp 150, hp 90 and Fmax 500, j = 30 with F = 250 lands
        /// 75 px right and 45 px up. Values above Fmax or below 0 fall outside the plot.
        /// </summary>
        bool PlotFunction(Graphics g, Function F, double Fmax, Point pp, int wp, int hp, Pen pen, double xo, double dx)
        {
            if (F != null && Fmax > 0 && !(F is ConstantFunction))
            {
                Point p1 = new Point();
                Point p2 = new Point();

                for (int j = 0; j <= nPlot; j++)
                {
                    p1.X = pp.X + (int)((float)j / nPlot * wp);
                    p1.Y = pp.Y - (int)(F.Y(xo + dx * j / nPlot) / Fmax * hp);
                    // p2 holds the previous sample, so the first pass only seeds it.
                    if (j > 0)
                        g.DrawLine(pen, p1, p2);
                    p2 = p1;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Draws nGrid + 1 vertical and horizontal lines at even fractions of wp and hp, each
        /// spanning from pp's edges to the opposite edges, so the outer border is included. With wp
        /// 150 and nGrid 11, vertical lines fall about every 13.6 px, truncated to whole pixels.
        /// </summary>
        void PlotGrid(Graphics g, Point pp, int wp, int hp, Pen pen)
        {
            Point p1 = new Point();
            Point p2 = new Point();

            for (int j = 0; j <= nGrid; j++)
            {
                p1.X = pp.X + (int)((float)j / nGrid * wp);
                p2.X = p1.X;
                p1.Y = pp.Y;
                p2.Y = p1.Y - hp;
                g.DrawLine(pen, p1, p2);

                p1.X = pp.X;
                p2.X = p1.X + wp;
                p1.Y = pp.Y - (int)((float)j / nGrid * hp);
                p2.Y = p1.Y;
                g.DrawLine(pen, p1, p2);
            }
        }
    }
}
