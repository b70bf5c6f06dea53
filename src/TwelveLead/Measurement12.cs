/*
 * Reads the global ECG measurements once, in the constructor, and keeps each one as the trimmed
 * text found in the document. The parent element depends on the schema version: Sierra103 uses
 * measurements and every other version uses internalmeasurements. Each measurement getter passes
 * its stored text through Show on every read, so numbers come back as written and other words are
 * looked up in the current RM12. Because of that, replacing RM after construction changes the
 * words the getters return. A missing section or child leaves the field as an empty string.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Global measurements: the globalmeasurements element under measurements (1.03) or
    /// internalmeasurements (1.04), with the children heartrate, printerval, qrsduration,
    /// qtinterval, qtcinterval, paxis, qrsaxis and taxis, and the measurement version in its
    /// version attribute. A value that is not a number (Indeterminate, Failed, ...) is shown
    /// through RM12.
    /// </summary>
    internal class Measurement12 : IMeasurement12
    {
        public Measurement12(SchemaVersion schema_version, XmlDocument doc)
        {
            XmlElement meas = doc.DocumentElement[schema_version == SchemaVersion.Sierra103 ? "measurements" : "internalmeasurements"];
            XmlElement glob = meas == null ? null : meas["globalmeasurements"];
            if (glob != null)
            {
                mVersion = glob.GetAttribute("version");
                mHR = Text(glob, "heartrate");
                mPR = Text(glob, "printerval");
                mQrsDur = Text(glob, "qrsduration");
                mQt = Text(glob, "qtinterval");
                mQtc = Text(glob, "qtcinterval");
                mPaxis = Text(glob, "paxis");
                mQaxis = Text(glob, "qrsaxis");
                mTaxis = Text(glob, "taxis");
            }
        }

        #region PRIVATE
        private RM12 mRm = new RM12();
        private string mVersion = "";
        private string mHR = "";
        private string mPR = "";
        private string mQrsDur = "";
        private string mQt = "";
        private string mQtc = "";
        private string mPaxis = "";
        private string mQaxis = "";
        private string mTaxis = "";

        private static string Text(XmlElement parent, string child)
        {
            // Called here only with a non-null parent, so it does not check for one.
            XmlElement elm = parent[child];
            return elm == null ? "" : elm.InnerText.Trim();
        }

        private string Show(string value)
        {
            decimal unused;
            // Float style with the invariant culture accepts values such as "72", "-30" or "0.12"
            // and returns them unchanged. Words like "Indeterminate" go to mRm, and so does
            // "1,200", because thousands separators are not allowed. An empty field also fails the
            // parse and goes to mRm.
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out unused) ? value : mRm.GetString(value);
        }
        #endregion

        internal RM12 RM
        {
            set
            {
                // A null value is ignored, so the previous lookup stays in use.
                if (value != null)
                    mRm = value;
            }
        }

        #region IMeasurement12 Members

        public string Version
        {
            get { return mVersion; }
        }

        public string HR
        {
            get { return Show(mHR); }
        }

        public string PR
        {
            get { return Show(mPR); }
        }

        public string QrsDur
        {
            get { return Show(mQrsDur); }
        }

        public string Qt
        {
            get { return Show(mQt); }
        }

        public string Qtc
        {
            get { return Show(mQtc); }
        }

        public string Paxis
        {
            get { return Show(mPaxis); }
        }

        public string Qaxis
        {
            get { return Show(mQaxis); }
        }

        public string Taxis
        {
            get { return Show(mTaxis); }
        }
        #endregion
    }
}
