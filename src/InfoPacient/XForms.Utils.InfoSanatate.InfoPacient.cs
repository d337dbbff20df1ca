/*
 * Plain data classes that XmlSerializer maps to and from a patient record: demographics in
 * PatientPatientInfo, plus allergies, episodes of care and encounters. II holds an identifier as
 * root plus extension, and CE holds a coded value as code, codeSystem and name. Scalar properties
 * marked XmlAttribute become attributes named after the property, while II and CE properties
 * become child elements. Each DateTime is paired with an XmlIgnore'd bool named after it plus
 * Specified, which XmlSerializer checks to decide whether to write that date. PatientPatientInfo
 * derives those flags from the date itself, while the other classes set them on any assignment and
 * also let callers set them.
 */
namespace DocumentManagement.XForms.Utils.InfoPacient {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Serializable()]
    public class PatientPatientInfo {
        
        /// <summary>
        /// PatientID, Gender, Country and Town carry no XmlAttribute, so each is written as a child
        /// element holding the II or CE members.
        /// </summary>
        private II patientIDField;
        
        private CE genderField;
        
        private CE countryField;
        
        private CE townField;
        
        private string familyNameField;
        
        private string givenNameField;
        
        private System.DateTime dateOfBirthField;
        
        /// <summary>
        /// Changed only by the DateOfBirth setter, so it always reflects the last value assigned
        /// there.
        /// </summary>
        private bool dateOfBirthFieldSpecified;
        
        private System.DateTime dateOfDeathField;
        
        private bool dateOfDeathFieldSpecified;
        
        private string emailAdressField;
        
        private string homePhoneNumberField;
        
        private string workPhoneNumberField;
        
        private string mobilePhoneNumberField;
        
        private string adress2Field;
        
        private string adress3Field;
        
        /// <summary>
        /// The address and contact strings are free text; nothing here checks their format, and a
        /// null value leaves the attribute out of the XML.
        /// </summary>
        private string adress1Field;
        
        /// <remarks/>
        public II PatientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        /// <remarks/>
        public CE Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        /// <remarks/>
        public CE Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public CE Town {
            get {
                return this.townField;
            }
            set {
                this.townField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FamilyName {
            get {
                return this.familyNameField;
            }
            set {
                this.familyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GivenName {
            get {
                return this.givenNameField;
            }
            set {
                this.givenNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime DateOfBirth {
            get {
                return this.dateOfBirthField;
            }
            // Assigning the date also updates DateOfBirthSpecified, so callers never set the flag
            // separately.
            set {
                this.dateOfBirthField = value;
                // DateTime.MinValue, the default of an unassigned DateTime, counts as absent.
                // Assigning MinValue clears the flag and the attribute is omitted; any other value
                // sets it and the attribute is written.
                if(this.dateOfBirthField != System.DateTime.MinValue) 
                    this.dateOfBirthFieldSpecified = true;
                else
                    this.dateOfBirthFieldSpecified = false;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateOfBirthSpecified {
            // Get-only, so on reading XML the flag is set through the DateOfBirth setter when the
            // attribute is present. The flag stays false on a new object until a non-MinValue date
            // is assigned.
            get {
                return this.dateOfBirthFieldSpecified;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime DateOfDeath {
            get {
                return this.dateOfDeathField;
            }
            set {
                this.dateOfDeathField = value;
                // Same rule as DateOfBirth: MinValue clears DateOfDeathSpecified, and any other
                // value sets it. A patient with no death date therefore has no DateOfDeath
                // attribute.
                if(this.dateOfDeathField != System.DateTime.MinValue) 
                    this.dateOfDeathFieldSpecified = true;
                else
                    this.dateOfDeathFieldSpecified = false;

            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateOfDeathSpecified {
            // XmlIgnore keeps this flag out of the XML. XmlSerializer reads it only to decide
            // whether DateOfDeath is written.
            get {
                return this.dateOfDeathFieldSpecified;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EmailAdress {
            get {
                return this.emailAdressField;
            }
            set {
                this.emailAdressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HomePhoneNumber {
            get {
                return this.homePhoneNumberField;
            }
            set {
                this.homePhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WorkPhoneNumber {
            get {
                return this.workPhoneNumberField;
            }
            set {
                this.workPhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MobilePhoneNumber {
            get {
                return this.mobilePhoneNumberField;
            }
            set {
                this.mobilePhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Adress2 {
            get {
                return this.adress2Field;
            }
            set {
                this.adress2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Adress3 {
            get {
                return this.adress3Field;
            }
            set {
                this.adress3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Adress1 {
            get {
                return this.adress1Field;
            }
            set {
                this.adress1Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    public class II {
        
        /// <summary>
        /// Both members have no XmlAttribute, so they serialize as child elements named root and
        /// extension; either may be null, and a null one is left out.
        /// </summary>
        private string rootField;
        
        private string extensionField;
        
        /// <remarks/>
        public string root {
            get {
                return this.rootField;
            }
            set {
                this.rootField = value;
            }
        }
        
        /// <remarks/>
        public string extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    public class CE {
        
        /// <summary>
        /// code, codeSystem and name serialize as child elements of the same names; nothing here
        /// ties a code to its codeSystem or checks the name.
        /// </summary>
        private string codeField;
        
        private string codeSystemField;
        
        private string nameField;
        
        /// <remarks/>
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string codeSystem {
            get {
                return this.codeSystemField;
            }
            set {
                this.codeSystemField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    public class PatientAlergie {
        
        private CE allergyField;
        
        private System.DateTime creationDateField;
        
        /// <summary>
        /// Unlike PatientPatientInfo, this flag is true after any assignment of CreationDate,
        /// including DateTime.MinValue, and can also be set directly.
        /// </summary>
        private bool creationDateFieldSpecified;
        
        /// <remarks/>
        public CE allergy {
            get {
                return this.allergyField;
            }
            set {
                this.allergyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
                // Setting the date turns the flag on, so to send a date as absent, set
                // CreationDateSpecified to false after assigning the date, not before.
                this.creationDateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreationDateSpecified {
            get {
                return this.creationDateFieldSpecified;
            }
            // The public setter lets XmlSerializer mark the date as present when it reads one. It
            // also lets callers suppress the attribute without changing the stored value.
            set {
                this.creationDateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    public class PatientEpisodeOfCare {
        
        private II[] episodeIDField;
        
        private II departmentIDField;
        
        private string departmentNameField;
        
        private System.DateTime creationDataField;
        
        /// <summary>
        /// Follows the same pattern as PatientAlergie: any CreationData assignment sets it, and the
        /// setter can clear it.
        /// </summary>
        private bool creationDataFieldSpecified;
        
        private string weightField;
        
        private string highField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EpisodeID")]
        public II[] EpisodeID {
            // XmlElement on the array writes each II as a sibling EpisodeID element with no
            // wrapper element. A null array writes none, and reading collects every EpisodeID
            // element back into the array.
            get {
                return this.episodeIDField;
            }
            set {
                this.episodeIDField = value;
            }
        }
        
        /// <remarks/>
        public II DepartmentID {
            get {
                return this.departmentIDField;
            }
            set {
                this.departmentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DepartmentName {
            get {
                return this.departmentNameField;
            }
            set {
                this.departmentNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime CreationData {
            get {
                return this.creationDataField;
            }
            set {
                this.creationDataField = value;
                // Any value, MinValue included, marks CreationData as present. Set
                // CreationDataSpecified to false afterwards to leave it out.
                this.creationDataFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreationDataSpecified {
            get {
                return this.creationDataFieldSpecified;
            }
            set {
                this.creationDataFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Weight {
            // Weight and High are plain strings, so no number, unit or range is checked here.
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string High {
            get {
                return this.highField;
            }
            set {
                this.highField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    public class PatientEncounter {
        
        private II[] encounterIDField;
        
        private II departmentIDField;
        
        private string departmentNameField;
        
        private System.DateTime creationDateField;
        
        /// <summary>
        /// Kept true once CreationDate is assigned; only the CreationDateSpecified setter turns it
        /// off again.
        /// </summary>
        private bool creationDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EncounterID")]
        public II[] EncounterID {
            // Like EpisodeID, each II is written as its own EncounterID element directly under the
            // encounter, with no wrapper.
            get {
                return this.encounterIDField;
            }
            set {
                this.encounterIDField = value;
            }
        }
        
        /// <remarks/>
        public II DepartmentID {
            get {
                return this.departmentIDField;
            }
            set {
                this.departmentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DepartmentName {
            get {
                return this.departmentNameField;
            }
            set {
                this.departmentNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
                // Order matters: a later CreationDate assignment turns the flag back on, even
                // after it was cleared.
                this.creationDateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreationDateSpecified {
            get {
                return this.creationDateFieldSpecified;
            }
            set {
                // The setter lets XmlSerializer mark the date as present when reading, and lets
                // callers omit the attribute while the stored date remains.
                this.creationDateFieldSpecified = value;
            }
        }
    }
}
