/*
 * Builds two static lookup tables that turn label text from monitor data, in several languages,
 * into SDK values. One maps pacing-mode labels to a bool (true for demand labels, false for fixed
 * or fast ones), and the other maps ECG lead labels to integer lead codes. Each class fills its
 * table once in a static constructor and answers queries through a one-line Lookup that hands the
 * string to a StringToValueLUT. Keys repeated across the language blocks always carry the same
 * value as their earlier writes, so the order of the blocks does not change any result. The lead
 * table fetches most of its codes from ECGLeadLUT.LookupAsciiName before filling its entries,
 * while pad labels get a fixed constant.
 */
using System.Linq;
using Zentevik.LanmeBex.DataSDK.Common;


namespace Zentevik.LanmeBex.DataSDK.MRx {
    /// <summary>
    /// Maps pacing-mode label text to a bool. The class holds no instance state, so every caller
    /// shares the one table built by the static constructor.
    /// </summary>
    internal static class MRxPacingModeLUT {
        /// <summary>
        /// Assigned and filled only in the static constructor, and read afterwards only through
        /// Lookup. Callers outside this class therefore cannot add labels at run time.
        /// </summary>
        static StringToValueLUT<bool> lut;

        /// <summary>
        /// The runtime runs this exactly once, before the first use of Lookup, so the table is
        /// complete before any query is answered. If a statement here threw, the type would fail to
        /// initialize, and every later Lookup call would throw TypeInitializationException.
        /// </summary>
        static MRxPacingModeLUT() {
            lut = new StringToValueLUT<bool>();

            //0x80
            lut.mLUT["Fixed"] = false;
            // Each label is stored under its exact text, with true for a demand label and false
            // for a fixed one. Adding support for a new label needs only one more line of this
            // form.
            lut.mLUT["Demand"] = true;
            //0x81
            lut.mLUT["Fixed"] = false;  // not sure
            lut.mLUT["Demand"] = true;  // not sure
            //0x83
            lut.mLUT["Fixed"] = false;   // not sure
            lut.mLUT["Demand"] = true;   // not sure
            //0x10
            lut.mLUT["Fast"] = false;    // not sure
            // 'Fast' is stored as false, so it counts as the non-demand mode. Lookup("Fast")
            // returns false, exactly as Lookup("Fixed") does, while Lookup("Demand") returns true.
            lut.mLUT["Demand"] = true;   // not sure
            //0x11
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;
            //0x13
            lut.mLUT["Fixed"] = false;    // not sure
            lut.mLUT["Demand"] = true;    // not sure
            //0x90
            lut.mLUT["Fixed"] = false;    // not sure
            lut.mLUT["Demand"] = true;    // not sure
            //0x93
            lut.mLUT["Fijo"] = false;     // not sure
            // Multi-word labels like this one are stored with their inner space. The text passed
            // to Lookup has to contain that space to match this entry.
            lut.mLUT["A demanda"] = true; // not sure

            /// English
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;
            /// Finnish
            lut.mLUT["Kiinteä"] = false;
            lut.mLUT["Tarvittaessa"] = true;

            ///French
            lut.mLUT["Fixe"] = false;
            lut.mLUT["Sentinelle"] = true;

            /// Italian
            lut.mLUT["Fisso"] = false;
            lut.mLUT["Richiesta"] = true;

            /// Japanese
            lut.mLUT["固定"] = false;
            lut.mLUT["デマンド"] = true;

            /// Korean
            lut.mLUT["고정"] = false;
            lut.mLUT["수요"] = true;

            /// Norwegian
            lut.mLUT["Vast"] = false;
            lut.mLUT["Demand"] = true;

            /// Polish
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;

            // Both 'Fixed'/'Demand' and this pair are present at once, so either form of the label
            // resolves. Lookup("Stała") gives false, just as Lookup("Fixed") does.
            lut.mLUT["Stała"] = false;
            lut.mLUT["Na żądanie"] = true;
            /// Portuguese
            lut.mLUT["Fixa"] = false;
            lut.mLUT["Demanda"] = true;

            /// Russian
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;

            lut.mLUT["Asynkront"] = false;
            lut.mLUT["Vid behov"] = true;
            /// Chinese
            lut.mLUT["固定"] = false;
            lut.mLUT["按需"] = true;

            /// Spanish
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;

            /// Done? Suit yourself.
            lut.mLUT["Demand"] = true;

            /// New for X3 IntelliBridge modes

            /// English
            lut.mLUT["Fixed"] = false;
            // From here on, most keys repeat entries already written above with the same value.
            // They leave the table's content unchanged, so deleting or reordering these repeats
            // would not alter any lookup result.
            lut.mLUT["Demand"] = true;

            /// Finnish
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;

            /// Italian
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;

            /// Japanese
            lut.mLUT["Fast"] = false;
            lut.mLUT["Demand"] = true;

            /// Norwegian
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;

            /// Polish
            lut.mLUT["Fixed"] = false;
            lut.mLUT["Demand"] = true;

            lut.mLUT["Fixed"] = false;
            // Here the true entry is written before its false partner, and the blocks below keep
            // that order. Order has no effect, because each key is a separate entry and is never
            // given a different value.
            lut.mLUT["A demanda"] = true;  // Y espan~ol
            lut.mLUT["Fijo"] = false;

            lut.mLUT["Demand"] = true;
            lut.mLUT["Fixed"] = false;

            /// Done? Suit yourself.
            lut.mLUT["Tarvittaessa"] = true;
            lut.mLUT["Kiinteä"] = false;

            lut.mLUT["Sentinelle"] = true;
            lut.mLUT["Fixe"] = false;

            lut.mLUT["Richiesta"] = true;
            lut.mLUT["Fisso"] = false;

            lut.mLUT["デマンド"] = true;
            lut.mLUT["固定"] = false;

            lut.mLUT["수요"] = true;
            lut.mLUT["고정"] = false;

            lut.mLUT["Demand"] = true;
            lut.mLUT["Vast"] = false;

            lut.mLUT["Demand"] = true;
            lut.mLUT["Fixed"] = false;

            lut.mLUT["Na żądanie"] = true;
            lut.mLUT["Stała"] = false;

            lut.mLUT["Demanda"] = true;
            lut.mLUT["Fixa"] = false;

            lut.mLUT["Demand"] = true;
            lut.mLUT["Fixed"] = false;

            lut.mLUT["Vid behov"] = true;
            lut.mLUT["Asynkront"] = false;

            lut.mLUT["按需"] = true;
            lut.mLUT["固定"] = false;

            /// Mode conflicts

            lut.mLUT["需求模式"] = true;
            // These two keys are separate from the shorter labels above. So both the short and the
            // longer form of each label resolve, and both forms give the same bool.
            lut.mLUT["固定模式"] = false;

        }

