/*
 * Decodes a 12-lead ECG XML document into one ChannelData per lead and tracks which line,
 * low-pass, high-pass and artifact filters the samples already carry. The main constructor must
 * run its steps in order. The waveform format supplies the lead names that the rhythm, gain and
 * inop steps look up. The schema-specific waveform parse then fills the sampling rate, resolution
 * and channel list that the gain and inop steps change, and the filter state gathered along the
 * way becomes the Filters text last. ApplyFilters later runs only the filters the data does not
 * already have and updates that same state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Stores or decodes all the ECG12 information for a (Schema103) 12-Lead XML file
    /// </summary>
    internal class ECG12 : IECG12
    {
        /// <summary>
        /// Positions in mLeads of the rhythm leads, in the order the rhythm format lists them;
        /// after construction it is never null but may be empty.
        /// </summary>
        private int[] mRhythmChannels;
        
        /// <summary>
        /// Lead names in main waveform format order; a lead's position here is its channel index
        /// for the rhythm, gain, inop and grid lookups.
        /// </summary>
        private string[] mLeads;
        /// <summary>
        /// Grid shape of the main layout; TwelveLeadChannel uses it to bound row and column and to
        /// compute the index.
        /// </summary>
        private int mNRows;
        private int mNColumns;
        /// <summary>
        /// Samples per second. Schema 1.03 reads it from signalcharacteristics and 1.04 from
        /// parsedwaveforms, and every filter is built from it.
        /// </summary>
        private int mSamplingRate;
        /// <summary>
        /// Channel count the decoders read from the waveform data; NChannels reports the number of
        /// lead names instead, which can differ.
        /// </summary>
        private int mNChannels;
        private int mNSamplesPerChannel;
        /// <summary>
        /// Signal resolution (signalresolution in 1.03, resolution in 1.04), passed unchanged to
        /// each ChannelData.
        /// </summary>
        private float mLSB;

        /// <summary>
        /// Overall gain; mGroupGain falls back to it when the report gives no group gain.
        /// </summary>
        private float mGain = 1.0f;
        private float mGroupGain = 1.0f;
        private List<ChannelData> mChannelData = new List<ChannelData>();
        /// <summary>
        /// Bandwidth edges in Hz. The defaults stay unless the bandwidth text or the 1.04
        /// hipass/lowpass attributes replace them, and the edges decide which requested filters
        /// ReconcileFiltersToApply still runs.
        /// </summary>
        private decimal mBandwidthLow = 0.0M;
        private decimal mBandWidthHigh = 500.0M;

        #region filter information
        /// <summary>
        /// Whether the stored samples are marked filtered. It gates the report-bandwidth merge in
        /// the constructor and makes the recorded LP/HP types count in ReconcileFiltersToApply.
        /// </summary>
        private bool mFiltered;
        private LineFilterType mLineFiltered;
        private LowPassFilterType mLPFiltered;
        private HighPassFilterType mHPFiltered;
        private bool mArtifactFilterApplied;
        /// <summary>
        /// Display text built by BuildFilterString, for example F 60~ 0.05 - 150 Hz.
        /// </summary>
        private string mFiltersApplied = String.Empty;
        #endregion

        public ECG12(SchemaVersion schema_version, XmlDocument doc)
        {
            // parse the waveform format portion
            XmlElement elem = doc.DocumentElement;
            XmlElement format_elm =
                XmlUtil.FindChildElement(elem, "reportinfo", "reportformat", "waveformformat", "mainwaveformformat");

            // Must run before the rhythm, gain and inop steps, which all look names up in mLeads.
            ParseWfFormatElement(format_elm);

            XmlElement rhythm_fmt_elem =
                XmlUtil.FindChildElement(elem, "reportinfo", "reportformat", "waveformformat", "rhythmwaveformformat");

            ParseRhythmFormatElement(rhythm_fmt_elem);
            #region ParseWfElement
            // Schema 1.03 keeps rate, resolution and channel count in signalcharacteristics and
            // INOPs under measurements. The else branch reads all of these from parsedwaveforms
            // attributes and INOPs under internalmeasurements.
            if (SchemaVersion.Sierra103 == schema_version)
            {
                XmlElement elem_parsed_char =
                XmlUtil.FindChildElement(elem, "dataacquisition", "signalcharacteristics");

                ParseSignalCharacteristicsElement(elem_parsed_char);
                // parse parsed (main) waveforms
                XmlElement elem_parsed_wf =
                    XmlUtil.FindChildElement(elem, "waveforms", "parsedwaveforms");

                ParseWfElement103(elem_parsed_wf);

                // find INOP information
                XmlElement meas_elm = XmlUtil.FindChildElement(elem, "measurements");

                ParseInops(meas_elm);
            }
            else // schema 1.04
            {
                XmlElement elem_parsed_wf =
                    XmlUtil.FindChildElement(elem, "waveforms", "parsedwaveforms");

                ParseWfElement104(elem_parsed_wf);

                XmlElement meas_elm = XmlUtil.FindChildElement(elem, "internalmeasurements");

                ParseInops(meas_elm);
            }
            #endregion
            XmlElement ga_elem =
                XmlUtil.FindChildElement(elem, "reportinfo", "reportgain", "amplitudegain");

            // Runs after decoding because it writes gains onto the ChannelData objects the
            // decoders created.
            ParseGainElement(ga_elem);
            // Only data marked filtered takes its filter description from the report bandwidth.
            // This overwrites mLPFiltered and mHPFiltered and ORs the reported artifact flag into
            // the existing one.
            if (mFiltered)
            {
                bool unused;
                LineFilterType line_type;
                ReportInfo12.ParseReportBandwidth(doc,
                    out line_type, out mLPFiltered, out mHPFiltered, out unused);

                mArtifactFilterApplied |= unused;
                // A report value of LF_None keeps the recorded line filter. LF_Unknown fills it
                // only when nothing was recorded, so a 50 or 60 notch read from 1.04 attributes
                // survives, and a known value replaces it.
                if (line_type != LineFilterType.LF_None)
                {
                    if (line_type == LineFilterType.LF_Unknown)
                    {
                        if (mLineFiltered == LineFilterType.LF_None)
                        {
                            mLineFiltered = line_type;
                        }
                    }
                    else
                    {
                        mLineFiltered = line_type;
                    }
                }
            }
            // Runs last so the text reflects every source merged above.
            BuildFilterString();
        }
        
        /// <summary>
        /// Reads grid shape and lead names from mainwaveformformat; if either nrow or ncolumn
        /// yields no value, construction aborts with Data12Exception.
        /// </summary>
        private void ParseWfFormatElement(XmlElement fmt_elm)
        {
            int? ncol = XmlUtil.GetAttributeIntValue(fmt_elm, "ncolumn");
            int? nrow = XmlUtil.GetAttributeIntValue(fmt_elm, "nrow");
            if (!ncol.HasValue || !nrow.HasValue)
            {
                throw new Data12Exception("Either 'nrow' or 'ncolumn' does not have valid value",
                    "nrow, ncolumn");
            }
            mNColumns = ncol.Value;
            mNRows = nrow.Value;
            mLeads = Reader12.SplitString(fmt_elm.InnerText);
        }

        /// <summary>
        /// Maps each rhythm lead name to its position in mLeads and drops names that are not main
        /// leads. For example, leads I, II, V1 with rhythm text naming II and X give [1].
        /// </summary>
        private void ParseRhythmFormatElement(XmlElement rhy_elm)
        {
            string [] rhythms = Reader12.SplitString(rhy_elm.InnerText);
            if(rhythms.Length > 0)
            {
                // Sized for the case where every name matches, then trimmed to the nr matches
                // found.
                int[] rhy_chans = new int[rhythms.Length];
                int nr = 0;
                for (int i = 0; i < rhythms.Length; i++)
                {
                    // Names must match a lead name exactly.
                    int p = Array.IndexOf(mLeads, rhythms[i]);
                    if (p != -1)
                    {
                        rhy_chans[nr++] = p;
                    }
                }
                if(nr > 0)
                {
                    mRhythmChannels = new int[nr];
                    Array.Copy(rhy_chans, 0, mRhythmChannels, 0, nr);
                }
            }

            // none found, create an array of 0 length instead of leaving it null
            if(mRhythmChannels == null)
            {
                mRhythmChannels = new int[0];
            }
        }

        /// <summary>
        /// Sets every channel to the overall gain, 1.0 if absent, then overrides the leads named in
        /// leadgroupname with the group gain. For example, overallgain 2 and groupgain 1 for V1 and
        /// V2 leave those two channels at 1 and the rest at 2.
        /// </summary>
        private void ParseGainElement(XmlElement gain_elm)
        {
            float? over_gain = null;
            float? group_gain = null;
            string[] group_leads = null;
            // A later element of the same name overwrites an earlier one, so only one group gain
            // and lead list is kept.
            foreach (XmlNode node in gain_elm.ChildNodes)
            {
                switch (node.Name)
                {
                    case "overallgain":
                        over_gain = XmlUtil.GetFloatValue(node);
                        break;
                    case "groupgain":
                        group_gain = XmlUtil.GetFloatValue(node);
                        group_leads = Reader12.SplitString(
                            XmlUtil.GetXMLAttributeValue(node, "leadgroupname"));
                        break;
                    default:
                        break;
                }
            }
            // fix the overall gain:
            mGain = over_gain ?? 1.0f;
            // first, apply the over gain to all channels
            foreach (ChannelData cd in mChannelData)
            {
                cd.Gain = mGain;
            }

            // Without a groupgain element, GroupGain reports the overall gain.
            mGroupGain = group_gain ?? mGain;
            // second, apply the group gain to each channel in the group
            if (group_gain.HasValue && group_leads != null)
            {

                foreach (string gl in group_leads)
                {
                    int index = Array.IndexOf(mLeads, gl);
                    // A lead name missing from mLeads, or at a position past the decoded channels,
                    // is logged and skipped.
                    if (index != -1 && index < mChannelData.Count)
                    {
                        ChannelData cd = mChannelData[index];
                        cd.Gain = mGroupGain;
                    }
                    else
                    {
                        TraceLog.LogWarning("Group gain for lead '{0}' "
                            + "has index '{1}', number of channels is {2}, ignored",
                            gl, index, mChannelData.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Collects channel count, sampling rate and resolution from the 1.03
        /// signalcharacteristics. All three are required and count and rate must not be negative,
        /// else Data12Exception; the bandwidth child is optional.
        /// </summary>
        private void ParseSignalCharacteristicsElement(XmlElement elm)
        {
            int? num_chans = null;
            int? srate = null;
            float? bits_per_sample = null;
            foreach (XmlNode node in elm.ChildNodes)
            {
                switch (node.Name)
                {
                    case "numberchannelsallocated":
                        num_chans = XmlUtil.GetIntValue(node);
                        break;

                    case "samplingrate":
                        srate = XmlUtil.GetIntValue(node);
                        break;

                    case "signalresolution":
                        bits_per_sample = XmlUtil.GetFloatValue(node);
                        break;

                    case "signalbandwidth":
                        ParseBandWidth(node.InnerText);
                        break;

                    default:
                        break;
                }
            }
            if (!num_chans.HasValue || !srate.HasValue || !bits_per_sample.HasValue
                || num_chans.Value < 0 || srate.Value < 0)
            {
                throw new Data12Exception("Either number of channel, sampling rate, or resolution is invalid",
                    "numberchannelsallocated, samplingrate, signalresolution, signalbandwidth");
            }
            mSamplingRate = srate.Value;
            mNChannels = num_chans.Value;
            mLSB = bits_per_sample.Value;
        }

        /// <summary>
        /// Splits text such as 0.05-150 at the first dash into a low edge of 0.05 and a high edge
        /// of 150. Text without a dash keeps the defaults. On a parse failure the warning is
        /// logged, and a low edge parsed before the failure is kept.
        /// </summary>
        private void ParseBandWidth(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                int idash = s.IndexOf("-");
                if (idash != -1)
                {
                    string low = s.Substring(0, idash);
                    string high = s.Substring(idash + 1);

                    try
                    {
                        mBandwidthLow = decimal.Parse(low);
                        mBandWidthHigh = decimal.Parse(high);
                    }
                    catch (Exception) // eat it
                    {
                        TraceLog.LogWarning("Error parsing bandwidth string '{0}'", s);
                    }
                }
            }
        }
        /// <summary>
        /// Handles parsing of the waveform data for Schema version 1.03 data
        /// </summary>
        private void ParseWfElement103(XmlElement wf_elm)
        {
            // calculate the number of sample points per channel
            int? dur = XmlUtil.GetAttributeIntValue(wf_elm, "durationperchannel");
            if (!dur.HasValue)
            {
                throw new Data12Exception("no valid channel duration", "durationperchannel");
            }
            // mSamplingRate must already be set by ParseSignalCharacteristicsElement, which the
            // constructor calls first for 1.03.
            mNSamplesPerChannel = SamplesPerChannel(dur.Value, mSamplingRate);

            // check for compression
            bool? comp = Reader12.GetXmlBoolAttribute(wf_elm, "compressflag");
            // Compression picks the decoder first. Only uncompressed data looks at dataencoding,
            // where any value other than exactly Plain, including an absent attribute, is decoded
            // as Base64.
            if (comp.HasValue && comp.Value)
            {
                DecodeCompressedData(wf_elm);
            }
            else // check other encoding methods
            {
                string enc = wf_elm.GetAttribute("dataencoding");
                if ("Plain" == enc)
                {
                    DecodePlainData(wf_elm);
                }
                else // Base64
                {
                    DecodeBase64Data(wf_elm);
                }
            }
            // filterflag marks the stored samples as already filtered; absent means not filtered.
            bool? filt = Reader12.GetXmlBoolAttribute(wf_elm, "filterflag");
            mFiltered = filt ?? false;
        }

        /// <summary>
        /// Reads the 1.04 attributes of parsedwaveforms. Duration, rate, resolution and lead count
        /// are required before decoding and hipass and lowpass after it; each raises
        /// Data12Exception when missing or invalid.
        /// </summary>
        private void ParseWfElement104(XmlElement wf_elm)
        {
            // calculate the number of sample points per channel
            int? dur = XmlUtil.GetAttributeIntValue(wf_elm, "durationperchannel");
            if (!dur.HasValue)
            {
                throw new Data12Exception("no valid channel duration", "durationperchannel");
            }

            float? samp = XmlUtil.GetAttributeFloatValue(wf_elm, "samplespersecond");
            if (!samp.HasValue)
            {
                throw new Data12Exception("No samplespersecond found in schema 1.04 data",
                    "samplespersecond");
            }

            if (!(samp.Value >= 0 && samp.Value <= int.MaxValue))
            {
                throw new Data12Exception("No valid '{0}'", "samplespersecond");
            }

            // The rate is truncated, so 499.9 becomes 499, before it sets the sample count.
            mSamplingRate = (int)samp.Value;
            mNSamplesPerChannel = SamplesPerChannel(dur.Value, mSamplingRate);
            
            float? res = XmlUtil.GetAttributeFloatValue(wf_elm, "resolution");
            
            if (!res.HasValue)
            {
                throw new Data12Exception("No resolution found in schema 1.04 data",
                    "resolution");
            }
            
            mLSB = res.Value;

            int? nchan = XmlUtil.GetAttributeIntValue(wf_elm, "numberofleads");
            if (!nchan.HasValue || nchan.Value < 0)
            {
                throw new Data12Exception("No valid '{0}'", "numberofleads");
            }
            mNChannels = nchan.Value;

            // check for compression
            bool comp = "XLI" == wf_elm.GetAttribute("compression");
            // Only the exact value XLI selects the compressed decoder; otherwise dataencoding
            // picks Plain or, by default, Base64.
            if (comp)
            {
                DecodeCompressedData(wf_elm);
            }
            else // check other encoding methods
            {
                string enc = wf_elm.GetAttribute("dataencoding");
                if ("Plain" == enc)
                {
                    DecodePlainData(wf_elm);
                }
                else // Base64
                {
                    DecodeBase64Data(wf_elm);
                }
            }
            // Recorded so that BuildFilterString and ReconcileFiltersToApply treat the artifact
            // filter as already present.
            mArtifactFilterApplied = Reader12.GetXmlBoolAttribute(wf_elm, "artfiltered") ?? false;

            float? lf = XmlUtil.GetAttributeFloatValue(wf_elm, "hipass");
            if (!lf.HasValue)
            {
                throw new Data12Exception("No valid '{0}' value found in schema 1.04 data", "hipass");
            }
            // hipass sets the low bandwidth edge and lowpass the high edge, replacing the 0 and
            // 500 defaults.
            mBandwidthLow = (decimal)(lf.Value);

            int? hf = XmlUtil.GetAttributeIntValue(wf_elm, "lowpass");
            if (!hf.HasValue)
            {
                throw new Data12Exception("No valid 'lowpass' value found in schema 1.04 data", "lowpass");
            }
            mBandWidthHigh = (decimal)(hf.Value);

            bool? notch = Reader12.GetXmlBoolAttribute(wf_elm, "notchfiltered");
            // The notch text is matched by prefix: one starting with 50 gives LF50, 60 gives LF60,
            // anything else LF_Unknown. Empty text or no notch flag leaves the line filter
            // unchanged.
            if (notch.HasValue && notch.Value)
            {
                string notch_freq = wf_elm.GetAttribute("notchfilterfreqs");
                if (notch_freq.Length > 0)
                {
                    if (notch_freq.StartsWith("50"))
                    {
                        mLineFiltered = LineFilterType.LF50;
                    }
                    else if (notch_freq.StartsWith("60"))
                    {
                        mLineFiltered = LineFilterType.LF60;
                    }
                    else
                    {
                        mLineFiltered = LineFilterType.LF_Unknown;
                    }
                }
            }
            bool? ds_filt = Reader12.GetXmlBoolAttribute(wf_elm, "donotfilter");
            // mFiltered takes the donotfilter attribute, or false when it is absent.
            mFiltered = ds_filt ?? false;
        }

        /// <summary>
        /// Decodes the XLI text into per-channel arrays. Fewer arrays than mNChannels aborts and
        /// extra ones are ignored, and each array's length comes from the decoder, not
        /// mNSamplesPerChannel.
        /// </summary>
        private void DecodeCompressedData(XmlElement wf_elm)
        {
            // do the XLI decoding here
            short[][] channel_data = ECG12Encoder.DecodeCompressedData(mNChannels, wf_elm.InnerText);
            if (channel_data == null || channel_data.Length < mNChannels)
            {
                throw new Data12Exception("Insufficient data from {0}", "XLI compression");
            }
            for (int i = 0; i < mNChannels; i++)
            {
                ChannelData cd = new ChannelData(i, channel_data[i], mSamplingRate, mLSB);
                mChannelData.Add(cd);
            }
        }

        private void DecodePlainData(XmlElement wf_elm) // no compression
        {
            // parse the plain data
            string[] samples = wf_elm.InnerText.Split(' ', '\n');
            // The long casts keep the product from overflowing int; extra tokens are ignored.
            if ((long)samples.Length < ((long)mNChannels * mNSamplesPerChannel))
            {
                throw new Data12Exception("Insufficient data from {0}", "plain encoding");
            }

            for (int i = 0; i < mNChannels; i++)
            {
                short[] sarr = new short[mNSamplesPerChannel];
                int isamp = i * mNSamplesPerChannel;

                for (int j = 0; j < mNSamplesPerChannel; j++)
                {
                    sarr[j] = Convert.ToInt16(samples[isamp++]);
                }
                ChannelData cd = new ChannelData(i, sarr, mSamplingRate, mLSB);

                mChannelData.Add(cd);
            }
        }

        /// <summary>
        /// The Base64 text holds two bytes per sample, channel after channel, so with 5000 samples
        /// per channel, channel 2 starts at byte 20000. Buffer.BlockCopy puts the bytes into shorts
        /// in the machine's byte order.
        /// </summary>
        private void DecodeBase64Data(XmlElement wf_elm)
        {
            string base64_string = wf_elm.InnerText;

            byte[] bdata = Convert.FromBase64String(base64_string);
            // Extra trailing bytes are ignored; fewer than needed aborts.
            if (bdata == null || (long)bdata.Length < 2L * mNChannels * mNSamplesPerChannel)
            {
                throw new Data12Exception("Insufficient data from {0}", "base64 encoding");
            }
            for (int i = 0; i < mNChannels; i++)
            {
                int bstart = 2 * i * mNSamplesPerChannel;
                short[] sarr = new short[mNSamplesPerChannel];
                Buffer.BlockCopy(bdata, bstart, sarr, 0, 2 * mNSamplesPerChannel);
                ChannelData cd = new ChannelData(i, sarr, mSamplingRate, mLSB);
                mChannelData.Add(cd);
            }
        }

        /// <summary>
        /// Converts a duration in milliseconds to a truncated sample count: 10000 ms at 500 Hz
        /// gives 5000, and 1001 ms at 250 Hz gives 250. The product is computed as a long so it
        /// cannot overflow before the check, which rejects negative inputs and counts above
        /// int.MaxValue.
        /// </summary>
        private static int SamplesPerChannel(int duration_ms, int sampling_rate)
        {
            long n = ((long)duration_ms * sampling_rate) / 1000;
            if (duration_ms < 0 || sampling_rate < 0 || n > int.MaxValue)
            {
                throw new Data12Exception("no valid channel duration", "durationperchannel");
            }
            return (int)n;
        }

        /// <summary>
        /// Adds each inop's TimeRange(start, start + duration) to the channel whose leadname sits
        /// on the element three levels above it; starttime 2000 with duration 500 gives 2000 to
        /// 2500. Any failure for one inop, such as a missing or non-integer attribute or an
        /// ancestor that is not an element, is swallowed and that inop skipped. Unknown leads are
        /// ignored.
        /// </summary>
        private void ParseInops(XmlElement meas_elm)
        {
            XmlElementCollection inops = XmlUtil.SelectDescendentElements(meas_elm, "inop");
            foreach (XmlElement inop in inops)
            {
                try
                {
                    int start = int.Parse(inop.GetAttribute("starttime"));
                    int dur = int.Parse(inop.GetAttribute("duration"));

                    XmlElement parent = (XmlElement)inop.ParentNode.ParentNode.ParentNode;
                    string name = parent.GetAttribute("leadname");

                    int ichan = Array.IndexOf(mLeads, name);
                    if (ichan >= 0 && ichan < mChannelData.Count)
                    {
                        TimeRange tr = new TimeRange(start, start + dur);
                        mChannelData[ichan].Add(tr);
                    }
                }
                catch (Exception) // eat it
                {
                }
            }
        }

        /// <summary>
        /// Writes F for the artifact filter, then 50~, 60~ or, for LF5060 and LF_Unknown, a bare ~,
        /// then the low and high edges. A recognised HP or LP type prints its fixed cutoff;
        /// otherwise the stored decimal edge is printed. Artifact on, LF60, HP005 and LP150 give F
        /// 60~ 0.05 - 150 Hz.
        /// </summary>
        private void BuildFilterString()
        {
            StringBuilder sb = new StringBuilder();
            if (mArtifactFilterApplied)
            {
                sb.Append("F ");
            }
            if (mLineFiltered != LineFilterType.LF_None)
            {
                if (mLineFiltered == LineFilterType.LF50)
                {
                    sb.Append("50~ ");
                }
                else if (mLineFiltered == LineFilterType.LF60)
                {
                    sb.Append("60~ ");
                }
                else
                {
                    sb.Append("~ ");
                }
            }
            switch (mHPFiltered)
            {
                case HighPassFilterType.HP005:
                    sb.Append("0.05");
                    break;
                case HighPassFilterType.HP015:
                    sb.Append("0.15");
                    break;
                case HighPassFilterType.HP050:
                    sb.Append("0.5");
                    break;
                default:
                    sb.Append(mBandwidthLow);
                    break;
            }
            sb.Append(" - ");
            switch (mLPFiltered)
            {
                case LowPassFilterType.LP40:
                    sb.Append("40");
                    break;
                case LowPassFilterType.LP100:
                    sb.Append("100");
                    break;
                case LowPassFilterType.LP150:
                    sb.Append("150");
                    break;
                default:
                    sb.Append(mBandWidthHigh);
                    break;
            }
            sb.Append(" Hz");
            mFiltersApplied = sb.ToString();
        }

        /// <summary>
        /// Create an identical copy of another ECG12
        /// </summary>
        public ECG12(ECG12 another)
        {
            // The arrays are cloned and each channel is rebuilt through ChannelData's copy
            // constructor. Every field the parsing constructor sets is carried over, including the
            // finished filter text.
            mRhythmChannels = (int[])another.mRhythmChannels.Clone();       
            mLeads = (string[])another.mLeads.Clone();
            mNRows = another.mNRows;
            mNColumns = another.mNColumns;
            mSamplingRate = another.mSamplingRate;
            mNChannels = another.mNChannels;
            mNSamplesPerChannel = another.mNSamplesPerChannel;
            mLSB = another.mLSB;
            mGain = another.mGain;
            mGroupGain = another.mGroupGain;
            for(int i = 0; i < another.mChannelData.Count; i++)
            {
                ChannelData cd = new ChannelData(another.mChannelData[i]);
                mChannelData.Add(cd);
            }
            mBandwidthLow = another.mBandwidthLow;
            mBandWidthHigh = another.mBandWidthHigh;
            
            mFiltered = another.mFiltered;
            mLineFiltered = another.mLineFiltered;
            mLPFiltered = another.mLPFiltered;
            mHPFiltered = another.mHPFiltered;
            mArtifactFilterApplied = another.mArtifactFilterApplied;
            mFiltersApplied = another.mFiltersApplied;
        }

        /// <summary>
        /// Reconciles the request against the recorded state and runs what remains on every
        /// channel. It then records the result: mFiltered becomes true, a new LP or HP type
        /// replaces the old one, and the artifact flag is ORed in before the text is rebuilt.
        /// </summary>
        public void ApplyFilters(LineFilterType lf, LowPassFilterType lp, HighPassFilterType hp, bool muscle)
        {
            ReconcileFiltersToApply(ref lf, ref lp, ref hp, ref muscle);
            DoFilter(lf, lp, hp, muscle);
            mFiltered = true;
            // Adding the other mains frequency to a recorded one records LF5060: 50 on data with
            // 60 gives LF5060, while 50 on data with no line filter gives LF50.
            if (lf == LineFilterType.LF50 || lf == LineFilterType.LF60)
            {
                mLineFiltered = ((mLineFiltered == LineFilterType.LF50 || mLineFiltered == LineFilterType.LF60) && mLineFiltered != lf) ? LineFilterType.LF5060 : lf;
            }
            if (lp != LowPassFilterType.LP_None)
            {
                mLPFiltered = lp;
            }
            if (hp != HighPassFilterType.HP_None)
            {
                mHPFiltered = hp;
            }
            mArtifactFilterApplied |= muscle;
            BuildFilterString();
        }

        /// <summary>
        /// Removes from the request, through the ref arguments, whatever the data already has.
        /// </summary>
        private void ReconcileFiltersToApply(ref LineFilterType line_filter, ref LowPassFilterType lp_filter, 
            ref HighPassFilterType hp_filter, ref bool muscle)
        {
            // An unknown line filter cannot be run, so it is treated as none.
            if (line_filter == LineFilterType.LF_Unknown)
            {
                line_filter = LineFilterType.LF_None;
            }
            if (line_filter != LineFilterType.LF_None)
            {
                if (line_filter == LineFilterType.LF50)
                {
                    if (mLineFiltered == LineFilterType.LF50 || mLineFiltered == LineFilterType.LF5060)
                    {
                        line_filter = LineFilterType.LF_None;
                    }
                }
                else if (line_filter == LineFilterType.LF60)
                {
                    if (mLineFiltered == LineFilterType.LF60 || mLineFiltered == LineFilterType.LF5060)
                    {
                        line_filter = LineFilterType.LF_None;
                    }
                }
                else if (line_filter == LineFilterType.LF5060)
                {
                    // A combined request on data that already has one frequency keeps only the
                    // missing one, so LF5060 on LF50 data becomes LF60.
                    if (mLineFiltered == LineFilterType.LF50)
                    {
                        line_filter = LineFilterType.LF60;
                    }
                    else if (mLineFiltered == LineFilterType.LF60)
                    {
                        line_filter = LineFilterType.LF50;
                    }
                    else if (mLineFiltered == LineFilterType.LF5060)
                    {
                        line_filter = LineFilterType.LF_None;
                    }
                }
            }

            // The effective upper edge is the bandwidth high edge, lowered to the recorded LP
            // cutoff when the data is marked filtered. A requested LP is dropped unless its cutoff
            // is below that edge: with a high edge of 150, LP150 is dropped and LP100 kept, and
            // after a recorded LP40, LP100 is dropped too.
            if (lp_filter != LowPassFilterType.LP_None)
            {
                decimal hi_pass = mBandWidthHigh;
                if (mFiltered)
                {
                    if (mLPFiltered == LowPassFilterType.LP150)
                    {
                        hi_pass = Math.Min(150M, hi_pass);
                    }
                    else if (mLPFiltered == LowPassFilterType.LP100)
                    {
                        hi_pass = Math.Min(100M, hi_pass);
                    }
                    else if (mLPFiltered == LowPassFilterType.LP40)
                    {
                        hi_pass = Math.Min(40M, hi_pass);
                    }
                }

                if (lp_filter == LowPassFilterType.LP150 && hi_pass <= 150M)
                {
                    lp_filter = LowPassFilterType.LP_None;
                }
                else if (lp_filter == LowPassFilterType.LP100 && hi_pass <= 100M)
                {
                    lp_filter = LowPassFilterType.LP_None;
                }
                else if (lp_filter == LowPassFilterType.LP40 && hi_pass <= 40M)
                {
                    lp_filter = LowPassFilterType.LP_None;
                }
            }

            // Mirrors the low-pass rule. The lower edge is raised to the recorded HP cutoff when
            // filtered, and a requested HP is dropped unless its cutoff is above it: with a low
            // edge of 0.05, HP005 is dropped and HP050 kept.
            if (hp_filter != HighPassFilterType.HP_None)
            {
                decimal lo_pass = mBandwidthLow;
                if (mFiltered)
                {
                    if (mHPFiltered == HighPassFilterType.HP005)
                    {
                        lo_pass = Math.Max(0.05M, lo_pass);
                    }
                    else if (mHPFiltered == HighPassFilterType.HP015)
                    {
                        lo_pass = Math.Max(0.15M, lo_pass);
                    }
                    else if (mHPFiltered == HighPassFilterType.HP050)
                    {
                        lo_pass = Math.Max(0.5M, lo_pass);
                    }
                }

                if (hp_filter == HighPassFilterType.HP005 && lo_pass >= 0.05M)
                {
                    hp_filter = HighPassFilterType.HP_None;
                }
                else if (hp_filter == HighPassFilterType.HP015 && lo_pass >= 0.15M)
                {
                    hp_filter = HighPassFilterType.HP_None;
                }
                else if (hp_filter == HighPassFilterType.HP050 && lo_pass >= 0.5M)
                {
                    hp_filter = HighPassFilterType.HP_None;
                }
            }

            if (mArtifactFilterApplied)
            {
                // turn this off since we already have artifact filter
                muscle = false;
            }
        }

        /// <summary>
        /// Builds one filter per kind from the sampling rate, using NoOpFilter for anything not
        /// requested. It passes the same four instances to every channel in high-pass, low-pass,
        /// line, artifact order.
        /// </summary>
        private void DoFilter(LineFilterType lf, LowPassFilterType lp, 
            HighPassFilterType hp, bool muscle)
        {
            IFilter lf_filt = null; 
            IFilter lp_filt = null;
            IFilter hp_filt = null;
            IFilter muscle_filt = muscle ?
                (IFilter)new ArtifactFilter() :
                new NoOpFilter();

            switch (lf)
            {
                case LineFilterType.LF50:
                    lf_filt = new LineFilter50Hz(this.mSamplingRate);
                    break;
                case LineFilterType.LF60:
                    lf_filt = new LineFilter60Hz(this.mSamplingRate);
                    break;
                case LineFilterType.LF5060:
                default:
                    lf_filt = new NoOpFilter(); // cannot apply both!
                    break;
            }

            switch (lp)
            {
                case LowPassFilterType.LP150:
                    lp_filt = new LP150Filter(mSamplingRate);
                    break;
                case LowPassFilterType.LP100:
                    lp_filt = new LP100Filter(mSamplingRate);
                    break;
                case LowPassFilterType.LP40:
                    lp_filt = new LP40Filter(mSamplingRate);
                    break;
                default:
                    lp_filt = new NoOpFilter();
                    break;
            }

            switch (hp)
            {
                case HighPassFilterType.HP005:
                    hp_filt = new HP005Filter(mSamplingRate);
                    break;
                case HighPassFilterType.HP015:
                    hp_filt = new HP015Filter(mSamplingRate);
                    break;
                case HighPassFilterType.HP050:
                    hp_filt = new HP050Filter(mSamplingRate);
                    break;
                default:
                    hp_filt = new NoOpFilter();
                    break;
            }

            for (int i = 0; i < mChannelData.Count; i++)
            {
                ChannelData cd = (ChannelData)mChannelData[i];
                // apply filters in order, even if they are NoOPs
                cd.ApplyFilters(hp_filt, lp_filt, lf_filt, muscle_filt);
            }
        }

        /// <summary>
        /// Whether the samples are marked filtered, as of parsing or the latest ApplyFilters.
        /// </summary>
        internal bool Filtered { get { return mFiltered; } }
        #region IECG12

        public int NChannels
        {
            // Counts lead names, not the decoded channel count mNChannels.
            get { return mLeads.Length; }
        }

        /// <summary>
        /// Returns the lead index for a rhythm slot; slots run from 0 to NRhythmChannels - 1, and
        /// any other slot throws from the array access.
        /// </summary>
        public int RhythmChannel(int rhythm_index)
        {
            return mRhythmChannels[rhythm_index];
        }

        /// <summary>
        /// Maps a grid cell to a lead index column by column: with 3 rows, row 1 of column 2 gives
        /// 2 * 3 + 1 = 7. Cells outside the grid throw IndexOutOfRangeException.
        /// </summary>
        public int TwelveLeadChannel(int row, int column)
        {
            if (row < 0 || row >= mNRows || column < 0 || column >= mNColumns)
            {
                throw new IndexOutOfRangeException("row or column");
            }
            int ret_index = column * mNRows + row;

            return ret_index;
        }

        /// <summary>
        /// Indexes the decoded channel list directly, so an index past its end throws.
        /// </summary>
        public IChannelData ChannelData(int channel_index)
        {
            return mChannelData[channel_index];
        }

        public string LeadName(int channel_index)
        {
            return mLeads[channel_index];
        }

        public string Filters { get { return mFiltersApplied; } }
        public int SamplingRate { get { return mSamplingRate; } }
        public int NRhythmChannels { get { return mRhythmChannels.Length; } }        
        public int NRows { get { return mNRows; }}
        public int NColumns { get { return mNColumns; } }
        public float LeadGain { get { return mGain; } }
        public float GroupGain { get { return mGroupGain; } }
        #endregion
    }
}
