/*
 * Bindable state for one parameter entry: an enable flag, a nullable index, a label, an editable
 * text value, and separate read and set commands. Every setter goes through Prism's SetProperty,
 * so bound controls refresh when a value changes, and assigning an equal value raises nothing.
 */
using Prism.Commands;
using Prism.Mvvm;

namespace BMS_Monitor_MELVITRA.ViewModels
{
    public class SetParClass : BindableBase 
    {
        private bool _BtnEnable;

        public bool BtnEnable
        {
            get { return _BtnEnable; }
            set { SetProperty(ref _BtnEnable, value); }
        }

        private int? _SetParIndex;

        public int? SetParIndex
        {
            get { return _SetParIndex; }
            set { SetProperty(ref _SetParIndex, value); }
        }

        private string _LabValue;

        public string LabValue
        {
            get { return _LabValue; }
            set { SetProperty(ref _LabValue, value); }
        }

        private string _TextValue;

        public string TextValue
        {
            get { return _TextValue; }
            set { SetProperty(ref _TextValue, value); }
        }

        /// <summary>
        /// Both commands take int?, the same type as SetParIndex.
        /// </summary>
        private DelegateCommand<int?> _BtnReadCommand;

        public DelegateCommand<int?> BtnReadCommand
        {
            get { return _BtnReadCommand; }
            set { SetProperty(ref _BtnReadCommand, value); }
        }

        private DelegateCommand<int?> _BtnSetCommand;

        public DelegateCommand<int?> BtnSetCommand
        {
            get { return _BtnSetCommand; }
            set { SetProperty(ref _BtnSetCommand, value); }
        }

    }
}
