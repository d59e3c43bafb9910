/*
 * Holds the bindable state of one device-control entry: a nullable parameter index, label and
 * button texts, and the command the button runs. Every setter goes through Prism's SetProperty,
 * which raises PropertyChanged only when the new value differs from the stored one.
 */
using Prism.Commands;
using Prism.Mvvm;

namespace BMS_Monitor_MELVITRA.ViewModels
{
    public class DeviceControlClass : BindableBase
    {
        private int? _SetParIndex;

        public int? SetParIndex
        {
            get { return _SetParIndex; }
            set { SetProperty(ref _SetParIndex, value); }
        }

        private string _DeviceControlLabValue;

        public string DeviceControlLabValue
        {
            get { return _DeviceControlLabValue; }
            set { SetProperty(ref _DeviceControlLabValue, value); }
        }

        private string _DeviceControlBtnValue;

        public string DeviceControlBtnValue
        {
            get { return _DeviceControlBtnValue; }
            set { SetProperty(ref _DeviceControlBtnValue, value); }
        }

        /// <summary>
        /// Takes an int? parameter, the same type as SetParIndex.
        /// </summary>
        private DelegateCommand<int?> _DeviceControlBtnSetCommand;

        public DelegateCommand<int?> DeviceControlBtnSetCommand
        {
            get { return _DeviceControlBtnSetCommand; }
            set { SetProperty(ref _DeviceControlBtnSetCommand, value); }
        }
    }
}
