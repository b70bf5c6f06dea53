/*
 * Supplies localized text for the 12-lead views from the embedded resource set named by
 * ResourceName. A static constructor builds one ResourceManager and a lookup table, and all
 * instances share both. The RscMgr override hands that manager to the RM base class, and each
 * instance carries the culture given to its constructor. GetString first turns plain words, such
 * as unit and sex names, into resource keys through the table and then defers to the base lookup.
 * Each named property fetches one fixed resource key through the same GetString path.
 */
namespace Zentevik.LanmeBex.DataSDK.TwelveLead {
    using System.Globalization;
    using System.Resources;
    using System.Text;
    using System.Collections.Specialized;

    using Zentevik.LanmeBex.DataSDK.Impl;


    // Resource manager used to obtain strings for 12 lead specific items
    internal class RM12 : RM {
        /// <summary>
        /// ResourceManager looks up an embedded resource with this base name in RM12's assembly, so
        /// the name must match that resource's manifest name.
        /// </summary>
        private const string ResourceName = "Zentevik.LanmeBex.DataSDK.TwelveLead.ECG12Lead";
        private static ResourceManager sRm = null;
        /// <summary>
        /// StringDictionary compares keys case-insensitively, so "male" and "MALE" map like "Male".
        /// Its indexer gives null for an absent key.
        /// </summary>
        private static readonly StringDictionary mNameLUT = new StringDictionary();

        static RM12() {
            sRm = new ResourceManager(ResourceName, typeof(RM12).Assembly);

            mNameLUT["inch"] = "res12leadLblHtIn";
            mNameLUT["cm"] = "res12leadLblHtCm";
            mNameLUT["lb"] = "res12leadLblWtLb";
            mNameLUT["kg"] = "res12leadLblWtKg";
            mNameLUT["years"] = "res12leadLblAgeYears";
            mNameLUT["months"] = "res12leadLblAgeMonths";
            mNameLUT["weeks"] = "res12leadLblAgeWeeks";
            mNameLUT["days"] = "res12leadLblAgeDays";
            mNameLUT["hours"] = "res12leadLblAgeHours";
            mNameLUT["minutes"] = "res12leadLblAgeMinutes";
            mNameLUT["Male"] = "resMale";
            mNameLUT["Female"] = "resFemale";
            // Words mapped to an empty string come back from GetString as empty text with no
            // resource lookup; here that covers "Unknown", "Invalid" and "Failed".
            mNameLUT["Unknown"] = "";
            mNameLUT["Indeterminate"] = "res12leadIndeterminate";
            mNameLUT["Invalid"] = "";
            mNameLUT["Failed"] = "";
        }

        /// <summary>
        /// Passes a null culture to RM.
        /// </summary>
        public RM12() : this(null) { }

        public RM12(CultureInfo culture)
            : base(culture) {
        }

        /// <summary>
        /// RM reads its resource manager through this property, so every instance uses the single
        /// static manager.
        /// </summary>
        protected override ResourceManager RscMgr { get { return sRm; } }

        /// <summary>
        /// Translates a plain word to its resource key when the table has one, otherwise treats res
        /// itself as the key.
        /// </summary>
        public override string GetString(string res) {
            // A null or empty input yields "" without touching the resources.
            if (string.IsNullOrEmpty(res)) {
                return "";
            }

            // Example: GetString("kg") finds "res12leadLblWtKg" and returns
            // base.GetString("res12leadLblWtKg").
            string s = mNameLUT[res];
            if (s != null) {
                if (s.Length == 0) {
                    return string.Empty;
                }
                return base.GetString(s);
            }
            // Keys absent from the table, including every key the properties below pass, such as
            // "resMale", go to the base lookup unchanged.
            return base.GetString(res);
        }

        /// <summary>
        /// Returns the same text as GetString("Male"), because the table maps "Male" to this key.
        /// </summary>
        public string Male { get { return GetString("resMale"); } }
        public string Female { get { return GetString("resFemale"); } }
        public string LabelNext { get { return GetString("res12leadBtnNext"); } }
        public string LabelPrevios { get { return GetString("res12leadBtnPrev"); } }
        public string Indeterminate { get { return GetString("res12leadIndeterminate"); } }

