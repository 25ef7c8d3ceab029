/*
 * Fills a list of year, value and work-type records that XAML bindings can display, with the
 * window acting as its own binding source. The constructor calls InitializeComponent, sets
 * DataContext to the window, then assigns Data, whose setter raises PropertyChanged so bindings on
 * Data see the new collection. Items added afterwards reach the UI through the collection's own
 * change notifications.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace WPFControlTester
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Stays null until the constructor assigns Data.
        /// </summary>
        ObservableCollection<MyData> _data = null;

        #endregion

        #region Constructor

        public MainWindow()
        {
            InitializeComponent();

            // Pointing DataContext at the window lets XAML binding paths such as Data resolve
            // against this class.
            this.DataContext = this;

            // Assigning through the property rather than the field raises the Data change
            // notification.
            Data = new ObservableCollection<MyData>();
            // Sample rows: most years carry several work types, while 2007 and 2009 have one each.
            Data.Add(new MyData { Year = 2006, Value = 50.5, WorkType = WorkTypes.Buy });
            Data.Add(new MyData { Year = 2006, Value = 46.2, WorkType = WorkTypes.Sell });
            Data.Add(new MyData { Year = 2006, Value = 34.7, WorkType = WorkTypes.Receipt });
            Data.Add(new MyData { Year = 2006, Value = 32, WorkType = WorkTypes.Draft });
            Data.Add(new MyData { Year = 2007, Value = 13.41, WorkType = WorkTypes.Sell });
            Data.Add(new MyData { Year = 2008, Value = 20, WorkType = WorkTypes.Buy });
            Data.Add(new MyData { Year = 2008, Value = 21.25, WorkType = WorkTypes.Sell });
            Data.Add(new MyData { Year = 2009, Value = 5.5, WorkType = WorkTypes.Buy });
            Data.Add(new MyData { Year = 2010, Value = 12.5, WorkType = WorkTypes.Buy });
            Data.Add(new MyData { Year = 2010, Value = 10.25, WorkType = WorkTypes.Sell });
            Data.Add(new MyData { Year = 2010, Value = 18, WorkType = WorkTypes.Receipt });
            Data.Add(new MyData { Year = 2010, Value = 25, WorkType = WorkTypes.Draft });
            Data.Add(new MyData { Year = 2011, Value = 18, WorkType = WorkTypes.Buy });
            Data.Add(new MyData { Year = 2011, Value = 15.3, WorkType = WorkTypes.Sell });
            Data.Add(new MyData { Year = 2011, Value = 19.2, WorkType = WorkTypes.Receipt });
            Data.Add(new MyData { Year = 2011, Value = 10, WorkType = WorkTypes.Draft });
            Data.Add(new MyData { Year = 2012, Value = 22, WorkType = WorkTypes.Buy });
            Data.Add(new MyData { Year = 2012, Value = 17.5, WorkType = WorkTypes.Sell });
            Data.Add(new MyData { Year = 2013, Value = 19.8, WorkType = WorkTypes.Buy });
            Data.Add(new MyData { Year = 2013, Value = 20.0, WorkType = WorkTypes.Sell });
            Data.Add(new MyData { Year = 2013, Value = 26, WorkType = WorkTypes.Receipt });
        }

        #endregion

        #region Public Properties

        public ObservableCollection<MyData> Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                // Only replacing the whole collection needs this call; adding or removing items is
                // announced by the ObservableCollection itself.
                Notify("Data");
            }
        }

        #endregion

        #region NotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void Notify(string property)
        {
            // The null check skips raising the event when nothing has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        #endregion
    }

    /// <summary>
    /// Has no change notification, so editing Year, Value or WorkType on an item already in the
    /// list won't refresh bound views.
    /// </summary>
    public class MyData
    {
        public int Year { get; set; }

        public double Value { get; set; }

        public WorkTypes WorkType { get; set; }
    }

    /// <summary>
    /// With no explicit values, the underlying numbers run from Buy as 0 to Draft as 3.
    /// </summary>
    public enum WorkTypes
    {
        Buy,
        Sell,
        Receipt,
        Draft
    }
}
