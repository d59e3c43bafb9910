using System.Windows;

namespace BMS_Monitor_MELVITRA.Views
{
    /// <summary>
    /// Interaction logic for Param_set.xaml
    /// </summary>
    public partial class Param_Set : Window
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public Param_Set()
        {
            InitializeComponent();
        }
    }
}
