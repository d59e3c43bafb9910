/*
 * Produces CAN frames as CAN_Struct objects. CanSendData copies an identifier and a 7- or 8-byte
 * payload into a new frame. The static CanDataList calls it for each entry, so it holds a fixed,
 * ordered set of frames built once, when the class is first used. Only the identifier and data
 * bytes are filled, so CAN_IDE and CAN_DLC keep the 0 that CAN_Struct starts them with.
 */
using BMS_Monitor_MELVITRA.Models;
using System.Collections.Generic;

namespace BMS_Monitor_MELVITRA.Class
{
    internal class Can
    {

        /// <summary>
        /// A 7-byte payload gets a checksum in byte 7: the low byte of the sum of the seven bytes.
        /// For example 4E+56+7C = 0x120, so byte 7 holds 0x20. An 8-byte payload is copied
        /// unchanged; any other length leaves the data all zero.
        /// </summary>
        public static CAN_Struct CanSendData(uint ID, byte[] bytes)
        {
            CAN_Struct can_s = new CAN_Struct();
            can_s.CAN_Id = ID;
            // A null bytes array throws here, before any frame is returned.
            switch (bytes.Length)
            {
                case 7:
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            can_s.CAN_Data[i] = bytes[i];
                            // Byte 7 starts at 0 in the fresh array, so adding each copied byte in
                            // turn builds the sum. The byte compound assignment drops carries,
                            // which is why only the low byte is left.
                            can_s.CAN_Data[7] += can_s.CAN_Data[i];
                        }
                        break;
                    }
                case 8:
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            can_s.CAN_Data[i] = bytes[i];
                        }
                        break;
                    }
            }
            return can_s;
        }


        /// <summary>
        /// Entries are kept in the order written, and an identifier may occur more than once with a
        /// different payload, as 0x761 does. Each 7-byte entry already carries its checksum in byte
        /// 7.
        /// </summary>
        public static List<CAN_Struct> CanDataList = new List<CAN_Struct>
        {
            /** 关闭所有MOS */
            CanSendData(0x600,new byte[] { 0x01,   0x00, 0x00, 0x00, 0x00, 0x00,  0x00}),
                        CanSendData(0x75D,new byte[] { 0x4E,   0x56, 0x00, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x755,new byte[] { 0x4E,   0x56, 0x00, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x76A,new byte[] { 0x4E,   0x56, 0x00, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x754,new byte[] { 0x4E,   0x56, 0x00, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x75C,new byte[] { 0x4E,   0x56, 0x00, 0x00, 0x00, 0x00,  0x00}),

            /** 放电断开 */
            CanSendData(0x761,new byte[] { 0x4E,   0x56, 0x7c, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x766,new byte[] { 0x4E,   0x56, 0x7c, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x768,new byte[] { 0x4E,   0x56, 0x7c, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x77A,new byte[] { 0x4E,   0x56, 0x7c, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x779,new byte[] { 0x4E,   0x56, 0x7c, 0x00, 0x00, 0x00,  0x00}),

            CanSendData(0x77F,new byte[] { 0x4E,   0x56, 0x00, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x765,new byte[] { 0x4E,   0x56, 0x00, 0x00, 0x00, 0x00,  0x00}),
            CanSendData(0x761,new byte[] { 0x4E,   0x56, 0x81, 0x00, 0x00, 0x00,  0x00}),
        };

    }
}
