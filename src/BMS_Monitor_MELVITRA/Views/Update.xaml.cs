using System.Windows;

namespace BMS_Monitor_MELVITRA.Views
{
    /// <summary>
    /// Interaction logic for Update.xaml
    /// </summary>
    public partial class Update : Window
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public Update()
        {
            InitializeComponent();
        }
    }
}
