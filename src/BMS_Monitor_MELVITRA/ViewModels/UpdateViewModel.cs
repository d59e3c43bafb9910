/*
 * Downloads a .bin file over CAN to a BMS unit chosen from a list, using the USB-CAN device owned
 * by the main window view model. Update runs on a worker task and works in stages. It repeats a
 * handshake frame until a frame with ID 0x707 arrives. It then sends the size in 1024-byte blocks
 * and streams the file eight bytes per frame, waiting for a 0x707 reply after each frame.
 * IsRespond is the wait step shared by every stage, and all frames go to ID 2047. The main view
 * model's IsUpdate flag is raised during the transfer and cleared in finally.
 */
using Microsoft.Win32;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace BMS_Monitor_MELVITRA.ViewModels
{
    public class UpdateViewModel : BindableBase
    {
        /// <summary>
        /// Shared with the main window: it supplies the starting Num, the device used for every
        /// send and receive, and the IsUpdate flag.
        /// </summary>
        MainWindowViewModel mainWindowViewModel;

        private int? _Num;

        public int? Num
        {
            get { return _Num; }
            set { SetProperty(ref _Num, value); }
        }

        public UpdateViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
            Num = mainWindowViewModel.Num;
            // Offsets by one into BmsIndexList: Num 0 gives BmsIndex 1, the "BMU&LECU" entry. A
            // null Num makes (Num + 1).Value throw here.
            BmsIndex = (Num + 1).Value;
        }

        private int _BmsIndex;

        public int BmsIndex
        {
            get { return _BmsIndex; }
            set { SetProperty(ref _BmsIndex, value); }
        }

        /// <summary>
        /// Set by SelectFilePath and read by Update through File.ReadAllBytes, so a null or missing
        /// path ends in the catch block's alert.
        /// </summary>
        private string _FilePath;

        public string FilePath
        {
            get { return _FilePath; }
            set { SetProperty(ref _FilePath, value); }
        }

        /// <summary>
        /// BmsIndex indexes this list, and GetSelectedDevice maps the chosen name to the target
        /// byte. Any name that has no matching case there yields 0.
        /// </summary>
        private List<string> _BmsIndexList = new List<string>() { "BMU", "BMU&LECU","LECU1", "LECU2", "LECU3", "LECU4", "LECU5", "LECU6", "LECU7", "LECU8", "LECU9", "LECU10", "LECU11", "LECU12", "LECU13", "LECU14", "LECU15", "LECU16", "LECU17", "LECU18", "LECU19", "LECU20", "LECU21", "LECU22", "LECU23", "LECU24", "LECU25", "LECU26", "LECU27", "LECU28", "LECU29", "LECU30", "LECU31", "LECU32", "LECU33", "LECU34", "LECU35", "LECU36", "LECU37", "LECU38", "LECU39", "LECU40", "LECU41", "LECU42", "LECU43", "LECU44", "LECU45", "LECU46","LECU47", "LECU48", "LECU49", "LECU50", "LECU51", "LECU52", "LECU53" };

        public List<string> BmsIndexList
        {
            get { return _BmsIndexList; }
            set { SetProperty(ref _BmsIndexList, value); }
        }

        private int _progressBarValue = 0;
        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set { SetProperty(ref _progressBarValue, value); }
        }

        private string _UpdateStr = "Update";
        public string UpdateStr
        {
            get { return _UpdateStr; }
            set { SetProperty(ref _UpdateStr, value); }
        }

        private bool _UpdateBtnIsEnable = true;

        public bool UpdateBtnIsEnable
        {
            get { return _UpdateBtnIsEnable; }
            set { SetProperty(ref _UpdateBtnIsEnable, value); }
        }


        private DelegateCommand _SelectFilePathCommand = null;

        public DelegateCommand SelectFilePathCommand
        {
            get
            {
                return _SelectFilePathCommand ?? (_SelectFilePathCommand = new DelegateCommand(SelectFilePath));
            }
        }

        /// <summary>
        /// Multiselect is on, but only the first chosen name is kept; cancelling the dialog leaves
        /// FilePath unchanged.
        /// </summary>
        public void SelectFilePath()
        {
            var dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Title = "Please select file";
            dialog.Filter = "(*.bin)|*.bin";
            if (dialog.ShowDialog() == true)
            {
                string[] names = dialog.FileNames;
                if (names.Length > 0)
                {
                    FilePath = names[0];
                }
            }
        }

        private DelegateCommand _UpdateCommand = null;

        public DelegateCommand UpdateCommand
        {
            get
            {
                return _UpdateCommand ?? (_UpdateCommand = new DelegateCommand(Update));
            }
        }

        /// <summary>
        /// Calls Recv(0) in a loop with no pause until timeout milliseconds of wall-clock time
        /// pass. It returns true as soon as any frame in a batch has ID 0x707, and every other
        /// received frame is dropped.
        /// </summary>
        private bool IsRespond(int timeout)
        {
            var timerEnd = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < timerEnd)
            {
                List<VCI_CAN_OBJ> msgs = mainWindowViewModel.UsbCanDev.Recv(0);
                for (int i = 0; i < msgs.Count; ++i)
                {
                    if (msgs[i].ID == 0x707)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public async void Update()
        {
            // Disabled on the clicking thread, before the worker starts, so a second click cannot
            // start a second transfer.
            UpdateBtnIsEnable = false;
            // The transfer blocks in polling loops and sleeps, so it runs on a pool thread. The
            // await completes only once the whole transfer, success or failure, has ended.
            await Task.Run(() =>
            {
                mainWindowViewModel.IsUpdate = true;
                ProgressBarValue = 0;
                byte index = GetSelectedDevice();

                try
                {
                    byte[] filebuf = File.ReadAllBytes(FilePath);

                    int timeout_count = 0;
                    // Rounds up to whole 1024-byte blocks: a 2500-byte file gives (2500 + 1023) /
                    // 1024 = 3.
                    int block_count = (filebuf.Length + 1023) / 1024;

                    // The target byte fills two slots of the handshake, and the same buffer is
                    // resent on every retry.
                    byte[] cmd_buf = new byte[] { (byte)'N', (byte)'O', (byte)'V', (byte)'A', index, index, (byte)'D', (byte)'L' };
                    // Each attempt waits 100 ms for a reply. After 501 unanswered attempts, at
                    // least about 50 seconds, it alerts and returns; finally still runs.
                    while (true)
                    {
                        System.GC.Collect();
                        mainWindowViewModel.UsbCanDev.Send(2047, cmd_buf);
                        if (IsRespond(100))
                        {
                            break;
                        }
                        else
                        {
                            timeout_count++;
                            if (timeout_count > 500)
                            {
                                UpdateStr = "Update";
                                MessageBox.Show("No response, check connection please.", "Alert");
                                return;
                            }
                        }
                    }

                    UpdateStr = "Send 'file size'";
                    System.Threading.Thread.Sleep(100);
                    // The last two bytes carry the block count big-endian: 3 blocks gives 0x00,
                    // 0x03. Only counts up to 65535 fit, because each cast keeps the low eight
                    // bits.
                    mainWindowViewModel.UsbCanDev.Send(2047, new byte[] { (byte)'N', (byte)'O', (byte)'V', (byte)'A', (byte)'F', (byte)'S', (byte)(block_count >> 8), (byte)block_count });

                    UpdateStr = "Read 'file size'";
                    if (!IsRespond(5000))
                    {
                        UpdateStr = "Update";
                        MessageBox.Show("Failed to read 'file size',Please power to the BMS again manually.", "Alert");
                        return;
                    }

                    UpdateStr = "Updating...";
                    int send_index = 0;
                    int old_percent = 0;
                    // Eight bytes is the classic CAN payload limit. The final frame carries the
                    // remainder, so a 2500-byte file ends with a 4-byte frame (2500 = 312 × 8 +
                    // 4). Each frame gets up to 1.5 s for a reply.
                    while (send_index < filebuf.Length)
                    {
                        int send_len = Math.Min((filebuf.Length - send_index), 8);
                        mainWindowViewModel.UsbCanDev.Send(2047, filebuf, send_index, send_len);
                        if (!IsRespond(1500))
                        {
                            UpdateStr = "Update";
                            MessageBox.Show("Failed to download file!,Please power on the BMS again manually", "Alert");
                            return;
                        }

                        send_index += send_len;

                        // ProgressBarValue is set only when the integer percent changes, at most
                        // 100 times; 1250 of 2500 bytes gives 50.
                        int new_percent = (int)(send_index * 100.0 / filebuf.Length);
                        if (new_percent != old_percent)
                        {
                            old_percent = new_percent;
                            ProgressBarValue = old_percent;
                        }
                    }

                    mainWindowViewModel.UsbCanDev.Send(2047, new byte[] { (byte)'N', (byte)'O', (byte)'V', (byte)'A', (byte)'O', (byte)'V', (byte)'E', (byte)'R' });
                    // The reply to the closing frame is awaited for 100 ms but its result is
                    // ignored, so success is reported either way.
                    IsRespond(100);
                    MessageBox.Show("download successfully!", "successfully");

                    UpdateStr = "Update Finished";

                }
                catch (Exception ex)
                {
                    // Any exception thrown inside the try, such as File.ReadAllBytes failing,
                    // resets the label and shows its message.
                    UpdateStr = "Update";
                    MessageBox.Show(ex.Message, "Alert");
                }
                finally
                {
                    // Runs on every exit from the try, including the early returns after timeouts,
                    // so the button is enabled again.
                    UpdateBtnIsEnable = true;
                    mainWindowViewModel.IsUpdate = false;
                }

            });
        }

        /// <summary>
        /// Maps the selected list name to the byte placed in the handshake. "BMU" and unmatched
        /// names give 0, "BMU&amp;LECU" gives 0x51, and "LECUn" gives n. A BmsIndex outside the
        /// list throws ArgumentOutOfRangeException.
        /// </summary>
        private byte GetSelectedDevice()
        {
            switch (BmsIndexList[BmsIndex])
            {
                case "BMU":
                    return 0;
                case "BMU&LECU":
                    return 0x51;
                case "LECU1":
                    return 1;
                case "LECU2":
                    return 2;
                case "LECU3":
                    return 3;
                case "LECU4":
                    return 4;
                case "LECU5":
                    return 5;
                case "LECU6":
                    return 6;
                case "LECU7":
                    return 7;
                case "LECU8":
                    return 8;
                case "LECU9":
                    return 9;
                case "LECU10":
                    return 10;
                case "LECU11":
                    return 11;
                case "LECU12":
                    return 12;
                case "LECU13":
                    return 13;
                case "LECU14":
                    return 14;
                case "LECU15":
                    return 15;
                case "LECU16":
                    return 16;
                case "LECU17":
                    return 17;
                case "LECU18":
                    return 18;
                case "LECU19":
                    return 19;
                case "LECU20":
                    return 20;
                case "LECU21":
                    return 21;
                case "LECU22":
                    return 22;
                case "LECU23":
                    return 23;
                case "LECU24":
                    return 24;
                case "LECU25":
                    return 25;
                case "LECU26":
                    return 26;
                case "LECU27":
                    return 27;
                case "LECU28":
                    return 28;
                case "LECU29":
                    return 29;
                case "LECU30":
                    return 30;
                case "LECU31":
                    return 31;
                case "LECU32":
                    return 32;
                case "LECU33":
                    return 33;
                case "LECU34":
                    return 34;
                case "LECU35":
                    return 35;
                case "LECU36":
                    return 36;
                case "LECU37":
                    return 37;
                case "LECU38":
                    return 38;
                case "LECU39":
                    return 39;
                case "LECU40":
                    return 40;
                case "LECU41":
                    return 41;
                case "LECU42":
                    return 42;
                case "LECU43":
                    return 43;
                case "LECU44":
                    return 44;
                case "LECU45":
                    return 45;
                case "LECU46":
                    return 46;
                case "LECU47":
                    return 47;
                case "LECU48":
                    return 48;
                case "LECU49":
                    return 49;
                case "LECU50":
                    return 50;
                case "LECU51":
                    return 51;
                case "LECU52":
                    return 52;
                case "LECU53":
                    return 53;
                case "Customize":
                    return 0;
                default:
                    return 0;
            }
        }

    }
}
