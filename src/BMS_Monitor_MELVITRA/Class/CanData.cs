/*
 * Holds one snapshot of battery readings and identifiers as plain text, with one string per
 * reading. Each public property is a getter and setter over its own private field. There is no
 * parsing, range check, unit conversion or change event, so a reader gets back exactly the string
 * the writer stored. The properties are independent: setting one never touches another, and no
 * call order is needed. A property that has never been assigned reads as null.
 */
namespace BMS_Monitor_MELVITRA.Class
{
    /// <summary>
    /// A plain mutable class with only the default constructor and no locking, so if one instance
    /// is filled and read at the same time, a reader can see some properties from a new snapshot
    /// and others from an old one.
    /// </summary>
    public class CanData
    {
        /// <summary>
        /// Backing field for Battery_Id. It starts as null and the class never assigns it a
        /// default, so a reader must handle null before formatting or comparing it.
        /// </summary>
        private string _Battery_Id;
        /// <summary>
        /// 电池ID
        /// </summary>
        public string Battery_Id
        {
            get
            {
                // Returns the stored reference unchanged, so null and an empty string stay
                // distinct for callers.
                return _Battery_Id;
            }
            set
            {
                // Stores the value as given, including null, empty or whitespace; nothing is
                // trimmed or validated here.
                _Battery_Id = value;
            }
        }

        /// <summary>
        /// The count is kept as text, so arithmetic needs a parse first. A value such as "abc" is
        /// stored without complaint and only fails when a caller parses it.
        /// </summary>
        private string _Qty_Batt;
        /// <summary>
        /// 电池数量
        /// </summary>
        public string Qty_Batt
        {
            get
            {
                return _Qty_Batt;
            }
            set
            {
                _Qty_Batt = value;
            }
        }

        /// <summary>
        /// Any number format or suffix can be stored here, so consistency between readings depends
        /// entirely on the code that writes them.
        /// </summary>
        private string _Unit_Voltage;
        /// <summary>
        /// 单体电压
        /// </summary>
        public string Unit_Voltage
        {
            get
            {
                return _Unit_Voltage;
            }
            set
            {
                _Unit_Voltage = value;
            }
        }

        private string _Unit_Current;
        /// <summary>
        /// 单体电流
        /// </summary>
        public string Unit_Current
        {
            get
            {
                return _Unit_Current;
            }
            set
            {
                _Unit_Current = value;
            }
        }

        /// <summary>
        /// Not linked to Unit_Current; nothing checks a stored current against this maximum.
        /// </summary>
        private string _Max_Chg_Cur;
        /// <summary>
        /// 最大充电电流
        /// </summary>
        public string Max_Chg_Cur
        {
            get
            {
                return _Max_Chg_Cur;
            }
            set
            {
                _Max_Chg_Cur = value;
            }
        }

        private string _Max_Dsg_Cur;
        /// <summary>
        /// 最大放电电流
        /// </summary>
        public string Max_Dsg_Cur
        {
            get
            {
                return _Max_Dsg_Cur;
            }
            set
            {
                _Max_Dsg_Cur = value;
            }
        }

        private string _Unit_SOC;
        /// <summary>
        /// 单体SOC
        /// </summary>
        public string Unit_SOC
        {
            get
            {
                return _Unit_SOC;
            }
            set
            {
                _Unit_SOC = value;
            }
        }

        /// <summary>
        /// This status is free text rather than a flag or enum, and == on strings is an ordinal,
        /// case-sensitive match, so readers must use exactly the writer's spelling.
        /// </summary>
        private string _Balance_Volt;
        /// <summary>
        /// 均衡电压的状态
        /// </summary>
        public string Balance_Volt
        {
            get
            {
                return _Balance_Volt;
            }
            set
            {
                _Balance_Volt = value;
            }
        }

        private string _Charge_Relay;
        /// <summary>
        /// 充电继电器的状态
        /// </summary>
        public string Charge_Relay
        {
            get
            {
                return _Charge_Relay;
            }
            set
            {
                _Charge_Relay = value;
            }
        }

        /// <summary>
        /// Stored on its own rather than computed from Max_Cell_Volt and Min_Cell_Volt, so the
        /// three values can disagree.
        /// </summary>
        private string _System_Average_Voltage;
        /// <summary>
        /// 系统平均电压
        /// </summary>
        public string System_Average_Voltage
        {
            get
            {
                return _System_Average_Voltage;
            }
            set
            {
                _System_Average_Voltage = value;
            }
        }

        /// <summary>
        /// Independent of Qty_Batt and Battery_Parallel_Status; nothing keeps the count and the
        /// status in agreement.
        /// </summary>
        private string _Parallel_Marking;
        /// <summary>
        /// 并联电池个数
        /// </summary>
        public string Parallel_Marking
        {
            get
            {
                return _Parallel_Marking;
            }
            set
            {
                _Parallel_Marking = value;
            }
        }

        private string _Battery_Parallel_Status;
        /// <summary>
        /// 电池并联状态
        /// </summary>
        public string Battery_Parallel_Status
        {
            get
            {
                return _Battery_Parallel_Status;
            }
            set
            {
                _Battery_Parallel_Status = value;
            }
        }

