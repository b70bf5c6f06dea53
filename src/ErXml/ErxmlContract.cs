using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Ionic.Zip;
using Zentevik.LanmeBex.DataSDK.ECGRendering;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListGrid {
		
		private waveFormListGridHLineList hLineListField;
		
		private waveFormListGridVLine[] vLineListField;
		
		private int channelIDField;
		
		public waveFormListGridHLineList hLineList {
			get {
				return this.hLineListField;
			}
			set {
				this.hLineListField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("vLine", IsNullable=false)]
		public waveFormListGridVLine[] vLineList {
			get {
				return this.vLineListField;
			}
			set {
				this.vLineListField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int channelID {
			get {
				return this.channelIDField;
			}
			set {
				this.channelIDField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListGridHLineList {
		
		private waveFormListGridHLineListHLine[] hLineField;
		
		private string scaleUnitsField;
		
		private float scaleUnitsPerMMField;
		
		[System.Xml.Serialization.XmlElementAttribute("hLine")]
		public waveFormListGridHLineListHLine[] hLine {
			get {
				return this.hLineField;
			}
			set {
				this.hLineField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string scaleUnits {
			get {
				return this.scaleUnitsField;
			}
			set {
				this.scaleUnitsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float scaleUnitsPerMM {
			get {
				return this.scaleUnitsPerMMField;
			}
			set {
				this.scaleUnitsPerMMField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListGridHLineListHLine {
		
		private float unitsDivField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float unitsDiv {
			get {
				return this.unitsDivField;
			}
			set {
				this.unitsDivField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListGridVLine {
		
		private float msDivField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float msDiv {
			get {
				return this.msDivField;
			}
			set {
				this.msDivField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListWaveForm {
		
		private waveFormListWaveFormScale scaleField;
		
		private waveFormListWaveFormExternalFile externalFileField;
		
		private long msecsField;
		
		private string typeField;
		
		private int idField;
		
		private bool validField;

		private bool validFieldSpecified;
		
		private bool compressedField;

		private bool compressedFieldSpecified;
		
		private string compressionTypeField;
		
		private string dataTypeField;
		
		private bool bigEndianFlagField;

		private bool bigEndianFlagFieldSpecified;
		
		private int bitsPerSampleField;
		
		private int sampleRateField;
		
		private int channelIDField;
		
		private long fileOffsetField;

		private bool fileOffsetFieldSpecified;
		
		private long lengthField;

		private bool lengthFieldSpecified;
		
		public waveFormListWaveFormScale scale {
			get {
				return this.scaleField;
			}
			set {
				this.scaleField = value;
			}
		}
		
		public waveFormListWaveFormExternalFile externalFile {
			get {
				return this.externalFileField;
			}
			set {
				this.externalFileField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long msecs {
			get {
				return this.msecsField;
			}
			set {
				this.msecsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool valid {
			get {
				return this.validField;
			}
			set {
				this.validField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool validSpecified {
			get {
				return this.validFieldSpecified;
			}
			set {
				this.validFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool compressed {
			get {
				return this.compressedField;
			}
			set {
				this.compressedField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool compressedSpecified {
			get {
				return this.compressedFieldSpecified;
			}
			set {
				this.compressedFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string compressionType {
			get {
				return this.compressionTypeField;
			}
			set {
				this.compressionTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string dataType {
			get {
				return this.dataTypeField;
			}
			set {
				this.dataTypeField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bigEndianFlag {
			get {
				return this.bigEndianFlagField;
			}
			set {
				this.bigEndianFlagField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bigEndianFlagSpecified {
			get {
				return this.bigEndianFlagFieldSpecified;
			}
			set {
				this.bigEndianFlagFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int bitsPerSample {
			get {
				return this.bitsPerSampleField;
			}
			set {
				this.bitsPerSampleField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int sampleRate {
			get {
				return this.sampleRateField;
			}
			set {
				this.sampleRateField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int channelID {
			get {
				return this.channelIDField;
			}
			set {
				this.channelIDField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long fileOffset {
			get {
				return this.fileOffsetField;
			}
			set {
				this.fileOffsetField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool fileOffsetSpecified {
			get {
				return this.fileOffsetFieldSpecified;
			}
			set {
				this.fileOffsetFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long length {
			get {
				return this.lengthField;
			}
			set {
				this.lengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool lengthSpecified {
			get {
				return this.lengthFieldSpecified;
			}
			set {
				this.lengthFieldSpecified = value;
			}
		}


        private static Boolean sOverrideScale = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.ErXml.waveFormListWaveForm.OverrideECGScale", false);

		public waveFormListWaveForm() {
		}

        public waveFormListWaveForm(IECGDataSegment seg)
        {
            this.msecsField = seg.StartTime;
            this.idField = seg.SegmentID;
            this.bitsPerSampleField = seg.BitsPerSample;
            this.sampleRateField = seg.SampleRate;
            this.channelIDField = seg.ChannelID;
            Impl.IECGDataSegment_Internal internalEcgSeg = seg as Impl.IECGDataSegment_Internal;
            if (internalEcgSeg != null)
            {
                this.bigEndianFlagField = internalEcgSeg.BigEndian;
                this.bigEndianFlagFieldSpecified = true;
            }

            int lead = seg.LeadID;
            String lead_name = ECGLeadLUT.LookupAsciiName(lead);
            if (lead < 128)
            {
                lead_name = "lead" + lead_name;
            }
            this.typeField = lead_name;
            this.scaleField = new waveFormListWaveFormScale();
            this.scaleField.lsbValue = (float)seg.LSBUnit;
            this.scaleField.scaleUnits = seg.Unit.ToString();
            if (sOverrideScale && ECGLeadLUT.IsECGLead(lead))
            {
              IRenderingHints p20hints = new RenderingHints_20mm();
              this.scaleField.scaleMax = p20hints.Ymax;
              this.scaleField.scaleMin = p20hints.Ymin;
              this.scaleField.scaleUnitsPerMM = p20hints.Yunit_per_mm;
              this.scaleField.scaleUnitsPerMMSpecified = true;
            }
            else
            {
              this.scaleField.scaleMax = (float)seg.ScaleMax;
              this.scaleField.scaleMin = (float)seg.ScaleMin;
              IRenderingHints hints = seg as IRenderingHints;
              if (hints != null)
              {
                this.scaleField.scaleUnitsPerMM = hints.Yunit_per_mm;
                this.scaleField.scaleUnitsPerMMSpecified = true;
              }
            }

            Impl.FeatureLine[] lines = internalEcgSeg != null ? internalEcgSeg.FeatureLines : null;
            if (lines != null && lines.Length > 0)
            {
                waveFormListWaveFormScaleFeatureLine[] js_lines = new waveFormListWaveFormScaleFeatureLine[lines.Length];
                for (int i = 0; i < lines.Length; ++i)
                {
                    js_lines[i] = new waveFormListWaveFormScaleFeatureLine();
                    js_lines[i].lineType = lines[i].LineType.ToString();
                    js_lines[i].scaleValue = lines[i].LinePosition;
                }
                this.scaleField.featureLine = js_lines;
            }

		}

        public waveFormListWaveForm(IVitalDataSegment seg)
        {
            this.msecsField = seg.StartTime;
            this.idField = seg.SegmentID;
            this.sampleRateField = seg.SampleRate;
            int lead = seg.SourceLeadID;
            String lead_name = ECGLeadLUT.LookupAsciiName(lead);
            this.typeField = lead_name;
            this.scaleField = new waveFormListWaveFormScale();
            this.scaleField.scaleUnits = seg.Unit.ToString();
            this.scaleField.scaleMin = 0.0f;
            this.scaleField.scaleMax = 1.0f;

            Impl.IVitalDataSegment_Internal internalVitalSeg = seg as Impl.IVitalDataSegment_Internal;
            if (internalVitalSeg != null)
            {
              this.bigEndianFlagField = internalVitalSeg.BigEndian;
              this.bigEndianFlagFieldSpecified = true;
              this.bitsPerSampleField = internalVitalSeg.BitsPerSample;
              this.channelIDField = internalVitalSeg.ChannelID;
              this.scaleField.lsbValue = (float)internalVitalSeg.LSBUnit;
              this.scaleField.scaleMax = 4096 * this.scaleField.lsbValue;
            }
        }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListWaveFormScale {
		
		private waveFormListWaveFormScaleFeatureLine[] featureLineField;
		
		private float lsbValueField;
		
		private string scaleUnitsField;
		
		private float scaleUnitsPerMMField;

		private bool scaleUnitsPerMMFieldSpecified;
		
		private float scaleMaxField;
		
		private float scaleMinField;
		
		private float offsetField;

		private bool offsetFieldSpecified;

        public waveFormListWaveFormScale()
        {
            scaleUnitsField = "mV";
        }
		
		[System.Xml.Serialization.XmlElementAttribute("featureLine")]
		public waveFormListWaveFormScaleFeatureLine[] featureLine {
			get {
				return this.featureLineField;
			}
			set {
				this.featureLineField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float lsbValue {
			get {
				return this.lsbValueField;
			}
			set {
				this.lsbValueField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("mV")]
		public string scaleUnits {
			get {
				return this.scaleUnitsField;
			}
			set {
				this.scaleUnitsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float scaleUnitsPerMM {
			get {
				return this.scaleUnitsPerMMField;
			}
			set {
				this.scaleUnitsPerMMField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool scaleUnitsPerMMSpecified {
			get {
				return this.scaleUnitsPerMMFieldSpecified;
			}
			set {
				this.scaleUnitsPerMMFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float scaleMax {
			get {
				return this.scaleMaxField;
			}
			set {
				this.scaleMaxField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float scaleMin {
			get {
				return this.scaleMinField;
			}
			set {
				this.scaleMinField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float offset {
			get {
				return this.offsetField;
			}
			set {
				this.offsetField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool offsetSpecified {
			get {
				return this.offsetFieldSpecified;
			}
			set {
				this.offsetFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListWaveFormScaleFeatureLine {
		
		private float scaleValueField;
		
		private string lineTypeField;

        public waveFormListWaveFormScaleFeatureLine()
        {
            lineTypeField = "solid";
        }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float scaleValue {
			get {
				return this.scaleValueField;
			}
			set {
				this.scaleValueField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("solid")]
		public string lineType {
			get {
				return this.lineTypeField;
			}
			set {
				this.lineTypeField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class waveFormListWaveFormExternalFile {
		
		private string fileNameField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string fileName {
			get {
				return this.fileNameField;
			}
			set {
				this.fileNameField = value;
			}
		}
	}
}

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    class ChannelComparer : IComparer<waveFormListChannel>
    {
        public int Compare(waveFormListChannel x, waveFormListChannel y)
        {
            return x.id - y.id;
        }
    }
}
