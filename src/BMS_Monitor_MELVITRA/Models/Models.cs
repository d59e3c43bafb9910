/*
 * Holds the CAN frame data shape and a key-value list that raises collection change notifications.
 * ObservableDictionary keeps its pairs in an ObservableCollection and finds keys by a linear scan
 * with Equals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BMS_Monitor_MELVITRA.Models
{
    public class CAN_Struct
    {
        public uint         CAN_Id          = 0x00;
        public byte         CAN_IDE         = 0x00;
        public byte         CAN_DLC         = 0x00;
        public byte[]       CAN_Data        = new byte[8];
    }
  
    public class ObservableDictionary<TKey, TValue> : ObservableCollection<KeyValuePair<TKey, TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            // Appends without checking for an existing key, so duplicate keys can occur, and
            // lookups then see only the first match.
            Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        public void Remove(TKey key)
        {
            var v = this.FirstOrDefault(kvp => kvp.Key.Equals(key));

            // With no match, FirstOrDefault yields a default pair whose Key is null for
            // reference-type keys, so nothing is removed.
            if (v.Key != null)
                this.Remove(v);
        }

        public bool ContainsKey(TKey key)
        {
            return (this.Any(kvp => kvp.Key.Equals(key)));
        }

        public TValue this[TKey key]
        {
            get
            {
                // First throws InvalidOperationException when the key is absent.
                return (this.First(kvp => kvp.Key.Equals(key)).Value);
            }

            set
            {
                var v = this.FirstOrDefault(kvp => kvp.Key.Equals(key));

                var searchValue = ContainsKey(key) ? this.IndexOf(v) : -1;

                // An existing key is replaced in place at its index, keeping its position; a new
                // key is appended at the end.
                if (searchValue != -1)
                {
                    this[searchValue] = new KeyValuePair<TKey, TValue>(key, value);
                }
                else
                {
                    Add(key, value);
                }

            }  // set
        }     

        public void Clear()
        {
            base.Clear();
        }



    }

}
