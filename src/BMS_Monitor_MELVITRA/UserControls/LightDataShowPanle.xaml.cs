/*
 * A WPF user control whose state comes entirely from dependency properties. These are strings for
 * Light_SOC, Light_Alarm, LightNum and LightTimeoutNum, two booleans LightIsEnable and
 * LightParIsEnable that start as true, and three Prism commands, each with a nullable int
 * parameter property beside it. A parent binds values and commands into these properties, and the
 * control's own code does no work beyond loading its XAML. Text and flag properties use
 * AffectsRender, so a change invalidates rendering, while the command and parameter properties use
 * plain metadata with a null default.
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
    /// LightDataShowPanle.xaml 的交互逻辑
    /// </summary>
    public partial class LightDataShowPanle : UserControl
    {
        public LightDataShowPanle()
        {
            // Loads the XAML layout; it must run before elements named in that markup are touched.
            InitializeComponent();
        }


        /// <summary>
        /// The registered name "Light_SOC" is what bindings resolve, so it must stay equal to the
        /// wrapper property's name. Its value is string.Empty until something sets it.
        /// </summary>
        public static readonly DependencyProperty Light_SOCProperty =
                   DependencyProperty.Register("Light_SOC", typeof(string), typeof(LightDataShowPanle),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        public string Light_SOC
        {
            get
            {
                // The cast holds because the property is registered with type string, so SetValue
                // rejects values of other types.
                return (string)GetValue(Light_SOCProperty);
            }
            set
            {
                SetValue(Light_SOCProperty, value);
            }
        }

        /// <summary>
        /// Same pattern as Light_SOC: an empty-string default, with a redraw on change through
        /// AffectsRender.
        /// </summary>
        public static readonly DependencyProperty Light_AlarmProperty =
                   DependencyProperty.Register("Light_Alarm", typeof(string), typeof(LightDataShowPanle),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        public string Light_Alarm
        {
            get
            {
                return (string)GetValue(Light_AlarmProperty);
            }
            set
            {
                SetValue(Light_AlarmProperty, value);
            }
        }








        /// <summary>
        /// Registered as "LightNum", but the field is spelled LightNumPoperty, so code that refers
        /// to the field must use that name.
        /// </summary>
        public static readonly DependencyProperty LightNumPoperty =
                   DependencyProperty.Register("LightNum", typeof(string), typeof(LightDataShowPanle),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public string LightNum
        {
            get
            {
                return (string)GetValue(LightNumPoperty);
            }
            set   
            {
                SetValue(LightNumPoperty, value);
            }
        }

        /// <summary>
        /// The type is DelegateCommand&lt;Nullable&lt;int&gt;&gt;, so only a command of that type
        /// (or a subclass) or null can be stored. The default is null, leaving no command until one
        /// is bound.
        /// </summary>
        public static readonly DependencyProperty BtnLightDetailCommandProperty =
         DependencyProperty.Register(nameof(BtnLightDetailCommand), typeof(Prism.Commands.DelegateCommand<Nullable<int>>), typeof(LightDataShowPanle), new PropertyMetadata(null));
        public Prism.Commands.DelegateCommand<Nullable<int>> BtnLightDetailCommand
        {
            get
            {
                return (Prism.Commands.DelegateCommand<Nullable<int>>)GetValue(BtnLightDetailCommandProperty);
            }
            set
            {
                this.SetValue(BtnLightDetailCommandProperty, value);
            }
        }
        /// <summary>
        /// A nullable int, so the unset default is null rather than 0 and stays distinct from a
        /// real index of 0.
        /// </summary>
        public static readonly DependencyProperty BtnLightDetailCommandParameterProperty =
          DependencyProperty.Register(nameof(BtnLightDetailCommandParameter), typeof(Nullable<int>), typeof(LightDataShowPanle), new PropertyMetadata(null));
        public Nullable<int> BtnLightDetailCommandParameter
        {
            get
            {
                // Unboxing to Nullable<int> turns the null default into a value with HasValue
                // false.
                return (Nullable<int>)GetValue(BtnLightDetailCommandParameterProperty);
            }
            set
            {
                this.SetValue(BtnLightDetailCommandParameterProperty, value);
            }
        }



        /// <summary>
        /// Same typing and null default as BtnLightDetailCommand.
        /// </summary>
        public static readonly DependencyProperty BtnLightUpdateCommandProperty =
                 DependencyProperty.Register(nameof(BtnLightUpdateCommand), typeof(Prism.Commands.DelegateCommand<Nullable<int>>), typeof(LightDataShowPanle), new PropertyMetadata(null));
        public Prism.Commands.DelegateCommand<Nullable<int>> BtnLightUpdateCommand
        {
            get
            {
                return (Prism.Commands.DelegateCommand<Nullable<int>>)GetValue(BtnLightUpdateCommandProperty);
            }
            set
            {
                this.SetValue(BtnLightUpdateCommandProperty, value);
            }
        }
        public static readonly DependencyProperty BtnLightUpdateCommandParameterProperty =
          DependencyProperty.Register(nameof(BtnLightUpdateCommandParameter), typeof(Nullable<int>), typeof(LightDataShowPanle), new PropertyMetadata(null));
        public Nullable<int> BtnLightUpdateCommandParameter
        {
            get
            {
                return (Nullable<int>)GetValue(BtnLightUpdateCommandParameterProperty);
            }
            set
            {
                this.SetValue(BtnLightUpdateCommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Third command of the same type; its parameter property follows with a null default.
        /// </summary>
        public static readonly DependencyProperty BtnLightParam_SetCommandProperty =
         DependencyProperty.Register(nameof(BtnLightParam_SetCommand), typeof(Prism.Commands.DelegateCommand<Nullable<int>>), typeof(LightDataShowPanle), new PropertyMetadata(null));
        public Prism.Commands.DelegateCommand<Nullable<int>> BtnLightParam_SetCommand
        {
            get
            {
                return (Prism.Commands.DelegateCommand<Nullable<int>>)GetValue(BtnLightParam_SetCommandProperty);
            }
            set
            {
                this.SetValue(BtnLightParam_SetCommandProperty, value);
            }
        }
        public static readonly DependencyProperty BtnLightParam_SetCommandParameterProperty =
          DependencyProperty.Register(nameof(BtnLightParam_SetCommandParameter), typeof(Nullable<int>), typeof(LightDataShowPanle), new PropertyMetadata(null));
        public Nullable<int> BtnLightParam_SetCommandParameter
        {
            get
            {
                return (Nullable<int>)GetValue(BtnLightParam_SetCommandParameterProperty);
            }
            set
            {
                this.SetValue(BtnLightParam_SetCommandParameterProperty, value);
            }
        }








        /// <summary>
        /// Another string display property, registered as "LightTimeoutNum" and defaulting to
        /// empty.
        /// </summary>
        public static readonly DependencyProperty LightTimeoutNumPoperty =
                   DependencyProperty.Register("LightTimeoutNum", typeof(string), typeof(LightDataShowPanle),
                   new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public string LightTimeoutNum
        {
            get
            {
                return (string)GetValue(LightTimeoutNumPoperty);
            }
            set
            {
                SetValue(LightTimeoutNumPoperty, value);
            }
        }


        /// <summary>
        /// Registered with type bool and default true, so whatever binds to it sees true until
        /// false is set. The getter's unboxing cast relies on that registration type.
        /// </summary>
        public static readonly DependencyProperty LightIsEnablePoperty =
                   DependencyProperty.Register("LightIsEnable", typeof(bool), typeof(LightDataShowPanle),
                   new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public bool LightIsEnable
        {
            get
            {
                return (bool)GetValue(LightIsEnablePoperty);
            }
            set
            {
                SetValue(LightIsEnablePoperty, value);
            }
        }


        /// <summary>
        /// A separate flag from LightIsEnable with the same true default, so the two can be
        /// switched independently.
        /// </summary>
        public static readonly DependencyProperty LightParIsEnablePoperty =
                   DependencyProperty.Register("LightParIsEnable", typeof(bool), typeof(LightDataShowPanle),
                   new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public bool LightParIsEnable
        {
            get
            {
                return (bool)GetValue(LightParIsEnablePoperty);
            }
            set
            {
                SetValue(LightParIsEnablePoperty, value);
            }
        }



    }
}
