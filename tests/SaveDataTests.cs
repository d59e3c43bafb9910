using BMS_Monitor_MELVITRA.Class;
using Xunit;

namespace BMS_Monitor_MELVITRA.Tests
{
    public class SaveDataTests
    {
        [Fact]
        public void SaveReportsARowItCouldNotWrite()
        {
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            // A folder where the day's file belongs, so neither the header nor the row can be written.
            string file = AppContext.BaseDirectory + "record//" + day + $"\\{day} False.csv";
            Directory.CreateDirectory(file);
            try
            {
                Assert.ThrowsAny<Exception>(() => SaveData.Save(false, "Time,Result", "12:00,Fail"));
            }
            finally
            {
                Directory.Delete(file);
            }
        }
    }
}
