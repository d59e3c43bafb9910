/*
 * Forwards the window's Closing event, with the same cancel arguments, to the DataContext when it
 * implements IHandleClosing; a DetailViewModel uses this to stop its refresh loop.
 */
using System.ComponentModel;
using System.Windows;

namespace BMS_Monitor_MELVITRA.Views
{
    /// <summary>
    /// Interaction logic for Detail.xaml
    /// </summary>
    public partial class Detail : Window
    {
        public Detail()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            IHandleClosing handlingContext = this.DataContext as IHandleClosing;
            if (handlingContext != null)
            {
                handlingContext.OnClosing(e);
            }
        }
    }
}
