using BMS_Monitor_MELVITRA.Class;
using BMS_Monitor_MELVITRA.Models;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace BMS_Monitor_MELVITRA.ViewModels
{
    /// <summary>
    /// Parameter screen of one pack: reads and sets its registers, serial and clock, switches its
    /// relays and lists the serials and versions of its units. CanCircularBuffer writes the
    /// replies into it.
    /// </summary>
    public class Param_SetViewModel : BindableBase
    {
        #region CAN frames
        // Requests go on 0x760 as {0x59, code, op, value low, value high, 0, 0, Num}.
        private const uint ParamId = 0x760;
        private const byte Head = 0x59;
        private const byte OpSet = 0x00;
        private const byte OpRead = 0x01;
        private const byte SnCode = 0x55;      // reply 0x655
        private const byte TimeCode = 0x2C;    // reply 0x62C
        private const byte VersionCode = 0x54; // reply 0x654
        // The clock is set on the id of its reply, in that reply's layout.
        private const uint TimeId = 0x62C;
        // Slot 0 is the BMU or all-in-one unit, 1-53 are LECU1-LECU53.
        private const int UnitCount = 54;
        // Protection limits (reply 0x661), in the order of the Detail screen's alarms.
        private static readonly (byte Reg, string Name)[] Limits =
        {
            (1, "Total voltage low"), (2, "Total voltage high"), (3, "Cell voltage low"), (4, "Cell voltage high"),
            (5, "Temperature high"), (6, "Temperature low"), (7, "Discharge over-current"), (8, "Charge over-current")
        };
        private static readonly (byte Reg, string Name)[] Calibrations = { (0x20, "Total voltage"), (0x21, "Current") };
        // Relays in the order CanCircularBuffer sets them from frame 2.
        private static readonly (byte Code, string Name)[] Relays =
        {
            (0xB0, "Charge relay"), (0xB1, "Discharge relay"), (0xB2, "Heating relay"), (0xB3, "Pre-charge relay")
        };
        #endregion

        MainWindowViewModel mainWindowViewModel;
        private List<DeviceControlObj> DeviceControlObjList = new List<DeviceControlObj>();

        /// <summary>
        /// 1-based pack number: 1-32 pack panels, 33-48 light panels.
        /// </summary>
        public int Num { get; }

        public ObservableDictionary<int, SetParObj> SetParObjDic { get; } = new();
        public ObservableCollection<SetParClass> SetParClassList { get; } = new();

        public ObservableDictionary<int, SetParObj> SetParObjDic760 { get; } = new();
        public List<int> SetParObjDic760Index { get; } = new();
        public ObservableCollection<SetParClass> SetParClassList760 { get; } = new();

        public ObservableDictionary<int, SetParObj> SetParObjDicCalibration { get; } = new();
        public List<int> SetParObjDicCalibrationIndex { get; } = new();
        public ObservableCollection<SetParClass> SetParClassCalibrationList { get; } = new();

        public ObservableCollection<DeviceControlClass> DeviceControlList { get; } = new();

        public ObservableCollection<string> Sn { get; } = Units();
        public ObservableCollection<string> Software_version { get; } = Units();
        public ObservableCollection<string> Hardware_version { get; } = Units();

        public Param_SetViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
            Num = mainWindowViewModel.Num.Value;

            AddRow(SetParObjDic, SetParClassList, new SetParObj { Index = 0, Name = "Light SN", BtnEnable = Num >= 33, CanReadId = (int)ParamId, CanReadData = Frame(SnCode, OpRead) });
            AddRow(SetParObjDic, SetParClassList, new SetParObj { Index = 1, Name = "LECU SN", BtnEnable = Num < 33, CanReadId = (int)ParamId, CanReadData = Frame(SnCode, OpRead) });
            AddRow(SetParObjDic, SetParClassList, new SetParObj { Index = 2, Name = "Time", BtnEnable = true, CanReadId = (int)ParamId, CanReadData = Frame(TimeCode, OpRead), CanSetId = (int)TimeId, CanSetData = Can.CanSendData(TimeId, new byte[8]) });
            foreach (var (reg, name) in Limits)
            {
                SetParObjDic760Index.Add(reg);
                AddRow(SetParObjDic760, SetParClassList760, RegisterRow(reg, name));
            }
            foreach (var (reg, name) in Calibrations)
            {
                SetParObjDicCalibrationIndex.Add(reg);
                AddRow(SetParObjDicCalibration, SetParClassCalibrationList, RegisterRow(reg, name));
            }
            foreach (var (code, name) in Relays)
            {
                DeviceControlObj obj = new DeviceControlObj { Index = DeviceControlObjList.Count, DeviceControlLabValue = name, DeviceControlBtnValue = "--", CanSetData = Frame(code, OpSet) };
                DeviceControlObjList.Add(obj);
                DeviceControlList.Add(new DeviceControlClass
                {
                    SetParIndex = obj.Index,
                    DeviceControlLabValue = obj.DeviceControlLabValue,
                    DeviceControlBtnValue = obj.DeviceControlBtnValue,
                    DeviceControlBtnSetCommand = new DelegateCommand<int?>(DeviceControlBtnSetCommandClick)
                });
            }

            // The receive thread fills the unit lists.
            BindingOperations.EnableCollectionSynchronization(Sn, Sn);
            BindingOperations.EnableCollectionSynchronization(Software_version, Software_version);
            BindingOperations.EnableCollectionSynchronization(Hardware_version, Hardware_version);
            mainWindowViewModel.UsbCanDev?.Send(ParamId, Frame(VersionCode, OpRead).CAN_Data);
        }

        private static ObservableCollection<string> Units()
        {
            return new ObservableCollection<string>(Enumerable.Repeat("--", UnitCount));
        }

        private CAN_Struct Frame(byte code, byte op)
        {
            return Can.CanSendData(ParamId, new byte[] { Head, code, op, 0x00, 0x00, 0x00, 0x00, (byte)Num });
        }

        private SetParObj RegisterRow(byte reg, string name)
        {
            return new SetParObj { Index = reg, Name = name, BtnEnable = true, CanReadId = (int)ParamId, CanReadData = Frame(reg, OpRead), CanSetId = (int)ParamId, CanSetData = Frame(reg, OpSet) };
        }

        private void AddRow(ObservableDictionary<int, SetParObj> dic, ObservableCollection<SetParClass> list, SetParObj obj)
        {
            dic[obj.Index] = obj;
            SetParClass row = new SetParClass { LabValue = obj.Name, SetParIndex = obj.Index, BtnEnable = obj.BtnEnable, TextValue = "" };
            row.BtnReadCommand = new DelegateCommand<int?>(index => mainWindowViewModel.UsbCanDev.Send((uint)dic[index.Value].CanReadId, dic[index.Value].CanReadData.CAN_Data));
            row.BtnSetCommand = new DelegateCommand<int?>(index => BtnSetCommandClick(dic[index.Value], row.TextValue));
            list.Add(row);
        }

        /// <summary>
        /// The clock row sends this PC's clock; a register row sends its TextValue, little-endian
        /// in bytes 3-4. The serial rows have no set frame.
        /// </summary>
        private void BtnSetCommandClick(SetParObj obj, string text)
        {
            if (obj.CanSetData == null)
                return;
            byte[] data;
            if (obj.CanSetId == TimeId)
            {
                DateTime now = DateTime.Now;
                data = new byte[] { (byte)(now.Year - 2000), (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second, 0x00, 0x00 };
            }
            else
            {
                if (!ushort.TryParse(text, out ushort value))
                    return;
                data = (byte[])obj.CanSetData.CAN_Data.Clone();
                data[3] = (byte)value;
                data[4] = (byte)(value >> 8);
            }
            mainWindowViewModel.UsbCanDev.Send((uint)obj.CanSetId, data);
        }

        /// <summary>
        /// Makes a relay that shows "Break" and breaks one that shows "Make".
        /// </summary>
        private void DeviceControlBtnSetCommandClick(int? index)
        {
            byte[] data = (byte[])DeviceControlObjList[index.Value].CanSetData.CAN_Data.Clone();
            data[3] = (byte)(DeviceControlList[index.Value].DeviceControlBtnValue == "Break" ? 0x01 : 0x00);
            mainWindowViewModel.UsbCanDev.Send(DeviceControlObjList[index.Value].CanSetData.CAN_Id, data);
        }
    }
}
