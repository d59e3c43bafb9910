/*
 * Declares a WPF user control for one battery's readings and exposes every displayed value as a
 * dependency property, so a host view can bind each one. The string properties and the three bool
 * flags all register with BindsTwoWayByDefault, so a binding written without a Mode also carries
 * changes from the control back to the source. Four DelegateCommand<int?> properties let the host
 * supply the commands, and each has its own int? parameter property for the value passed when it
 * runs. Every CLR property only forwards to GetValue and SetValue, so all state lives in the
 * dependency property store.
 */
using Prism.Commands;
using System.Windows;
using System.Windows.Controls;

namespace BMS_Monitor_MELVITRA.UserControls;

/// <summary>
/// BmsDataShowPanle.xaml 的交互逻辑
/// </summary>
public partial class BmsDataShowPanle : UserControl
{
    /// <summary>
    /// Registering with nameof(Battery_Id) ties the dependency property to the CLR property name,
    /// and XAML bindings resolve by that name. The type must stay string because the getter casts
    /// GetValue to string. The default String.Empty means an unbound panel reads an empty string
    /// rather than null.
    /// </summary>
    public static readonly DependencyProperty Battery_IdProperty = DependencyProperty.Register(nameof(Battery_Id), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    /// <summary>
    /// Like every field here, registration runs once in the static initializer. Registering the
    /// same name twice for BmsDataShowPanle would throw ArgumentException when the type is first
    /// used, so a new property needs a name no other property uses.
    /// </summary>
    public static readonly DependencyProperty Qty_BattProperty = DependencyProperty.Register(nameof(Qty_Batt), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    /// <summary>
    /// Bindings do not use the field name. The registered name comes from nameof(Unit_Voltage), so
    /// renaming this field changes nothing for XAML, while renaming the property changes the name
    /// that bindings must use.
    /// </summary>
    public static readonly DependencyProperty Unit_VoltagePoperty = DependencyProperty.Register(nameof(Unit_Voltage), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Unit_CurrentPoperty = DependencyProperty.Register(nameof(Unit_Current), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Max_Chg_CurPoperty = DependencyProperty.Register(nameof(Max_Chg_Cur), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Max_Dsg_CurPoperty = DependencyProperty.Register(nameof(Max_Dsg_Cur), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    /// <summary>
    /// The value is kept as text exactly as the source provides it. Any number formatting or unit
    /// suffix has to be applied before it is assigned, because this class does no conversion.
    /// </summary>
    public static readonly DependencyProperty Unit_SOCPoperty = DependencyProperty.Register(nameof(Unit_SOC), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Balance_VoltPoperty = DependencyProperty.Register(nameof(Balance_Volt), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    /// <summary>
    /// Relay states are strings like the readings. Mapping a raw state to a displayed word has to
    /// happen in the source or a converter, because nothing here interprets the value.
    /// </summary>
    public static readonly DependencyProperty Charge_Relay_StatusPoperty = DependencyProperty.Register(nameof(Charge_Relay_Status), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Discharge_RelayPoperty = DependencyProperty.Register(nameof(Discharge_Relay), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Hot_Relay_StatusPoperty = DependencyProperty.Register(nameof(Hot_Relay_Status), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Pre_charge_Relay_StatusPoperty = DependencyProperty.Register(nameof(Pre_charge_Relay_Status), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty System_Average_VoltagePoperty = DependencyProperty.Register(nameof(System_Average_Voltage), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Parallel_MarkingPoperty = DependencyProperty.Register(nameof(Parallel_Marking), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Battery_Parallel_StatusPoperty = DependencyProperty.Register(nameof(Battery_Parallel_Status), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Insulation_resistancePoperty = DependencyProperty.Register(nameof(Insulation_resistance), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Pre_VoltPoperty = DependencyProperty.Register(nameof(Pre_Volt), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    /// <summary>
    /// Max_Cell_Volt and Max_Cell_Volt_Num are separate properties with no link in this class.
    /// Setting one leaves the other unchanged, so a source that updates the reading must also
    /// update the number. The same holds for the min cell and temperature pairs below.
    /// </summary>
    public static readonly DependencyProperty Max_Cell_VoltPoperty = DependencyProperty.Register(nameof(Max_Cell_Volt), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Max_Cell_Volt_NumPoperty = DependencyProperty.Register(nameof(Max_Cell_Volt_Num), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Min_Cell_VoltPoperty = DependencyProperty.Register(nameof(Min_Cell_Volt), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Min_Cell_Volt_NumPoperty = DependencyProperty.Register(nameof(Min_Cell_Volt_Num), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Max_TempPoperty = DependencyProperty.Register(nameof(Max_Temp), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Max_Temp_NumPoperty = DependencyProperty.Register(nameof(Max_Temp_Num), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Min_TempPoperty = DependencyProperty.Register(nameof(Min_Temp), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Min_Temp_NumPoperty = DependencyProperty.Register(nameof(Min_Temp_Num), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Software_VersionPoperty = DependencyProperty.Register(nameof(Software_Version), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Hardware_VersionPoperty = DependencyProperty.Register(nameof(Hardware_Version), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Alarm_LevelPoperty = DependencyProperty.Register(nameof(Alarm_Level), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty Cycle_CountsPoperty = DependencyProperty.Register(nameof(Cycle_Counts), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty UPS_ManufacturerPoperty = DependencyProperty.Register(nameof(UPS_Manufacturer), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    /// <summary>
    /// BindsTwoWayByDefault matters when the target edits its value. For a TextBox bound as
    /// {Binding X}, edits flow back to the source without Mode=TwoWay. A one-way display element is
    /// unaffected.
    /// </summary>
    public static readonly DependencyProperty Discharge_EnergyPoperty = DependencyProperty.Register(nameof(Discharge_Energy), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty,FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    /// Num and TimeoutNum are registered like the readings above: string-typed, with an empty
    /// default and two-way binding by default.
    /// </summary>
    public static readonly DependencyProperty NumPoperty = DependencyProperty.Register(nameof(Num), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public static readonly DependencyProperty TimeoutNumPoperty = DependencyProperty.Register(nameof(TimeoutNum), typeof(string), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    /// The wrapper exists for code access only. Bindings, styles and animations call SetValue on
    /// Battery_IdProperty directly, so logic added to this setter would not run for bound updates.
    /// Logic that must run on every change belongs in a PropertyChangedCallback in the metadata.
    /// </summary>
    public string Battery_Id
    {
        // Returns String.Empty until a value is set. It returns null if null was assigned, because
        // a string dependency property accepts null.
        get => (string)GetValue(Battery_IdProperty);
        set
        {
            // SetValue raises the property change, which refreshes bindings that target this
            // property. If a two-way binding is attached, it also writes the value back to the
            // source.
            SetValue(Battery_IdProperty, value);
        }
    }


    public string Qty_Batt
    {
        get => (string)GetValue(Qty_BattProperty);
        set
        {
            SetValue(Qty_BattProperty, value);
        }
    }


    public string Unit_Voltage
    {
        // Reads whatever was last set, locally or through a binding, with no parsing. A numeric
        // value must be parsed by the caller.
        get => (string)GetValue(Unit_VoltagePoperty);
        set
        {
            SetValue(Unit_VoltagePoperty, value);
        }
    }


    public string Unit_Current
    {
        get => (string)GetValue(Unit_CurrentPoperty);
        set
        {
            SetValue(Unit_CurrentPoperty, value);
        }
    }


    public string Max_Chg_Cur
    {
        get => (string)GetValue(Max_Chg_CurPoperty);
        set
        {
            SetValue(Max_Chg_CurPoperty, value);
        }
    }


    public string Max_Dsg_Cur
    {
        get => (string)GetValue(Max_Dsg_CurPoperty);
        set
        {
            SetValue(Max_Dsg_CurPoperty, value);
        }
    }


    public string Unit_SOC
    {
        get => (string)GetValue(Unit_SOCPoperty);
        set
        {
            SetValue(Unit_SOCPoperty, value);
        }
    }


    public string Balance_Volt
    {
        get => (string)GetValue(Balance_VoltPoperty);
        set
        {
            SetValue(Balance_VoltPoperty, value);
        }
    }


    public string Charge_Relay_Status
    {
        get => (string)GetValue(Charge_Relay_StatusPoperty);
        set
        {
            SetValue(Charge_Relay_StatusPoperty, value);
        }
    }


    public string Discharge_Relay
    {
        // The property name Discharge_Relay and its field Discharge_RelayPoperty are what XAML and
        // code use; the naming differs from the neighbouring *_Status properties.
        get => (string)GetValue(Discharge_RelayPoperty);
        set
        {
            SetValue(Discharge_RelayPoperty, value);
        }
    }

    public string Hot_Relay_Status
    {
        get => (string)GetValue(Hot_Relay_StatusPoperty);
        set
        {
            SetValue(Hot_Relay_StatusPoperty, value);
        }
    }


    public string Pre_charge_Relay_Status
    {
        get => (string)GetValue(Pre_charge_Relay_StatusPoperty);
        set
        {
            SetValue(Pre_charge_Relay_StatusPoperty, value);
        }
    }


    public string System_Average_Voltage
    {
        get => (string)GetValue(System_Average_VoltagePoperty);
        set
        {
            SetValue(System_Average_VoltagePoperty, value);
        }
    }


    public string Parallel_Marking
    {
        get => (string)GetValue(Parallel_MarkingPoperty);
        set
        {
            SetValue(Parallel_MarkingPoperty, value);
        }
    }


    public string Battery_Parallel_Status
    {
        get => (string)GetValue(Battery_Parallel_StatusPoperty);
        set
        {
            SetValue(Battery_Parallel_StatusPoperty, value);
        }
    }


    public string Insulation_resistance
    {
        get => (string)GetValue(Insulation_resistancePoperty);
        set
        {
            SetValue(Insulation_resistancePoperty, value);
        }
    }


    public string Pre_Volt
    {
        get => (string)GetValue(Pre_VoltPoperty);
        set
        {
            SetValue(Pre_VoltPoperty, value);
        }
    }


    public string Max_Cell_Volt
    {
        // Returns the stored text unchanged. A comparison between Max_Cell_Volt and Min_Cell_Volt
        // would be a string comparison unless the caller parses both first.
        get => (string)GetValue(Max_Cell_VoltPoperty);
        set
        {
            SetValue(Max_Cell_VoltPoperty, value);
        }
    }


    public string Max_Cell_Volt_Num
    {
        get => (string)GetValue(Max_Cell_Volt_NumPoperty);
        set
        {
            SetValue(Max_Cell_Volt_NumPoperty, value);
        }
    }


    public string Min_Cell_Volt
    {
        get => (string)GetValue(Min_Cell_VoltPoperty);
        set
        {
            SetValue(Min_Cell_VoltPoperty, value);
        }
    }


    public string Min_Cell_Volt_Num
    {
        get => (string)GetValue(Min_Cell_Volt_NumPoperty);
        set
        {
            SetValue(Min_Cell_Volt_NumPoperty, value);
        }
    }


    public string Max_Temp
    {
        get => (string)GetValue(Max_TempPoperty);
        set
        {
            SetValue(Max_TempPoperty, value);
        }
    }


    public string Max_Temp_Num
    {
        get => (string)GetValue(Max_Temp_NumPoperty);
        set
        {
            SetValue(Max_Temp_NumPoperty, value);
        }
    }


    public string Min_Temp
    {
        get => (string)GetValue(Min_TempPoperty);
        set
        {
            SetValue(Min_TempPoperty, value);
        }
    }


    public string Min_Temp_Num
    {
        get => (string)GetValue(Min_Temp_NumPoperty);
        set
        {
            SetValue(Min_Temp_NumPoperty, value);
        }
    }


    public string Software_Version
    {
        get => (string)GetValue(Software_VersionPoperty);
        // Version text is stored as given. A source that has no version yet can leave it at the
        // String.Empty default.
        set
        {
            SetValue(Software_VersionPoperty, value);
        }
    }


    public string Hardware_Version
    {
        get => (string)GetValue(Hardware_VersionPoperty);
        set
        {
            SetValue(Hardware_VersionPoperty, value);
        }
    }


    public string Alarm_Level
    {
        get => (string)GetValue(Alarm_LevelPoperty);
        set
        {
            SetValue(Alarm_LevelPoperty, value);
        }
    }


    public string Cycle_Counts
    {
        get => (string)GetValue(Cycle_CountsPoperty);
        set
        {
            SetValue(Cycle_CountsPoperty, value);
        }
    }


    public string UPS_Manufacturer
    {
        get => (string)GetValue(UPS_ManufacturerPoperty);
        set
        {
            SetValue(UPS_ManufacturerPoperty, value);
        }
    }


    public string Discharge_Energy
    {
        get => (string)GetValue(Discharge_EnergyPoperty);
        // The getter casts to string, which matches the type registered for
        // Discharge_EnergyPoperty. Registering a different type would make this cast throw.
        set
        {
            SetValue(Discharge_EnergyPoperty, value);
        }
    }


    public string Num
    {
        get => (string)GetValue(NumPoperty);
        set
        {
            SetValue(NumPoperty, value);
        }
    }


    public string TimeoutNum
    {
        get => (string)GetValue(TimeoutNumPoperty);
        // Like Num, TimeoutNum is plain text with no range check, so any string, including an
        // empty one, is accepted.
        set
        {
            SetValue(TimeoutNumPoperty, value);
        }
    }

    /// <summary>
    /// InitializeComponent loads the control's XAML and creates its named elements. Any code that
    /// touches those elements must run after this call.
    /// </summary>
    public BmsDataShowPanle()
    {
        InitializeComponent();
    }
    /// <summary>
    /// PropertyMetadata without options makes a binding on this property one-way from the source by
    /// default, unlike the string readings. The null default leaves no command until the host
    /// supplies one. Prism's DelegateCommand&lt;T&gt; does not accept a non-nullable value type as
    /// T, which is why int? is used.
    /// </summary>
    public static readonly DependencyProperty BtnDetailCommandProperty =
      DependencyProperty.Register(nameof(BtnDetailCommand), typeof(DelegateCommand<int?>), typeof(BmsDataShowPanle), new PropertyMetadata(null));

    /// <summary>
    /// The command and its argument are separate properties, so one DelegateCommand&lt;int?&gt; can
    /// be shared by several panels while each panel supplies its own BtnDetailCommandParameter.
    /// </summary>
    public DelegateCommand<int?> BtnDetailCommand
    {
        get => (DelegateCommand<int?>)GetValue(BtnDetailCommandProperty);
        set => SetValue(BtnDetailCommandProperty, value);
    }
    /// <summary>
    /// The default is null. A command run with an unbound parameter therefore receives null, so its
    /// execute handler and any CanExecute check must accept null.
    /// </summary>
    public static readonly DependencyProperty BtnDetailCommandParameterProperty =
        DependencyProperty.Register(nameof(BtnDetailCommandParameter), typeof(int?), typeof(BmsDataShowPanle), new PropertyMetadata(null));

    /// <summary>
    /// (int?)GetValue unboxes either a boxed int or null, so a binding source may supply an int or
    /// leave the parameter null.
    /// </summary>
    public int? BtnDetailCommandParameter
    {
        get => (int?)GetValue(BtnDetailCommandParameterProperty);
        set => SetValue(BtnDetailCommandParameterProperty, value);
    }


    /// <summary>
    /// Follows the same pattern as BtnDetailCommand: a one-way-by-default command slot with a null
    /// default, paired with BtnUpdateCommandParameter.
    /// </summary>
    public static readonly DependencyProperty BtnUpdateCommandProperty =
        DependencyProperty.Register(nameof(BtnUpdateCommand), typeof(DelegateCommand<int?>), typeof(BmsDataShowPanle), new PropertyMetadata(null));
    public DelegateCommand<int?> BtnUpdateCommand
    {
        get => (DelegateCommand<int?>)GetValue(BtnUpdateCommandProperty);
        set => SetValue(BtnUpdateCommandProperty, value);
    }
    public static readonly DependencyProperty BtnUpdateCommandParameterProperty =
        DependencyProperty.Register(nameof(BtnUpdateCommandParameter), typeof(int?), typeof(BmsDataShowPanle), new PropertyMetadata(null));

    public int? BtnUpdateCommandParameter
    {
        get => (int?)GetValue(BtnUpdateCommandParameterProperty);
        set => SetValue(BtnUpdateCommandParameterProperty, value);
    }

    /// <summary>
    /// Another command slot of the same shape. Its value reaches the handler only through
    /// BtnParam_SetCommandParameter.
    /// </summary>
    public static readonly DependencyProperty BtnParam_SetCommandProperty =
        DependencyProperty.Register(nameof(BtnParam_SetCommand), typeof(DelegateCommand<int?>), typeof(BmsDataShowPanle), new PropertyMetadata(null));
    public DelegateCommand<int?> BtnParam_SetCommand
    {
        get => (DelegateCommand<int?>)GetValue(BtnParam_SetCommandProperty);
        set => SetValue(BtnParam_SetCommandProperty, value);
    }
    public static readonly DependencyProperty BtnParam_SetCommandParameterProperty =
        DependencyProperty.Register(nameof(BtnParam_SetCommandParameter), typeof(int?), typeof(BmsDataShowPanle), new PropertyMetadata(null));

    public int? BtnParam_SetCommandParameter
    {
        get => (int?)GetValue(BtnParam_SetCommandParameterProperty);
        // Setting the parameter does not execute the command or re-query CanExecute; it only
        // stores the value.
        set => SetValue(BtnParam_SetCommandParameterProperty, value);
    }

    public static readonly DependencyProperty BtnSwitchCommandProperty =
        DependencyProperty.Register(nameof(BtnSwitchCommand), typeof(DelegateCommand<int?>), typeof(BmsDataShowPanle), new PropertyMetadata(null));
    public DelegateCommand<int?> BtnSwitchCommand
    {
        get => (DelegateCommand<int?>)GetValue(BtnSwitchCommandProperty);
        set => SetValue(BtnSwitchCommandProperty, value);
    }
    /// <summary>
    /// The registered name comes from nameof(BtnSwitchCommandParameter), so XAML refers to
    /// BtnSwitchCommandParameter whatever this field is called.
    /// </summary>
    public static readonly DependencyProperty BtnSwitchCommandParameterParameterProperty =
        DependencyProperty.Register(nameof(BtnSwitchCommandParameter), typeof(int?), typeof(BmsDataShowPanle), new PropertyMetadata(null));

    public int? BtnSwitchCommandParameter
    {
        get => (int?)GetValue(BtnSwitchCommandParameterParameterProperty);
        set => SetValue(BtnSwitchCommandParameterParameterProperty, value);
    }

    /// <summary>
    /// The bool flags register with a false default, so an unbound panel reads false for
    /// ParIsEnable, SwitchStatus and IsEnable. If the control's XAML binds a toggle to one of them,
    /// the two-way default writes the change back to the source.
    /// </summary>
    public static readonly DependencyProperty ParIsEnablePoperty = DependencyProperty.Register(nameof(ParIsEnable), typeof(bool), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public bool ParIsEnable
    {
        get => (bool)GetValue(ParIsEnablePoperty);
        set
        {
            // Unboxing in the getter never meets null, because WPF rejects null for a bool-typed
            // dependency property at SetValue.
            SetValue(ParIsEnablePoperty, value);
        }
    }

    /// <summary>
    /// SwitchStatus is independent of BtnSwitchCommand. Nothing in this class changes it when that
    /// command runs, so the source has to update it.
    /// </summary>
    public static readonly DependencyProperty SwitchStatusPoperty = DependencyProperty.Register(nameof(SwitchStatus), typeof(bool), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public bool SwitchStatus
    {
        get => (bool)GetValue(SwitchStatusPoperty);
        set
        {
            SetValue(SwitchStatusPoperty, value);
        }
    }
    public static readonly DependencyProperty IsEnablePoperty = DependencyProperty.Register(nameof(IsEnable), typeof(bool), typeof(BmsDataShowPanle), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    /// <summary>
    /// IsEnable and ParIsEnable are separate flags with no coupling in this class. Setting one does
    /// not affect the other.
    /// </summary>
    public bool IsEnable
    {
        get => (bool)GetValue(IsEnablePoperty);
        set
        {
            SetValue(IsEnablePoperty, value);
        }
    }
}
