using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace BMS_Monitor_MELVITRA
{
    /// <summary>
    /// USB转CAN连接的驱动，对USB-CAN接口卡设备的初始化、接收/发送数据及设计接口卡参数的读写
    /// </summary>
    public partial class UsbCan
    {

        //设备类型号
        private const int VCI_MIN = 1;
        private const int VCI_PCI5121 = 1;
        private const int VCI_PCI9810 = 2;
        private const int VCI_USBCAN1 = 3;
        private const int VCI_USBCAN2 = 4;
        private const int VCI_USBCAN2A = 4;
        private const int VCI_PCI9820 = 5;
        private const int VCI_CAN232 = 6;
        private const int VCI_PCI5110 = 7;
        private const int VCI_CANLITE = 8;
        private const int VCI_ISA9620 = 9;
        private const int VCI_ISA5420 = 10;
        private const int VCI_PC104CAN = 11;
        private const int VCI_CANETUDP = 12;
        private const int VCI_CANETE = 12;
        private const int VCI_DNP9810 = 13;
        private const int VCI_PCI9840 = 14;
        private const int VCI_PC104CAN2 = 15;
        private const int VCI_PCI9820I = 16;
        private const int VCI_CANETTCP = 17;
        private const int VCI_PEC9920 = 18;
        private const int VCI_PCIE_9220 = 18;
        private const int VCI_PCI5010U = 19;
        private const int VCI_USBCAN_E_U = 20;
        private const int VCI_USBCAN_2E_U = 21;
        private const int VCI_PCI5020U = 22;
        private const int VCI_EG20T_CAN = 23;
        private const int VCI_PCIE9221 = 24;
        private const int VCI_WIFICAN_TCP = 25;
        private const int VCI_WIFICAN_UDP = 26;
        private const int VCI_PCIe9120 = 27;
        private const int VCI_PCIe9110 = 28;
        private const int VCI_PCIe9140 = 29;
        private const int VCI_MAX = 29;
        private const int ERR_CAN_OVERFLOW = 0x0001;
        private const int ERR_CAN_ERRALARM = 0x0002;
        private const int ERR_CAN_PASSIVE = 0x0004;
        private const int ERR_CAN_LOSE = 0x0008;
        private const int ERR_CAN_BUSERR = 0x0010;
        private const int ERR_CAN_BUSOFF = 0x0020;
        private const int ERR_DEVICEOPENED = 0x0100;
        private const int ERR_DEVICEOPEN = 0x0200;
        private const int ERR_DEVICENOTOPEN = 0x0400;
        private const int ERR_BUFFEROVERFLOW = 0x0800;
        private const int ERR_DEVICENOTEXIST = 0x1000;
        private const int ERR_LOADKERNELDLL = 0x2000;
        private const int ERR_CMDFAILED = 0x4000;
        private const int ERR_BUFFERCREATE = 0x8000;
        private const int STATUS_OK = 1;
        private const int STATUS_ERR = 0;

        private const string BAUD_RATE_1000 = "1000K";
        private const string BAUD_RATE_500 = "500K";
        private const string BAUD_RATE_250 = "250K";
        private const string BAUD_RATE_125 = "125K";
        private const string BAUD_RATE_100 = "100K";


        //device info
        private bool _isOpened = false;
        private uint _deviceType = VCI_USBCAN2; //by default, we're using USBCAN2
        private uint _deviceInd = 0;
        private uint _canInd = 0;
        private Dictionary<uint, CANInfo> _canList = new Dictionary<uint, CANInfo>();

        public UsbCan()
        {
            _canList.Add(0, new CANInfo());
            _canList.Add(1, new CANInfo());
        }

        public UsbCan(uint deviceType, uint deviceInd, uint canInd)
            : this()
        {
            _deviceType = deviceType;
            _deviceInd = deviceInd;
            _canInd = canInd;

            if (deviceType < VCI_MIN || deviceType > VCI_MAX)
                throw new Exception(string.Format("Invalid device type '{0}'.(valid value range {1}~{2})",
                    deviceType, VCI_MIN, VCI_MAX));
        }

        #region properties

        public bool IsOpened
        {
            get
            {
                return _isOpened;
            }
        }

        public uint DeviceType
        {
            get
            {
                return _deviceType;
            }
        }

        public uint DeviceInd
        {
            get
            {
                return _deviceInd;
            }
        }

        public uint CANInd
        {
            get
            {
                return _canInd;
            }
        }
        #endregion

        public void SetBaudRate(string baudRate)
        {
            if (baudRate != BAUD_RATE_1000 && baudRate != BAUD_RATE_500 &&
                baudRate != BAUD_RATE_250 && baudRate != BAUD_RATE_125 &&
                baudRate != BAUD_RATE_100)
            {
                throw new Exception(string.Format("Invalid baud rate value '{0}'.(valid values: {1},{2},{3},{4})",
                    baudRate, BAUD_RATE_500, BAUD_RATE_250, BAUD_RATE_125, BAUD_RATE_100));
            }
            CheckCANInd(_canInd);
            _canList[_canInd].SetBaudRate(baudRate);
        }

        public string GetBaudRate()
        {
            CheckCANInd(_canInd);
            return _canList[_canInd].GetBaudRate();
        }

        public void Open()
        {
            if (IsOpened)
            {
                Close();
            }

            if (STATUS_ERR == USB_CAN.VCI_OpenDevice(_deviceType, _deviceInd, 0))
            {
                ReportError("打开设备失败,请检查设备类型和设备索引号是否正确", 0);
            }
            else
            {
                _isOpened = true;
            }
        }

        public void Close()
        {
            if (!IsOpened)
                return;

            _isOpened = false;
            if (STATUS_ERR == USB_CAN.VCI_CloseDevice(_deviceType, _deviceInd))
            {
                ReportError("关闭设备失败", 0);
            }
        }

        public void StartCAN()
        {
            CheckCANInd(_canInd);
            VCI_INIT_CONFIG cfg = _canList[_canInd].Config;
            if (STATUS_ERR == USB_CAN.VCI_InitCAN(_deviceType, _deviceInd, _canInd, ref cfg))
            {
                ReportError(string.Format("初始化CAN '{0}' 失败", _canInd), _canInd);
            }

            if (STATUS_ERR == USB_CAN.VCI_StartCAN(_deviceType, _deviceInd, _canInd))
            {
                ReportError(string.Format("启动CAN '{0}' 失败", _canInd), _canInd);
            }
        }

        public void ResetCAN()
        {
            CheckCANInd(_canInd);
            if (STATUS_ERR == USB_CAN.VCI_ResetCAN(_deviceType, _deviceInd, _canInd))
            {
                ReportError(string.Format("复原CAN '{0}' 失败", _canInd), _canInd);
            }
        }

        public void SendAll(List<uint> id, List<byte[]> data)
        {
            for (int i = 0; i < id.Count; ++i)
                Send(id[i], data[i]);
        }

        public bool Send(uint id, byte[] data)
        {
            return Send(id, data, 0, data.Length);
        }

        public bool Send(uint id, byte[] data, int offset, int len)
        {
            return Send(id, false, data, offset, len);
        }

        /// <summary>
        /// 发送CAN数据: data[offset..offset+len) as one frame, each byte XOR 'N' when encrypt is
        /// set (the inverse of GetData's decrypt).
        /// </summary>
        /// <returns>whether the driver took the frame</returns>
        public unsafe bool Send(uint id, bool encrypt, byte[] data, int offset, int len)
        {
            CheckCANInd(_canInd);
            CANInfo info = _canList[_canInd];
            lock (info.SyncObj)
            {
                info.SendObj.ID = id;
                info.SendObj.DataLen = (byte)len;
                for (int i = 0; i < len; ++i)
                    info.SendObj.Data[i] = encrypt ? (byte)(data[offset + i] ^ 'N') : data[offset + i];
                LogCANObj(true, ref info.SendObj);
                return 0 != USB_CAN.VCI_Transmit(_deviceType, _deviceInd, _canInd, ref info.SendObj, 1);
            }
        }

        public List<VCI_CAN_OBJ> Recv()
        {
            return Recv(0);
        }

        /// <summary>
        /// 接收CAN数据
        /// </summary>
        /// <param name="timeout">超时丢弃(单位为毫秒)</param>
        /// <returns>接收的数据</returns>
        public List<VCI_CAN_OBJ> Recv(int timeout)
        {
            List<VCI_CAN_OBJ> rtn = new List<VCI_CAN_OBJ>();
            CANInfo info = _canList[_canInd];
            lock (info.SyncObj)
            {
                int nRecvNum = (int)USB_CAN.VCI_GetReceiveNum(_deviceType, _deviceInd, _canInd);
                if (nRecvNum > 0)
                {
                    //接收数据 
                    int nRecvCnt = (int)USB_CAN.VCI_Receive(_deviceType, _deviceInd, _canInd, info.RecvBuf, (uint)info.RecvBufLen, timeout);
                    for (int i = 0; i < nRecvCnt; i++)
                    {
                        VCI_CAN_OBJ recvObj = (VCI_CAN_OBJ)Marshal.PtrToStructure(
                            info.RecvBuf + i * Marshal.SizeOf(typeof(VCI_CAN_OBJ)),
                            typeof(VCI_CAN_OBJ));
                        rtn.Add(recvObj);
                    }

                }

            }
            return rtn;
        }

        public unsafe void SetReference(uint refType, byte* pData)
        {
            CheckCANInd(_canInd);
            if (STATUS_ERR == USB_CAN.VCI_SetReference(_deviceType, _deviceInd, _canInd, refType, pData))
            {
                ReportError(string.Format("设置CAN '{0}' 属性失败", _canInd), _canInd);
            }
        }

        private string ReadError(uint canInd)
        {
            VCI_ERR_INFO errInfo = new VCI_ERR_INFO();
            if (STATUS_OK == USB_CAN.VCI_ReadErrInfo(_deviceType, _deviceInd, canInd, ref errInfo))
            {
                switch (errInfo.ErrCode)
                {
                    case ERR_CAN_OVERFLOW: return "CAN控制器内部FIFO溢出";
                    case ERR_CAN_ERRALARM: return "CAN控制器错误报警";
                    case ERR_CAN_PASSIVE: return "CAN控制器消极错误";
                    case ERR_CAN_LOSE: return "CAN控制器仲裁丢失";
                    case ERR_CAN_BUSERR: return "CAN控制器总线错误";
                    case ERR_CAN_BUSOFF: return "总线关闭错误";
                    case ERR_DEVICEOPENED: return "设备已经打开";
                    case ERR_DEVICEOPEN: return "打开设备错误";
                    case ERR_DEVICENOTOPEN: return "设备没有打开";
                    case ERR_BUFFEROVERFLOW: return "缓冲区溢出";
                    case ERR_DEVICENOTEXIST: return "此设备不存在";
                    case ERR_LOADKERNELDLL: return "装载动态库失败";
                    case ERR_CMDFAILED: return "执行命令失败错误码";
                    case ERR_BUFFERCREATE: return "内存不足";
                    default: break;
                }
            }
            return "";
        }

        private void CheckCANInd(uint canInd)
        {
            if (!_canList.ContainsKey(canInd))
            {
                throw new Exception(string.Format("The CAN '{0}' is not exists.", canInd));
            }
        }

        private void ReportError(string msg, uint canInd)
        {
            string err = ReadError(canInd);
            if (err.Length == 0)
                err = msg;
            else
                err = msg + ": " + err;
            throw new Exception(err);
        }

        public static unsafe void LogCANObj(bool send, ref VCI_CAN_OBJ obj)
        {
#if DEBUG
            string format, prefix;
            if (send)
            {
                format = "发送数据 ID=0x{0,8:X} 数据帧格式={1} 数据类型={2}  长度={3} 数据={4}";
                prefix = "[ACP]";
            }
            else
            {
                format = "接收数据 ID=0x{0,8:X} 数据帧格式={1}数据类型={2} 长度={3} 数据={4}";
                prefix = "[FCP]";
            }
            string type = "";
            if (obj.ExternFlag == 1)
                type = "扩展帧";
            else
                type = "标准帧";
            string frame = "";
            if (obj.RemoteFlag == 1)
                frame = "远端帧";
            else
                frame = "数据帧";
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < obj.DataLen; ++i)
            {
                builder.Append(obj.Data[i].ToString("X2"));
                builder.Append(" ");
            }
            string log = string.Format(format, obj.ID, type, frame, obj.DataLen, builder.ToString());
            Console.WriteLine("{0} {1}", prefix, log);
#endif
        }

        public static unsafe byte[] GetData(ref VCI_CAN_OBJ obj, bool decrypt)
        {
            int len = obj.DataLen;
            if (len < 8)
                len = 8;
            byte[] data = new byte[len];

            fixed (byte* pData = obj.Data)
            {
                if (decrypt)
                {
                    for (int i = 0; i < obj.DataLen; ++i)
                        data[i] = (byte)(pData[i] ^ 'N');
                }
                else
                {
                    for (int i = 0; i < obj.DataLen; ++i)
                        data[i] = pData[i];
                }
            }
            return data;
        }

        private partial class CANInfo : IDisposable
        {
            public object SyncObj;
            public VCI_INIT_CONFIG Config;
            public bool Started;
            public VCI_CAN_OBJ SendObj;
            public int RecvBufLen;
            public IntPtr RecvBuf;
            public CANInfo()
            {
                SyncObj = new object();
                Config = new VCI_INIT_CONFIG();
                Config.AccCode = 0;
                Config.AccMask = 0xffffffff;
                Config.Filter = 1;
                Config.Mode = 0;
                Started = false;

                SendObj = new VCI_CAN_OBJ();
                SendObj.SendType = 0;
                SendObj.RemoteFlag = 0;
                SendObj.ExternFlag = 0;

                SetBaudRate(BAUD_RATE_500);

                RecvBufLen = 200;
                RecvBuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(VCI_CAN_OBJ)) * RecvBufLen);
            }

            public void SetBaudRate(string baudRate)
            {
                switch (baudRate)
                {
                    case BAUD_RATE_1000:
                        Config.Timing0 = 0x00;
                        Config.Timing1 = 0x14;
                        break;
                    case BAUD_RATE_500:
                        Config.Timing0 = 0x00;
                        Config.Timing1 = 0x1c;
                        break;
                    case BAUD_RATE_250:
                        Config.Timing0 = 0x01;
                        Config.Timing1 = 0x1c;
                        break;
                    case BAUD_RATE_125:
                        Config.Timing0 = 0x03;
                        Config.Timing1 = 0x1c;
                        break;

                    case BAUD_RATE_100:
                        Config.Timing0 = 0x04;
                        Config.Timing1 = 0x1c;
                        break;
                    default:
                        break;
                }
            }

            public string GetBaudRate()
            {
                if ((Config.Timing0 == 0x00) && (Config.Timing1 == 0x14))
                    return BAUD_RATE_1000;
                else if ((Config.Timing0 == 0x00) && (Config.Timing1 == 0x1c))
                    return BAUD_RATE_500;
                else if ((Config.Timing0 == 0x01) && (Config.Timing1 == 0x1c))
                    return BAUD_RATE_250;
                else if ((Config.Timing0 == 0x03) && (Config.Timing1 == 0x1c))
                    return BAUD_RATE_125;
                else if ((Config.Timing0 == 0x04) && (Config.Timing1 == 0x1c))
                    return BAUD_RATE_100;
                else
                    return "";
            }

            public void Dispose()
            {
                Marshal.FreeHGlobal(RecvBuf);
                RecvBuf = IntPtr.Zero;
            }
        }
    }
}
