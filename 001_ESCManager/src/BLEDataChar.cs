/*
 * Binds one GATT characteristic, picked by UUID, to a CharData record. Connect finds the matching
 * characteristic in the given list and subscribes to its notifications. After that, each value
 * whose length equals the marshaled size of Data's type replaces Data with a freshly built record.
 * While AutoUpdatePause is set, values are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace ESCManager
{
    public class BLEDataChar
    {
        Guid Char;
        public CharData Data;
        public bool AutoUpdatePause;

        public BLEDataChar(string _Char, CharData _Data)
        {
            Char = Guid.Parse(_Char);
            Data = _Data;
        }

        public bool Connect(IReadOnlyList<GattCharacteristic> _Chars)
        {
            var found = _Chars.FirstOrDefault(c => c.Uuid == Char);
            if (found == null) return false;
            found.ValueChanged += ValueChanged;
            return true;
        }

        /// <summary>
        /// Lays the bytes into a new record of Data's type; a value of another size is dropped.
        /// </summary>
        void ValueChanged(GattCharacteristic _Sender, GattValueChangedEventArgs _Args)
        {
            var value = _Args.CharacteristicValue;
            var type = Data.GetType();
            if (AutoUpdatePause || value.Length != Marshal.SizeOf(type)) return;
            // Pinning keeps the byte array from moving while its address is read, and finally
            // unpins it even if the copy throws.
            var handle = GCHandle.Alloc(value, GCHandleType.Pinned);
            try { Data = (CharData)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type); }
            finally { handle.Free(); }
        }
    }
}
