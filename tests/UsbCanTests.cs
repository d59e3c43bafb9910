using Xunit;

namespace BMS_Monitor_MELVITRA.Tests
{
    /// <summary>
    /// Runs against the loopback stand-in for controlcan.dll: what Send puts on a channel is what
    /// Recv reads back from it.
    /// </summary>
    public class UsbCanTests
    {
        private static UsbCan Connect(uint canInd = 0)
        {
            var dev = new UsbCan(4, 0, canInd);
            dev.Open();
            dev.SetBaudRate("250K");
            dev.StartCAN();
            return dev;
        }

        [Fact]
        public void ConnectsAndExchangesAFrame()
        {
            var dev = Connect();
            byte[] data = { (byte)'N', (byte)'O', (byte)'V', (byte)'A', 1, 1, (byte)'D', (byte)'L' };

            Assert.True(dev.Send(0x707, data));
            var frame = Assert.Single(dev.Recv(0));

            Assert.Equal(0x707u, frame.ID);
            Assert.Equal(data, UsbCan.GetData(ref frame, false));
            dev.Close();
        }

        [Fact]
        public void TheChosenChannelCarriesTheFramesAndNotTheOther()
        {
            var dev = Connect(1);

            Assert.True(dev.Send(0x707, new byte[] { 1, 2 }));

            Assert.Empty(new UsbCan(4, 0, 0).Recv(0));
            Assert.Equal(0x707u, Assert.Single(dev.Recv(0)).ID);
        }

        [Fact]
        public void SendsTheRangeGivenByOffsetAndLength()
        {
            var dev = Connect();
            byte[] file = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

            dev.Send(2047, file, 8, 3);
            var frame = Assert.Single(dev.Recv(0));

            Assert.Equal(3, frame.DataLen);
            Assert.Equal(new byte[] { 8, 9, 10, 0, 0, 0, 0, 0 }, UsbCan.GetData(ref frame, false));
        }

        [Fact]
        public void AnEncryptedFrameIsReadBackThroughDecrypt()
        {
            var dev = Connect();
            byte[] data = { 0x59, 0xBD, 0x00, 0x01, 0x00, 0x00, 0x00, 0x05 };

            dev.Send(0x760, true, data, 0, data.Length);
            var frame = Assert.Single(dev.Recv(0));

            Assert.Equal((byte)(0x59 ^ 'N'), UsbCan.GetData(ref frame, false)[0]);
            Assert.Equal(data, UsbCan.GetData(ref frame, true));
        }

        [Fact]
        public void RejectsWhatTheAdapterCannotDo()
        {
            Assert.Throws<Exception>(() => new UsbCan(0, 0, 0));
            Assert.Throws<Exception>(() => new UsbCan(30, 0, 0));
            Assert.Throws<Exception>(() => new UsbCan(4, 0, 0).SetBaudRate("200K"));

            var ex = Assert.Throws<Exception>(() => new UsbCan(4, 1, 0).Open());
            Assert.EndsWith(": 此设备不存在", ex.Message);
        }
    }
}
