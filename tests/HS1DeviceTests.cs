/*
 * Drives HS1BaseDevice end to end over loopback TCP. Each test writes device files into a
 * per-instance temp folder and starts an HS1StandInDevice that serves that folder on DevicePort
 * and replies on a reply port. It then checks scanning, download, erase and error codes. Downloads
 * are verified by loading every offered candidate into a LocalFileDataStore under the same temp
 * folder and reading the stored cases back with AssertStored. The HS1StandInDevice must be started
 * before a call that talks to the device and disposed after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Xunit;
using Zentevik.LanmeBex.DataSDK.HS1;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Stubs;
using static Zentevik.LanmeBex.DataSDK.Tests.HS1Files;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    /// <summary>
    /// An FRx over loopback TCP, as App.config sets it up ("Lanmebex FRx=127.0.0.1:47651", replies
    /// to 127.0.0.1:47652), played by the stand-in device serving the files that the tests write.
    /// </summary>
    public class HS1DeviceTests : IDisposable
    {
        const int DevicePort = 47651;
        const int ReplyPort = 47652;
        const string Serial = "SN9";
        /// <summary>
        /// Cycles through -3..3 (i % 7 - 3): i = 0 gives -3, 6 gives 3, and 7 wraps back to -3. The
        /// 400 deltas make 100 four-delta groups of 14 bytes, so each PatientData record holds 1400
        /// bytes.
        /// </summary>
        static readonly short[] Deltas = Enumerable.Range(0, 400).Select(i => (short)(i % 7 - 3)).ToArray();

        /// <summary>
        /// Unique per test instance, so tests never share files; xUnit creates a new instance for
        /// each test and calls Dispose after it.
        /// </summary>
        readonly string mDir = Path.Combine(Path.GetTempPath(), "HS1DeviceTests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(mDir)) Directory.Delete(mDir, true);
        }

        string DeviceFolder { get { return Path.Combine(mDir, "device"); } }

        string StorePath { get { return Path.Combine(mDir, "store"); } }

        /// <summary>
        /// Creates the served folder first, so a device with no data files still has a folder. The
        /// reply port can be overridden for the test that runs in a second domain.
        /// </summary>
        HS1StandInDevice StandIn(int reply_port = ReplyPort)
        {
            Directory.CreateDirectory(DeviceFolder);
            return new HS1StandInDevice(DeviceFolder, Serial, DevicePort, reply_port);
        }

        /// <summary>The bulk data: a .d20 with uses 1 and 3 recorded in the .ecz (over 1 kB, so sent in several packets).</summary>
        void WriteBulkData()
        {
            Write(DeviceFolder, "history.d20", Events("d20", "FRx", Serial, 0,
                PowerOn(10), StartRecording(10, 1, 0, 1), PowerOff(20),
                PowerOn(60), StartRecording(60, 3, 0, 3), PowerOff(90)));
            // Use 1's sector count gives a start of 1000 ms and use 3's gives 0; each is followed
            // by the same 400 deltas.
            Write(DeviceFolder, "data.ecz", Ecz(Serial, SectorCount(1, 1000, 1), PatientData(Deltas), SectorCount(3, 0, 3), PatientData(Deltas)));
        }

        /// <summary>The per-use data: a use directory listing uses 7 and 8, and their .d23, .d06, .d30, .d07.</summary>
        void WritePerUseData()
        {
            uint[] uses = { 7, 8 };
            // One directory entry per use. 2 * Deltas.Length is 800, the byte size of the 400
            // 16-bit deltas that each .d06 below carries.
            Write(DeviceFolder, "uses.pud", Cat(Header("pud", Serial, 0), DeviceInfo("FRx", Serial),
                Cat(uses.Select(u => Cat(U32(u), new byte[] { 1 }, U32(0), U32(0), U32(2 * Deltas.Length), U32(0))).ToArray())));
            foreach (uint u in uses)
            {
                // Recording count u - 6 gives 1 and 2, which matches the expected ids SN9-1-7 and
                // SN9-2-8 together with the serial and the use number.
                Write(DeviceFolder, u + ".d23", Events("d23", "FRx", Serial, u, PowerOn(100), StartRecording(100, u - 6, 200, u), PowerOff(200)));
                Write(DeviceFolder, u + ".d06", Ecg(Serial, u, 500, Deltas));
                Write(DeviceFolder, u + ".d30", Cat(Header("d30", Serial, u), new byte[] { 3, 1 }, U32(500), U16(0), U16(1)));
                Write(DeviceFolder, u + ".d07", Cat(Header("d07", Serial, u), new byte[] { 2, 1 }, U32(500), U16(0), U16(1)));
            }
        }

        /// <summary>
        /// Fails the test unless the scan finds exactly one device.
        /// </summary>
        static HS1BaseDevice ScanOne()
        {
            return Assert.Single(HS1BaseDevice.ScanForDevices());
        }

        /// <summary>The stored cases are the device's uses.</summary>
        void AssertStored(params string[] ids)
        {
            LocalFileDataStore store = new LocalFileDataStore(StorePath);
            // The stored ids are sorted ordinally, so callers must pass ids already in ordinal
            // order.
            Assert.Equal(ids, store.IncidentCases.Select(c => c.IncidentCaseId).OrderBy(id => id, StringComparer.Ordinal));
            foreach (string id in ids)
            {
                IIncidentCase ic = store.GetCase(id);
                Assert.Equal("FRx", ic.DeviceInfo.DeviceName);
                Assert.Equal(Serial, ic.DeviceInfo.SerialNumber);
                // Every case must hold exactly one ECG segment with all 400 samples.
                Assert.Equal(Deltas.Length, ic.ECGDataSegments.Single().NSamples);
            }
        }

        [Fact]
        public void Scan_OffersTheConfiguredDeviceAsItsModel()
        {
            Assert.Equal("Lanmebex FRx", Assert.IsType<FRxDevice>(ScanOne()).DeviceName);
        }

        [Fact]
        public void Download_OffersEachRecordedUseOfTheBulkData()
        {
            WriteBulkData();
            HS1BaseDevice frx = ScanOne();
            CaseCandidateCollection uses;
            // The device is served only while GetPatientUseData runs. Load below happens after
            // disposal, so it works from what the download already fetched.
            using (StandIn())
                Assert.Equal(CommErrorCode.OK, frx.GetPatientUseData(out uses));

            Assert.Equal(Serial, frx.SerialNumber);
            Assert.Equal(2, uses.Count);
            foreach (ICaseCandidate use in uses)
                Assert.True(use.Load(new LocalFileDataStore(StorePath)));
            AssertStored("SN9-1-1", "SN9-3-3");
        }

        [Fact]
        public void Download_OffersEachUseOfTheUseDirectory_WhenUseBulkDataIsFalse()
        {
            WritePerUseData();
            // The setting is read once per application domain: the download runs in one configured for it.
            string config = Write(mDir, "perUse.config", System.Text.Encoding.UTF8.GetBytes(
                "<configuration><appSettings>" +
                "<add key=\"Zentevik.LanmeBex.DeviceSDK.HS1.HS1BaseDevice.UseBulkData\" value=\"false\" />" +
                "<add key=\"Zentevik.LanmeBex.DataSDK.HS1.HS1BaseDevice.TcpDevices\" value=\"Lanmebex FRx=127.0.0.1:" + DevicePort + "\" />" +
                "<add key=\"Zentevik.LanmeBex.DataSDK.HS1.HS1Listener.TcpEndPoint\" value=\"127.0.0.1:" + (ReplyPort + 1) + "\" />" +
                "</appSettings></configuration>"));
            // The same base directory lets the new domain load the test and SDK assemblies;
            // ConfigurationFile points it at perUse.config.
            AppDomain domain = AppDomain.CreateDomain("UseBulkData=false", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // Downloader is a MarshalByRefObject, so this returns a proxy and Download
                // executes inside the new domain with its settings.
                Downloader downloader = (Downloader)domain.CreateInstanceAndUnwrap(typeof(Downloader).Assembly.FullName, typeof(Downloader).FullName);
                // Served on ReplyPort + 1, the endpoint perUse.config gives the listener, so the
                // reply port differs from the one this domain uses.
                using (StandIn(ReplyPort + 1))
                    Assert.Equal(CommErrorCode.OK, downloader.Download(StorePath));
            }
            finally
            {
                // Unloaded in finally, so a failed assertion does not leave the domain alive.
                AppDomain.Unload(domain);
            }

            // The store is read back in this domain; the two domains share it only through the
            // files under StorePath.
            AssertStored("SN9-1-7", "SN9-2-8");
        }

        /// <summary>Scans, downloads and loads each use into a store, in the domain it is made in.</summary>
        public class Downloader : MarshalByRefObject
        {
            public CommErrorCode Download(string store)
            {
                CaseCandidateCollection uses;
                // Assert.Single fails inside the other domain unless its config yields exactly one
                // device.
                CommErrorCode rc = Assert.Single(HS1BaseDevice.ScanForDevices()).GetPatientUseData(out uses);
                foreach (ICaseCandidate use in uses)
                    Assert.True(use.Load(new LocalFileDataStore(store)));
                return rc;
            }
        }

        [Fact]
        public void Erase_EmptiesTheDevice()
        {
            WriteBulkData();
            using (StandIn())
                Assert.Equal(CommErrorCode.OK, ScanOne().ErasePatientUseData());

            // Erase must remove every file the HS1StandInDevice serves, both the .d20 and the
            // .ecz.
            Assert.Empty(Directory.GetFiles(DeviceFolder));
        }

        [Fact]
        public void Errors_NoDeviceAndErrReply_GiveTheirCodes()
        {
            CaseCandidateCollection uses;
            // Nothing listens: the connection is refused.
            Assert.Equal(CommErrorCode.CommunicationErrorBase + (int)SocketError.ConnectionRefused, ScanOne().GetPatientUseData(out uses));
            // A failed download must still give a non-null, empty collection, since Assert.Empty
            // rejects null.
            Assert.Empty(uses);
            // A device without data answers the request for the .ecz with an err file.
            using (StandIn())
                Assert.Equal(CommErrorCode.AppProtocolError, ScanOne().GetPatientUseData(out uses));
            Assert.Empty(uses);
        }
    }
}
