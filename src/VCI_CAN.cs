/*
 * Declares value types laid out for exchange with native code: board information, a CAN frame, a
 * controller status snapshot, error details and an initialization config. The fixed buffers and
 * ByValArray attributes embed arrays of set size inside each struct rather than holding
 * references. This keeps the marshalled sizes constant. VCI_CAN_OBJ and VCI_CAN_STATUS are
 * declared unsafe, which requires compiling with unsafe code enabled.
 */
using System;
using System.Runtime.InteropServices;

public struct VCI_BOARD_INFO
{
    public UInt16 hw_Version;
    public UInt16 fw_Version;
    public UInt16 dr_Version;
    public UInt16 in_Version;
    public UInt16 irq_Num;
    public byte can_Num;
    /// <summary>
    /// Marshalled inline as 20 bytes; the managed array stays null until it is assigned or filled
    /// by marshalling.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public byte[] str_Serial_Num;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
    public byte[] str_hw_Type;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] Reserved;
};
public unsafe struct VCI_CAN_OBJ
{
    public uint ID;
    public uint TimeStamp;
    public byte TimeFlag;
    public byte SendType;
    public byte RemoteFlag;
    public byte ExternFlag;
    public byte DataLen;
    /// <summary>
    /// A fixed buffer of 8 bytes stored directly in the struct, so reading it needs an unsafe or
    /// fixed context.
    /// </summary>
    public fixed byte Data[8];
    public fixed byte Reserved[3];
};
public unsafe struct VCI_CAN_STATUS
{
    public byte ErrInterrupt;
    public byte regMode;
    public byte regStatus;
    public byte regALCapture;
    public byte regECCapture;
    public byte regEWLimit;
    public byte regRECounter;
    public byte regTECounter;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst =4)]
    public byte[] Reserved;
};
public struct VCI_ERR_INFO
{
    public uint ErrCode;
    public byte Passive_ErrData1;
    public byte Passive_ErrData2;
    public byte Passive_ErrData3;
    public byte ArLost_ErrData;
};

public struct VCI_INIT_CONFIG
{
    public uint AccCode;
    public uint AccMask;
    public uint Reserved;
    public byte Filter;
    public byte Timing0;
    public byte Timing1;
    public byte Mode;
};
