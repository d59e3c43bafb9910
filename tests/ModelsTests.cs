using BMS_Monitor_MELVITRA.Class;
using BMS_Monitor_MELVITRA.Models;
using System.Collections.Specialized;
using Xunit;

namespace BMS_Monitor_MELVITRA.Tests
{
    public class ModelsTests
    {
        [Fact]
        public void CanSendDataAddsAChecksumToSevenBytesAndCopiesEight()
        {
            var seven = Can.CanSendData(0x761, new byte[] { 0x4E, 0x56, 0x7C, 0x00, 0x00, 0x00, 0x00 });
            Assert.Equal(new byte[] { 0x4E, 0x56, 0x7C, 0x00, 0x00, 0x00, 0x00, 0x20 }, seven.CAN_Data);
            Assert.Equal(0x761u, seven.CAN_Id);

            byte[] eight = { 0x59, 0x01, 0x01, 0x00, 0x00, 0x00, 0x00, 0x21 };
            Assert.Equal(eight, Can.CanSendData(0x760, eight).CAN_Data);
        }

        [Fact]
        public void ObservableDictionaryIndexerAddsAMissingKeyAndReplacesAnExistingOne()
        {
            var dic = new ObservableDictionary<int, string>();
            var actions = new List<NotifyCollectionChangedAction>();
            dic.CollectionChanged += (s, e) => actions.Add(e.Action);

            dic[5] = "a";
            dic[7] = "b";
            dic[5] = "c";

            Assert.Equal(2, dic.Count);
            Assert.Equal("c", dic[5]);
            Assert.Equal(1, dic.IndexOf(new KeyValuePair<int, string>(7, "b")));
            Assert.True(dic.ContainsKey(7));
            Assert.False(dic.ContainsKey(6));
            Assert.Equal(NotifyCollectionChangedAction.Replace, actions.Last());
        }
    }
}
