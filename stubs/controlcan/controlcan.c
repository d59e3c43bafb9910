/*
 * Stand-in for controlcan.dll, the USB-CAN adapter's driver, which needs the device itself.
 * One adapter, device index 0, whose CAN channels loop back: each frame VCI_Transmit takes is
 * what VCI_Receive hands out next on that channel. Only the entry points UsbCan calls; the
 * structs follow the layouts of src/VCI_CAN.cs.
 */
#include <string.h>

#define ERR_DEVICENOTOPEN  0x0400
#define ERR_BUFFEROVERFLOW 0x0800
#define ERR_DEVICENOTEXIST 0x1000
#define CHANNELS  2
#define QUEUE_LEN 1000

typedef struct {
    unsigned int ID;
    unsigned int TimeStamp;
    unsigned char TimeFlag, SendType, RemoteFlag, ExternFlag, DataLen;
    unsigned char Data[8];
    unsigned char Reserved[3];
} VCI_CAN_OBJ;

typedef struct {
    unsigned int AccCode, AccMask, Reserved;
    unsigned char Filter, Timing0, Timing1, Mode;
} VCI_INIT_CONFIG;

typedef struct {
    unsigned int ErrCode;
    unsigned char Passive_ErrData1, Passive_ErrData2, Passive_ErrData3, ArLost_ErrData;
} VCI_ERR_INFO;

static int opened;
static unsigned int last_error;
static VCI_CAN_OBJ queue[CHANNELS][QUEUE_LEN];
static unsigned int head[CHANNELS], count[CHANNELS];

/* Whether the device is open and the channel exists; otherwise records why not. */
static int channel_ok(unsigned int dev, unsigned int can)
{
    if (dev != 0 || can >= CHANNELS) {
        last_error = ERR_DEVICENOTEXIST;
        return 0;
    }
    if (!opened) {
        last_error = ERR_DEVICENOTOPEN;
        return 0;
    }
    return 1;
}

static unsigned int clear(unsigned int dev, unsigned int can)
{
    if (!channel_ok(dev, can))
        return 0;
    head[can] = count[can] = 0;
    return 1;
}

unsigned int VCI_OpenDevice(unsigned int type, unsigned int dev, unsigned int reserved)
{
    if (dev != 0) {
        last_error = ERR_DEVICENOTEXIST;
        return 0;
    }
    opened = 1;
    return 1;
}

unsigned int VCI_CloseDevice(unsigned int type, unsigned int dev)
{
    if (!channel_ok(dev, 0))
        return 0;
    opened = 0;
    return 1;
}

unsigned int VCI_InitCAN(unsigned int type, unsigned int dev, unsigned int can, VCI_INIT_CONFIG *config)
{
    return clear(dev, can);
}

unsigned int VCI_StartCAN(unsigned int type, unsigned int dev, unsigned int can)
{
    return channel_ok(dev, can);
}

unsigned int VCI_ResetCAN(unsigned int type, unsigned int dev, unsigned int can)
{
    return clear(dev, can);
}

unsigned int VCI_SetReference(unsigned int type, unsigned int dev, unsigned int can, unsigned int ref_type, void *data)
{
    return channel_ok(dev, can);
}

unsigned int VCI_ReadErrInfo(unsigned int type, unsigned int dev, unsigned int can, VCI_ERR_INFO *err)
{
    memset(err, 0, sizeof *err);
    err->ErrCode = last_error;
    last_error = 0;
    return 1;
}

unsigned int VCI_GetReceiveNum(unsigned int type, unsigned int dev, unsigned int can)
{
    return channel_ok(dev, can) ? count[can] : 0;
}

unsigned int VCI_Receive(unsigned int type, unsigned int dev, unsigned int can, VCI_CAN_OBJ *frames, unsigned int len, int wait_time)
{
    unsigned int n = 0;
    if (!channel_ok(dev, can))
        return 0;
    while (n < len && count[can] > 0) {
        frames[n++] = queue[can][head[can]];
        head[can] = (head[can] + 1) % QUEUE_LEN;
        count[can]--;
    }
    return n;
}

unsigned int VCI_Transmit(unsigned int type, unsigned int dev, unsigned int can, VCI_CAN_OBJ *frames, unsigned int len)
{
    unsigned int n;
    if (!channel_ok(dev, can))
        return 0;
    for (n = 0; n < len; n++) {
        if (count[can] == QUEUE_LEN) {
            last_error = ERR_BUFFEROVERFLOW;
            break;
        }
        queue[can][(head[can] + count[can]) % QUEUE_LEN] = frames[n];
        count[can]++;
    }
    return n;
}
