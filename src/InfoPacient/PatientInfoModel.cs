/*
 * Describes the patient XML that XmlSerializer reads and writes. It holds patient details,
 * allergies, episode of care and encounter, and PatientInfoTranslator fills it from a DMContext.
 * Read deserializes it from the "/proforma/patient" node.
 */
using System.Xml.Serialization;

namespace DocumentManagement.XForms.Utils.InfoPacient
{
    /// <summary>
    /// The root element name "patient" must match the node that Read selects, or deserialization
    /// fails.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("patient")]
    public class PatientInfoModel
    {

        private PatientPatientInfo patientInfoField;

        private PatientAlergie[] alergiesField;

        private PatientEpisodeOfCare episodeOfCareField;

        private PatientEncounter encounterField;


        public PatientPatientInfo PatientInfo
        {
            get
            {
                return this.patientInfoField;
            }
            set
            {
                this.patientInfoField = value;
            }
        }

        /// <summary>
        /// Each array entry is written as an Alergie element; with IsNullable false no xsi:nil
        /// element is written for null entries.
        /// </summary>
        [XmlArrayItemAttribute("Alergie", IsNullable = false)]
        public PatientAlergie[] Alergies
        {
            get
            {
                return this.alergiesField;
            }
            set
            {
                this.alergiesField = value;
            }
        }

        public PatientEpisodeOfCare EpisodeOfCare
        {
            get
            {
                return this.episodeOfCareField;
            }
            set
            {
                this.episodeOfCareField = value;
            }
        }

        public PatientEncounter Encounter
        {
            get
            {
                return this.encounterField;
            }
            set
            {
                this.encounterField = value;
            }
        }
    }
}
