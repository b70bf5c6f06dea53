using System.IO;
using System.Linq;
using System.Text;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    /// <summary>Writes a minimal MRx data-card case folder: Index.xml, Events.xml, ECGWaveList.xml and one raw big-endian int16 file per wave.</summary>
    internal static class MRxCaseFolder
    {
        public const string CaseId = "CASE1";
        public const string RealStartTime = "2020-01-02T03:04:05";

        /// <summary>One ECG wave: its ErXml type (e.g. "leadII"), start in ms, sample rate and samples.</summary>
        public struct Wave
        {
            public string Type;
            public int Msecs;
            public int Rate;
            public short[] Samples;

            public Wave(string type, int msecs, int rate, short[] samples)
            {
                Type = type;
                Msecs = msecs;
                Rate = rate;
                Samples = samples;
            }
        }

        /// <summary>An evt element of the given type at msecs, with optional inner XML.</summary>
        public static string Evt(string type, int msecs, string inner = "")
        {
            return string.Format("<evt type=\"{0}\" msecs=\"{1}\">{2}</evt>", type, msecs, inner);
        }

        /// <summary>Writes the folder; events is the inner XML of eventList.</summary>
        public static void Write(string folder, string events, params Wave[] waves)
        {
            Write(folder, CaseId, events, null, waves);
        }

        /// <summary>Writes the folder of case id; audio, when given, is one 8 kHz 16-bit pcm segment (Audio.xml, audio1.pcm).</summary>
        public static void Write(string folder, string id, string events, byte[] audio, params Wave[] waves)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Index.xml"), "<deviceData><documentInfo name=\"x\"/>"
                + "<deviceInfo><deviceName>LanmeBex MRx</deviceName><model/><serialNumber>123</serialNumber>"
                + "<hardwareVersion/><softwareVersion/><language/></deviceInfo>"
                + "<use id=\"" + id + "\" realStartTime=\"" + RealStartTime + "\" referenceID=\"r\" institutionName=\"i\"/>"
                + "<eventsDoc fileName=\"Events.xml\"/><waveFormsDoc fileName=\"ECGWaveList.xml\"/>"
                + (audio == null ? "" : "<audioDoc fileName=\"Audio.xml\"/>") + "</deviceData>");
            if (audio != null)
            {
                File.WriteAllText(Path.Combine(folder, "Audio.xml"), "<audioSegments><audio id=\"1\" msecs=\"0\" lengthMsecs=\"" + audio.Length / 16
                    + "\" sampleRate=\"8000\" bitsPerSample=\"16\" format=\"pcm\"><externalFile fileName=\"audio1.pcm\"/></audio></audioSegments>");
                File.WriteAllBytes(Path.Combine(folder, "audio1.pcm"), audio);
            }
            File.WriteAllText(Path.Combine(folder, "Events.xml"), "<eventList>" + events + "</eventList>");
            var list = new StringBuilder("<waveFormList><channel id=\"1\" systemFlag=\"false\"/>");
            for (int i = 0; i < waves.Length; i++)
            {
                string file = "ecg" + (i + 1) + ".dat";
                list.AppendFormat("<waveForm msecs=\"{0}\" type=\"{1}\" id=\"{2}\" channelID=\"1\" bitsPerSample=\"16\" sampleRate=\"{3}\" bigEndianFlag=\"true\">"
                    + "<scale lsbValue=\"0.005\" scaleUnits=\"mV\" scaleMax=\"2\" scaleMin=\"-2\"/><externalFile fileName=\"{4}\"/></waveForm>",
                    waves[i].Msecs, waves[i].Type, i + 1, waves[i].Rate, file);
                File.WriteAllBytes(Path.Combine(folder, file),
                    waves[i].Samples.SelectMany(s => new[] { (byte)(s >> 8), (byte)s }).ToArray());
            }
            File.WriteAllText(Path.Combine(folder, "ECGWaveList.xml"), list.Append("</waveFormList>").ToString());
        }
    }
}
