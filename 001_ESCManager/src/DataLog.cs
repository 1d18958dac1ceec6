/*
 * Defines a packed binary record for one ESC log sample and turns it into tab-separated text. Both
 * methods read the public fields by reflection: GetStringNames builds a header row from the field
 * names, and GetStringValues builds a row of their current values.
 */
using System.Runtime.InteropServices;

namespace ESCManager
{
    /// <summary>
    /// Pack = 1 with sequential layout removes padding, so the fields sit back to back in declared
    /// order: 4 bytes for Time plus 18 two-byte fields give 40 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct DataLog : CharData
    {
        public uint Time;
        public ushort V;
        public short I;
        public short If_Amp;
        public short If_R;
        public short If;
        public short ERPM;
        public short Amp;
        public short AmpIdle;
        public short DfAmp;
        public short DfCurr;
        public short Df;
        public short CurrPhase;
        public short R;
        public short L;
        public short L2;
        public short res;
        public ushort Kv_erpm;
        public ushort LastError;
        public string GetStringNames()
        {
            string csvString = "";
            var fields = this.GetType().GetFields();
            int count = 0;
            foreach (var field in fields)
            {
                count++;
                csvString += field.Name;
                // A tab goes only between entries, so three fields give "A\tB\tC" with no trailing
                // tab.
                if (count != fields.Length)
                    csvString += "\t";
            }
            return csvString;
        }
        public string GetStringValues()
        {
            string csvString = "";
            var fields = this.GetType().GetFields();
            int count = 0;
            foreach (var field in fields)
            {
                count++;
                csvString += field.GetValue(this).ToString();
                if (count != fields.Length)
                    csvString += "\t";
            }
            return csvString;
        }
    }
}
