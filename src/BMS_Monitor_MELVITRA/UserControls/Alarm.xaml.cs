/*
 * Backs a WPF user control with two dependency properties, a brush and a name, both registered to
 * bind two-way by default. A XAML binding on either one therefore pushes changes back to its
 * source without an explicit Mode. The CLR wrappers only forward to GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace BMS_Monitor_MELVITRA.UserControls
{
    /// <summary>
    /// Alarm.xaml 的交互逻辑
    /// </summary>
    public partial class Alarm : UserControl
    {
        /// <summary>
        /// Registered with type Brush, the type the CLR wrapper reads and writes; unset, it is null.
        /// </summary>
        public static readonly DependencyProperty AlarmColorProperty = DependencyProperty.Register("AlarmColor", typeof(System.Windows.Media.Brush), typeof(Alarm), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public System.Windows.Media.Brush AlarmColor
        {
            get { return (System.Windows.Media.Brush)this.GetValue(AlarmColorProperty); }
            set { this.SetValue(AlarmColorProperty, value); }
        }

        /// <summary>
        /// Unlike AlarmColor, this defaults to string.Empty, so an unbound control reads an empty
        /// name rather than null.
        /// </summary>
        public static readonly DependencyProperty Alarm_NameProperty = DependencyProperty.Register("Alarm_Name", typeof(string), typeof(Alarm), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #region Alarm_Name Property

        public string Alarm_Name
        {
            get { return (string)this.GetValue(Alarm_NameProperty); }
            set { this.SetValue(Alarm_NameProperty, value); }
        }

        #endregion

        public Alarm()
        {
            InitializeComponent();
        }

    }
}
