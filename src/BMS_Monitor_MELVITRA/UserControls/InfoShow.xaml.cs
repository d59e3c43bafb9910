/*
 * A WPF user control exposing two string dependency properties, LabValue and TextValue. Both
 * default to empty and invalidate rendering when changed, so bindings on the control can feed a
 * label and a text value into its XAML.
 */
using BMS_Monitor_MELVITRA.Class;
using BMS_Monitor_MELVITRA.Models;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BMS_Monitor_MELVITRA.UserControls
{
    /// <summary>
    /// InfoShow.xaml 的交互逻辑
    /// </summary>
    public partial class InfoShow : UserControl
    {


        /// <summary>
        /// LabValue绑定的属性值
        /// </summary>
        public static readonly DependencyProperty LabValueProperty =
                   DependencyProperty.Register("LabValue", typeof(string), typeof(InfoShow),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// LabValue绑定的属性
        /// </summary>
        public string LabValue
        {
            get
            {
                // Values live in the dependency property system, so a binding or style that sets
                // LabValue is read here. The wrappers only forward to GetValue and SetValue.
                return (string)GetValue(LabValueProperty);
            }
            set
            {
                SetValue(LabValueProperty, value);
            }
        }

        /// <summary>
        /// TextValue绑定的属性值
        /// </summary>
        public static readonly DependencyProperty TextValueProperty =
                   DependencyProperty.Register("TextValue", typeof(string), typeof(InfoShow),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// TextValue绑定的属性
        /// </summary>
        public string TextValue
        {
            get
            {
                return (string)GetValue(TextValueProperty);
            }
            set
            {
                SetValue(TextValueProperty, value);
            }
        }



        public InfoShow()
        {
            // Loads the control's XAML; it must run before the named elements in that markup
            // exist.
            InitializeComponent();
        }
    }
}
