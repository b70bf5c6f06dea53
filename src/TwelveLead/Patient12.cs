/*
 * Reads the patient section once, in the constructor, into raw strings, and keeps each
 * algorithmicdata element under its type attribute. Getters and the two algorithm methods build
 * display text on each call. Gender, unit names, and the symptom and history words come from the
 * current RM12, so setting RM later changes what is returned. Every absent element or section
 * yields an empty string, because Text accepts a null parent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Patient part of the document: patient/generalpatientdata (patientid, name/lastname,
    /// firstname, middlename, age/years|months|weeks|days|hours|minutes, sex), patient/patientdata
    /// (race, height and weight with a unit attribute, systolicbp, diastolicbp, pacestatus,
    /// medications, diagnosis) and, per algorithm type, patient/algorithmicdata[@type] (chestpain,
    /// onsettime, diabetes, hypertension, thrombolytictherapy). Values are kept as written and
    /// turned into display text on each read, so a new RM takes effect at once.
    /// </summary>
    internal class Patient12 : IPatient12
    {
        public Patient12(XmlDocument doc)
        {
            XmlElement patient = doc.DocumentElement["patient"];
            XmlElement gen = patient == null ? null : patient["generalpatientdata"];
            XmlElement data = patient == null ? null : patient["patientdata"];
            mPatientID = Text(gen, "patientid");
            XmlElement name = gen == null ? null : gen["name"];
            mName = Text(name, "lastname");
            // When middlename is empty, Trim drops the trailing space. For example, lastname "A"
            // and firstname "B" give "A, B", while an empty lastname gives just "B".
            string given = (Text(name, "firstname") + " " + Text(name, "middlename")).Trim();
            if (given.Length > 0)
            {
                mName = mName.Length > 0 ? mName + ", " + given : given;
            }
            XmlElement age = gen == null ? null : gen["age"];
            if (age != null)
            {
                // The first child element in document order that has text and is not dateofbirth
                // is used, and its element name becomes the unit. For example, an empty years
                // element followed by months holding 7 gives "7" with unit "months".
                foreach (XmlNode node in age.ChildNodes)
                {
                    if (node is XmlElement && node.Name != "dateofbirth" && node.InnerText.Trim().Length > 0)
                    {
                        mAge = node.InnerText.Trim();
                        mAgeUnit = node.Name;
                        break;
                    }
                }
            }
            mSex = Text(gen, "sex");
            mRace = Text(data, "race");
            mHeight = Text(data, "height");
            // GetAttribute returns an empty string when the unit attribute is absent.
            mHeightUnit = data != null && data["height"] != null ? data["height"].GetAttribute("unit") : "";
            mWeight = Text(data, "weight");
            mWeightUnit = data != null && data["weight"] != null ? data["weight"].GetAttribute("unit") : "";
            string sys = Text(data, "systolicbp");
            string dia = Text(data, "diastolicbp");
            // If only one side is present, the slash stays, for example "120/" or "/80". If both
            // are missing, the result is empty.
            mBP = sys.Length > 0 || dia.Length > 0 ? sys + "/" + dia : "";
            mPaceStatus = Text(data, "pacestatus");
            mMedications = Text(data, "medications");
            mDiagnosis = Text(data, "diagnosis");
            if (patient != null)
            {
                foreach (XmlNode node in patient.ChildNodes)
                {
                    XmlElement alg = node as XmlElement;
                    if (alg != null && alg.Name == "algorithmicdata")
                    {
                        // A later element with the same type replaces an earlier one. An element
                        // without a type attribute is stored under the empty key.
                        mAlgData[alg.GetAttribute("type")] = alg;
                    }
                }
            }
        }

        #region PRIVATE
        private RM12 mRm = new RM12();
        private string mPatientID;
        private string mName;
        private string mAge = "";
        private string mAgeUnit = "";
        private string mSex;
        private string mRace;
        private string mHeight;
        private string mHeightUnit;
        private string mWeight;
        private string mWeightUnit;
        private string mBP;
        private string mPaceStatus;
        private string mMedications;
        private string mDiagnosis;
        private Dictionary<string, XmlElement> mAlgData = new Dictionary<string, XmlElement>();

        /// <summary>
        /// Trimmed text of the named child, empty when the parent or the child is absent.
        /// </summary>
        private static string Text(XmlElement parent, string child)
        {
            XmlElement elm = parent == null ? null : parent[child];
            return elm == null ? "" : elm.InnerText.Trim();
        }

        private string WithUnit(string value, string unit)
        {
            // An empty value gives an empty result whatever the unit is. Trim removes the trailing
            // space when the unit text comes back empty.
            return value.Length == 0 ? "" : (value + " " + mRm.GetString(unit)).Trim();
        }

        /// <summary>
        /// Adds yes_text or no_text when the named child holds True or False; otherwise nothing.
        /// </summary>
        private static void AddFlag(List<string> parts, XmlElement alg, string child, string yes_text, string no_text)
        {
            XmlElement elm = alg[child];
            bool? flag = elm == null ? null : Reader12.GetXmlBoolValue(elm);
            if (flag.HasValue)
            {
                parts.Add(flag.Value ? yes_text : no_text);
            }
        }

        private static string Join(string label, List<string> parts)
        {
            // With no parts, the result is empty rather than the bare label.
            return parts.Count == 0 ? "" : label + ": " + String.Join(", ", parts.ToArray());
        }
        #endregion

        internal RM12 RM
        {
            set
            {
                // A null value is ignored, keeping the previous lookup.
                if (value != null)
                    mRm = value;
            }
        }

        /// <summary>
        /// Chest pain and onset time given for the named algorithm, e.g. "Sx: Primary chest pain,
        /// Onset time 30"; empty when the document has none for it.
        /// </summary>
        public string GetAlgorithmicSymptoms(string alg_name)
        {
            XmlElement alg;
            // A null name, or a type that is not in the document, returns empty before any text is
            // built.
            if (alg_name == null || !mAlgData.TryGetValue(alg_name, out alg))
            {
                return "";
            }
            List<string> parts = new List<string>();
            ChestPainStatus pain;
            // Parsing ignores case, so "Primary" matches. Enum.TryParse also accepts numeric text,
            // and a number that is not a named member falls through the switch and adds nothing.
            // Empty or unrecognised text adds nothing as well.
            if (Enum.TryParse(Text(alg, "chestpain"), true, out pain))
            {
                switch (pain)
                {
                    case ChestPainStatus.none:
                        parts.Add(mRm.NoChestPain);
                        break;
                    case ChestPainStatus.primary:
                    case ChestPainStatus.secondary:
                        // Onset is reported only for primary or secondary pain. When onsettime is
                        // empty, the unknown-onset text is used instead.
                        parts.Add(pain == ChestPainStatus.primary ? mRm.PrimaryChestPain : mRm.SecondaryChestPain);
                        string onset = Text(alg, "onsettime");
                        parts.Add(onset.Length > 0 ? mRm.OnsetTime + " " + onset : mRm.OnsetTimeUnknown);
                        break;
                }
            }
            return Join(mRm.LabelSx, parts);
        }

        /// <summary>
        /// Diabetes, hypertension and thrombolytic therapy given for the named algorithm, e.g.
        /// "Hx: Diabetes, No hypertension"; empty when the document has none for it.
        /// </summary>
        public string GetAlgorithmicMedicalHistories(string alg_name)
        {
            XmlElement alg;
            if (alg_name == null || !mAlgData.TryGetValue(alg_name, out alg))
            {
                return "";
            }
            List<string> parts = new List<string>();
            // The order is fixed: diabetes, then hypertension, then thrombolytic therapy. A flag
            // that is absent or not a boolean is skipped.
            AddFlag(parts, alg, "diabetes", mRm.Diabetes, mRm.NoDiabetes);
            AddFlag(parts, alg, "hypertension", mRm.Hypertension, mRm.NoHypertension);
            AddFlag(parts, alg, "thrombolytictherapy", mRm.ThrombolyticTherapy, mRm.NoThrombolyticTherapy);
            return Join(mRm.LabelHx, parts);
        }

        #region IPatient12 Members

        public string PatientName
        {
            get { return mName; }
        }

        public string PatientID
        {
            get { return mPatientID; }
        }

        public string Gender
        {
            // Only gender is translated; the other patient fields return their text exactly as
            // read.
            get { return mRm.GetString(mSex); }
        }

        public string Race
        {
            get { return mRace; }
        }

        public string Age
        {
            get { return WithUnit(mAge, mAgeUnit); }
        }

        public string Weight
        {
            get { return WithUnit(mWeight, mWeightUnit); }
        }

        public string Height
        {
            get { return WithUnit(mHeight, mHeightUnit); }
        }

        public string BP
        {
            get { return mBP; }
        }

        public string PaceStatus
        {
            get { return mPaceStatus; }
        }

        public string Medications
        {
            get { return mMedications; }
        }

        public string Diagnosis
        {
            get { return mDiagnosis; }
        }
        #endregion
    }
}
