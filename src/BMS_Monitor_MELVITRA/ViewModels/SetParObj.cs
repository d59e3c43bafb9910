/*
 * Non-notifying record for one settable parameter: an enable flag, an index, a name, and two CAN
 * pairings, each an integer id with a CAN_Struct payload. One pairing is for reading and the other
 * for setting, so the two directions keep separate ids and payloads. Its property names match the
 * bindable SetParClass, but it holds no commands.
 */
using System;
using BMS_Monitor_MELVITRA.Models;

namespace BMS_Monitor_MELVITRA.ViewModels
{
    public class SetParObj
    {
        #region BtnEnable Property

        private bool _BtnEnable;

        public bool BtnEnable
        {
            get { return _BtnEnable; }
            set { _BtnEnable = value; }
        }

        #endregion

        #region Index Property

        /// <summary>
        /// A plain int, unlike the int? SetParIndex of SetParClass, so an unset index reads 0.
        /// </summary>
        private int _Index;

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        #endregion

        #region Name Property

        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        #endregion

        #region _CanReadId,_CanReadData Property

        private int _CanReadId;

        public int CanReadId
        {
            get { return _CanReadId; }
            set { _CanReadId = value; }
        }

        private CAN_Struct _CanReadData;
        public CAN_Struct CanReadData
        {
            get { return _CanReadData; }
            set { _CanReadData = value; }
        }

        #endregion

        #region _CanSetId,_CanSetData Property

        private int _CanSetId;

        public int CanSetId
        {
            get { return _CanSetId; }
            set { _CanSetId = value; }
        }

        private CAN_Struct _CanSetData;

        public CAN_Struct CanSetData
        {
            get { return _CanSetData; }
            set { _CanSetData = value; }
        }

        #endregion
    }
}
