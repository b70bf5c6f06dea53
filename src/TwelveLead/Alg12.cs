/*
 * Holds one interpretation block of the document: algorithm type, criteria version, severity,
 * signature line and the statements, with each statement wrapped in an Interpretation. A second
 * constructor builds a placeholder named "None" with empty fields, used when the document has no
 * interpretation. BuildCompositeVersion combines a measurement version with the criteria version.
 * The symptom and history properties ask the shared Patient12 for entries matching this
 * algorithm's name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Xml;


namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    internal class Alg12 : IAlg12
    {
        #region constructors

        public Alg12(Patient12 patient_info)
        {
            mPatient = patient_info;
            mName = "None";
        }

        public Alg12(XmlElement interp_elm, Patient12 patient_info)
        {
            mPatient = patient_info;
            mName = interp_elm.GetAttribute("type");
            mVersion = interp_elm.GetAttribute("criteriaversion");
            // The literal "Custom" is replaced only when customcriteriaversion is non-empty;
            // otherwise Version stays "Custom".
            if (mVersion == "Custom")
            {
                // A custom criteria version, when present, overrides the criteria version.
                string  cusVer = interp_elm.GetAttribute("customcriteriaversion");
                if (!string.IsNullOrEmpty(cusVer))
                {
                    mVersion = cusVer;
                }
            }

            // Statements are added in document order. A repeated severity or signature line keeps
            // the last one, and other children are ignored.
            foreach (XmlNode node in interp_elm)
            {
                switch (node.Name)
                {
                    case "severity":
                        mSeverity = node.InnerText;
                        break;

                    case "mdsignatureline":
                        mMdSignature = node.InnerText;
                        break;
                        
                    case "statement":
                        Interpretation interp = new Interpretation(node);
                        mInterpretations.Add(interp);
                        break;

                }
            }
        }

        #endregion




        #region IAlg12 Members

        public string Name
        {
            get { return mName; }
        }

        public string Version
        {
            get { return mVersion; }
        }

        public string Serverity
        {
            get { return mSeverity; }
        }

        public string MdSignature
        {
            get { return mMdSignature; }
        }


        public IList<IInterpretation> Interpretations
        {
            get { return mInterpretations; }
        }


        #endregion



        #region PRIVATE
        private Patient12 mPatient;
        private String mName = String.Empty;
        private String mVersion = String.Empty;
        private String mSeverity = String.Empty;
        private String mMdSignature = String.Empty;
        /// <summary>
        /// Handed out directly by Interpretations, so callers see and can modify this same list.
        /// </summary>
        private List<IInterpretation> mInterpretations = new List<IInterpretation>();
        #endregion


        /// <summary>
        /// Combine the given algMajorVersion with the algorithm criteria version to get a composite version.
        /// 
        /// Concatenate the constant string "PH", algMajorVersion number with a leading zero if less
        /// than 2 characters, with the embedded criteria version string in the order shown.
        /// 
        /// e.g. algMajorVersion = 1, criteriaVersion = "11", composite = "PH0111"
        /// </summary>
        /// <param name="mea_version">algorithm major version</param>
        /// <returns>composite version</returns>
        public string BuildCompositeVersion(string mea_version)
        {
            // Returns empty only when both parts are empty. If just mea_version is empty, the
            // result is "PH" followed by the criteria version, e.g. "PH11".
            if (String.IsNullOrEmpty(mea_version) && String.IsNullOrEmpty(mVersion))
            {
                return String.Empty;
            }

            if (String.IsNullOrEmpty(mea_version))
            {
                mea_version = String.Empty;
            }
            else
            {
                // Trimming happens before the length check, so " 1 " becomes "1" and is then
                // padded to "01". Values of two or more characters are used unchanged, and
                // mVersion is never trimmed or padded.
                mea_version = mea_version.Trim();
                if (mea_version.Length == 1)
                {
                    mea_version = "0" + mea_version;
                }
            }
            
            // For mea_version "2" and criteria version "11" this yields "PH0211".
            return String.Format("PH{0}{1}", mea_version, mVersion);
        }

        /// <summary>
        /// Lookup is keyed by the algorithm type, so the placeholder queries the patient with
        /// "None".
        /// </summary>
        public string Symptoms
        {
            get { return mPatient.GetAlgorithmicSymptoms(this.mName); }
        }

        public string MedicalHistories
        {
            get { return mPatient.GetAlgorithmicMedicalHistories(this.mName); }
        }
    }
}
