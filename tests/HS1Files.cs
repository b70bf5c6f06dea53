using System;
using System.IO;
using System.Linq;
using System.Text;
using Zentevik.LanmeBex.DataSDK.HS1;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    /// <summary>
    /// Builds HS1-family files (big-endian): the 36-byte file header, records, .d23/.d20 event
    /// files, delta-encoded .d06 and .ecz recordings.
    /// </summary>
    internal static class HS1Files
    {
        public static byte[] Cat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        public static byte[] U16(int v) { return new[] { (byte)(v >> 8), (byte)v }; }

        public static byte[] U32(long v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

        /// <summary>ASCII text NUL-padded to len bytes.</summary>
        public static byte[] Text(string s, int len)
        {
            byte[] b = new byte[len];
            Encoding.ASCII.GetBytes(s, 0, s.Length, b, 0);
            return b;
        }

        /// <summary>Version, file id, client id, use record id, sequence, serial.</summary>
        public static byte[] Header(string file_id, string serial, uint use_id)
        {
            return Cat(Text("05.42", 5), Text(file_id, 3), Text("CR", 2), U32(use_id), U16(0), Text(serial, 20));
        }

        /// <summary>Op code, elapsed seconds, data size, data.</summary>
        public static byte[] Record(CdrSystemEventType op, int seconds, params byte[] data)
        {
            return Cat(U16((int)op), U32(seconds), U16(data.Length), data);
        }

        /// <summary>The 178-byte device information record: eight 20-byte fields and 10 reserved bytes.</summary>
        public static byte[] DeviceInfo(string device_id, string serial)
        {
            byte[] data = Cat(Text(device_id, 20), Text(serial, 20), new byte[6 * 20 + 10]);
            return Record(CdrSystemEventType.SystemInfoRecord, 0, data);
        }

        /// <summary>An event file (.d23 or .d20): header, device information, records.</summary>
        public static byte[] Events(string file_id, string device_id, string serial, uint use_id, params byte[][] records)
        {
            return Cat(Header(file_id, serial, use_id), DeviceInfo(device_id, serial), Cat(records));
        }

        public static byte[] PowerOn(int seconds) { return Record(CdrSystemEventType.CDR_EVENT_POWER_ON, seconds); }

        public static byte[] PowerOff(int seconds) { return Record(CdrSystemEventType.CDR_EVENT_POWER_OFF, seconds); }

        public static byte[] StartRecording(int seconds, uint count, int msecs, uint use_count)
        {
            return Record(CdrSystemEventType.CDR_EVENT_START_PATIENT_DATA_RECORDING, seconds, Cat(U32(count), U32(msecs), U32(use_count)));
        }

        /// <summary>Retrieve record: 2 bytes, date "ZYYDDD" and time "HHMMSS" (UTC) each in 7 bytes, 4 bytes.</summary>
        public static byte[] Retrieve(int seconds, DateTime utc)
        {
            string date = string.Format("Z{0:00}{1:000}", utc.Year - 2000, utc.DayOfYear);
            return Record(CdrSystemEventType.CDR_EVENT_RETRIEVE, seconds, Cat(new byte[2], Text(date, 7), Text(utc.ToString("HHmmss"), 7), new byte[4]));
        }

        public static byte[] Cartridge(int seconds, CartridgeType cartridge)
        {
            return Record(CdrSystemEventType.CDR_EVENT_CARTRIDGE_DECISION, seconds, Cat(U16((int)HS1EventTypes.EVENT_CARTRIDGE_INSTALL), U16((int)cartridge)));
        }

        public static byte[] PadsInstalled(int seconds)
        {
            return Record(CdrSystemEventType.CDR_EVENT_PADS_CONNECTOR_DECISION, seconds, Cat(U16((int)HS1EventTypes.EVENT_PADS_CONNECTOR_INSTALL), U16(1)));
        }

        public static byte[] Shock(int seconds, int impedance, int msecs)
        {
            return Record(CdrSystemEventType.CDR_EVENT_SHOCK_STATUS, seconds, Cat(U16((int)HS1EventTypes.EVENT_CHRG_SHOCK_DELIVERED), U16(0), U16(impedance), U32(msecs)));
        }

        /// <summary>A .d06: header, data type 0, 0x01, start ms, then the 16-bit sample deltas.</summary>
        public static byte[] Ecg(string serial, uint use_id, uint start_ms, params short[] deltas)
        {
            return Cat(Header("d06", serial, use_id), new byte[] { 0, 1 }, U32(start_ms), Cat(deltas.Select(d => U16(d)).ToArray()));
        }

        /// <summary>An .ecz: header, 2 bytes, then records.</summary>
        public static byte[] Ecz(string serial, params byte[][] records)
        {
            return Cat(Header("ecz", serial, 0), new byte[2], Cat(records));
        }

        public static byte[] SectorCount(uint count, uint msecs, uint use_count)
        {
            return Record(CdrSystemEventType.CDR_EVENT_SECTOR_COUNT, 0, Cat(U32(count), U32(msecs), U32(use_count)));
        }

        /// <summary>Patient data: per 4 ECG deltas a 14-byte group (8 bytes ECG, 4 impedance, 2 CMC).</summary>
        public static byte[] PatientData(params short[] deltas)
        {
            byte[][] groups = Enumerable.Range(0, deltas.Length / 4)
                .Select(g => Cat(Cat(deltas.Skip(4 * g).Take(4).Select(d => U16(d)).ToArray()), new byte[6])).ToArray();
            return Record(CdrSystemEventType.CDR_EVENT_PATIENT_DATA, 0, Cat(groups));
        }

        public static string Write(string folder, string name, byte[] content)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, content);
            return path;
        }
    }
}
