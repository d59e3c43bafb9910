/*
 * A WPF user control that exposes its state as dependency properties. It has a BtnEnable flag that
 * starts true, and string LabValue, TextValue and SetParNum values that start empty. It also has
 * two Prism commands, BtnReadCommand and BtnSetCommand, each beside a nullable int parameter
 * property. The code-behind only loads the XAML; values and commands arrive through bindings set
 * by whoever hosts the control.
 */
using BMS_Monitor_MELVITRA.Class;
using BMS_Monitor_MELVITRA.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BMS_Monitor_MELVITRA.UserControls
{
    /// <summary>
    /// SetPar.xaml 的交互逻辑
    /// </summary>
    public partial class SetPar : UserControl
    {

        /// <summary>
        /// Default true, so the property reads true until a binding or setter supplies false. The
        /// bool cast in the getter depends on this registration type.
        /// </summary>
        public static readonly DependencyProperty BtnEnableProperty =
                   DependencyProperty.Register("BtnEnable", typeof(bool), typeof(SetPar),
                   new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool BtnEnable
        {
            get
            {
                return (bool)GetValue(BtnEnableProperty);
            }
            set
            {
                SetValue(BtnEnableProperty, value);
            }
        }





        /// <summary>
        /// LabValue绑定的属性值
        /// </summary>
        public static readonly DependencyProperty LabValueProperty =
                   DependencyProperty.Register("LabValue", typeof(string), typeof(SetPar),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// LabValue绑定的属性
        /// </summary>
        public string LabValue
        {
            get
            {
                // Registered under the name "LabValue" with owner SetPar. InfoShow registers the
                // same name for its own type, which is allowed because registration is per owner
                // type.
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
                   DependencyProperty.Register("TextValue", typeof(string), typeof(SetPar),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// TextValue绑定的属性
        /// </summary>
        public string TextValue
        {
            get
            {
                // Returns string.Empty, not null, when nothing has set TextValue.
                return (string)GetValue(TextValueProperty);
            }
            set
            {
                SetValue(TextValueProperty, value);
            }
        }






        public SetPar()
        {
            // Loads the XAML markup; it must run before the elements declared there are used.
            InitializeComponent();
        }



        /// <summary>
        /// The field is named SetParNumPoperty and registered as "SetParNum"; bindings use the
        /// registered name.
        /// </summary>
        public static readonly DependencyProperty SetParNumPoperty =
                   DependencyProperty.Register("SetParNum", typeof(string), typeof(SetPar),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));


        public string SetParNum
        {
            get
            {
                return (string)GetValue(SetParNumPoperty);
            }
            set
            {
                SetValue(SetParNumPoperty, value);
            }
        }




        /// <summary>
        /// Only a DelegateCommand&lt;Nullable&lt;int&gt;&gt; or null fits this property. The
        /// default is null, so the control holds no read command until one is bound.
        /// </summary>
        public static readonly DependencyProperty BtnReadCommandProperty =
         DependencyProperty.Register(nameof(BtnReadCommand), typeof(Prism.Commands.DelegateCommand<Nullable<int>>), typeof(SetPar), new PropertyMetadata(null));
        public Prism.Commands.DelegateCommand<Nullable<int>> BtnReadCommand
        {
            get
            {
                return (Prism.Commands.DelegateCommand<Nullable<int>>)GetValue(BtnReadCommandProperty);
            }
            set
            {
                this.SetValue(BtnReadCommandProperty, value);
            }
        }
        public static readonly DependencyProperty BtnReadParameterProperty =
          DependencyProperty.Register(nameof(BtnReadParameter), typeof(Nullable<int>), typeof(SetPar), new PropertyMetadata(null));
        public Nullable<int> BtnReadParameter
        {
            get
            {
                // Unboxes to a null int? when unset, which keeps "no parameter" distinct from 0.
                return (Nullable<int>)GetValue(BtnReadParameterProperty);
            }
            set
            {
                this.SetValue(BtnReadParameterProperty, value);
            }
        }



        /// <summary>
        /// Same type and null default as BtnReadCommand, for the set command.
        /// </summary>
        public static readonly DependencyProperty BtnSetCommandProperty =
                 DependencyProperty.Register(nameof(BtnSetCommand), typeof(Prism.Commands.DelegateCommand<Nullable<int>>), typeof(SetPar), new PropertyMetadata(null));
        public Prism.Commands.DelegateCommand<Nullable<int>> BtnSetCommand
        {
            get
            {
                return (Prism.Commands.DelegateCommand<Nullable<int>>)GetValue(BtnSetCommandProperty);
            }
            set
            {
                this.SetValue(BtnSetCommandProperty, value);
            }
        }
        public static readonly DependencyProperty BtnSetParameterProperty =
          DependencyProperty.Register(nameof(BtnSetParameter), typeof(Nullable<int>), typeof(SetPar), new PropertyMetadata(null));
        public Nullable<int> BtnSetParameter
        {
            get
            {
                // Like BtnReadParameter, this reads back as null until a value is assigned.
                return (Nullable<int>)GetValue(BtnSetParameterProperty);
            }
            set
            {
                this.SetValue(BtnSetParameterProperty, value);
            }
        }
    }
}
