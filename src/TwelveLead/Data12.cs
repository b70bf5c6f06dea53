/*
 * Parses a whole 12-lead XML document into its parts, in a fixed order, at construction. The
 * locale comes first, then the documentversion string selects the schema version, and unknown
 * versions are rejected with an exception. Patient, acquisition, measurement and ECG sections
 * follow, and those whose layout varies get the schema version. Interpretations need the patient
 * and report info needs the ECG data, so both are built after them. Unfiltered ECG data then gets
 * the report bandwidth filters, and finally each locale-dependent part receives a resource object
 * for the effective locale, which callers can replace later through Locale.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    internal class Data12 : IData12
    {
        public Data12(XmlDocument doc)
        {
            ParseLocale(doc);
            string ver = XmlUtil.GetXMLInnerText(doc.DocumentElement, "documentinfo", "documentversion");
            // Only the exact strings "1.03" and "1.04.02" are accepted; any other value, including
            // an empty one, throws.
            switch (ver)
            {
                case "1.03":
                    mSchemaVersion = SchemaVersion.Sierra103;
                    break;
                case "1.04.02":
                    mSchemaVersion = SchemaVersion.Zentevik104;
                    break;

                default: throw new SchemaVersion12Exception("Schema version {0} is not supported", ver);    
            }

            ParseUserDefines(doc);
            mPatient = new Patient12(doc);
            mAcqInfo = new AcqInfo(mSchemaVersion, doc);
            mMeas12 = new Measurement12(mSchemaVersion, doc);
            mECGData = new ECG12(mSchemaVersion, doc);

            ParseInterpretations(doc);
            mReportInfo = new ReportInfo12(doc, mECGData);

            if (mECGData.Filtered == false)
            {
                // The 12-lead data has not been filtered yet, so apply the report bandwidth filters.
                LineFilterType lfType;
                LowPassFilterType lpfType;
                HighPassFilterType hpfType;
                bool rpsl;
                // Reads the line, low-pass and high-pass filter settings and the rpsl flag from
                // the document so they can be applied to the samples.
                ReportInfo12.ParseReportBandwidth(doc, out lfType, out lpfType, out hpfType, out rpsl);
                mECGData.ApplyFilters(lfType, lpfType, hpfType, rpsl);
            }
            // Must run last, because it assigns resource objects to the patient, report info and
            // measurements, which must already exist.
            LocaleChanged();
        }

        private Data12()
        {
        }

        #region PRIVATE
        private SchemaVersion mSchemaVersion;
        private CultureInfo mOverridingLocale;
        private CultureInfo mDataLocale;
        private Patient12 mPatient;
        private ReportInfo12 mReportInfo;
        private AcqInfo mAcqInfo;
        private ECG12 mECGData;
        private Measurement12 mMeas12;
        private List<IAlg12> mAlgs = new List<IAlg12>();

        private Dictionary<String, String> mUserDefines = new Dictionary<String, String>();

        #region Parsing

        /// <summary>
        /// When the language lookup succeeds, a locale attribute produces a culture name
        /// "&lt;language&gt;-&lt;locale&gt;". Without one, the table supplies the culture for the
        /// language code. An invalid culture name throws, is logged as a warning, and leaves
        /// mDataLocale null. A failed lookup also leaves it null, so both cases end at
        /// InvariantCulture.
        /// </summary>
        private void ParseLocale(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            String lang = root.GetAttribute("lang");
            string locale= root.GetAttribute("locale");

            String int_lang = ISO6392LUT.LookupLanguage(lang);

            if (!String.IsNullOrEmpty(int_lang))
            {
                try
                {
                    if (!String.IsNullOrEmpty(locale))
                    {
                        mDataLocale = new CultureInfo(int_lang + "-" + locale);
                    }
                    else
                        mDataLocale = new CultureInfo(ISO6392LUT.LookupCulture(lang));
                }
                catch (Exception)
                {
                    TraceLog.LogWarning("lang '{0}({2})' and locale '{1}' from 12-lead file is not valid", int_lang, locale, lang);
                }
            }

            if (mDataLocale == null)
                mDataLocale = CultureInfo.InvariantCulture;
        }

        private void ParseInterpretations(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            XmlElement intps = XmlUtil.FindChildElement(root, "interpretations");
            if (intps != null)
            {
                foreach (XmlNode intpsNode in intps)
                {
                    switch (intpsNode.Name)
                    {
                        case "interpretation":
                            {
                                XmlElement intpElem = intpsNode as XmlElement;
                                if (intpElem != null)
                                {
                                    Alg12 interp = new Alg12(intpElem, mPatient);
                                    mAlgs.Add(interp);
                                }

                            }
                            break;
                    }
                }
            }

            // Guarantees Algs always holds at least one entry: the "None" placeholder when the
            // document has no interpretation elements.
            if (mAlgs.Count == 0)
            {
                mAlgs.Add(new Alg12(mPatient));
            }
        }

        /// <summary>
        /// Entries with a missing or empty label, or without a value element, are skipped. A
        /// repeated label overwrites the earlier value.
        /// </summary>
        private void ParseUserDefines(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            XmlElementCollection userdefines = XmlUtil.SelectElements(root, "userdefines", "userdefine");
            foreach (XmlElement ud in userdefines)
            {
                XmlElement label = XmlUtil.FindChildElement(ud, "label");
                if (label != null)
                {
                    String _label = label.InnerText;
                    if (!String.IsNullOrEmpty(_label))
                    {
                        XmlElement value = XmlUtil.FindChildElement(ud, "value");
                        if (value != null)
                        {
                            String _value = value.InnerText;
                            mUserDefines[_label] = _value;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Each of the three parts gets its own RM12 built from the effective locale. The override
        /// wins over the data locale.
        /// </summary>
        private void LocaleChanged()
        {   
            CultureInfo loc = this.Locale;
            mPatient.RM = new RM12(this.Locale);
            mReportInfo.RM = new RM12(loc);
            mMeas12.RM = new RM12(loc);
        }

        #endregion

        #region IData12 Members

        public IPatient12 Patient
        {
            get { return mPatient; }
        }

        public IReportInfo12 ReportInfo
        {
            get { return mReportInfo; }
        }
        public IList<IAlg12> Algs
        {
            get { return mAlgs; }
        }

        public IECG12 ECGData
        {
            get { return mECGData; }
        }

        public IAcqInfo AcqInfo
        {
            get { return mAcqInfo; }
        }

        public IMeasurement12 Measurements
        {
            get { return mMeas12; }
        }

        public CultureInfo Locale
        {
            get
            {
                // The override wins when set; assigning null returns to the locale read from the
                // document.
                return mOverridingLocale ?? mDataLocale;
            }
            set
            {
                mOverridingLocale = value;
                // Rebuilds the resource objects so that later formatting uses the new locale.
                LocaleChanged();
            }
        }

        public CultureInfo DataLocale
        {
            get { return mDataLocale; }
        }

        /// <summary>
        /// Returns null for a null label or an unknown label, since TryGetValue leaves the out
        /// value null. Labels are matched case-sensitively by the default string comparer.
        /// </summary>
        public string GetUserDefine(string label)
        {
            if (label != null)
            {
                string value;
                mUserDefines.TryGetValue(label, out value);
                return value;
            }
            return null;
        }

        public SchemaVersion DataSchemaVersion
        {
            get { return mSchemaVersion; }
        }
        #endregion
    }
}
