using System;
using System.Runtime.InteropServices;
namespace BMS_Monitor_MELVITRA
{
    /// <summary>
    /// USB转CAN连接的驱动，对USB-CAN接口卡设备的初始化、接收/发送数据及设计接口卡参数的读写
    /// </summary>
    public class USB_CAN
    {
        //设备类型号

        private const int VCI_PCI5121 = 1;
        /// <summary>
        /// Device type codes passed as DeviceType to the controlcan.dll calls. Each code selects
        /// which adapter family the driver talks to.
        /// </summary>
        private const int VCI_PCI9810 = 2;
        private const int VCI_USBCAN1 = 3;
        /// <summary>
        /// VCI_USBCAN2 and VCI_USBCAN2A share code 4, so the driver treats both names as one device
        /// type.
        /// </summary>
        private const int VCI_USBCAN2 = 4;
        private const int VCI_USBCAN2A = 4;
        private const int VCI_PCI9820 = 5;
        private const int VCI_CAN232 = 6;
        private const int VCI_PCI5110 = 7;
        private const int VCI_CANLITE = 8;
        private const int VCI_ISA9620 = 9;
        private const int VCI_ISA5420 = 10;
        private const int VCI_PC104CAN = 11;
        /// <summary>
        /// VCI_CANETUDP and VCI_CANETE share code 12, in the same way as the USBCAN2 pair.
        /// </summary>
        private const int VCI_CANETUDP = 12;
        private const int VCI_CANETE = 12;
        private const int VCI_DNP9810 = 13;
        private const int VCI_PCI9840 = 14;
        private const int VCI_PC104CAN2 = 15;
        private const int VCI_PCI9820I = 16;
        private const int VCI_CANETTCP = 17;
        private const int VCI_PEC9920 = 18;
        private const int VCI_PCI5010U = 19;
        private const int VCI_USBCAN_E_U = 20;
        private const int VCI_USBCAN_2E_U = 21;
        private const int VCI_PCI5020U = 22;
        private const int VCI_EG20T_CAN = 23;
        /// <summary>
        /// The codes jump from 23 to 27 here. Codes 24 to 26 have no name in this class, although
        /// UsbCan defines its own names for them.
        /// </summary>
        private const int VCI_PCIE9120I = 27;
        private const int VCI_PCIE9110I = 28;
        /// <summary>
        /// The highest code listed here is 29, which matches VCI_MAX in UsbCan. UsbCan checks
        /// device types against its own limits, not against these constants.
        /// </summary>
        private const int VCI_PCIE9140I = 29;
        /// <summary>
        /// 打开设备 open device
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引，如果电脑上安装有2块USBCAN设备，那么第一块设备索引号就是0，第二块就是1</param>
        /// <param name="Reserved">参数是当前接口卡类型344</param>
        /// <returns>返回为0表示失败， 返回为1表示成功，其它为相应的错误码</returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_OpenDevice(UInt32 DeviceType, UInt32 DeviceInd, UInt32 Reserved);
        /// <summary>
        /// 关闭设备 close device
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引，如果电脑上安装有2块USBCAN设备，那么第一块设备索引号就是0，第二块就是1</param>
        /// <returns>返回为0表示失败， 返回为1表示成功，其它为相应的错误码</returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_CloseDevice(UInt32 DeviceType, UInt32 DeviceInd);
        /// <summary>
        /// 初始化  initialize
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <param name="pInitConfig">初始化参数，必要时可再写一个参数作为该函数的输出函数，用于得到滤波器编号</param>
        /// <returns>返回为0表示失败， 返回为1表示成功，其它为相应的错误码</returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_InitCAN(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd, ref VCI_INIT_CONFIG pInitConfig);
        /// <summary>
        /// 读取板卡信息，可输出板卡程序用作检测设用是否正常连接的接口卡
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceInd"></param>
        /// <param name="pInfo"></param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_ReadBoardInfo(UInt32 DeviceType, UInt32 DeviceInd, ref VCI_BOARD_INFO pInfo);
        /// <summary>
        /// 读取错误信息，可用于输出错误参考码
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <param name="pErrInfo">错误信息</param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_ReadErrInfo(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd, ref VCI_ERR_INFO pErrInfo);
        /// <summary>
        /// 读取CAN状态
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <param name="pCANStatus">返回CAN工作状态</param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_ReadCANStatus(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd, ref VCI_CAN_STATUS pCANStatus);
        /// <summary>
        /// 读取指定参考类型的信息  为了调试功能函数，没必要处理 It is a 
        /// debugging function, and no processing is necessary
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <param name="RefType"></param>
        /// <param name="pData"></param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_GetReference(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd, UInt32 RefType, ref byte pData);
        /// <summary>
        /// 设置指定参考类型的信息  为了调试功能函数，没必要处理 It is a debugging function, and no processing is necessary
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <param name="RefType"></param>
        /// <param name="pData"></param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public unsafe static extern UInt32 VCI_SetReference(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd, UInt32 RefType, byte* pData);
        /// <summary>
        /// 获取接收帖数量
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_GetReceiveNum(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd);
        /// <summary>
        /// 清空缓存
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_ClearBuffer(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd);
        /// <summary>
        /// CAN启动
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_StartCAN(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd);
        /// <summary>
        /// CAN复位
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_ResetCAN(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd);
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <param name="pSend">要发送的数据帧结构体</param>
        /// <param name="Len">要发送的数据帧数量，默认为1</param>
        /// <returns></returns>
        [DllImport("controlcan.dll")]
        public static extern UInt32 VCI_Transmit(UInt32 DeviceType, UInt32 DeviceInd, UInt32 CANInd, ref VCI_CAN_OBJ pSend, UInt32 Len);
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceInd">设备索引</param>
        /// <param name="CANInd">CAN通道号 第一路CAN为0， 第二路CAN为1</param>
        /// <param name="pReceive">接收数据结构体首指针</param>
        /// <param name="Len">指针能够接收的最大长度,以帧为单位</param>
        /// <param name="WaitTime">等待超时时间，以毫秒为单位。</param>
        /// <returns>返回实际读取到的帧数,如果返回0xFFFFFFFF则表示读取数据失败</returns>
        [DllImport("controlcan.dll", CharSet = CharSet.Ansi)]
        public static extern uint VCI_Receive(
            uint DeviceType, uint DeviceInd, uint CANInd, IntPtr pReceive, uint Len, Int32 WaitTime);

        /// <summary>
        /// Every other member of this class is static, and so are the controlcan.dll entry points,
        /// so an instance holds no state. The wrapper calls the functions through the class name
        /// without creating an instance.
        /// </summary>
        public USB_CAN()
        {
        }

        # region 波特率列表，缺少的波特率需要配置时可补充/This param seems miss of some baud rate, use your own algorithm to calculate it if you wanna use others.
        /// <summary>
        /// 波特率列表
        /// </summary>
        public static UInt32[] GCanBrTab = new UInt32[10] {
            0x060003,// 1000 Kbps
            0x060007,// 500 Kbps
            0x1C0008,// 250 Kbps
            0x1C0011,// 125 Kbps
            0x160023,// 100 Kbps
            0x1C002C,// 50 Kbps
            0x1600B3,// 20 Kbps
            0x1C00E0,// 10 Kbps
            0x1C01C1,// 5 Kbps
            0x060004 // 800 Kbps
        };
        #endregion



    }
}
