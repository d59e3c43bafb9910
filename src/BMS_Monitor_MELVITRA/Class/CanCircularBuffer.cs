/*
 * Moves CAN frames from the USB-CAN adapter into view-model state and into per-panel CSV logs.
 * StartAnalysisCanData starts four background loops. One pulls frames through CanGetData into the
 * shared CanRxMsg queue, and one drains and decodes that queue through AnalysisCanData. One counts
 * down each panel's timeout every 200 ms and resets panels that go quiet, and one writes each live
 * BMS panel to its hourly CSV file once a second. All loops run while mainWindowViewModel.IsEnable
 * is false and skip their work while IsUpdate is true; the frame id picks a BMS panel, a light
 * panel or the parameter view as target.
 */
using BMS_Monitor_MELVITRA.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BMS_Monitor_MELVITRA.Models;
using System.Diagnostics;
using System.Threading;

namespace BMS_Monitor_MELVITRA.Class
{
    public partial class CanCircularBuffer
    {
        /// <summary>
        /// Frames waiting to be decoded. It is also the lock object shared by the receive, decode
        /// and timeout loops, so each Enqueue, each Dequeue-and-decode and each countdown pass runs
        /// under it.
        /// </summary>
        public Queue<CAN_Struct> CanRxMsg;
        public uint DeviceType;
        MainWindowViewModel mainWindowViewModel;
        DetailViewModel detailViewModel;
        Param_SetViewModel param_SetViewModel;
        /// <summary>
        /// CSV header of 72 columns, written once when WriteLog creates a file. Rows come from the
        /// panel's ToString, not from this list, so the two have to be kept in the same column
        /// order by hand.
        /// </summary>
        private List<string> SaveTTitle = new List<string>() { "Time", "Battery_Id", "Qty_Batt", "Unit_Voltage", "Unit_Current", "Max_Chg_Cur", "Max_Dsg_Cur", "Unit_SOC", "Balance_Volt", "Charge_Relay_Status", "Discharge_Relay", "Hot_Relay_Status", "Pre_charge_Relay_Status", "System_Average_Voltage", "Parallel_Marking", "Battery_Parallel_Status", "Insulation_resistance", "Pre_Volt", "Max_Cell_Volt", "Max_Cell_Volt_Num", "Min_Cell_Volt", "Min_Cell_Volt_Num", "Max_Temp", "Max_Temp_Num", "Min_Temp", "Min_Temp_Num", "Software_Version", "Hardware_Version", "Alarm_Level", "Cycle_Counts", "UPS_Manufacturer", "Discharge_Energy", "V1", "V2", "V3", "V4", "V5", "V6", "V7", "V8", "V9", "V10", "V11", "V12", "V13", "V14", "V15", "V16", "V17", "V18", "V19", "V20", "V21", "V22", "V23", "V24", "V25", "V26", "V27", "V28", "V29", "V30", "T1", "T2", "T3", "T4", "T5", "T6", "T7", "T8", "T9", "T10" };

        //单体电压
        byte[] Temp_Cell = new byte[112];
        byte[] Temp_Temperature = new byte[42];
        byte[] IMEI = new byte[20];

