using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace KeyhanControls.Chart
{
    /// <summary>
    /// Draws the bars of a BarLayout, a legend along the top and group labels along the bottom.
    /// </summary>
    public class BarChart : FrameworkElement
    {
        #region Fields

        private const double RowHeight = 20;

        private static readonly Brush[] _palette = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.Goldenrod };

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(BarChart),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        #endregion

        #region Public Properties

        public string GroupMemberPath { get; set; }

        public string SeriesMemberPath { get; set; }

        public string ValueMemberPath { get; set; }

        #endregion

        #region Rendering

        protected override void OnRender(DrawingContext drawingContext)
        {
            var layout = new BarLayout(ItemsSource, GroupMemberPath, SeriesMemberPath, ValueMemberPath,
                ActualWidth, Math.Max(0, ActualHeight - 2 * RowHeight));

            foreach (var bar in layout.Bars)
                drawingContext.DrawRectangle(Pick(bar.Slot), null, new Rect(bar.Left, RowHeight + bar.Top, bar.Width, bar.Height));

            double groupWidth = ActualWidth / layout.Groups.Count;
            for (int i = 0; i < layout.Groups.Count; i++)
            {
                var label = Text(layout.Groups[i]);
                drawingContext.DrawText(label, new Point(i * groupWidth + (groupWidth - label.Width) / 2, ActualHeight - RowHeight));
            }

            double left = 0;
            foreach (var series in layout.Series)
            {
                var name = Text(series.Value);
                drawingContext.DrawRectangle(Pick(series.Key), null, new Rect(left, 4, 12, 12));
                drawingContext.DrawText(name, new Point(left + 16, 2));
                left += 28 + name.Width;
            }
        }

        /// <summary>
        /// The palette's colour for a series number.
        /// </summary>
        private static Brush Pick(int slot)
        {
            return _palette[slot % _palette.Length];
        }

        /// <summary>
        /// A value's text, as the legend and the group labels show it.
        /// </summary>
        private FormattedText Text(object value)
        {
            return new FormattedText(value.ToString(), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Segoe UI"), 12, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }

        #endregion
    }
}