        /// <summary>
        /// The age, height and weight label properties use the same keys the table maps the unit
        /// words to, so for example GetString("days") equals LabelAgeDays.
        /// </summary>
        public string LabelAgeDays { get { return GetString("res12leadLblAgeDays"); } }
        public string LabelAgeHours { get { return GetString("res12leadLblAgeHours"); } }
        public string LabelAgeMinutes { get { return GetString("res12leadLblAgeMinutes"); } }
        public string LabelAgeMonths { get { return GetString("res12leadLblAgeMonths"); } }
        public string LabelAgeWeeks { get { return GetString("res12leadLblAgeWeeks"); } }
        public string LabelAgeYears { get { return GetString("res12leadLblAgeYears"); } }
        public string LabelAxis { get { return GetString("res12leadLblAxis"); } }
        public string LabelContinued { get { return GetString("res12leadLblContinued"); } }
        public string LabelDept { get { return GetString("res12leadLblDept"); } }
        public string LabelDx { get { return GetString("res12leadLblDx"); } }
        public string LabelGainUnits { get { return GetString("res12leadLblGainUnits"); } }
        public string LabelHtCm { get { return GetString("res12leadLblHtCm"); } }
        public string LabelHtIn { get { return GetString("res12leadLblHtIn"); } }
        public string LabelOf { get { return GetString("res12leadLblOf"); } }
        public string LabelOperator { get { return GetString("res12leadLblOperator"); } }
        public string LabelPage { get { return GetString("res12leadLblPage"); } }
        public string LabelPaxis { get { return GetString("res12leadLblPaxis"); } }
        public string LabelPR { get { return GetString("res12leadLblPR"); } }
        public string LabelQRSaxis { get { return GetString("res12leadLblQRSaxis"); } }
        public string LabelQRSd { get { return GetString("res12leadLblQRSd"); } }
        public string LabelQT { get { return GetString("res12leadLblQT"); } }
        public string LabelQTc { get { return GetString("res12leadLblQTc"); } }
        public string LabelRate { get { return GetString("res12leadLblRate"); } }
        public string LabelReqBy { get { return GetString("res12leadLblReqBy"); } }
        public string LabelRoom { get { return GetString("res12leadLblRoom"); } }
        public string LabelRx { get { return GetString("res12leadLblRx"); } }
        public string LabelSpeedUnits { get { return GetString("res12leadLblSpeedUnits"); } }
        public string LabelTaxis { get { return GetString("res12leadLblTaxis"); } }
        public string LabelWtKg { get { return GetString("res12leadLblWtKg"); } }
        public string LabelWtLb { get { return GetString("res12leadLblWtLb"); } }
        public string MessageCouldNotLoad { get { return GetString("res12leadMsgBoxCouldNotLoad"); } }
        public string PrntLblDocName { get { return GetString("res12leadPrntLblDocName"); } }

        /// <summary>
        /// Like the properties above, each property here returns base.GetString for one fixed key.
        /// None of these keys appear in the lookup table.
        /// </summary>
        public string LabelSx { get { return GetString("res12leadLblSx"); } }
        public string LabelHx { get { return GetString("res12leadLblHx"); } }
        public string LabelChest { get { return GetString("res12leadLblChest"); } }
        public string LabelLimb { get { return GetString("res12leadLblLimb"); } }
        public string Diabetes { get { return GetString("resDiabetes"); } }
        public string NoDiabetes { get { return GetString("resNoDiabetes"); } }
        public string Hypertension { get { return GetString("resHypertension"); } }
        public string NoHypertension { get { return GetString("resNoHypertension"); } }
        public string ThrombolyticTherapy { get { return GetString("resThrombolyticTherapy"); } }
        public string NoThrombolyticTherapy { get { return GetString("resNoThrombolytictherapy"); } }
        public string PrimaryChestPain { get { return GetString("resPrimaryChestPain"); } }
        public string SecondaryChestPain { get { return GetString("resSecondaryChestPain"); } }
        public string NoChestPain { get { return GetString("resNoChestPain"); } }
        public string OnsetTime { get { return GetString("resOnsetTime"); } }
        public string OnsetTimeUnknown { get { return GetString("resOnsetTimeUnknown"); } }
    }
}