        /// <summary>
        /// Only the main view model is needed up front; the detail and parameter view models attach
        /// later through the Update methods, and until the parameter view is attached its frames
        /// are skipped by null checks or fail inside a catch.
        /// </summary>
        public CanCircularBuffer(MainWindowViewModel mainWindowViewModel, uint DeviceType)
        {
            this.mainWindowViewModel = mainWindowViewModel;
            this.DeviceType = DeviceType;
            CanRxMsg = new Queue<CAN_Struct>();
        }
        public void UpdateDetailViewModel(DetailViewModel detailViewModel)
        {
            this.detailViewModel = detailViewModel;
        }
        /// <summary>
        /// Sets the view model that frames 1633, 1620, 1621, 0x62C and relay status frames write
        /// into; the decode loop reads this field on its own thread, so it takes effect from the
        /// next decoded frame.
        /// </summary>
        public void UpdateParam_SetViewModel(Param_SetViewModel param_SetViewModel)
        {
            this.param_SetViewModel = param_SetViewModel;
        }
        /// <summary>
        /// Appends one CSV row for panel number index, which the storage loop passes 1-based. The
        /// path is ApplicationBase\record\yyyy-MM-dd\hour\index#.csv with the hour unpadded, so at
        /// 09:30 panel 3 goes to ...\record\{date}\9\3#.csv and each file holds at most one hour of
        /// rows.
        /// </summary>
        public void WriteLog(string log, int index)
        {
            // 构建文件路径
            DateTime now = DateTime.Now;
            // now is read once so the date folder and the hour folder cannot disagree across a
            // midnight or hour boundary.
            string exePath = $@"{AppDomain.CurrentDomain.SetupInformation.ApplicationBase}" + "\\record\\" + $"{now.Date.ToString("yyyy-MM-dd")}" + "\\" + $"{now.Hour}";
            // 如果文件夹不存在，则创建文件夹
            if (!Directory.Exists(exePath))
            {
                // Creation sits outside the try, so a failure here propagates to the caller; the
                // storage loop's catch absorbs it and that row is dropped.
                Directory.CreateDirectory(exePath);
            }

            // 构建文件路径
            exePath += "\\" + $"{index}#.csv";
            // Checked before the writer opens the file, because StreamWriter in append mode
            // creates a missing file and a later check would always find it.
            bool fileExists = File.Exists(exePath);
            // 写入文件
            try
            {
                using (StreamWriter writer = new StreamWriter(exePath, true))
                {
                    if (!fileExists)
                    {
                        // The header goes only into a brand-new file, so rows appended to an
                        // existing file sit under that file's first header.
                        writer.WriteLine(string.Join(",", SaveTTitle));
                    }
                    // 写入数据到文件
                    writer.WriteLine(log);
                }
                Console.WriteLine("Data written to file successfully.");
            }
            catch (Exception ex)
            {
                // Write errors end here with a console message; the row is lost and the caller is
                // not told.
                Console.WriteLine("Error writing to file: " + ex.Message);
            }

        }
        /// <summary>
        /// 发送解析任务
        /// </summary>
        public void StartAnalysisCanData()
        {
            /* 接收数据 */
            Task.Run(() =>
            {
                // Receive loop: polls the adapter and pauses about 10 ms after each poll before
                // queuing the next batch.
                while (!mainWindowViewModel.IsEnable)
                {
                    try
                    {
                        if (!mainWindowViewModel.IsUpdate)
                        {
                            CanGetData();
                            Thread.Sleep(10);
                        }
                    }
                    catch
                    {
                    }
                }//while 
            });

            /* 超时解析 */
            Task.Run(() =>
            {
                // Timeout loop: every 200 ms each panel's counter drops by one. Decoders raise the
                // counter to 20, so a panel stays enabled for about 20 × 200 ms = 4 s after its
                // last refreshing frame.
                while (!mainWindowViewModel.IsEnable)
                {
                    try
                    {
                        Thread.Sleep(200);
                        // Under the lock the decode task holds for each frame, so a refill is not
                        // lost to the countdown and no panel is cleared mid-frame.
                        lock (CanRxMsg)
                        if (!mainWindowViewModel.IsUpdate)
                        {/* BMU 板端检测 */
                            // BMS panels: a counter at 1 becomes 0 on this pass and the panel is
                            // disabled. init() runs only on the pass where IsEnable flips from
                            // true to false, so a silent panel is reset once, not every 200 ms. In
                            // this class only Process_Test refreshes TimeoutNum, so detail frames
                            // alone do not keep a panel enabled.
                            for (int i = 0; i < mainWindowViewModel.BmsDataShowPanleList.Count; i++)
                            {
                                if (mainWindowViewModel.BmsDataShowPanleList[i].TimeoutNum > 0)
                                {
                                    mainWindowViewModel.BmsDataShowPanleList[i].TimeoutNum--;
                                }
                                if (mainWindowViewModel.BmsDataShowPanleList[i].TimeoutNum > 0)
                                {
                                    mainWindowViewModel.BmsDataShowPanleList[i].IsEnable = true;
                                }
                                else
                                {
                                    if (mainWindowViewModel.BmsDataShowPanleList[i].IsEnable)
                                    {
                                        mainWindowViewModel.BmsDataShowPanleList[i].init();
                                    }
                                    mainWindowViewModel.BmsDataShowPanleList[i].IsEnable = false;
                                }
                            }
                            // Light panels follow the same countdown with LightTimeoutNum and
                            // LightIsEnable, refreshed by Process_DetailDataLight.
                            for (int i = 0; i < mainWindowViewModel.LightDataShowPanleList.Count; i++)
                            {
                                if (mainWindowViewModel.LightDataShowPanleList[i].LightTimeoutNum > 0)
                                {
                                    mainWindowViewModel.LightDataShowPanleList[i].LightTimeoutNum--;
                                }
                                if (mainWindowViewModel.LightDataShowPanleList[i].LightTimeoutNum > 0)
                                {
                                    mainWindowViewModel.LightDataShowPanleList[i].LightIsEnable = true;
                                }
                                else
                                {
                                    if (mainWindowViewModel.LightDataShowPanleList[i].LightIsEnable)
                                    {
                                        mainWindowViewModel.LightDataShowPanleList[i].init();
                                    }
                                    mainWindowViewModel.LightDataShowPanleList[i].LightIsEnable = false;
                                }
                            }

                        }
                    }
                    catch
                    {

                    }

                }//while
            });

            /* 解析 */
            Task.Run(() =>
            {
                // Decode loop: AnalysisCanData sleeps 100 ms on each call, so the queue is drained
                // in batches roughly ten times a second. An exception thrown while decoding ends
                // that batch; frames still queued wait for the next call.
                while (!mainWindowViewModel.IsEnable)
                {
                    try
                    {
                        if (!mainWindowViewModel.IsUpdate)
                        {
                            AnalysisCanData();
                        }
                    }
                    catch
                    {
                    }
                }//while 
            });

            /* 数据存储 */
            Task.Run(() =>
            {
                // Storage loop: once a second each BMS panel whose TimeoutNum is still above zero
                // gets a row, numbered by its list position plus one; panels that have timed out
                // are not logged.
                while (!mainWindowViewModel.IsEnable)
                {
                    try
                    {
                        Thread.Sleep(1000);
                        if (!mainWindowViewModel.IsUpdate)
                        {
                            for (int i = 0; i < mainWindowViewModel.BmsDataShowPanleList.Count; i++)
                            {
                                if (mainWindowViewModel.BmsDataShowPanleList[i].TimeoutNum > 0)
                                {
                                    WriteLog($"{mainWindowViewModel.BmsDataShowPanleList[i].ToString()}", i + 1);
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                // Reached only after IsEnable turns true; the other three loops end the same way
                // without a message.
                Debug.WriteLine("存储数据停止");
            });
        }
        /// <summary>
        /// Stopping is driven by mainWindowViewModel.IsEnable, which every loop started in
        /// StartAnalysisCanData tests on each pass.
        /// </summary>
        public void StopAnalysisCanData()
        {

        }

        /// <summary>
        /// 接收数据: turns the frames the adapter holds into CAN_Structs and queues them for
        /// AnalysisCanData.
        /// </summary>
        public void CanGetData()
        {
            // Recv returns whatever the adapter has buffered; the body runs zero times when
            // nothing has arrived.
            foreach (VCI_CAN_OBJ frame in mainWindowViewModel.UsbCanDev.Recv())
            {
                // foreach iteration variables are read-only and cannot be passed by ref, so the
                // frame is copied into obj for UsbCan.GetData.
                VCI_CAN_OBJ obj = frame;
                CAN_Struct can = new CAN_Struct
                {
                    CAN_Id = obj.ID,
                    CAN_DLC = obj.DataLen,
                    CAN_IDE = obj.ExternFlag
                };
                // Copies CAN_Data.Length bytes whatever DataLen says; the decoders below read
                // fixed byte positions and never check CAN_DLC.
                Array.Copy(UsbCan.GetData(ref obj, false), can.CAN_Data, can.CAN_Data.Length);
                // Locked per frame so the decode loop never dequeues while this enqueues.
                lock (CanRxMsg)
                {
                    CanRxMsg.Enqueue(can);
                }
            }
        }

        /// <summary>
        /// Drains the queue and dispatches each frame by CAN_Id. The Count test in the while runs
        /// outside the lock, so it is repeated under the lock before Dequeue. The whole decode of a
        /// frame happens under the lock, which holds back the receive and timeout loops until it
        /// finishes.
        /// </summary>
        public void AnalysisCanData()
        {
            Thread.Sleep(100);
            CAN_Struct InterValue = new CAN_Struct();
            while (CanRxMsg.Count > 0)
            {
                lock (CanRxMsg)
                {/* 检测是否有数据 */
                    if (CanRxMsg.Count == 0) return;
                    InterValue = CanRxMsg.Dequeue();
                    // A null entry is skipped; continue leaves the lock block, releasing the lock,
                    // before the next Count test.
                    if (InterValue == null)
                    {
                        continue;
                    }
                    /* 判断数据并处理 */
                    switch (InterValue.CAN_Id)
                    {
                        // Frames with id 1536 are taken off the queue and discarded.
                        case 1536: //UPS非模块化数据
                            break;
                        // Register read-back: byte 1 names the register, and bytes 3 (low) and 4
                        // (high) hold its value, so 0x34, 0x12 shows as 4660. The Index lists map
                        // the register to its row; a register present in both tables updates both
                        // rows.
                        case 1633:
                            int reg = InterValue.CAN_Data[1];
                            if (param_SetViewModel!=null&&param_SetViewModel.SetParObjDic760.ContainsKey(reg))
                            {
                                param_SetViewModel.SetParClassList760[param_SetViewModel.SetParObjDic760Index.IndexOf(reg)].TextValue = $"{InterValue.CAN_Data[4] << 8 | InterValue.CAN_Data[3]}";
                            }
                            if (param_SetViewModel!=null && param_SetViewModel.SetParObjDicCalibration.ContainsKey(reg))
                            {
                                param_SetViewModel.SetParClassCalibrationList[param_SetViewModel.SetParObjDicCalibrationIndex.IndexOf(reg)].TextValue = $"{InterValue.CAN_Data[4] << 8 | InterValue.CAN_Data[3]}";
                            }
                            break;
                        // Version reply: byte 0 picks the slot, with 0x51 stored in slot 0.
                        // Software version is bytes 1 (high) and 2 (low), so 0x01, 0x02 gives 258;
                        // the hardware string joins the decimal values of bytes 3–7, so 1, 0, 12,
                        // 3, 4 becomes "101234". Any failure, including an unattached
                        // param_SetViewModel or a slot outside the arrays, is swallowed and the
                        // frame dropped.
                        case 1620:
                            try
                            {
                                if (InterValue.CAN_Data[0] == 0x51)//一体机的软件版本
                                {
                                    param_SetViewModel.Software_version[0] = $"{InterValue.CAN_Data[1] << 8 | InterValue.CAN_Data[2]}";
                                    param_SetViewModel.Hardware_version[0] = InterValue.CAN_Data[3].ToString() + InterValue.CAN_Data[4].ToString() + InterValue.CAN_Data[5].ToString() + InterValue.CAN_Data[6].ToString() + InterValue.CAN_Data[7].ToString();
                                }
                                else
                                {
                                    param_SetViewModel.Software_version[InterValue.CAN_Data[0]] = $"{InterValue.CAN_Data[1] << 8 | InterValue.CAN_Data[2]}";
                                    param_SetViewModel.Hardware_version[InterValue.CAN_Data[0]] = InterValue.CAN_Data[3].ToString() + InterValue.CAN_Data[4].ToString() + InterValue.CAN_Data[5].ToString() + InterValue.CAN_Data[6].ToString() + InterValue.CAN_Data[7].ToString();
                                }
                            }
                            catch (Exception)
                            {

                            }
                            break;
                        // Serial reply: sn is 86650000 plus bytes 1–4 read big-endian, so 0x00,
                        // 0x00, 0x01, 0x00 gives 86650256. Byte 0 is the unit number; unit 0 and
                        // unit 0x51 both write slot 0, so whichever arrives later wins.
                        case 1621://获取sn
                            try
                            {
                                // Unit 0x51 is left out here and handled below with its own label.
                                if (InterValue.CAN_Data[0] <= 255 && InterValue.CAN_Data[0] != 0x51)
                                {
                                    UInt32 sn = 86650000 + ((Convert.ToUInt32(InterValue.CAN_Data[1]) << 24) | (Convert.ToUInt32(InterValue.CAN_Data[2]) << 16) | (Convert.ToUInt32(InterValue.CAN_Data[3]) << 8) | (Convert.ToUInt32(InterValue.CAN_Data[4])));

                                    if (InterValue.CAN_Data[0] > 0)
                                    {
                                        // Split(":")[1] takes everything after the colon, so the
                                        // row shows "7879" followed by sn, such as 787986650256. A
                                        // row is touched only when the parameter view shows this
                                        // unit: row 1 while Num is below 33, row 0 otherwise.
                                        param_SetViewModel.Sn[InterValue.CAN_Data[0]] = "LECU" + InterValue.CAN_Data[0].ToString() + ":7879" + sn.ToString();
                                        if (param_SetViewModel.Num < 33)
                                        {
                                            if (param_SetViewModel.Num == InterValue.CAN_Data[0])
                                            {
                                                param_SetViewModel.SetParClassList[1].TextValue = param_SetViewModel.Sn[InterValue.CAN_Data[0]].Split(":")[1];
                                            }
                                        }
                                        else
                                        {
                                            if (param_SetViewModel.Num == InterValue.CAN_Data[0])
                                            {
                                                param_SetViewModel.SetParClassList[0].TextValue = param_SetViewModel.Sn[InterValue.CAN_Data[0]].Split(":")[1];
                                            }
                                        }

                                    }
                                    else
                                    {
                                        param_SetViewModel.Sn[InterValue.CAN_Data[0]] = "BMU :7879" + sn.ToString();
                                    }
                                }
                                if (InterValue.CAN_Data[0] == 0x51)
                                {
                                    UInt32 sn = 86650000 + ((Convert.ToUInt32(InterValue.CAN_Data[1]) << 24) | (Convert.ToUInt32(InterValue.CAN_Data[2]) << 16) | (Convert.ToUInt32(InterValue.CAN_Data[3]) << 8) | (Convert.ToUInt32(InterValue.CAN_Data[4])));
                                    param_SetViewModel.Sn[0] = "一体机 :7879" + sn.ToString();
                                }
                            }
                            catch
                            {

                            }
                            break;
                        //时间同步查询
                        case 0x62C:
                            if (param_SetViewModel != null && param_SetViewModel.SetParObjDic.ContainsKey(2))
                            {
                                param_SetViewModel.SetParClassList[2].TextValue = (new DateTime(2000+ InterValue.CAN_Data[0], InterValue.CAN_Data[1], InterValue.CAN_Data[2], InterValue.CAN_Data[3], InterValue.CAN_Data[4], InterValue.CAN_Data[5])).ToString();
                            }
                            break;

                        // Remaining ids are sorted by range: 1057–1071 go to light panels 0–14,
                        // 1537–1616 to detail data for BMS panels 0–79, and 257–296 to summary
                        // data for BMS panels 0–39. The ranges do not overlap, so at most one
                        // handler runs per frame.
                        default: //BMS数据
                            if (InterValue.CAN_Id > 1056 && InterValue.CAN_Id < 1072)
                            {
                                Process_DetailDataLight(InterValue);
                            }
                            if (InterValue.CAN_Id > 1536 && InterValue.CAN_Id < 1617)
                            {
                                Process_DetailData(InterValue);
                            }
                            if (InterValue.CAN_Id > 256 && InterValue.CAN_Id < 297)
                            {
                                Process_Test(InterValue);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a text id from bytes 1–7. Bytes 1 and 2 each give two decimal nibble values (0x12
        /// gives "12", 0x1A gives "110"); bytes 3 (high) and 4 (low) follow as at least three hex
        /// digits. Byte 5 must be ASCII 'E' or 'F', followed by bytes 6 (high) and 7 (low) as at
        /// least four decimal digits; any other byte 5 replaces the whole result. Example: 0x12,
        /// 0x34, 0x00, 0xAB, 0x45, 0x00, 0x07 gives "12340ABE0007".
        /// </summary>
        public string GetBattery_Id(CAN_Struct InterValue)
        {
            string tempdata = (InterValue.CAN_Data[1] / 16).ToString() + (InterValue.CAN_Data[1] % 16).ToString();
            tempdata = tempdata + (InterValue.CAN_Data[2] / 16).ToString() + (InterValue.CAN_Data[2] % 16).ToString();
            byte[] temp = new byte[2];
            temp[0] = InterValue.CAN_Data[4];
            temp[1] = InterValue.CAN_Data[3];
            {
                // temp holds byte 4 first, which BitConverter on a little-endian host reads as the
                // low byte, making byte 3 the high byte.
                UInt16 t = BitConverter.ToUInt16(temp, 0);
                tempdata = tempdata + t.ToString("X3");
            }
            byte[] temp0 = new byte[1];
            temp0[0] = InterValue.CAN_Data[5];
            if ((temp0[0] == 0x45) | (temp0[0] == 0x46))
            {
                tempdata = tempdata + Encoding.ASCII.GetString(temp0);
                temp[0] = InterValue.CAN_Data[7];
                temp[1] = InterValue.CAN_Data[6];
                UInt16 t = BitConverter.ToUInt16(temp, 0);
                tempdata = tempdata + t.ToString("D4");
            }
            else
                tempdata = "----.---.--";
            return (tempdata);
        }


        #region 详细信息数据处理
        /// <summary>
        /// BMS详细信息处理
        /// </summary>
        /// <param name="InterValue"></param>
        public void Process_DetailData(CAN_Struct InterValue)//处理detail信息回复
        {
            // Byte 0 is a sub-index and CAN_Id − 1537 the panel. Sub-indexes 17–19 carry seven
            // temperatures each, offset by 40, into Temp[0..20]; sub-indexes 1–16 come in odd/even
            // pairs that together carry seven cell voltages, so eight pairs fill Cell[0..55]. Any
            // exception is rethrown to AnalysisCanData.
            try
            {
                // Sub-indexes above 19 are ignored.
                if (InterValue.CAN_Data[0] > 19)
                {
                    return;
                }

                if (InterValue.CAN_Data[0] > 16)
                {
                    // Base is (n − 17) × 7, so n = 18 writes Temp[7..13]. A raw 65 is stored as
                    // 25.
                    mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Temp[(InterValue.CAN_Data[0] - 17) * 7] = InterValue.CAN_Data[1] - 40;
                    mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Temp[(InterValue.CAN_Data[0] - 17) * 7 + 1] = InterValue.CAN_Data[2] - 40;
                    mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Temp[(InterValue.CAN_Data[0] - 17) * 7 + 2] = InterValue.CAN_Data[3] - 40;
                    mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Temp[(InterValue.CAN_Data[0] - 17) * 7 + 3] = InterValue.CAN_Data[4] - 40;
                    mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Temp[(InterValue.CAN_Data[0] - 17) * 7 + 4] = InterValue.CAN_Data[5] - 40;
                    mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Temp[(InterValue.CAN_Data[0] - 17) * 7 + 5] = InterValue.CAN_Data[6] - 40;
                    mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Temp[(InterValue.CAN_Data[0] - 17) * 7 + 6] = InterValue.CAN_Data[7] - 40;
                }
                else
                {
                    // Odd n: base is (n − (n+1)/2) × 7, so n = 1 starts at Cell[0] and n = 15 at
                    // Cell[49]. Three cells come low byte first (0x10, 0x0E gives 3600), and byte
                    // 7 is parked in CellTemp[n] as the low byte of the fourth cell, which the
                    // next even frame completes.
                    if (InterValue.CAN_Data[0] % 2 == 1)
                    {
                        mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Cell[(InterValue.CAN_Data[0] - ((InterValue.CAN_Data[0] + 1) / 2)) * 7] = (InterValue.CAN_Data[2] << 8) | (InterValue.CAN_Data[1]);
                        mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Cell[(InterValue.CAN_Data[0] - ((InterValue.CAN_Data[0] + 1) / 2)) * 7 + 1] = (InterValue.CAN_Data[4] << 8) | (InterValue.CAN_Data[3]);
                        mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Cell[(InterValue.CAN_Data[0] - ((InterValue.CAN_Data[0] + 1) / 2)) * 7 + 2] = (InterValue.CAN_Data[6] << 8) | (InterValue.CAN_Data[5]);
                        mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].CellTemp[InterValue.CAN_Data[0]] = InterValue.CAN_Data[7];
                    }
                    else
                    {
                        // An even sub-index n shares its base with n-1, since (n-1-n/2)*7 gives 0
                        // for n=2 and 49 for n=16. The fourth cell joins the low byte the odd
                        // frame has parked, zero included.
                        if (InterValue.CAN_Data[0] > 0)
                        {
                            // If the even frame arrives before its odd partner, this combines with
                            // whatever low byte the last odd frame of that sub-index left.
                            mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Cell[(InterValue.CAN_Data[0] - 1 - (InterValue.CAN_Data[0] / 2)) * 7 + 3] = (InterValue.CAN_Data[1] << 8) | (mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].CellTemp[InterValue.CAN_Data[0] - 1]);
                        }
                        // Cells base+4 to base+6, low byte first, from bytes 2–7.
                        mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Cell[(InterValue.CAN_Data[0] - 1 - (InterValue.CAN_Data[0] / 2)) * 7 + 4] = (InterValue.CAN_Data[3] << 8) | (InterValue.CAN_Data[2]);
                        mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Cell[(InterValue.CAN_Data[0] - 1 - (InterValue.CAN_Data[0] / 2)) * 7 + 5] = (InterValue.CAN_Data[5] << 8) | (InterValue.CAN_Data[4]);
                        mainWindowViewModel.BmsDataShowPanleList[Convert.ToInt16(InterValue.CAN_Id - 1537)].Cell[(InterValue.CAN_Data[0] - 1 - (InterValue.CAN_Data[0] / 2)) * 7 + 6] = (InterValue.CAN_Data[7] << 8) | (InterValue.CAN_Data[6]);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// UPSlight详细信息处理
        /// </summary>
        /// <param name="InterValue"></param>
        public void Process_DetailDataLight(CAN_Struct InterValue)//处理detail信息回复
        {
            // CAN_Id 1057 is light panel 0.
            int index = (int)(InterValue.CAN_Id - 1057);
            // The counter is raised to 20 only when lower, so it never shrinks here; the timeout
            // loop's countdown then allows about four seconds of silence before the panel resets.
            if (mainWindowViewModel.LightDataShowPanleList[index].LightTimeoutNum < 20)
            {
                mainWindowViewModel.LightDataShowPanleList[index].LightTimeoutNum = 20;
                Debug.WriteLine($"索引 {index}");
            }
            mainWindowViewModel.LightDataShowPanleList[index].Light_SOC = $"{InterValue.CAN_Data[3]}";
            // Bytes 4–7 big-endian as a 32-bit alarm word: 0x00, 0x00, 0x01, 0x02 gives 258, and
            // byte 4 at 0x80 or above makes the int negative.
            mainWindowViewModel.LightDataShowPanleList[index].Light_Alarm = (InterValue.CAN_Data[4]<<24)|(InterValue.CAN_Data[5]<<16)|(InterValue.CAN_Data[6]<<8)|InterValue.CAN_Data[7] ;
        }
        #endregion

        #region 测试数据处理
        /// <summary>
        /// 测试数据处理
        /// </summary>
        /// <param name="InterValue"></param>
        public void Process_Test(CAN_Struct InterValue)//处理detail信息回复
        {
            // CAN_Id 257 is BMS panel 0. Byte 0 chooses which group of fields this frame carries;
            // unlisted values still refresh the timeout and change nothing else.
            int index = (int)(InterValue.CAN_Id - 257);
            if (mainWindowViewModel.BmsDataShowPanleList[index].TimeoutNum < 20)
            {
                mainWindowViewModel.BmsDataShowPanleList[index].TimeoutNum = 20;
                Debug.WriteLine($"索引 {index}");
            }
            int AlarmTemp, AlarmTemp2, AlarmTemp3;
            switch (InterValue.CAN_Data[0])
            {
                case 1:
                    mainWindowViewModel.BmsDataShowPanleList[index].Qty_Batt = InterValue.CAN_Data[2].ToString();
                    // Signed big-endian tenths: voltage 0x02, 0x1C is 540, shown as "54.0";
                    // current 0xFF, 0xF6 is −10, shown as "-1.0".
                    mainWindowViewModel.BmsDataShowPanleList[index].Unit_Voltage = ((Int16)((InterValue.CAN_Data[3] << 8) | (InterValue.CAN_Data[4])) / 10.0).ToString("F1");
                    mainWindowViewModel.BmsDataShowPanleList[index].Unit_Current = ((Int16)((InterValue.CAN_Data[5] << 8) | (InterValue.CAN_Data[6])) / 10.0).ToString("F1");
                    mainWindowViewModel.BmsDataShowPanleList[index].Unit_SOC = InterValue.CAN_Data[7].ToString();
                    break;
                case 2:
                    // Bits 0–3 of byte 1 are the Charge, Discharge, Hot and Pre_charge relays; bit
                    // 7 drives SwitchStatus.
                    mainWindowViewModel.BmsDataShowPanleList[index].Charge_Relay_Status = ((((InterValue.CAN_Data[1] & 0x01) != 0) ? "Make" : "Break"));
                    mainWindowViewModel.BmsDataShowPanleList[index].Discharge_Relay = ((((InterValue.CAN_Data[1] & 0x02) != 0) ? "Make" : "Break"));
                    mainWindowViewModel.BmsDataShowPanleList[index].Hot_Relay_Status = ((((InterValue.CAN_Data[1] & 0x04) != 0) ? "Make" : "Break"));
                    mainWindowViewModel.BmsDataShowPanleList[index].Pre_charge_Relay_Status = ((((InterValue.CAN_Data[1] & 0x08) != 0) ? "Make" : "Break"));
                    mainWindowViewModel.BmsDataShowPanleList[index].SwitchStatus = ((((InterValue.CAN_Data[1] >> 7) & 0x01) == 1) ? true : false);
                    // Num is 1-based here, so Num = 3 mirrors panel index 2 into the device
                    // control buttons.
                    if (param_SetViewModel != null && (param_SetViewModel.Num - 1) == index)
                    {
                        param_SetViewModel.DeviceControlList[0].DeviceControlBtnValue = mainWindowViewModel.BmsDataShowPanleList[index].Charge_Relay_Status;
                        param_SetViewModel.DeviceControlList[1].DeviceControlBtnValue = mainWindowViewModel.BmsDataShowPanleList[index].Discharge_Relay;
                        param_SetViewModel.DeviceControlList[2].DeviceControlBtnValue = mainWindowViewModel.BmsDataShowPanleList[index].Hot_Relay_Status;
                        param_SetViewModel.DeviceControlList[3].DeviceControlBtnValue = mainWindowViewModel.BmsDataShowPanleList[index].Pre_charge_Relay_Status;
                    }
                    mainWindowViewModel.BmsDataShowPanleList[index].System_Average_Voltage = ((Int16)((InterValue.CAN_Data[4] << 8) | (InterValue.CAN_Data[5])) / 10.0).ToString("F1");
                    mainWindowViewModel.BmsDataShowPanleList[index].Parallel_Marking = InterValue.CAN_Data[6].ToString();
                    // Alarm1 is only the low word; the high words arrive in frame 12 and Alarm2
                    // and Alarm3 in frame 7. The level is recomputed only here, so changes from
                    // those frames show at the next frame 2.
                    mainWindowViewModel.BmsDataShowPanleList[index].Alarm1 = (InterValue.CAN_Data[2] << 8) | (InterValue.CAN_Data[3]);
                    //计算报警
                    AlarmTemp = mainWindowViewModel.BmsDataShowPanleList[index].Alarm1Hight16<<16|mainWindowViewModel.BmsDataShowPanleList[index].Alarm1;
                    AlarmTemp2 = mainWindowViewModel.BmsDataShowPanleList[index].Alarm2Hight16 << 16 | mainWindowViewModel.BmsDataShowPanleList[index].Alarm2;
                    AlarmTemp3 = mainWindowViewModel.BmsDataShowPanleList[index].Alarm3Hight16 << 16 | mainWindowViewModel.BmsDataShowPanleList[index].Alarm3;
                    // The lowest non-zero level wins: any level-1 bit gives "1" even when levels 2
                    // and 3 are also set, and all zero gives "Normal".
                    if (AlarmTemp != 0)
                        mainWindowViewModel.BmsDataShowPanleList[index].Alarm_Level = "1";
                    else
                    {
                        if (AlarmTemp2 != 0)
                            mainWindowViewModel.BmsDataShowPanleList[index].Alarm_Level = "2";
                        else
                        {
                            if (AlarmTemp3 != 0)
                                mainWindowViewModel.BmsDataShowPanleList[index].Alarm_Level = "3";
                            else
                                mainWindowViewModel.BmsDataShowPanleList[index].Alarm_Level = "Normal";
                        }
                    }
                    // Only the value 1 means Parallelled; every other value shows as Parallelling.
                    if (InterValue.CAN_Data[7] == 1)
                        mainWindowViewModel.BmsDataShowPanleList[index].Battery_Parallel_Status = "Parallelled";
                    else
                        mainWindowViewModel.BmsDataShowPanleList[index].Battery_Parallel_Status = "Parallelling";
                    break;
                case 3:
                    mainWindowViewModel.BmsDataShowPanleList[index].Max_Chg_Cur = ((Int16)((InterValue.CAN_Data[1] << 8) | (InterValue.CAN_Data[2])) / 10.0).ToString("F1");
                    mainWindowViewModel.BmsDataShowPanleList[index].Max_Dsg_Cur = ((Int16)((InterValue.CAN_Data[3] << 8) | (InterValue.CAN_Data[4])) / 10.0).ToString("F1");
                    // Cycle_Counts is scaled in tenths like the currents, so 0x00, 0x64 shows as
                    // "10.0".
                    mainWindowViewModel.BmsDataShowPanleList[index].Cycle_Counts = ((Int16)((InterValue.CAN_Data[5] << 8) | (InterValue.CAN_Data[6])) / 10.0).ToString("F1");
                    // Bits 0–2 give C and bits 3–5 give M, so 0x1A shows as "C=2 M=3".
                    mainWindowViewModel.BmsDataShowPanleList[index].UPS_Manufacturer = $"C={(InterValue.CAN_Data[7]) & 0x07} M={((InterValue.CAN_Data[7]) & 0x38) >> 3}";
                    break;
                case 4:
                    // Cell voltages are raw signed big-endian values with no scaling, unlike the
                    // tenths fields.
                    mainWindowViewModel.BmsDataShowPanleList[index].Max_Cell_Volt = $"{(Int16)(((InterValue.CAN_Data[1]) << 8) | (InterValue.CAN_Data[2]))}";
                    mainWindowViewModel.BmsDataShowPanleList[index].Max_Cell_Volt_Num = InterValue.CAN_Data[3].ToString();
                    mainWindowViewModel.BmsDataShowPanleList[index].Min_Cell_Volt = $"{(Int16)(((InterValue.CAN_Data[4]) << 8) | (InterValue.CAN_Data[5]))}";
                    mainWindowViewModel.BmsDataShowPanleList[index].Min_Cell_Volt_Num = InterValue.CAN_Data[6].ToString();
                    break;
                case 5:
                    mainWindowViewModel.BmsDataShowPanleList[index].Max_Temp = (InterValue.CAN_Data[1] - 40).ToString();
                    mainWindowViewModel.BmsDataShowPanleList[index].Min_Temp = (InterValue.CAN_Data[2] - 40).ToString();
                    // Byte 3 packs both probe numbers: low nibble for the max, high nibble for the
                    // min, so 0x52 gives max 2 and min 5.
                    mainWindowViewModel.BmsDataShowPanleList[index].Max_Temp_Num = ((InterValue.CAN_Data[3]) & 0x0F).ToString();
                    mainWindowViewModel.BmsDataShowPanleList[index].Min_Temp_Num = (((InterValue.CAN_Data[3]) & 0xF0) / 0x10).ToString();
                    // Bytes are reversed into temp so BitConverter on a little-endian host reads
                    // bytes 4–7 big-endian; 0x00, 0x01, 0x86, 0xA0 is 100000, shown as "100.000".
                    byte[] temp = new byte[4];
                    temp[0] = InterValue.CAN_Data[7];
                    temp[1] = InterValue.CAN_Data[6];
                    temp[2] = InterValue.CAN_Data[5];
                    temp[3] = InterValue.CAN_Data[4];
                    mainWindowViewModel.BmsDataShowPanleList[index].Discharge_Energy = (BitConverter.ToInt32(temp, 0) / 1000F).ToString("f3");
                    break;
                case 6:
                    mainWindowViewModel.BmsDataShowPanleList[index].Pre_Volt = ((Int16)(((InterValue.CAN_Data[1]) << 8) | (InterValue.CAN_Data[2])) / 10.0).ToString("F1");
                    // Insulation_resistance is shown raw, while the two voltages around it are
                    // tenths.
                    mainWindowViewModel.BmsDataShowPanleList[index].Insulation_resistance = $"{(Int16)((InterValue.CAN_Data[3] << 8) | (InterValue.CAN_Data[4]))}";
                    mainWindowViewModel.BmsDataShowPanleList[index].Balance_Volt = ((Int16)((InterValue.CAN_Data[5] << 8) | (InterValue.CAN_Data[6])) / 10.0).ToString("F1");
                    break;
                case 7:
                    // Software version is bytes 5 (high) and 6 (low) cast to Int16, so a high byte
                    // of 0x80 or more shows negative; the hardware version is the high nibble of
                    // byte 7.
                    mainWindowViewModel.BmsDataShowPanleList[index].Software_Version = $"{(Int16)((InterValue.CAN_Data[5] * 0x100) + (InterValue.CAN_Data[6]))}";
                    mainWindowViewModel.BmsDataShowPanleList[index].Hardware_Version = (((InterValue.CAN_Data[7]) & 0xF0) / 0x10).ToString();
                    mainWindowViewModel.BmsDataShowPanleList[index].Alarm2 = (InterValue.CAN_Data[1] << 8) | (InterValue.CAN_Data[2]);
                    mainWindowViewModel.BmsDataShowPanleList[index].Alarm3 = (InterValue.CAN_Data[3] << 8) | (InterValue.CAN_Data[4]);
                    break;
                case 8:
                    mainWindowViewModel.BmsDataShowPanleList[index].Battery_Id = GetBattery_Id(InterValue);
                    break;
                case 12:
                    // High words of the three alarm levels, combined with the low words on the
                    // next frame 2.
                    mainWindowViewModel.BmsDataShowPanleList[index].Alarm1Hight16 = (InterValue.CAN_Data[1] << 8) | (InterValue.CAN_Data[2]);
                    mainWindowViewModel.BmsDataShowPanleList[index].Alarm2Hight16 = (InterValue.CAN_Data[3] << 8) | (InterValue.CAN_Data[4]);
                    mainWindowViewModel.BmsDataShowPanleList[index].Alarm3Hight16 = (InterValue.CAN_Data[5] << 8) | (InterValue.CAN_Data[6]);
                    break;
                default:
                    break;
            }
        }
        #endregion


        #region 保存数据

        public void SaveData()
        {

        }
        #endregion

    }
}
