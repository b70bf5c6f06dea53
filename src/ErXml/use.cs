using System;
using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class use {
        
        private string idField;
        
        private DateTime realStartTimeField;
        
        private string referenceIDField;
        
        private string institutionNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DateTime realStartTime {
            get {
                return this.realStartTimeField;
            }
            set {
                this.realStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referenceID {
            get {
                return this.referenceIDField;
            }
            set {
                this.referenceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string institutionName {
            get {
                return this.institutionNameField;
            }
            set {
                this.institutionNameField = value;
            }
        }

        public use() {
        }

        /// <summary>
        /// The id is the device's own case id, which loading an index stores as InternalId; a case
        /// without one gives its IncidentCaseId. Reference and institution are left out when unset.
        /// </summary>
        public use(IIncidentCase incident_case) {
            this.idField = incident_case.IncidentCaseId;
            this.realStartTimeField = incident_case.Epoch;
            Impl.IncidentCase ic = incident_case as Impl.IncidentCase;
            if (ic != null) {
                if (!string.IsNullOrEmpty(ic.InternalId)) {
                    this.idField = ic.InternalId;
                }
                this.referenceIDField = ic.ReferenceID_internal;
                this.institutionNameField = ic.InstitutionName_internal;
            }
        }
    }
}
