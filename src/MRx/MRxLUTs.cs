/*
 * Maps the label strings found in MRx data to SDK enum values: pressure channel labels to
 * BPSource, and NBP alarm source labels to BPType. Each class fills a private table once in its
 * static constructor and exposes a Lookup over it. The runtime runs each static constructor before
 * the class is first used, so Lookup always sees the full table. The tables list many spellings of
 * the same few labels, including non-English forms such as the Chinese labels at the end, so
 * differently labelled inputs resolve to the same enum value.
 */
using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// Table from pressure channel labels to BPSource. Lookups defer to StringToValueLUT, so its
    /// matching rules for case and for null or empty input apply here.
    /// </summary>
    internal static class MRxBpMeasLabelLUT
    {
        /// <summary>
        /// Filled only by the static constructor below; nothing in this class changes it
        /// afterwards.
        /// </summary>
        private static StringToValueLUT<BPSource> lut = new StringToValueLUT<BPSource>();

        /// <summary>
        /// The ten standard labels P1 to RAP are set in every block, and some blocks add alternate
        /// spellings for a few of them. A repeated key is always given the same BPSource and no key
        /// maps to two different values, so the order of the blocks has no effect on the result.
        /// All blocks share one table, so before adding a spelling, check that it is not already a
        /// key with another value.
        /// </summary>
        static MRxBpMeasLabelLUT()
        {
            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            // ZVD is an added key for CVP; CVP itself stays mapped by the other blocks.
            lut.mLUT["ZVD"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            // PA, PVC, PIC, PAI and PAD are added as alternates for ABP, CVP, ICP, LAP and RAP.
            // PA, PVC, PIC and PAD recur in later blocks with the same values.
            lut.mLUT["PA"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["PVC"] = BPSource.CVP;
            lut.mLUT["PIC"] = BPSource.ICP;
            lut.mLUT["PAI"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["PAD"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["PA"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["PVC"] = BPSource.CVP;
            lut.mLUT["PIC"] = BPSource.ICP;
            // POG and POD are added here for LAP and RAP, next to the PAI and PAD forms set
            // earlier.
            lut.mLUT["POG"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["POD"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            // Pr1, Pr2, PAo and PAE are new keys for P1, P2, Ao and LAP. They sit alongside PA,
            // PVC, PIC and PAD, which keep the values set above.
            lut.mLUT["Pr1"] = BPSource.P1;
            lut.mLUT["Pr2"] = BPSource.P2;
            lut.mLUT["PA"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["PAo"] = BPSource.Ao;
            lut.mLUT["PVC"] = BPSource.CVP;
            lut.mLUT["PIC"] = BPSource.ICP;
            lut.mLUT["PAE"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["PAD"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            // T1 and T2 are further keys for P1 and P2; the plain P1 and P2 keys still come from
            // the other blocks.
            lut.mLUT["T1"] = BPSource.P1;
            lut.mLUT["T2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;

            lut.mLUT["P1"] = BPSource.P1;
            lut.mLUT["P2"] = BPSource.P2;
            lut.mLUT["ABP"] = BPSource.ABP;
            lut.mLUT["ART"] = BPSource.ART;
            lut.mLUT["Ao"] = BPSource.Ao;
            lut.mLUT["CVP"] = BPSource.CVP;
            lut.mLUT["ICP"] = BPSource.ICP;
            lut.mLUT["LAP"] = BPSource.LAP;
            lut.mLUT["PAP"] = BPSource.PAP;
            lut.mLUT["RAP"] = BPSource.RAP;
        }

        /// <summary>
        /// Returns whatever lut.Lookup gives for the string. With the table above, "PVC" gives CVP,
        /// "POD" gives RAP and "T1" gives P1.
        /// </summary>
        public static BPSource? Lookup(string s)
        {
            return lut.Lookup(s);
        }
    } // end of class MRxBpMeasLabelLUT;

    /// <summary>
    /// Table from NBP alarm source labels to BPType. Systolic, diastolic and mean each have many
    /// spellings, and many labels are set several times with the same value.
    /// </summary>
    internal static class MRxNBPAlarmSourceLUT
    {
        /// <summary>
        /// The default string comparer compares ordinally, so an accented key such as MÉD matches
        /// only input with exactly the same characters.
        /// </summary>
        private static readonly Dictionary<string, BPType> mBpAlarmSourceLUT =
            new Dictionary<string, BPType>(); // For exact (case-sensitive) matching

        /// <summary>
        /// Entries are set through the indexer, which overwrites a repeated key instead of
        /// throwing, so the many repeated SYS, DIA and MEA lines do not fail. Every repeat carries
        /// the same BPType, so block order does not matter. Because matching is case-sensitive,
        /// casing and length variants such as Mitt and MITT, Moy and MOY, or MEA and MEAN are each
        /// listed as separate keys.
        /// </summary>
        static MRxNBPAlarmSourceLUT()
        {
            mBpAlarmSourceLUT["systolic"] = BPType.systolic;
            mBpAlarmSourceLUT["diastolic"] = BPType.diastolic;
            mBpAlarmSourceLUT["mean"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MID"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            // Mitt here and MITT further down are two distinct keys; a label in any other casing,
            // such as mitt, finds nothing.
            mBpAlarmSourceLUT["Mitt"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            // The trailing period is part of the key: SIS. and SIS are separate entries, both
            // systolic. SIS., DIA. and MED are set again a few blocks down with the same values.
            mBpAlarmSourceLUT["SIS."] = BPType.systolic;
            mBpAlarmSourceLUT["DIA."] = BPType.diastolic;
            mBpAlarmSourceLUT["MED"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            // KES here and KESKI further down are separate keys, and both map to mean.
            mBpAlarmSourceLUT["KES"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["Moy"] = BPType.mean;

            mBpAlarmSourceLUT["SIS."] = BPType.systolic;
            mBpAlarmSourceLUT["DIA."] = BPType.diastolic;
            mBpAlarmSourceLUT["MED"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MDL"] = BPType.mean;

            // SKU, ROZ and MAP are set only in this block; MAP is a mean key.
            mBpAlarmSourceLUT["SKU"] = BPType.systolic;
            mBpAlarmSourceLUT["ROZ"] = BPType.diastolic;
            mBpAlarmSourceLUT["MAP"] = BPType.mean;

            mBpAlarmSourceLUT["SIS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            // MÉD is stored with its accent and is distinct from MED; both map to mean.
            mBpAlarmSourceLUT["MÉD"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;


            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MDL"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEA"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MID"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MITT"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            // SIST., DIAS. and MED. differ from SIST, DIAST and MED only by the period, and match
            // only input that includes it.
            mBpAlarmSourceLUT["SIST."] = BPType.systolic;
            mBpAlarmSourceLUT["DIAS."] = BPType.diastolic;
            mBpAlarmSourceLUT["MED."] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYST"] = BPType.systolic;
            mBpAlarmSourceLUT["DIAST"] = BPType.diastolic;
            mBpAlarmSourceLUT["KESKI"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MOY"] = BPType.mean;

            mBpAlarmSourceLUT["SIST"] = BPType.systolic;
            mBpAlarmSourceLUT["DIAST"] = BPType.diastolic;
            mBpAlarmSourceLUT["MED"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            // MIDL is its own key, separate from MID and MDL, and all three map to mean.
            mBpAlarmSourceLUT["MIDL"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SIST"] = BPType.systolic;
            mBpAlarmSourceLUT["DIAST"] = BPType.diastolic;
            mBpAlarmSourceLUT["MÉD"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEDL"] = BPType.mean;

            mBpAlarmSourceLUT["SYS"] = BPType.systolic;
            mBpAlarmSourceLUT["DIA"] = BPType.diastolic;
            mBpAlarmSourceLUT["MEAN"] = BPType.mean;

            // These labels are matched character for character, like the others; for example, 平均壓
            // gives mean.
            mBpAlarmSourceLUT["收縮壓"] = BPType.systolic;
            mBpAlarmSourceLUT["舒張壓"] = BPType.diastolic;
            mBpAlarmSourceLUT["平均壓"] = BPType.mean;
        }

        /// <summary>
        /// Null and empty input are turned away before TryGetValue runs, because TryGetValue throws
        /// ArgumentNullException on a null key. There is no trimming or case folding: "MEA" gives
        /// mean and "DIAST" gives diastolic, but "mea" and "MEA " give null.
        /// </summary>
        internal static BPType? Lookup(string s)
        {
            BPType t;
            return ((string.IsNullOrEmpty(s)            // -- Return null for null or empty input string
                    || !mBpAlarmSourceLUT.TryGetValue(s, out t)) // -- If exact match not found, return null  
                ? (BPType?)null
                : (BPType?)t);
        }
    } // end of class MRXNBPAlarmSourceLUT

} // end of namespace Zentevik.LanmeBex.DataSDK.MRx