        private string _Insulation_resistance;
        /// <summary>
        /// 绝缘电阻
        /// </summary>
        public string Insulation_resistance
        {
            get
            {
                return _Insulation_resistance;
            }
            set
            {
                _Insulation_resistance = value;
            }
        }

        private string _Pre_Volt;
        /// <summary>
        /// 预充电压
        /// </summary>
        public string Pre_Volt
        {
            get
            {
                return _Pre_Volt;
            }
            set
            {
                _Pre_Volt = value;
            }
        }

        /// <summary>
        /// The value and its cell number in Max_Cell_Volt_Num are separate fields, so updating one
        /// without the other leaves a pair that describes different cells. Nothing checks this
        /// value against Min_Cell_Volt either.
        /// </summary>
        private string _Max_Cell_Volt;
        /// <summary>
        /// 最高电压
        /// </summary>
        public string Max_Cell_Volt
        {
            get
            {
                return _Max_Cell_Volt;
            }
            set
            {
                _Max_Cell_Volt = value;
            }
        }

        private string _Max_Cell_Volt_Num;
        /// <summary>
        /// 最高电压电池编号
        /// </summary>
        public string Max_Cell_Volt_Num
        {
            get
            {
                return _Max_Cell_Volt_Num;
            }
            set
            {
                _Max_Cell_Volt_Num = value;
            }
        }

        private string _Min_Cell_Volt;
        /// <summary>
        /// 最低电压
        /// </summary>
        public string Min_Cell_Volt
        {
            get
            {
                return _Min_Cell_Volt;
            }
            set
            {
                _Min_Cell_Volt = value;
            }
        }

        private string _Min_Cell_Volt_Num;
        /// <summary>
        /// 最低电压电池编号
        /// </summary>
        public string Min_Cell_Volt_Num
        {
            get
            {
                return _Min_Cell_Volt_Num;
            }
            set
            {
                _Min_Cell_Volt_Num = value;
            }
        }

        /// <summary>
        /// Not compared with Min_Temp. Ordinal string comparison puts "9" after "10", so ordering
        /// temperatures requires parsing them first.
        /// </summary>
        private string _Max_Temp;
        /// <summary>
        /// 最高温度
        /// </summary>
        public string Max_Temp
        {
            get
            {
                return _Max_Temp;
            }
            set
            {
                _Max_Temp = value;
            }
        }

        private string _Max_Temp_Num;
        /// <summary>
        /// 最高温度电池编号
        /// </summary>
        public string Max_Temp_Num
        {
            get
            {
                return _Max_Temp_Num;
            }
            set
            {
                _Max_Temp_Num = value;
            }
        }

        private string _Min_Temp;
        /// <summary>
        /// 最低温度
        /// </summary>
        public string Min_Temp
        {
            get
            {
                return _Min_Temp;
            }
            set
            {
                _Min_Temp = value;
            }
        }

        private string _Min_Temp_Num;
        /// <summary>
        /// 最低温度电池编号
        /// </summary>
        public string Min_Temp_Num
        {
            get
            {
                return _Min_Temp_Num;
            }
            set
            {
                _Min_Temp_Num = value;
            }
        }

        /// <summary>
        /// Version text is stored verbatim. Compared as strings, "1.10" sorts before "1.9", so
        /// ordering versions needs them split and parsed.
        /// </summary>
        private string _Software_Version;
        /// <summary>
        /// 软件版本号
        /// </summary>
        public string Software_Version
        {
            get
            {
                return _Software_Version;
            }
            set
            {
                _Software_Version = value;
            }
        }

        private string _Hardware_Version;
        /// <summary>
        /// 硬件版本号
        /// </summary>
        public string Hardware_Version
        {
            get
            {
                return _Hardware_Version;
            }
            set
            {
                _Hardware_Version = value;
            }
        }

        /// <summary>
        /// To rank levels a caller must parse them, because ordinal string comparison puts "10"
        /// before "2".
        /// </summary>
        private string _Alarm_Level;
        /// <summary>
        /// 告警等级
        /// </summary>
        public string Alarm_Level
        {
            get
            {
                return _Alarm_Level;
            }
            set
            {
                _Alarm_Level = value;
            }
        }

        /// <summary>
        /// Incrementing this counter means parse, add one and format back; the class has no helper
        /// for it.
        /// </summary>
        private string _Cycle_Counts;
        /// <summary>
        /// 循环次数
        /// </summary>
        public string Cycle_Counts
        {
            get
            {
                return _Cycle_Counts;
            }
            set
            {
                _Cycle_Counts = value;
            }
        }

        private string _UPS_Manufacturer;
        /// <summary>
        /// UPS厂商
        /// </summary>
        public string UPS_Manufacturer
        {
            get
            {
                return _UPS_Manufacturer;
            }
            set
            {
                _UPS_Manufacturer = value;
            }
        }

        /// <summary>
        /// Like every other property it carries no unit, so the writer and all readers must agree
        /// on the scale.
        /// </summary>
        private string _Discharge_Energy;
        /// <summary>
        /// 放电能量
        /// </summary>
        public string Discharge_Energy
        {
            get
            {
                return _Discharge_Energy;
            }
            set
            {
                _Discharge_Energy = value;
            }
        }

    }
}
