/*
 * Draws an arc of a circle as a templated control whose template supplies a Path, a PathFigure and
 * an ArcSegment. Radius, StrokeThickness, StartAngle and Angle are dependency properties whose
 * change callbacks call UpdatePath, which rewrites the path size, figure start point and arc
 * endpoint. Fill, Stroke and StrokeThickness reach the Path through one-way bindings created in
 * OnApplyTemplate. Until the template is applied the template parts are null, so geometry updates
 * are skipped, and OnApplyTemplate runs UpdatePath once to catch up on any values set before then.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace GalreTia.WPF.Library
{
    using Math = System.Math;
    /// <summary>
    /// PieSlice.
    /// </summary>
    [TemplatePart(Name = "PART_arc", Type = typeof(ArcSegment))]
    [TemplatePart(Name = "PART_path", Type = typeof(Path))]
    [TemplatePart(Name = "PART_fig", Type = typeof(PathFigure))]
    public class PieSlice : System.Windows.Controls.Control
    {

        /// <summary>
        /// Radius property.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty;

        /// <summary>
        /// StrokeThickness property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty;

        /// <summary>
        /// Stroke property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty;

        /// <summary>
        /// Fill property.
        /// </summary>
        public static readonly DependencyProperty FillProperty;

        /// <summary>
        /// StartAngle property.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty;

        /// <summary>
        /// Angle property.
        /// </summary>
        public static readonly DependencyProperty AngleProperty;

        /// <summary>
        /// Radius.
        /// </summary>
        public double Radius
        {
            get
            {
                return (double)GetValue(RadiusProperty);
            }
            set
            {
                SetValue(RadiusProperty, value);
            }
        }

        /// <summary>
        /// StrokeThickness.
        /// </summary>
        public double StrokeThickness
        {
            get
            {
                return (double)GetValue(StrokeThicknessProperty);
            }
            set
            {
                SetValue(StrokeThicknessProperty, value);
            }
        }

        /// <summary>
        /// Stroke.
        /// </summary>
        public Brush Stroke
        {
            get
            {
                return (Brush)GetValue(StrokeProperty);
            }
            set
            {
                SetValue(StrokeProperty, value);
            }
        }

        /// <summary>
        /// Fill.
        /// </summary>
        public Brush Fill
        {
            get
            {
                return (Brush)GetValue(FillProperty);
            }
            set
            {
                SetValue(FillProperty, value);
            }
        }

        /// <summary>
        /// StartAngle.
        /// </summary>
        public double StartAngle
        {
            get
            {
                return (double)GetValue(StartAngleProperty);
            }
            set
            {
                SetValue(StartAngleProperty, value);
            }
        }

        /// <summary>
        /// Angle.
        /// </summary>
        public double Angle
        {
            get
            {
                return (double)GetValue(AngleProperty);
            }
            set
            {
                SetValue(AngleProperty, value);
            }
        }

        /// <summary>
        /// Path.
        /// </summary>
        Path myPath
        {
            // Stays null until OnApplyTemplate finds PART_path, and UpdatePath uses that null as
            // its signal that there is nothing to draw yet.
            get;
            set;
        }

        /// <summary>
        /// PathFigure.
        /// </summary>
        PathFigure myFig
        {
            get;
            set;
        }

        /// <summary>
        /// ArcSegment.
        /// </summary>
        ArcSegment myArc
        {
            get;
            set;
        }

        /// <summary>
        /// Static.
        /// </summary>
        static PieSlice()
        {
            // Makes WPF look up the default style keyed by the PieSlice type, which is where the
            // template with the three named parts must come from.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PieSlice), new FrameworkPropertyMetadata(typeof(PieSlice)));
            // Defaults are Radius 60, StrokeThickness 10, StartAngle 0 and Angle 120, so an
            // unconfigured slice is a 120 degree arc starting at the top.
            RadiusProperty = DependencyProperty.Register("Radius", typeof(double), typeof(PieSlice), new PropertyMetadata(60d, (s, e) =>
            {
                (s as PieSlice).UpdatePath();
            }));
            StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(PieSlice), new PropertyMetadata(10d, (s, e) =>
            {
                (s as PieSlice).UpdatePath();
            }));
            // Stroke and Fill need no geometry update, because the bindings set up in
            // OnApplyTemplate carry their values to the Path.
            StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(PieSlice), new PropertyMetadata(null, (s, e) =>
            {
            }));
            FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(PieSlice), new PropertyMetadata(null, (s, e) =>
            {
            }));
            StartAngleProperty = DependencyProperty.Register("StartAngle", typeof(double), typeof(PieSlice), new PropertyMetadata(0d, (s, e) =>
            {
                (s as PieSlice).UpdatePath();
            }));
            AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(PieSlice), new PropertyMetadata(120d, (s, e) =>
            {
                (s as PieSlice).UpdatePath();
            }));
        }

        /// <summary>
        /// Update path.
        /// </summary>
        private void UpdatePath()
        {
            if (null != myPath)
            {
                // The outer half of the stroke extends beyond Radius, so the drawing box is sized
                // with that half added. With the defaults, r = 60 + 5 = 65 and the Path becomes
                // 130 by 130.
                double r = Radius + 0.5 * StrokeThickness;
                myPath.Height = 2 * r;
                myPath.Width = 2 * r;
                // Angles are in degrees, measured clockwise from the top of the circle. Sin gives
                // the horizontal offset and the negated cos gives the vertical offset, because
                // screen Y grows downward.
                double s0 = StartAngle * Math.PI / 180;
                double s = (StartAngle + Angle) * Math.PI / 180;
                // With the defaults the start point is (65 + 60 * sin 0, 65 - 60 * cos 0) = (65,
                // 5), the top of the circle inset by half the stroke.
                myFig.StartPoint = new Point() { X = r + Radius * Math.Sin(s0), Y = r - Radius * Math.Cos(s0) };
                // Clockwise sweep matches the clockwise angle convention used for both endpoints.
                myArc.SweepDirection = SweepDirection.Clockwise;
                // With Angle above 180, the larger of the two possible arcs between the endpoints
                // is drawn. For example, 200 degrees needs the large arc, while 120 degrees takes
                // the small one.
                myArc.IsLargeArc = Angle > 180;
                myArc.Size = new Size(Radius, Radius);
                // With the defaults the end angle is 120 degrees, giving (65 + 60 * 0.866, 65 + 60
                // * 0.5), which is about (116.96, 95.0).
                myArc.Point = new Point() { X = r + Radius * Math.Sin(s), Y = r - Radius * Math.Cos(s) };
            }
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The parts are fetched again on each template application, so a replaced template
            // gets fresh references and bindings.
            myPath = GetTemplateChild("PART_path") as Path;
            if (null != myPath)
            {
                // Each binding uses this control as Source instead of a path relative to the
                // DataContext. As a result, the Path follows the control's own Fill, Stroke and
                // StrokeThickness in one direction.
                Binding bindingFill = new Binding("Fill");
                bindingFill.Source = this;
                bindingFill.Mode = BindingMode.OneWay;
                myPath.SetBinding(Path.FillProperty, bindingFill);
                Binding bindingStroke = new Binding("Stroke");
                bindingStroke.Source = this;
                bindingStroke.Mode = BindingMode.OneWay;
                myPath.SetBinding(Path.StrokeProperty, bindingStroke);
                Binding bindingST = new Binding("StrokeThickness");
                bindingST.Source = this;
                bindingST.Mode = BindingMode.OneWay;
                myPath.SetBinding(Path.StrokeThicknessProperty, bindingST);
                // The figure and arc are only looked up when the Path was found. UpdatePath only
                // reaches them after the same Path check.
                myFig = GetTemplateChild("PART_fig") as PathFigure;
                myArc = GetTemplateChild("PART_arc") as ArcSegment;
            }
            // Property callbacks that fired before the template existed did nothing, so the
            // geometry is computed here from the current values.
            UpdatePath();
        }

        /// <summary>
        /// Called when [radius property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="arg">The argument.</param>
        static void OnRadiusChanged(DependencyObject sender, DependencyPropertyChangedEventArgs arg)
        {
            (sender as PieSlice).UpdatePath();
        }

        /// <summary>
        /// Called when [stroke thickness property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="arg">The argument.</param>
        static void OnStrokeThicknessChanged(DependencyObject sender, DependencyPropertyChangedEventArgs arg){
            (sender as PieSlice).UpdatePath();
        }

        /// <summary>
        /// Called when [stroke changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="arg">The argument.</param>
        static void OnStrokeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs arg){
            (sender as PieSlice).UpdatePath();
        }

        /// <summary>
        /// Called when [fill changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="arg">The argument.</param>
        static void OnFillChanged(DependencyObject sender, DependencyPropertyChangedEventArgs arg){
            (sender as PieSlice).UpdatePath();
        }

        /// <summary>
        /// Called when [start angle changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="arg">The argument.</param>
        static void OnStartAngleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs arg)
        {
            (sender as PieSlice).UpdatePath();
        }

        /// <summary>
        /// Called when [angle changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="arg">The argument.</param>
        static void OnAngleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs arg)
        {
            (sender as PieSlice).UpdatePath();
        }
    }
}
