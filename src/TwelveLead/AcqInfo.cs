/*
 * Reads the acquisition details of a 12-lead XML document once, at construction, and exposes them
 * as read-only strings and a timestamp. The constructor stores the schema version and then walks
 * the children of the "dataacquisition" element. An "acquirer" child goes to a parser chosen by
 * schema version, and a "machine" child supplies the device id. After that loop, the element's own
 * date and time attributes are joined into the timestamp. Every string field starts empty, so a
 * child or attribute that is absent leaves its property as an empty string. Institution and
 * FullDeviceId build display strings from those fields.
 */
using System;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    internal class AcqInfo : IAcqInfo
    {
        private readonly SchemaVersion mSchemaVersion;

        #region constructor

        public AcqInfo(SchemaVersion schema_version, System.Xml.XmlDocument doc)
        {
            // Must be assigned before parsing, because the "acquirer" branch reads it to choose
            // between the 1.03 and 1.04 layouts.
            mSchemaVersion = schema_version;
            XmlElement root = doc.DocumentElement;
            XmlElement acq_elm = XmlUtil.FindChildElement(root, "dataacquisition");
            ParseDataAcqElement(acq_elm);
            
        }
        
        private void ParseDataAcqElement(XmlElement acq_elm)
        {
            foreach (XmlNode node in acq_elm.ChildNodes)
            {
                switch (node.Name)
                {
                    case "acquirer":
                        // For any other schema version the acquirer block is skipped, and all
                        // institution, operator and clinician fields stay empty.
                        if (mSchemaVersion == SchemaVersion.Sierra103)
                        {
                            ParseAcquirerElement103(node);
                        }
                        else if (mSchemaVersion == SchemaVersion.Zentevik104)
                        {
                            ParseAcquirerElement104(node);
                        }
                        break;

                    case "machine":
                        {
                            ParseMachineElement(node);
                        }
                        break;
                }
            }
            // Runs after the child loop and reads attributes of the dataacquisition element
            // itself. GetAttribute yields an empty string for a missing attribute, so a missing
            // date or time reaches the parser as a partial string.
            BuildTimestamp(acq_elm.GetAttribute("date"), acq_elm.GetAttribute("time"));
        }

        /// <summary>
        /// In the 1.03 layout each value is the text of a child element. Unrecognised children are
        /// ignored, and a repeated child overwrites the earlier value.
        /// </summary>
        private void ParseAcquirerElement103(XmlNode acquirer_node)
        {
            foreach (XmlNode node in acquirer_node.ChildNodes)
            {
                switch (node.Name)
                {
                    case "institutionname":
                        mInstName = node.InnerText;
                        break;

                    case "institutionid":
                        mInstId = node.InnerText;
                        break;

                    case "institutionlocationid":
                        mInstLocId = node.InnerText;
                        break;

                    case "departmentid":
                        mDeptId = node.InnerText;
                        break;

                    case "room":
                        mRoom = node.InnerText;
                        break;

                    case "operatorid":
                        mOperator = node.InnerText;
                        break;

                    case "orderingclinicianname":
                        mOrderedBy = node.InnerText;
                        break;
                }
            }
        }
        
        /// <summary>
        /// In the 1.04 layout, facilityid fills the location id. Operator and attending clinician
        /// carry their value in an "id" attribute rather than in text. The "as XmlElement" checks
        /// skip any node of that name that is not an element.
        /// </summary>
        private void ParseAcquirerElement104(XmlNode acquirer_node)
        {

            foreach (XmlNode educibleNode in acquirer_node.ChildNodes)
            {
                switch (educibleNode.Name)
                {
                    case "institutionname":
                        mInstName = educibleNode.InnerText;
                        break;

                    case "institutionid":
                        mInstId = educibleNode.InnerText;
                        break;

                    case "facilityid":
                        mInstLocId = educibleNode.InnerText;
                        break;

                    case "departmentid":
                        mDeptId = educibleNode.InnerText;
                        break;

                    case "room":
                        mRoom = educibleNode.InnerText;
                        break;

                    case "operator":
                        {
                            XmlElement operator_elm = educibleNode as XmlElement;
                            if (operator_elm != null)
                            {
                                mOperator = operator_elm.GetAttribute("id");
                            }
                        }
                        break;
                    case "attendingclinician":
                        {
                            XmlElement order_clin_elm = educibleNode as XmlElement;
                            if (order_clin_elm != null)
                            {
                                mOrderedBy = order_clin_elm.GetAttribute("id");
                            }
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Only the machineid attribute is read; a non-element node leaves mDeviceId empty.
        /// </summary>
        private void ParseMachineElement(XmlNode m_node)
        {
            XmlElement m_elm = m_node as XmlElement;
            if (m_elm != null)
            {
                mDeviceId = m_elm.GetAttribute("machineid");
            }
        }
        
        /// <summary>
        /// Joins the two parts into an XML "dateTtime" string and parses it with Unspecified mode,
        /// so no time-zone conversion happens. If parsing fails, for example when both attributes
        /// are missing and the string is just "T", the error is logged and mTimestamp keeps
        /// default(DateTime).
        /// </summary>
        private void BuildTimestamp(String date, String time)
        {
            String dt = date + "T" + time;
            try
            {
                mTimestamp = System.Xml.XmlConvert.ToDateTime(dt, XmlDateTimeSerializationMode.Unspecified);
            }
            catch (Exception e)
            {
                TraceLog.LogError("12-lead acquire date time '{0}' conversion exception: {1}", dt, e.ToString());
            }
        }
        #endregion



        #region IAcqInfo Members

        public DateTime AcqDateTime
        {
            get { return mTimestamp; }
        }

        /// <summary>
        /// Formatted with the current thread culture, not the document locale.
        /// </summary>
        public string AcqDate
        {
            get { return mTimestamp.ToShortDateString(); }
        }

        /// <summary>
        /// Also uses the current thread culture; seconds are included because the long time pattern
        /// is used.
        /// </summary>
        public string AcqTime
        {
            get { return mTimestamp.ToLongTimeString(); }
        }

        public string Device
        {
            get { return mDeviceId; }
        }

        public string InstId
        {
            get { return mInstId; }
        }

        public string InstName
        {
            get { return mInstName; }
        }

        public string InstLocId
        {
            get { return mInstLocId; }
        }

        public string DeptId
        {
            get { return mDeptId; }
        }

        public string Room
        {
            get { return mRoom; }
        }

        public string Operator
        {
            get { return mOperator; }
        }

        public string OrderedBy
        {
            get { return mOrderedBy; }
        }

        #endregion

        /// <summary>
        /// Stays default(DateTime) unless BuildTimestamp parses successfully.
        /// </summary>
        private DateTime mTimestamp;
        private String mDeviceId = String.Empty;
        private String mInstId = String.Empty;
        private String mInstLocId = String.Empty;
        private String mInstName = String.Empty;
        private String mDeptId = String.Empty;
        private String mRoom = String.Empty;
        private String mOrderedBy = String.Empty;
        private String mOperator = String.Empty;


        #region IAcqInfo Members


        public string Institution
        {
            get
            {
                // With name "Central" and id "12" this gives "Central(12)". An empty id returns
                // the name alone, even when the name is empty too.
                return String.IsNullOrEmpty(mInstId) ? mInstName : String.Format("{0}({1})", mInstName, mInstId);

            }
        }

        public string FullDeviceId
        {
            get
            {
                // Location "F3" and device "7" give "F3-7". If only one of them is set, that one
                // is returned alone, and if neither is set the result is empty.
                if (!String.IsNullOrEmpty(mInstLocId))
                    return String.IsNullOrEmpty(mDeviceId) ? mInstLocId : mInstLocId + "-" + mDeviceId;
                else if (!String.IsNullOrEmpty(mDeviceId))
                    return mDeviceId;
                return String.Empty;
            }
        }

        #endregion
    }
}
