/*
 * Once the window has loaded, subscribes to the view model's ControlFocusEvent and receives the
 * name of the control to be focused.
 */
using BMS_Monitor_MELVITRA.ViewModels;
using BMS_Monitor_MELVITRA.Views;
using System.Windows;
using System.Windows.Controls;

namespace BMS_Monitor_MELVITRA.Views
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            this.Loaded += Window_Loaded;
        }

        /// <summary>
        /// Subscribing here rather than in the constructor requires DataContext to be a
        /// MainWindowViewModel by the time Loaded fires; otherwise the cast yields null.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as MainWindowViewModel;

            //控件聚焦事件
            viewModel.ControlFocusEvent += View_ControlFocus;
        }

        private void View_ControlFocus(string controlName)
        {
            switch (controlName)
            {
                case "TxtSn":
                    break;
                case "TxtLog":
                    break;
                default:
                    break;
            }
        }
    }
}