        /// <summary>
        /// Returns true if this represents the demand mode, false for fixed mode, or
        /// null if the text doesn't hold a valid demand mode.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool? Lookup(string s) {
            // Passes s straight to the shared table, with no trimming or case change applied here.
            // The nullable result lets callers tell an unknown label apart from a fixed-mode one.
            return lut.Lookup(s);
        }
    }

    /// <summary>
    /// Maps ECG lead label text to an integer lead code, held in one shared table. The table covers
    /// standard lead names, localized names for pads and paddles, and alternate limb-lead names.
    /// </summary>
    internal static class MRxECGLeadLUT {
        /// <summary>
        /// Written only by the static constructor below and read only by Lookup.
        /// </summary>
        static StringToValueLUT<int> lut;

        static MRxECGLeadLUT() {
            // Every pad label, in every language block, maps to this fixed value instead of a code
            // fetched from ECGLeadLUT. Changing it changes what Lookup returns for all of those
            // labels at once.
            const int OVERRIDE_AMP_LEAD = 128;
            // These codes are fetched once, before the table is filled, and reused by every block
            // below. If LookupAsciiName threw here, type initialization would fail, and so would
            // every later Lookup call.
            int LEAD_PADDLES = ECGLeadLUT.LookupAsciiName("paddles");
            int LEAD_V = ECGLeadLUT.LookupAsciiName("V");
            int LEAD_V1 = ECGLeadLUT.LookupAsciiName("V1");
            int LEAD_V2 = ECGLeadLUT.LookupAsciiName("V2");
            int LEAD_V3 = ECGLeadLUT.LookupAsciiName("V3");
            int LEAD_V4 = ECGLeadLUT.LookupAsciiName("V4");
            int LEAD_V5 = ECGLeadLUT.LookupAsciiName("V5");
            int LEAD_V6 = ECGLeadLUT.LookupAsciiName("V6");
            int LEAD_I = ECGLeadLUT.LookupAsciiName("I");
            int LEAD_II = ECGLeadLUT.LookupAsciiName("II");
            int LEAD_III = ECGLeadLUT.LookupAsciiName("III");
            int LEAD_AVR = ECGLeadLUT.LookupAsciiName("aVR");
            int LEAD_AVL = ECGLeadLUT.LookupAsciiName("aVL");
            int LEAD_AVF = ECGLeadLUT.LookupAsciiName("aVF");

            #region load lut
            lut = new StringToValueLUT<int>();
            //English
            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            // The standard names V, V1 to V6, I, II, III, aVR, aVL and aVF recur unchanged in most
            // blocks below. After this first block they only rewrite the same values, so the
            // blocks add new keys mainly through their pad and paddle labels.
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            //find overlapped reference names for same language
            //finish
            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            // 'Paddler' is a different key from 'Paddles', so both spellings resolve to
            // LEAD_PADDLES. Each key keeps the value it was first given.
            lut.mLUT["Paddler"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            //german
            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            // Localized pad labels map to the same constant as 'Pads'. For example,
            // Lookup("EleDesf.") and Lookup("Pads") both return 128, the value of
            // OVERRIDE_AMP_LEAD.
            lut.mLUT["EleDesf."] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Palas"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            //swedish
            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Def.el."] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Päits."] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["El.multif"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Palettes"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            // This block names the limb leads D1, D2 and D3 instead of I, II and III. They are
            // added as extra keys, so Lookup("D2") and Lookup("II") both return LEAD_II, and the
            // roman-numeral keys from the other blocks stay in place.
            lut.mLUT["D1"] = LEAD_I;
            lut.mLUT["D2"] = LEAD_II;
            lut.mLUT["D3"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["El.defib."] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Piastre"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            // Labels in non-Latin scripts are keys in the same way as any other string. The lead
            // names in this block stay in Latin form, so they match the entries already written
            // above.
            lut.mLUT["パッド"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["パドル"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;
            //Korean
            lut.mLUT["패드"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["패들"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;
            //NORWAY
            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Klebeel."] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Defib.el"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Elektrody"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Łyżki"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            // Two keys with a shared prefix are still separate exact entries. 'Pás-ads' gives the
            // pad value 128, while 'Pás' gives LEAD_PADDLES.
            lut.mLUT["Pás-ads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Pás"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            //another swedish
            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Paddles"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["Def-el."] = OVERRIDE_AMP_LEAD;
            lut.mLUT["Spatlar"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            lut.mLUT["电极片"] = OVERRIDE_AMP_LEAD;
            lut.mLUT["电极柄"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;

            //another
            lut.mLUT["Pads"] = OVERRIDE_AMP_LEAD;
            // This block pairs the common 'Pads' key with its own paddles label. Apart from that
            // one label, every key in it was already written with the same value.
            lut.mLUT["電擊板"] = LEAD_PADDLES;
            lut.mLUT["V"] = LEAD_V;
            lut.mLUT["V1"] = LEAD_V1;
            lut.mLUT["V2"] = LEAD_V2;
            lut.mLUT["V3"] = LEAD_V3;
            lut.mLUT["V4"] = LEAD_V4;
            lut.mLUT["V5"] = LEAD_V5;
            lut.mLUT["V6"] = LEAD_V6;
            lut.mLUT["I"] = LEAD_I;
            lut.mLUT["II"] = LEAD_II;
            lut.mLUT["III"] = LEAD_III;
            lut.mLUT["aVR"] = LEAD_AVR;
            lut.mLUT["aVL"] = LEAD_AVL;
            lut.mLUT["aVF"] = LEAD_AVF;



            #endregion
        }

        /// <summary>
        /// Returns the code stored for s. For a pad label this is 128; for any other listed label
        /// it is the value that ECGLeadLUT.LookupAsciiName gave during initialization. The nullable
        /// result leaves room for text that is absent from the table.
        /// </summary>
        public static int? Lookup(string s) {
            return lut.Lookup(s);
        }
    }

}
