/*
 * Maps short text labels to BPSource values through a static table that is filled once and then
 * only read. The static constructor writes every label-to-source pair into the mLUT indexer of a
 * StringToValueLUT<BPSource>. Lookup hands its string straight to that table's own Lookup. Many
 * labels share one source. For example "ABPs", "ABPd", "ABPm", "ABPk", "ABPr", "PAs", "PAd" and
 * "PAm" all map to BPSource.ABP, so a result never shows which label or suffix group it came from.
 * No method here changes the table after construction.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
	/// <summary>
	/// Static and internal: the class holds no instance state, and its only data is the lut field,
	/// which the static constructor fills.
	/// </summary>
	internal static class MRxBpAlarmingMeasLabelLUT
	{
		/// <summary>
		/// The CLR runs this body once, before the first use of Lookup, so callers never see a
		/// partly filled table. The assignments come in blocks. Each block has three groups: two
		/// groups of seven labels for P1, P2, ABP, ART, Ao, PAP and NBP, then a group of eleven
		/// that also covers CVP, ICP, LAP and RAP. Most blocks repeat the same keys with the same
		/// values. Any key written more than once ends up holding the value from its last
		/// assignment in this body.
		/// </summary>
		static MRxBpAlarmingMeasLabelLUT()
		{
			// Note that we have to list some mappings more than once
			// Inserting duplicates via the indexer will work fine (it will overwrite)
			// Via ADD, it would throw errors.
			lut.mLUT["P1s"] = BPSource.P1;
			// First group of the first block: labels ending in "s", one per source, for the seven
			// sources that have no entry in the third group's extra four.
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			// Second group: the same seven sources, with labels ending in "d".
			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			// Third group: labels ending in "m". It is the only group here with keys for CVP, ICP,
			// LAP and RAP, so a label for those four sources exists only in this form within this
			// block.
			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;



			// This block matches the first one key for key and value for value. Rewriting a key
			// with the value it already holds leaves the table as it was. Deleting a line from any
			// one block therefore removes that mapping only if no other block still assigns the
			// same key.
			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			// "AoS" differs from "Aos" only in letter case. Whether the two count as separate keys
			// depends on the string comparer inside StringToValueLUT, which is not set here.
			lut.mLUT["AoS"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			// "AoD" and, below, "AoM" follow the same capital-letter pattern as "AoS", next to the
			// lowercase "Aod" and "Aom" from other blocks.
			lut.mLUT["AoD"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["AoM"] = BPSource.Ao;
			// "ZVDm" is this block's only key for BPSource.CVP. "CVPm" still stays in the table
			// because other blocks assign it.
			lut.mLUT["ZVDm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			// This block uses "PAs", "PAd" and "PAm" for ABP, and "PNIs", "PNId" and "PNIm" for
			// NBP. It also writes "ARTs", "Aos", "PAPs" and the P1/P2 keys, which other blocks
			// already set to the same values.
			lut.mLUT["PAs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["PNIs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["PAd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["PNId"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["PAm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			// "PVCm", "PICm", "PAIm" and "PADm" give CVP, ICP, LAP and RAP their labels in this
			// block.
			lut.mLUT["PVCm"] = BPSource.CVP;
			lut.mLUT["PICm"] = BPSource.ICP;
			lut.mLUT["PAIm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			// "PADm" is written again near the end of the constructor, with RAP both times. If the
			// two assignments ever held different sources, the later one would win, because the
			// indexer overwrites and the body runs top to bottom.
			lut.mLUT["PADm"] = BPSource.RAP;
			lut.mLUT["PNIm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


            // This block writes "NiBPs", "NiBPd" and "NiBPk" for NBP instead of the NBP-prefixed
            // keys. Its third group ends in "k" rather than "m".
            lut.mLUT["P1s"] = BPSource.P1;
            lut.mLUT["P2s"] = BPSource.P2;
            lut.mLUT["ABPs"] = BPSource.ABP;
            lut.mLUT["ARTs"] = BPSource.ART;
            lut.mLUT["Aos"] = BPSource.Ao;
            lut.mLUT["PAPs"] = BPSource.PAP;
            lut.mLUT["NiBPs"] = BPSource.NBP;

            lut.mLUT["P1d"] = BPSource.P1;
            lut.mLUT["P2d"] = BPSource.P2;
            lut.mLUT["ABPd"] = BPSource.ABP;
            lut.mLUT["ARTd"] = BPSource.ART;
            lut.mLUT["Aod"] = BPSource.Ao;
            lut.mLUT["PAPd"] = BPSource.PAP;
            lut.mLUT["NiBPd"] = BPSource.NBP;

            // The "k" group has all eleven sources, like the "m" groups. "CVPk" through "RAPk" are
            // the only keys in this block for CVP, ICP, LAP and RAP.
            lut.mLUT["P1k"] = BPSource.P1;
            lut.mLUT["P2k"] = BPSource.P2;
            lut.mLUT["ABPk"] = BPSource.ABP;
            lut.mLUT["ARTk"] = BPSource.ART;
            lut.mLUT["Aok"] = BPSource.Ao;
            lut.mLUT["CVPk"] = BPSource.CVP;
            lut.mLUT["ICPk"] = BPSource.ICP;
            lut.mLUT["LAPk"] = BPSource.LAP;
            lut.mLUT["PAPk"] = BPSource.PAP;
            lut.mLUT["RAPk"] = BPSource.RAP;
            lut.mLUT["NiBPk"] = BPSource.NBP;


			// Suffixes here are "sys", "dia" and "moy" for P1, P2 and Ao ("P1sys", "AoDia",
			// "P2moy"). Other sources reuse short keys such as "PAs", "ARTd" and "PNIm", which the
			// block above at the "PAs" group already maps to the same values.
			lut.mLUT["P1sys"] = BPSource.P1;
			lut.mLUT["P2sys"] = BPSource.P2;
			lut.mLUT["PAs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["AoSys"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["PNIs"] = BPSource.NBP;

			lut.mLUT["P1dia"] = BPSource.P1;
			lut.mLUT["P2dia"] = BPSource.P2;
			lut.mLUT["PAd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["AoDia"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["PNId"] = BPSource.NBP;

			lut.mLUT["P1moy"] = BPSource.P1;
			lut.mLUT["P2moy"] = BPSource.P2;
			lut.mLUT["PAm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["AoMoy"] = BPSource.Ao;
			lut.mLUT["PVCm"] = BPSource.CVP;
			lut.mLUT["PICm"] = BPSource.ICP;
			// "POGm" → LAP and "PODm" → RAP differ from the "PAIm" and "PADm" keys used for those
			// sources in the earlier "PAs" block. All four keys end up in the table together.
			lut.mLUT["POGm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["PODm"] = BPSource.RAP;
			lut.mLUT["PNIm"] = BPSource.NBP;


			// Another repeat of the first block's keys and values. The table does not change
			// unless a key is new.
			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;
			
			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;
			
			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			// The middle group of this block uses an "r" suffix ("P1r", "ABPr", "NBPr") in place
			// of "d", so it adds seven keys and rewrites none of the "d" ones.
			lut.mLUT["P1r"] = BPSource.P1;
			lut.mLUT["P2r"] = BPSource.P2;
			lut.mLUT["ABPr"] = BPSource.ABP;
			lut.mLUT["ARTr"] = BPSource.ART;
			lut.mLUT["Aor"] = BPSource.Ao;
			lut.mLUT["PAPr"] = BPSource.PAP;
			lut.mLUT["NBPr"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			// "Pr1" and "Pr2" prefixes map to P1 and P2, and "PAos", "PAod" and "PAom" map to Ao.
			// The ABP, NBP, CVP and ICP keys reuse "PAs", "PNIs", "PVCm" and "PICm" from earlier
			// blocks.
			lut.mLUT["Pr1s"] = BPSource.P1;
			lut.mLUT["Pr2s"] = BPSource.P2;
			lut.mLUT["PAs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["PAos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["PNIs"] = BPSource.NBP;

			lut.mLUT["Pr1d"] = BPSource.P1;
			lut.mLUT["Pr2d"] = BPSource.P2;
			lut.mLUT["PAd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["PAod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["PNId"] = BPSource.NBP;

			lut.mLUT["Pr1m"] = BPSource.P1;
			lut.mLUT["Pr2m"] = BPSource.P2;
			lut.mLUT["PAm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["PAom"] = BPSource.Ao;
			lut.mLUT["PVCm"] = BPSource.CVP;
			lut.mLUT["PICm"] = BPSource.ICP;
			// "PAEm" → LAP is a third LAP label in the "m" form, next to "PAIm" and "POGm"; "LAPm"
			// is also mapped.
			lut.mLUT["PAEm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			// Second assignment of "PADm"; it keeps RAP, matching the earlier one.
			lut.mLUT["PADm"] = BPSource.RAP;
			lut.mLUT["PNIm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			// "T1" and "T2" prefixes map to P1 and P2 in all three groups. The rest of the block
			// repeats keys already present.
			lut.mLUT["T1s"] = BPSource.P1;
			lut.mLUT["T2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["T1d"] = BPSource.P1;
			lut.mLUT["T2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["T1m"] = BPSource.P1;
			lut.mLUT["T2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;


			// Last block, identical to the first. Since every key in it already holds the same
			// value, the finished table is the same as it would be without it.
			lut.mLUT["P1s"] = BPSource.P1;
			lut.mLUT["P2s"] = BPSource.P2;
			lut.mLUT["ABPs"] = BPSource.ABP;
			lut.mLUT["ARTs"] = BPSource.ART;
			lut.mLUT["Aos"] = BPSource.Ao;
			lut.mLUT["PAPs"] = BPSource.PAP;
			lut.mLUT["NBPs"] = BPSource.NBP;

			lut.mLUT["P1d"] = BPSource.P1;
			lut.mLUT["P2d"] = BPSource.P2;
			lut.mLUT["ABPd"] = BPSource.ABP;
			lut.mLUT["ARTd"] = BPSource.ART;
			lut.mLUT["Aod"] = BPSource.Ao;
			lut.mLUT["PAPd"] = BPSource.PAP;
			lut.mLUT["NBPd"] = BPSource.NBP;

			lut.mLUT["P1m"] = BPSource.P1;
			lut.mLUT["P2m"] = BPSource.P2;
			lut.mLUT["ABPm"] = BPSource.ABP;
			lut.mLUT["ARTm"] = BPSource.ART;
			lut.mLUT["Aom"] = BPSource.Ao;
			lut.mLUT["CVPm"] = BPSource.CVP;
			lut.mLUT["ICPm"] = BPSource.ICP;
			lut.mLUT["LAPm"] = BPSource.LAP;
			lut.mLUT["PAPm"] = BPSource.PAP;
			lut.mLUT["RAPm"] = BPSource.RAP;
			lut.mLUT["NBPm"] = BPSource.NBP;

		}
		/// <summary>
		/// A static field initializer runs before the static constructor body. That is why the
		/// constructor can write into lut.mLUT without creating the table first.
		/// </summary>
		private static StringToValueLUT<BPSource> lut = new StringToValueLUT<BPSource>() ;
		/// <summary>
		/// The result is a nullable BPSource, so callers must be ready for null. What the inner
		/// table returns for a label it does not hold, or for a null string, is decided by
		/// StringToValueLUT.Lookup, not here. Example: "PNId" was written with BPSource.NBP, so a
		/// lookup of "PNId" finds that entry.
		/// </summary>
		public static BPSource? Lookup(string s) 
		{
			// Forwards the string unchanged: no trimming, case folding or suffix parsing happens
			// here. Any such matching must come from the inner table.
			return lut.Lookup(s);
		}
	}

}
