using System;
using System.IO;
namespace BMS_Monitor_MELVITRA.Class
{
    /// <summary>
    /// Appends test results to one CSV per day and result, kept under a dated folder in the
    /// application directory.
    /// </summary>
    internal class SaveData
    {

        /// <summary>
        /// The header row is written only when the file is first created, so changing it later
        /// leaves older files of the same day with the old header.
        /// </summary>
        public static void Save(bool status, string title, string data)
        {
            // The doubled slash is accepted as a single separator by the file system.
            string dir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "record//";
            // Read once, so a call near midnight names the folder and the file after the same day.
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            dir = dir + day;
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The bool prints as True or False, so a day yields at most two files, such as
            // "2024-05-01 True.csv" and "2024-05-01 False.csv".
            dir = dir + $"\\{day} {status}.csv";
            if (!File.Exists(dir))
            {
                WriteLog(dir, title);
            }
            // Checked again so the data row is skipped when the header write failed to create the
            // file.
            if (File.Exists(dir))
            {
                WriteLog(dir, data);
            }
        }


        /// <summary>
        /// Each call opens and closes the file, so rows reach disk at once but every write costs a
        /// full open.
        /// </summary>
        public static void WriteLog(string filePath, string log)
        {
            try
            {
                // 使用 StreamWriter 打开文件以追加内容
                using (StreamWriter sw = new StreamWriter(filePath, true))
                {
                    // A null row is written as an empty line so the CSV still gains a row.
                    sw.WriteLine(log ?? ""); // 在文件末尾追加数据
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the console and passed on, so Save reports a lost row.
                Console.WriteLine("Error writing to file: " + ex.Message);
                throw;
            }
        }
    }
}
