/*
 * Plain data holder for a device-control entry: label and button texts, an integer index and a
 * CAN_Struct payload. Its setters raise no change notification, unlike DeviceControlClass, which
 * has the same two text properties.
 */
using System;
using BMS_Monitor_MELVITRA.Models;

namespace BMS_Monitor_MELVITRA.ViewModels
{
    public class DeviceControlObj
    {
        private string _DeviceControlLabValue;

        public string DeviceControlLabValue
        {
            get { return _DeviceControlLabValue; }
            set { _DeviceControlLabValue = value; }
        }

        private string _DeviceControlBtnValue;

        public string DeviceControlBtnValue
        {
            get { return _DeviceControlBtnValue; }
            set { _DeviceControlBtnValue = value; }
        }

        private int _Index;

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private CAN_Struct _CanSetData;

        public CAN_Struct CanSetData
        {
            get { return _CanSetData; }
            set { _CanSetData = value; }
        }

    }
}
