/*
 * Drives a detail window for one pack. A background task wakes every second and copies cell
 * values, temperatures and alarm words from the shared main view model into bound collections,
 * then colours each alarm entry. Indices below 32 read the BMS panel list, and higher ones read
 * the light panel list at index minus 32. The loop runs until OnClosing clears IsShowData.
 */
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BMS_Monitor_MELVITRA.Views;
using System.Windows.Media;
namespace BMS_Monitor_MELVITRA.ViewModels
{
    public class DetailViewModel : BindableBase, IHandleClosing
    {
        private MainWindowViewModel mainWindowViewModel;
        /// <summary>
        /// Order matters: entry i is driven by bit i of each alarm word, so inserting a name shifts
        /// every later mapping.
        /// </summary>
        public List<string> AlarmName = new List<string>()
        {
            "总压过低","总压过高","单体过低", "单体过高", "高温", "低温", "放电过流", "充电过流", "SOC过低", "并机通信故障", "绝缘故障", "电压不均衡", "温度不均衡", "短路检测", "温度探头短路断路",
            "预充失败", "充电温度低", "放电温度低", "充电温度高", "放电温度高", "电压采样故障", "电流采样故障", "温度采样故障", "继电器粘连故障(总正)", "温度高极限", "簇过流"
        };
        /// <summary>
        /// Checked at the top of each pass; once it is cleared, the pass already under way still
        /// sleeps and updates before the task ends.
        /// </summary>
        public bool IsShowData = true;

        private ObservableCollection<Alarm> _AlarmList;
        private ObservableCollection<InfoShow> _CellList;
        private ObservableCollection<InfoShow> _TempList;
        private int _Num;


        public DetailViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
            // The main view model's number is 1-based; for example, 1 gives index 0, and 33 gives
            // 32, which is the first light panel.
            this.Num = mainWindowViewModel.Num.Value - 1;
            AlarmList = new ObservableCollection<Alarm>();
            for(int i = 0; i < AlarmName.Count; i++)
            {
                AlarmList.Add(new Alarm
                {
                    AlarmColor = Brushes.White,
                    Alarm_Name = AlarmName[i]
                });
            }
            // Cell and temperature lists are created only for BMS indices; for light panels they
            // stay null, and the loop never reads them.
            if (Num < 32)
            {
                CellList = new ObservableCollection<InfoShow>(Enumerable.Range(0, 15).Select(i => new InfoShow { LabValue = $"Cell{(i + 1).ToString("D2")}=>", TextValue = "0" }));
                TempList = new ObservableCollection<InfoShow>(Enumerable.Range(0, 10).Select(i => new InfoShow { LabValue = $"Temp{(i + 1).ToString("D2")}=>", TextValue = "0" }));
            }
            Task.Run(() =>
            {
                // 在后台线程中运行的代码
                while (IsShowData)
                {
                    // Any exception in a pass, such as a panel index outside the list, is caught
                    // and dropped, and the loop tries again a second later.
                    try
                    {
                        Thread.Sleep(1000);
                        if(Num < 32)
                        {
                            for (int f = 0; f < CellList.Count; f++)
                            {
                                CellList[f].TextValue = $"{mainWindowViewModel.BmsDataShowPanleList[Num].Cell[f]}";
                            }
                            for (int f = 0; f < TempList.Count; f++)
                            {
                                TempList[f].TextValue = $"{mainWindowViewModel.BmsDataShowPanleList[Num].Temp[f]}";
                            }
                            // The high and low halves are joined into one 32-bit word; for
                            // example, high 0x0001 and low 0x0004 give 0x00010004, which sets bits
                            // 16 and 2.
                            int Alarm1 = mainWindowViewModel.BmsDataShowPanleList[Num].Alarm1Hight16 << 16 | mainWindowViewModel.BmsDataShowPanleList[Num].Alarm1;
                            int Alarm2 = mainWindowViewModel.BmsDataShowPanleList[Num].Alarm2Hight16 << 16 | mainWindowViewModel.BmsDataShowPanleList[Num].Alarm2;
                            int Alarm3 = mainWindowViewModel.BmsDataShowPanleList[Num].Alarm3Hight16 << 16 | mainWindowViewModel.BmsDataShowPanleList[Num].Alarm3;
                            Enumerable.Range(0, AlarmName.Count).ToList().ForEach(i =>
                            {
                                // Priority per bit is Alarm1 red, else Alarm2 yellow, else Alarm3
                                // green, else white; for example, bit 3 set only in Alarm2 and
                                // Alarm3 makes 单体过高 yellow.
                                AlarmList[i].AlarmColor = (Alarm1 & (1 << i)) != 0 ? Brushes.Red : ((Alarm2 & (1 << i)) != 0 ? Brushes.Yellow : ((Alarm3 & (1 << i)) != 0 ? Brushes.Green : Brushes.White));
                            });
                            
                        }
                        else
                        {
                            for (int i = 0; i < AlarmList.Count; i++)
                            {
                                // Light panels carry a single alarm word: bit i set gives red,
                                // otherwise white.
                                AlarmList[i].AlarmColor = (mainWindowViewModel.LightDataShowPanleList[Num - 32].Light_Alarm >> i & 1) == 1 ? Brushes.Red : Brushes.White;
                            }
                        }
                        Debug.WriteLine("正在展示数据");
                    }
                    catch
                    {

                    }



                }
                Debug.WriteLine("停止");
            });
        }

        public void OnClosing(CancelEventArgs e)
        {
            // This only signals the loop to stop; it does not cancel closing and does not wait for
            // the task.
            IsShowData = false;
        }

        public ObservableCollection<Alarm> AlarmList
        {
            get { return _AlarmList; }
            set { SetProperty(ref _AlarmList, value); }
        }
        public ObservableCollection<InfoShow> CellList
        {
            get { return _CellList; }
            set { SetProperty(ref _CellList, value); }
        }
        public ObservableCollection<InfoShow> TempList
        {
            get { return _TempList; }
            set { SetProperty(ref _TempList, value); }
        }

        public int Num
        {
            get { return _Num; }
            set { SetProperty(ref _Num, value); }
        }

    }
}
