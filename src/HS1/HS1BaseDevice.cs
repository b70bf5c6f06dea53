using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Zentevik.LanmeBex.DataSDK.Obex;
using Zentevik.LanmeBex.DataSDK.IrDA;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// Base class for HS1 and HS1a devices
	/// </summary>
	public abstract class HS1BaseDevice
	{
		protected HS1BaseDevice()
		{
            // Dump flags are read from configuration once, when each device object is created.
            GetFileDumpFlags();
		}

        static HS1BaseDevice()
		{
			// The value is trimmed and lower-cased; only "true" or "false" change the setting, so
			// anything else keeps the default of true.
			string value = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DeviceSDK.HS1.HS1BaseDevice.UseBulkData");
			UseBulkData = true;
			if (value != null)
			{
				value = value.Trim();
				value = value.ToLower();
				if (value == "true") UseBulkData = true;
				else if (value == "false") UseBulkData = false;
			}
		}

        #region Abstract
        /// <summary> AED device name, used for discovery and as OBEX service name
        /// </summary>
        public abstract string DeviceName { get; }
        #endregion Abstract

        #region Properties

        /// <summary> Device serial number of the connected device
        /// </summary>
        public virtual string SerialNumber
        {
            get
            {
                return this.mDeviceSerialNumber;
            }

            internal set
            {
                // Base devices never accept a serial number from outside; it is learned only from
                // device replies.
                throw new NotSupportedException("set device serial number");
            }
        }

        /// <summary> IrDA device ID, for connected device, Any for a generic device object
        /// </summary>
        public IrDADeviceID IrDAID { get { return mIrDADeviceID; } }

        /// <summary> Device patient use data, download it if not yet done
        /// </summary>
        public CaseCandidateCollection PatientUses
        {
            get {
                CaseCandidateCollection dummy_uses;
                // Each read returns a new copy of the cached uses and hides the error code; call
                // GetPatientUseData to see it.
                GetPatientUseData(out dummy_uses);
                return dummy_uses;
            }
        }

        /// <summary> Device information record, if available. Valid after SerialNumber is known
        /// </summary>
        internal DeviceInfoRecord DeviceInformationRecord
        {
            get { return mDeviceInfoRec; }
        }
        #endregion Properties

        #region Methods

        /// <summary> Read the device configuration
        /// </summary>
        /// <returns></returns>
        internal CommErrorCode GetConfigurationFromDevice(out HS1ConfigurationBase config_data)
        {
            config_data = null;
            HS1ConfigurationDataFile c;
            CommErrorCode r = GetDeviceFile(out c);
            if (r == CommErrorCode.OK)
            {
                config_data = c.ConfigurationData;
            }
            return r;
        }

        /// <summary> Write device configuration
        /// </summary>
        /// <returns></returns>
        internal CommErrorCode SetConfigurationToDevice(HS1ConfigurationBase config_data)
        {
            if (config_data == null)
            {
                throw new ArgumentNullException("config_data");
            }
            HS1ConfigurationDataFile cfg = new HS1ConfigurationDataFile(config_data);
            if (mDeviceSerialNumber != null)
            {
                // Once the unit's serial number is known it is written into the file, so the unit
                // can reject data meant for another serial.
                cfg.SerialNum_override = this.mDeviceSerialNumber;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                cfg.Serialize(ms);
                // Capacity is trimmed to the length so that GetBuffer returns an array exactly as
                // long as the serialized request, with no unused bytes after it.
                ms.Capacity = (int)ms.Length;
                byte[] cfg_data = ms.GetBuffer();
                byte[] reply_data;
                CommErrorCode rc = DataRequestResponse("dat", cfg.SequenceNumber, cfg_data, out reply_data);
                if (rc == CommErrorCode.OK)
                {
                    int pos = 0;
                    FileHeader hdr = new FileHeader(reply_data, ref pos);
                    if (mDeviceSerialNumber == null)
                    {
                        mDeviceSerialNumber = hdr.SerialNum;
                        // got serial number, try to read our info record
                        try
                        {
                            // A copy of pos is used, so a failed parse leaves pos where the header
                            // ended.
                            int posx = pos;
                            // The info record follows the header directly; any parse failure is
                            // ignored and the record stays null.
                            mDeviceInfoRec = new DeviceInfoRecord(reply_data, ref posx);
                        }
                        catch (Exception /*x*/)
                        {
                            // ignore [not a 1008xy file]
                        }
                    }
                    if (hdr.FileId == "dat")
                    {
                        // all is well, we could definetly check the correlator but no need really
                    }
                    else if (hdr.FileId == "err")
                    {
                        pos = 0;
                        ErrorFile err = new ErrorFile(reply_data, ref pos);
                        // Error number 3 is reported as WrongDevice; any other device error
                        // becomes AppProtocolError.
                        if (err.ErrorNum == 3)
                        {
                            // this is most likely the 'wrong device' error, unlikely to be anything else
                            TraceLog.LogVerbose("HS1BaseDevice.SetConfigurationToDevice: rejected by device for wrong serial number, device is '{0}', request was '{1}'", err.SerialNum, cfg.SerialNum);
                            rc = CommErrorCode.WrongDevice;
                        }
                        else
                        {
                            TraceLog.LogError("HS1BaseDevice.GetConfigurationFromDevice: error retruned by device, code {0}, msg {1}", err.ErrorNum, err.ErrorStr);
                            rc = CommErrorCode.AppProtocolError;
                        }
                    }
                    else
                    {
                        TraceLog.LogError("HS1BaseDevice.GetConfigurationFromDevice: Unexpected response file type form device {0}, while expecting {1}", hdr.FileId, "dat");
                        rc = CommErrorCode.AppProtocolError;
                    }
                }
                return rc;
            }
        }


        /// <summary> Download patient uses from the device
        /// </summary>
        /// <param name="patient_uses">placeholder for returned patient uses, empty if non is available</param>
        /// <returns>transport/device response error code</returns>
		public CommErrorCode GetPatientUseData(out CaseCandidateCollection patient_uses)
        {
            // The download happens once per object. Both the uses and the error code are cached,
            // so a failed download is not retried on a later call.
            if (this.mPatientUses == null)
            {
                // The empty collection is created before the download, because the bulk path adds
                // into this instance.
                this.mPatientUses = new CaseCandidateCollection();
                mGetPatientUsesError = this.GetUsageFromDevice();
            }
            // we return a clone so that downloaded uses are inmutable
            patient_uses = new CaseCandidateCollection(mPatientUses);
            return mGetPatientUsesError;
        }

        /// <summary> Erase patient use data from the device
        /// </summary>
        /// <returns>transport/device response error code</returns>
		public CommErrorCode ErasePatientUseData()
		{
			return this.ErasePatientUseDataOnDevice();

		}

        /// <summary> Ask device to erase patient data
        /// </summary>
        /// <returns></returns>
        CommErrorCode ErasePatientUseDataOnDevice()
		{
			// Erasing goes through the same Put and callback exchange; on success the unit answers
			// with an "epd" file.
			ErasePatientData erase_pat = new ErasePatientData();
			try
			{
				using (MemoryStream ms = new MemoryStream()) 
				{
					erase_pat.Serialize(ms);
					// Capacity is trimmed so that GetBuffer yields only the serialized bytes.
					ms.Capacity = (int)ms.Length;
					byte[] request = ms.GetBuffer();

					byte[] reply_data;
                    CommErrorCode rc = DataRequestResponse("epd", erase_pat.SequenceNumber, request, out reply_data);
					if (rc == CommErrorCode.OK && reply_data != null)
					{
						int pos = 0;
						FileHeader hdr = new FileHeader(reply_data, ref pos);
						// try to stash serial number, not sure clients would ever use this list
						// use it if there
						if (mDeviceSerialNumber == null) mDeviceSerialNumber = hdr.SerialNum;

						if (hdr.FileId == "epd")
						{
							// all is well, we could definetly check the correlator but no need really
						}
						else if (hdr.FileId == "err")
						{
							pos = 0;
							ErrorFile err = new ErrorFile(reply_data, ref pos);
							TraceLog.LogError(
								"HS1BaseDevice.ErasePatientUseDataOnDevice: error retruned by device, code {0}, msg {1}",
								err.ErrorNum,
								err.ErrorStr);
                            rc = CommErrorCode.AppProtocolError;
						}
						else
						{
							TraceLog.LogError(
								"HS1BaseDevice.ErasePatientUseDataOnDevice: Unexpected response file type form device {0}",
								hdr.FileId);
                            rc = CommErrorCode.AppProtocolError;
						}
					}
					return rc;
				}
			}
			catch (System.Exception ex)
			{
				// Any exception, including a parse failure of the reply, is logged and returned as
				// Unexpected.
				TraceLog.LogError("Erase Patient Data exception: {0}", ex);
                return CommErrorCode.Unexpected;
			}
		}

        /// <summary> Get patient use data from the device
        /// </summary>
        /// <returns></returns>
        CommErrorCode GetUsageFromDevice()
        {
            // use the bulk d20/ecz for better performance
            if (UseBulkData) return GetUsageFromDeviceBulk();
            // otherwise use the d23/d06 /d30/d07 approach
            return GetUsageFromDeviceDirect();
        }

        CommErrorCode GetUsageFromDeviceDirect()
        {
            byte[] pud;
            // The use directory decides which use IDs are fetched in the loop below.
            CommErrorCode rc = GetDeviceFile("pud", out pud);  // device to refresh its 'pud'
            if (rc == CommErrorCode.OK)
            {
                int pos = 0;
                PatientUseDirectory p_use_dir = new PatientUseDirectory(pud, ref pos);
                // This replaces the collection created by the caller, so only the uses built here
                // remain.
                mPatientUses = new CaseCandidateCollection();
                for (int i = 0; i < p_use_dir.Count; i++)
                {
                    // file type limit 0937-004a
                    PatientEventsFile event_file = null;
                    ECGDataFile ecg = null;
                    CMCDataFile cmc = null;
                    ZDataFile z = null;
                    // Uses with ID 0 or without ECG are skipped and no files are requested for
                    // them.
                    if (p_use_dir[i].UserRecordId != 0 && p_use_dir[i].ECGPresent == true)
                    {
                        rc = GetDeviceFile(p_use_dir[i].UserRecordId, out event_file);
                        if (rc == CommErrorCode.OK)
                        {
                            // limit of 0937-004a d06 size checked download them to see if any 
                            rc = GetDeviceFile(p_use_dir[i].UserRecordId, out ecg);
                            if (rc == CommErrorCode.OK)
                            {
                                // filter off zero length ecgs
                                if (ecg.DataLength == 0)
                                {
                                    TraceLog.LogWarning("ecg data length is zero for use id " + p_use_dir[i].UserRecordId + ", discard use");
                                }
                                else
                                {
                                    rc = GetDeviceFile(p_use_dir[i].UserRecordId, out cmc);
                                    if (rc == CommErrorCode.OK)
                                    {
                                        rc = GetDeviceFile(p_use_dir[i].UserRecordId, out z);
                                        if (rc != CommErrorCode.OK)
                                        {
                                            TraceLog.LogError("Error getting z file for use id {0} from device, error code {1}", p_use_dir[i].UserRecordId, rc);
                                        }
                                        else
                                        {
                                            // only add a complete use with CMC if indicated
                                            PatientUse p_use = new PatientUse(event_file, ecg, cmc, z);

                                            mPatientUses.Add(p_use);
                                        }
                                    }
                                    else
                                    {
                                        TraceLog.LogError("Error getting cmc file for use id {0} from device, error code {1}", p_use_dir[i].UserRecordId, rc);
                                    }
                                }
                            }
                            else
                            {
                                TraceLog.LogError("Error getting ecg file for use id {0} from device, error code {1}", p_use_dir[i].UserRecordId, rc);
                            }
                        }
                        else
                        {
                            TraceLog.LogError("Error getting d23 file for use id {0} from device, error code {1}", p_use_dir[i].UserRecordId, rc);
                        }
                    }
                    else
                    {
                        TraceLog.LogVerbose("No ecg present for use id {0}, ignore", p_use_dir[i].UserRecordId);
                    }
                }
            }
            return rc;
        }

        /// <summary> Get patient uses by dividing the bulk 'ecz' data with the 'd20' event history
        /// </summary>
        /// <returns></returns>
        CommErrorCode GetUsageFromDeviceBulk()
        {
            ECZDataFile ecz = null;
            CommErrorCode rc = GetDeviceFile(out ecz);
            if (rc == CommErrorCode.OK)
            {
                // the event history is downloaded once per device object
                if (mDeviceEventHistoryFile == null)
                {
                    byte[] d20;
                    rc = GetDeviceFile("d20", out d20);
                    if (rc == CommErrorCode.OK)
                    {
                        int pos = 0;
                        mDeviceEventHistoryFile = new DeviceEventHistoryFile(d20, ref pos);
                    }
                    else
                    {
                        TraceLog.LogError("Error getting d20 file from device, error code {0}", rc);
                    }
                }
                // If the history download failed, no uses are added, but rc still carries that
                // failure.
                if (mDeviceEventHistoryFile != null)
                {
                    // The bulk ECZ data is split into separate uses according to the event
                    // history.
                    mPatientUses.Add(mDeviceEventHistoryFile.DivideUsage(ecz));
                }
            }
            else
            {
                TraceLog.LogError("Error getting ecz file from device, error code {0}", rc);
            }
            return rc;
        }

        protected CommErrorCode GetDeviceFile(string file_type, out byte[] data)
        {
            DataRequestFile req = new DataRequestFile(file_type);
            return GetDeviceFile(req, out data);
        }

        protected CommErrorCode GetDeviceFile(uint use_id, string file_type, out byte[] data)
        {
            DataRequestFile req = new DataRequestFile(file_type);
            req.UseRecordId = use_id;
            return GetDeviceFile(req, out data);
        }

        private CommErrorCode GetDeviceFile(DataRequestFile req, out byte[] data)
        {
            data = null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    req.Serialize(ms);
                    // Capacity is trimmed so that GetBuffer yields only the serialized bytes.
                    ms.Capacity = (int)ms.Length;
                    byte[] request = ms.GetBuffer();

                    CommErrorCode rc = DataRequestResponse("drf", req.SequenceNumber, request, out data);
                    if (rc == CommErrorCode.OK && data != null)
                    {
                        int pos = 0;
                        FileHeader hdr = new FileHeader(data, ref pos);
                        // save device serial number when available
                        if (mDeviceSerialNumber == null) mDeviceSerialNumber = hdr.SerialNum;
                        // save device information if available
                        if (mDeviceSerialNumber != null && mDeviceInfoRec == null)
                        {
                            // The info record is parsed only from these reply types and only once
                            // per object.
                            switch (hdr.FileId)
                            {
                                case "d23":
                                case "d20":
                                case "dat":
                                case "pud":
                                    {
                                        try
                                        {
                                            int v = pos;
                                            mDeviceInfoRec = new DeviceInfoRecord(data, ref v);
                                        }
                                        catch (System.Exception /*x*/)
                                        {
                                            // ignore [not a 1008xy file]
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }

                        // check the file id
                        if (hdr.FileId == req.TransFileType)
                        {
                            // all is well, we could definetly check the correlator but no need really
                            CheckForFileDump(hdr.FileId, data);
                        }
                        else if (hdr.FileId == "err")
                        {
                            // The error file is parsed from offset zero because it carries its own
                            // header.
                            pos = 0;
                            ErrorFile err = new ErrorFile(data, ref pos);
                            TraceLog.LogError(
                                "HS1BaseDevice.GetConfigurationFromDevice: error retruned by device, code {0}, msg {1}",
                                err.ErrorNum,
                                err.ErrorStr);
                            rc = CommErrorCode.AppProtocolError;
                        }
                        else
                        {
                            TraceLog.LogError(
                                "HS1BaseDevice.GetConfigurationFromDevice: Unexpected response file type form device {0}, while expecting {1}",
                                hdr.FileId, req.TransFileType);
                            rc = CommErrorCode.AppProtocolError;
                        }
                    }
                    return rc;
                }
            }
            catch (System.Exception ex)
            {
                // Parse failures in the header or error file end up here and are returned as
                // Unexpected.
                TraceLog.LogError("Get HS1 file {0} exception: {1}", req.TransFileType, ex);
                return CommErrorCode.Unexpected;
            }
        }

        /// <summary> Get configuration file from device
        /// </summary>
        /// <returns></returns>
		CommErrorCode GetDeviceFile(out HS1ConfigurationDataFile cfg)
		{
			cfg = null;
            byte[] dat;
            CommErrorCode r = GetDeviceFile("dat", out dat);
            if (r == CommErrorCode.OK)
			{
				int pos = 0;
				// The configuration is parsed from the start of the reply, header included.
				cfg = new HS1ConfigurationDataFile(dat, ref pos);
			}
			return r;
		}


		/// <summary> Get 'ecz' file from device
		/// </summary>
		/// <param name="ecz"></param>
		/// <returns></returns>
		CommErrorCode GetDeviceFile(out ECZDataFile ecz)
		{
			ecz = null;
            byte[] dat;
            CommErrorCode r = GetDeviceFile("ecz", out dat);
            if (r == CommErrorCode.OK)
			{
				int pos = 0;
				ecz = new ECZDataFile(dat, ref pos);
			}
			return r;
		}

		/// <summary> Get 'd23' (device event data) file from device
		/// </summary>
		/// <param name="use_id"></param>
		/// <param name="event_data"></param>
		/// <returns></returns>
		CommErrorCode GetDeviceFile(uint use_id, out PatientEventsFile event_data)
		{
			event_data = null;
            byte[] dat;
            CommErrorCode r = GetDeviceFile(use_id, "d23", out dat);
            if (r == CommErrorCode.OK)
            {
                int pos = 0;
                event_data = new PatientEventsFile(dat, ref pos);
            }
			return r;
		}

		/// <summary> Get 'd06' (ecg data) file from device
		/// </summary>
		/// <param name="use_id"></param>
		/// <returns></returns>
		CommErrorCode GetDeviceFile(uint use_id, out ECGDataFile ecg)
		{
			ecg = null;
            byte[] dat;
            CommErrorCode r = GetDeviceFile(use_id, "d06", out dat);
            if (r == CommErrorCode.OK)
			{
				int pos = 0;
                ecg = new ECGDataFile(dat, ref pos);
			}
			return r;
		}

        /// <summary> Get 'd30' (cmc data) file from device
        /// </summary>
        /// <param name="use_id"></param>
        /// <param name="cmc"></param>
        /// <returns></returns>
        CommErrorCode GetDeviceFile(uint use_id, out CMCDataFile cmc)
        {
            cmc = null;
            byte[] dat;
            CommErrorCode r = GetDeviceFile(use_id, "d30", out dat);
            if (r == CommErrorCode.OK)
            {
                int pos = 0;
                cmc = new CMCDataFile(dat, ref pos);
            }
            return r;
        }

        /// <summary> Get 'd07' (z data) file from device
        /// </summary>
        /// <param name="use_id"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        CommErrorCode GetDeviceFile(uint use_id, out ZDataFile z)
        {
            z = null;
            byte[] dat;
            CommErrorCode r = GetDeviceFile(use_id, "d07", out dat);
            if (r == CommErrorCode.OK)
            {
                int pos = 0;
                z = new ZDataFile(dat, ref pos);
            }
            return r;
        }

        /// <summary> Do an OBEX Put with a trailing Get to exchange request/reply payload
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        internal CommErrorCode DataRequestResponse(string req_file_type, ushort correlator, byte[] request_buf, out byte[] response_buf)
        {
            response_buf = null;
            // scan for the device we are talking to to get its IrDA ID
            // this is an extr round of device scan each request but its the only way to take a snapshot to make sure the device
            // is still around
            IrDAEndPoint device_ep = HS1Listener.RemoteObexServerEndPoint;
            string dev_id = this.DeviceName;

            // we should find it, don't wait for it, we just did a scan
            bool device_found = false;
            // The abort flag is checked before and after discovery because discovery blocks; an
            // abort raised meanwhile is reported as Aborted rather than as a missing device.
            if (mAborted) return CommErrorCode.Aborted;
            // Discovery runs again on every request, so a unit that has left the infrared range
            // fails here with DeviceGone instead of timing out later inside OBEX.
            IrDADeviceInfo[] devices = HS1TcpLink.Devices ?? IrDADiscovery.DiscoverDevices();
            if (mAborted) return CommErrorCode.Aborted;
            foreach (IrDADeviceInfo d in devices)
            {
                // Names are compared ignoring case, so a unit reporting an upper-case name still
                // matches DeviceName.
                if (String.Compare(d.DeviceName, dev_id, true) == 0)
                {
                    IrDADeviceID device_id = new IrDADeviceID(d.DeviceID);
                    // A generic object takes the first unit with a matching name and then keeps
                    // that IrDA ID, so every later request is sent to the same physical unit.
                    if (mIrDADeviceID.IsAny || mIrDADeviceID.Equals(device_id))
                    {
                        device_ep.DeviceID = d.DeviceID;
                        device_found = true;
                        if (mIrDADeviceID.IsAny) mIrDADeviceID = device_id;
                        break;
                    }
                }
            }
            if (!device_found)
            {
                // Once an ID has been latched, a missing unit counts as DeviceGone; a generic
                // object that never found one gets NoDevice.
                if (!mIrDADeviceID.IsAny)
                    return CommErrorCode.DeviceGone;
                else
                    return CommErrorCode.NoDevice;
            }

            try
            {
                // The exchange uses two connections. We Put the request as the client, drop that
                // link, and the unit then connects back and Puts its reply to our listener.
                using (ClientSideConnection cli_conn = new ClientSideConnection(HS1TcpLink.DeviceEndPoint(device_ep)))
                {
                    // Each live connection is stored in a field so that Abort on another thread
                    // can close whatever is blocking at that moment.
                    mClientConnection = cli_conn;
                    if (mAborted) return CommErrorCode.Aborted;

                    // send put
                    HeaderCollection hdrs = new HeaderCollection();
                    hdrs.Add(new DescriptionHeader("IrPro"));
                    // The OBEX name is the fixed prefix joined to the request type, for example
                    // "drf" gives "Sarapodat.drf".
                    ResponsePacket obex_resp = cli_conn.Put("Sarapodat." + req_file_type, request_buf, hdrs);
                    if (mAborted) return CommErrorCode.Aborted;
                    if (obex_resp.ResponseCode == ResponseCode.OK)
                    {
                        // success, wait for request
                        using (HS1Listener listener = new HS1Listener(HS1TcpLink.DeviceEndPoint(device_ep)))
                        {
                            mListener = listener;
                            // the device and we are in a disconnect mode
                            // so this will cause no side affects
                            // send this and then we can close
                            cli_conn.Send(new Zentevik.LanmeBex.DataSDK.Obex.DisconnectPacket());
                            cli_conn.Close();
                            mClientConnection = null;
                            if (mAborted) return CommErrorCode.Aborted;

                            // Wait returns null when nobody connects in time; that case is
                            // reported as TimedOut.
                            using (ServerSideConnection inBound = listener.Wait())
                            {
                                if (inBound == null)
                                    return CommErrorCode.TimedOut;
                                mServerConnection = inBound;
                                mListener = null;
                                if (mAborted) return CommErrorCode.Aborted;
                                // process
                                CommErrorCode rc = GetReply(inBound, out response_buf);
                                mServerConnection = null;
                                // The inbound connection stays open for one more second after the
                                // reply has been read and before it is disposed.
                                System.Threading.Thread.Sleep(1000);
                                return rc;
                            }
                        }
                    }
                    // A Put that is not OK maps its OBEX response byte onto the communication
                    // range, for example 0xC0 gives CommunicationErrorBase + 192.
                    return (CommErrorCode)(CommErrorCode.CommunicationErrorBase + (byte)obex_resp.ResponseCode);
                }
            }
            catch (SocketException sock_x)
            {
                // Native socket error codes are shifted into the same range, for example 10060
                // gives CommunicationErrorBase + 10060.
                return (CommErrorCode)(CommErrorCode.CommunicationErrorBase + (int)sock_x.ErrorCode);
            }
            catch (System.Exception x)
            {
                TraceLog.LogException(x);
                return CommErrorCode.Unexpected;
            }
            finally
            {
                // The connection fields are cleared on every exit path, so a later Abort never
                // touches a disposed object.
                mClientConnection = null;
                mListener = null;
                mServerConnection = null;
            }
        }

        /// <summary> Get reply from device
        /// </summary>
        /// <param name="inBound"></param>
        /// <param name="reply_data"></param>
        /// <returns></returns>
		CommErrorCode GetReply(
            ServerSideConnection inBound,
            out byte[] reply_data)
        {
			reply_data = null;
            object s_ep = inBound.Transport;
            // unfortunatly, do this first incase there is no os level timeout
            CommErrorCode rc = CommErrorCode.Unspecified;
            try
            {

                // The loop ends only when the unit sends Disconnect, because that case sets
                // inBound to null. rc then holds the outcome of the last Put or Abort, or
                // Unspecified if neither arrived.
                while (inBound != null)
                {
                    // Abort unblocks this call by closing the server connection; the exception
                    // that follows is caught below and returns Unexpected.
                    RequestPacket pkt = inBound.ReceiveRequest();
                    if (mAborted)
                    {
                        inBound.SendResponse(ResponseCode.Gone);
                        return CommErrorCode.Aborted;
                    }

                    switch (pkt.OpCode)
                    {
                        case ObexOpCode.Connect:
                            // The connect is accepted with the constant success byte, cast to a
                            // response code.
                            inBound.SendPacket(new ConnectResponsePacket((ResponseCode)ConnectSuccessResponse));
                            break;
                        case ObexOpCode.Disconnect:
                            inBound.SendResponse(ResponseCode.OK);
                            inBound = null;
                            break;
                        case ObexOpCode.Put:
                            // A multi-packet Put is collected by the connection itself; null means
                            // the transfer failed or was aborted part way.
                            reply_data = inBound.ContinuePutResponse((PutPacket)pkt);
                            if (reply_data == null)
                            {
                                TraceLog.LogInfo("multi-packet Put request error/aborted from {0} request discarded", s_ep);
                                rc = CommErrorCode.DataAbort;
                            }
                            else
                                rc = CommErrorCode.OK;
                            break;
                        case ObexOpCode.Put_F:
                            // just get the first header
                            foreach (Header h in pkt.Headers.Select(HeaderSelector.Selector(EndOfBodyHeader.HEADER_ID)))
                            {
                                reply_data = ((EndOfBodyHeader)h).Value;
                                break;
                            }
                            if (reply_data != null)
                            {
                                inBound.SendResponse(ResponseCode.OK);
                                rc = CommErrorCode.OK;
                            }
                            else
                            {
                                TraceLog.LogWarning("Single packet put from {0} with no/empty request data, reject request", s_ep);
                                inBound.SendResponse(ResponseCode.BadRequest);
                                rc = CommErrorCode.NoData;
                            }
                            break;
                        case ObexOpCode.Abort:
                            inBound.SendResponse(ResponseCode.OK);
                            rc = CommErrorCode.DataAbort;
                            break;
                        case ObexOpCode.Get:
                        case ObexOpCode.Get_F:
                        case ObexOpCode.SetPath:
                        default:
                            // not implemented
                            inBound.SendResponse(ResponseCode.NotImplemented);
                            rc = CommErrorCode.AppProtocolError;
                            break;
                    }
                }
                return rc;
            }
            catch (System.Exception x)
            {
                TraceLog.LogError("Exception while receiving/waiting from {0},{1}", s_ep, x);
                rc = CommErrorCode.Unexpected;
            }
            return rc;
		}


		#region FAST_AED_SCAN

		/// <summary> Return list of Device objects for the AEDs currently reachable at the IR port,
		/// return empty array if none present
		/// </summary>
		public static HS1BaseDevice[] ScanForDevices()
		{
			IrDADeviceInfo[] scan_result = HS1DeviceScanner.ScanForDevices();
			// The array is sized for every discovered unit; names that match no known model are
			// skipped and the array is trimmed below.
			HS1BaseDevice[] devs = new HS1BaseDevice[scan_result.Length];
			if (devs.Length == 0)
				return devs;

			int k = 0;
			// for every device the scan discovered
			foreach (IrDADeviceInfo d in scan_result)
			{
				// check for HS1Device
				if (String.Compare(d.DeviceName, HS1Device.IrDADeviceName, true) == 0)
				{
                    HS1Device hs1 = new HS1Device();
					// Setting the IrDA ID ties this object to that unit, so its requests never
					// fall back to taking any unit with the same name.
					hs1.mIrDADeviceID = new IrDADeviceID(d.DeviceID);
					devs[k++] = hs1;
				}
				else if (String.Compare(d.DeviceName, HS1aDevice.IrDADeviceName, true) == 0)
				{
					// HS1a
                    HS1aDevice hs1a = new HS1aDevice();
					hs1a.mIrDADeviceID = new IrDADeviceID(d.DeviceID);
					devs[k++] = hs1a;
				}
				else if (String.Compare(d.DeviceName, FRxDevice.IrDADeviceName, true) == 0)
				{
                    FRxDevice frx = new FRxDevice();
					frx.mIrDADeviceID = new IrDADeviceID(d.DeviceID);
					devs[k++] = frx;
				}
				else if (String.Compare(d.DeviceName, FRxaDevice.IrDADeviceName, true) == 0)
				{
					FRxaDevice frxa = new FRxaDevice();
					frxa.mIrDADeviceID = new IrDADeviceID(d.DeviceID);
					devs[k++] = frxa;
				}
            }
			if (k == 0)
			{
				// no idrecognized devices
				return new HS1BaseDevice[0];
			}
			else if (k == devs.Length)
			{
				// perfect fit
				return devs;
			}
			else
			{
				// more platforms recognized than there are strictly AEDs
				HS1BaseDevice[] result = new HS1BaseDevice[k];
				// Only the recognised devices are copied, so no null entries are returned.
				Array.Copy(devs, 0, result, 0, k);
				return result;
			}
		}

		#endregion FAST_AED_SCAN

		#endregion Methods

        #region file dump
        private void GetFileDumpFlags()
		{
			string d20 = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.HS1.HS1BaseDevice.DumpD20File", "false");
			string ecz = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.HS1.HS1BaseDevice.DumpECZFile", "false");
			string pud = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.HS1.HS1BaseDevice.DumpPudFile", "false");
			string d23 = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.HS1.HS1BaseDevice.DumpD23File", "false");
			string d06 = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.HS1.HS1BaseDevice.DumpD06File", "false");

			mDumpD20Flag = false;
			// Matching is exact and case-sensitive: only "true" turns dumping on, and "True"
			// leaves it off.
			if (d20 == "true") mDumpD20Flag = true;

			mDumpECZFlag = false;
			if (ecz == "true") mDumpECZFlag = true;

			mDumpPudFlag = false;
			if (pud == "true") mDumpPudFlag = true;

			mDumpD23Flag = false;
			if (d23 == "true") mDumpD23Flag = true;

			mDumpD06Flag = false;
			if (d06 == "true") mDumpD06Flag = true;
		}

		private void CheckForFileDump(string file_id, byte[] data)
		{
			// check config settings if file dump is enabled
			if ((mDumpD20Flag && file_id == "d20") ||
				(mDumpECZFlag && file_id == "ecz") ||
				(mDumpPudFlag && file_id == "pud") ||
				(mDumpD23Flag && file_id == "d23") ||
				(mDumpD06Flag && file_id == "d06"))
			{
                try
                {
                    string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    // The dump folder is named after the serial number, which a successful reply
                    // has set by the time this runs.
                    dir = Path.Combine(dir, mDeviceSerialNumber); // should be serial number at this point
                    if (!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}
					// The name is the local time plus a counter that only grows, for example the
					// third dump of an ECZ file ends in "3.ecz". The hh format is a 12-hour clock,
					// so the counter is what keeps names distinct.
					string final_file = Path.Combine(dir, DateTime.Now.ToString("yyMMddThhmmss") + (++mDumpedFileCount) + "." + file_id);
					using (FileStream s = new FileStream(final_file, FileMode.Create, FileAccess.Write))
                    {
                        s.Write(data, 0, data.Length);
                    }
					TraceLog.LogVerbose("File {0} dumped to {1}", file_id, final_file);
                }
                catch (System.Exception x)
                {
					// A dump failure is only logged, so the download itself still succeeds.
					TraceLog.LogError("Error dumping file {0}, exception {1}", file_id, x);
                }
            }            
        }
        #endregion file dump

        public void Abort()
        {
            // The flag is set first, so every checkpoint in the running request sees it even if no
            // connection is open yet. Nothing shown resets it, so every later request on this
            // object returns Aborted.
            mAborted = true;
            // Each field is copied to a local because the request thread may clear it between the
            // check and the call.
            ClientSideConnection c = mClientConnection;
            if (c != null)
            {
                // Errors from aborting are swallowed because the connection may already be closing
                // on the other thread.
                try { c.Abort(); }  catch {}
            }
            HS1Listener l = mListener;
            if (l != null)
            {
                try { l.Abort(); }  catch {}
            }
            ServerSideConnection s = mServerConnection;
            if (s != null)
            {
                try { s.Close(); }  catch {}
            }
        }


        #region Data
        private const byte ConnectSuccessResponse = 0xA0;
        /// <summary>
        /// Stays NoDevice until the first download attempt replaces it.
        /// </summary>
        private CommErrorCode mGetPatientUsesError = CommErrorCode.NoDevice;
        CaseCandidateCollection mPatientUses = null;
        private static bool UseBulkData;
        private DeviceEventHistoryFile mDeviceEventHistoryFile = null;
        #region File dump
        private bool mDumpD20Flag;
        private bool mDumpECZFlag;
        private bool mDumpPudFlag;
        private bool mDumpD23Flag;
        private bool mDumpD06Flag;		
        private int mDumpedFileCount = 0;
        #endregion file dump
        private bool mAborted;
        private ClientSideConnection mClientConnection;
        private ServerSideConnection mServerConnection;
        private HS1Listener mListener;

        protected string mDeviceSerialNumber = null;
        internal DeviceInfoRecord mDeviceInfoRec = null;

        /// <summary>
        /// Any means the object has no unit yet; the first matching discovery fixes the ID.
        /// </summary>
        private IrDADeviceID mIrDADeviceID = IrDADeviceID.Any;

        #endregion Data

        #region Legacy declarations
        /// <summary> Error conditions that devices or transports may return
        /// </summary>
		[Obsolete("The enum has been refactored as Zentevik.LanmeBex.DataSDK.CommErrorCode", true)]
		public enum ErrorCode: int
		{
			/// <summary> No error </summary>
			OK = 0,

			/// <summary> Operation not completed due to no device </summary>
			NoDevice,

			/// <summary> Operation not completed due connected device being gone </summary>
			DeviceGone,

			/// <summary> Operation not completed due to device being busy, try again later </summary>
			DeviceBusy,

			/// <summary> Operation not completed due to device service task being busy, try again later </summary>
			ServiceBusy,

			/// <summary> not completed, device dded not match requested one </summary>
			WrongDevice,

			/// <summary> timed out waiting for response from device, operation aborted
			/// </summary>
			TimedOut,

			/// <summary> request completed, but no data was produced </summary>
			NoData,

			/// <summary> request aborted by device before completion, partial data if any has been returned </summary>
			DataAbort,

			/// <summary> device sent bad data, operation rolled back </summary>
			CorruptedData,

			/// <summary> device, request were fine but there was some unspecified problem </summary>
			Unspecified,

			/// <summary> program error </summary>
			AppProtocolError,

			/// <summary> the unexpected happened </summary>
			Unexpected,

			/// <summary> request aborted by user </summary>
			Aborted,

            /// <summary> socket errors native error code added to this to give communications error code base</summary>
            CommunicationErrorBase = 100000,

            /// <summary> Largest socket error </summary>
            CommunicationErrorLast = 200000 
		}
        #endregion Legacy declarations
    }

    /// <summary>
    /// Implements FRx AED device
    /// </summary>
    public class FRxDevice : HS1BaseDevice
    {
        private static string sDeviceName;

        static FRxDevice()
		{
			sDeviceName = "Lanmebex FRx";
			// A configured name replaces the default; it is used both to match discovery results
			// and as the OBEX service name.
			string frx_name = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DeviceSDK.HS1.FRxDevice.DeviceName");
			if (frx_name != null)
			{
				TraceLog.LogNoFilter("FRx Device name overriden to '{0}'", frx_name);
				sDeviceName = frx_name;
			}
		}

        /// <summary> </summary>
        public FRxDevice()
            : base()
        {
            // no device name here, dependls on device
        }

        public sealed override string DeviceName
        {
            get { return sDeviceName; }
        }

        /// <summary> device name string for IrDA discovery, queries and events,
        /// </summary>
        public static string IrDADeviceName
        {
            get { return sDeviceName; }
        }
    }

    /// <summary>
    /// Bright upgradeable device, internal use, do not document
    /// </summary>
    internal class BrightDevice : FRxDevice
    {
        /// <summary>  </summary>
        public BrightDevice()
            : base ()
        {
        }

        /// <summary> Read the device configuration
        /// </summary>
        /// <returns></returns>
        public CommErrorCode GetDeviceConfiguration(out FRxConfiguration config_data)
        {
            HS1ConfigurationBase cfg;
            CommErrorCode ret = GetConfigurationFromDevice(out cfg);
            // The result is null if the device returns a configuration of another type, even when
            // the code is OK.
            if (ret == CommErrorCode.OK)
                config_data = cfg as FRxConfiguration;
            else
                config_data = null;
            return ret;
        }

        /// <summary> Set the device configuration
        /// </summary>
        /// <param name="config_data"></param>
        /// <returns></returns>
        public CommErrorCode SetDeviceConfiguration(FRxConfiguration config_data)
        {
            return SetConfigurationToDevice(config_data);
        }

        /// <summary> Device serial number[ for a new device
        /// </summary>
        public override string SerialNumber { get { return base.SerialNumber; }
            internal set
            {
			    // The serial number can be set only once and only before any reply has supplied
			    // it.
			    if (mDeviceSerialNumber != null)
			    {
				    throw new InvalidOperationException("Device serial number is locked");
			    }
			    if (value == null)
			    {
				    throw new ArgumentNullException("SerialNumber");
			    }
			    mDeviceSerialNumber = value;
		    }
        }
    }


    /// <summary>
    /// Implements FRxa AED device
    /// </summary>
    public class FRxaDevice : HS1BaseDevice
    {
        private static string sDeviceName;

        static FRxaDevice()
		{
			sDeviceName = "Lanmebex FRxa";
			// A configured name replaces the default; it is used both to match discovery results
			// and as the OBEX service name.
			string frx_name = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DeviceSDK.HS1.FRxaDevice.DeviceName");
			if (frx_name != null)
			{
				TraceLog.LogNoFilter("FRx Device name overriden to '{0}'", frx_name);
				sDeviceName = frx_name;
			}
		}

        /// <summary> </summary>
        public FRxaDevice()
        {
            // no device name here, dependls on device
        }

        public sealed override string DeviceName
        {
            get { return sDeviceName; }
        }

        /// <summary> device name string for IrDA discovery, queries and events,
        /// </summary>
        public static string IrDADeviceName
        {
            get { return sDeviceName; }
        }
    }

    /// <summary>
    /// Bright G5 upgradeable device, internal use
    /// </summary>
    internal class BrightG5Device : FRxaDevice 
    {
        /// <summary>  </summary>
        public BrightG5Device()
            : base ()
        {
        }

        /// <summary> Read the device configuration
        /// </summary>
        /// <returns></returns>
        public CommErrorCode GetDeviceConfiguration(out G5Configuration config_data)
        {
            HS1ConfigurationBase cfg;
            CommErrorCode ret = GetConfigurationFromDevice(out cfg);
            // The result is null if the device returns a configuration of another type, even when
            // the code is OK.
            if (ret == CommErrorCode.OK)
                config_data = cfg as G5Configuration;
            else
                config_data = null;
            return ret;
        }

        /// <summary> Set the device configuration
        /// </summary>
        /// <param name="config_data"></param>
        /// <returns></returns>
        public CommErrorCode SetDeviceConfiguration(G5Configuration config_data)
        {
            return SetConfigurationToDevice(config_data);
        }

        /// <summary> Device serial number[ for a new device
        /// </summary>
        public override string SerialNumber
        {
            get { return base.SerialNumber; }
            internal set
            {
                // The serial number can be set only once and only before any reply has supplied
                // it.
                if (mDeviceSerialNumber != null)
                {
                    throw new InvalidOperationException("Device serial number is locked");
                }
                if (value == null)
                {
                    throw new ArgumentNullException("SerialNumber");
                }
                mDeviceSerialNumber = value;
            }
        }
    }
}
