/*
 * Declares a small WPF user control with two string dependency properties, DeviceControlLabValue
 * and DeviceControlBtnValue, that bind two-way by default, plus a DelegateCommand<int?> and an
 * int? parameter that the host binds to supply an action. The CLR properties only forward to
 * GetValue and SetValue.
 */
using Prism.Commands;
using System.Windows;
using System.Windows.Controls;

namespace BMS_Monitor_MELVITRA.UserControls;

/// <summary>
/// DeviceControl.xaml 的交互逻辑
/// </summary>
public partial class DeviceControl : UserControl
{
    /// <summary>
    /// String.Empty is the default for an unbound instance. Bindings resolve by
    /// nameof(DeviceControlLabValue), not by this field's name.
    /// </summary>
    public static readonly DependencyProperty DeviceControlLabValueProperty =
        DependencyProperty.Register(nameof(DeviceControlLabValue), typeof(string),
            typeof(DeviceControl), 
            new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


    public static readonly DependencyProperty DeviceControlBtnValueProperty =
     DependencyProperty.Register(nameof(DeviceControlBtnValue), typeof(string),
         typeof(DeviceControl),
         new FrameworkPropertyMetadata(String.Empty,FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public string DeviceControlLabValue
    {
        get => (string)GetValue(DeviceControlLabValueProperty);
        set
        {
            SetValue(DeviceControlLabValueProperty, value);
        }
    }

    public string DeviceControlBtnValue
    {
        get => (string)GetValue(DeviceControlBtnValueProperty);
        set
        {
            SetValue(DeviceControlBtnValueProperty, value);
        }
    }

    /// <summary>
    /// One-way by default with a null default. The parameter is int? rather than int because
    /// Prism's DelegateCommand&lt;T&gt; rejects non-nullable value types.
    /// </summary>
    public static readonly DependencyProperty DeviceControlBtnSetCommandProperty =
        DependencyProperty.Register(nameof(DeviceControlBtnSetCommand), typeof(DelegateCommand<int?>), typeof(DeviceControl), new PropertyMetadata(null));
    public DelegateCommand<int?> DeviceControlBtnSetCommand
    {
        get => (DelegateCommand<int?>)GetValue(DeviceControlBtnSetCommandProperty);
        set => SetValue(DeviceControlBtnSetCommandProperty, value);
    }

    /// <summary>
    /// An unbound parameter stays null, so the command's handler must accept null.
    /// </summary>
    public static readonly DependencyProperty DeviceControlBtnSetParameterProperty =
        DependencyProperty.Register(nameof(DeviceControlBtnSetParameter), typeof(int?), typeof(DeviceControl), new PropertyMetadata(null));
    public int? DeviceControlBtnSetParameter
    {
        get => (int?)GetValue(DeviceControlBtnSetParameterProperty);
        set => SetValue(DeviceControlBtnSetParameterProperty, value);
    }

    /// <summary>
    /// InitializeComponent loads the XAML and must run before any named element is used.
    /// </summary>
    public DeviceControl()
    {
        InitializeComponent();
    }
}
