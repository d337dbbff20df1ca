/*
 * Converts a DMContext into a PatientInfoModel in four sections: encounter, episode of care,
 * patient details and allergies. Each section runs in its own try block. A failure shows a message
 * box naming that section, leaves it partly filled and lets the later sections run. Patient
 * details are read from the episode of care, or from the encounter when no episode exists. Null is
 * returned only for a null context.
 */
using System;
using DocumentManagement.XForms.Utils.InfoPacient;
using MinoTia.DocumentManagement;
using cMET = MinoTia.HL7.CMET;
using ADT = MinoTia.HL7.ITS.ADT;
using System.Windows.Forms;

namespace DocumentManagement.XForms.Utils.Util
{
    public class PatientInfoTranslator
    {
        public PatientInfoModel DmContextToPatientInfoModel(DMContext _context)
        {
            PatientInfoModel patient = new PatientInfoModel();
            // A null context returns null before any section runs, and the model created above is
            // discarded.
            if (_context == null)
            {
                return null;
            }

            // case: Encounter
            ADT.Encounter encounter = _context.Encounter;

            // May be null. The episode section below then substitutes the encounter as the source
            // for patient details.
            ADT.Encounter episodeOfCare = _context.EpisodeOfCare;

            #region encounter
            try
            {
                patient.Encounter = new PatientEncounter();
                // With at least one id, every id is copied and the department is read from the
                // first organization contained in the first responsible party's organization. Any
                // missing link along that path throws, and the catch reports it after the ids are
                // already set.
                if (encounter.id.Count > 0)
                {
                   
                    #region EncounterID
                    patient.Encounter.EncounterID = new II[encounter.id.Count];
                    for(int i = 0; i < encounter.id.Count; i++)
                    {
                        patient.Encounter.EncounterID[i] = new II();
                        patient.Encounter.EncounterID[i].root = encounter.id[i].root;
                        patient.Encounter.EncounterID[i].extension = encounter.id[i].extension; 
                    }
                    #endregion EncounterID
                    
                    #region DepartmentID & DepartmentName
                    patient.Encounter.DepartmentID = new II();
                    // Root, extension and name all come from the same part organization: its first
                    // id and first name entry.
                    patient.Encounter.DepartmentID.root = encounter.responsibleParty[0].assignedOrganization.Item.organizationContains[0].partOrganization.id[0].root;
                    patient.Encounter.DepartmentID.extension = encounter.responsibleParty[0].assignedOrganization.Item.organizationContains[0].partOrganization.id[0].extension;
                    patient.Encounter.DepartmentName = encounter.responsibleParty[0].assignedOrganization.Item.organizationContains[0].partOrganization.name[0].organizationName;
                    #endregion DepartmentID & DepartmentName
                    
                    #region CreationDate
                    patient.Encounter.CreationDate = encounter.CreationDate.dateTimeValue.Value;
                    #endregion CreationDate
                }
                else
                {
                    // With no ids, one empty EncounterID and an empty department are filled in.
                    // CreationDateSpecified false makes XmlSerializer omit CreationDate.
                    patient.Encounter.EncounterID = new II[1];
                    patient.Encounter.EncounterID[0] = new II();
                    patient.Encounter.EncounterID[0].root = "";
                    patient.Encounter.EncounterID[0].extension = "";

                    patient.Encounter.DepartmentID = new II();
                    patient.Encounter.DepartmentID.root = "";
                    patient.Encounter.DepartmentID.extension = "";
                    patient.Encounter.DepartmentName = "";
                    patient.Encounter.CreationDateSpecified = false;
                }
                #endregion encounter
            }
            catch (Exception exp)
            {
                MessageBox.Show("Eroare la setare Encounter; " + exp.Message);
            }
            #region episodeOfCare
            try
            {
                patient.EpisodeOfCare = new PatientEpisodeOfCare();
                // When the context has no episode, EpisodeOfCare stays an empty object with no
                // ids, department or date. The encounter is then used only as the source for the
                // patient section.
                if (episodeOfCare == null)
                {
                    episodeOfCare = encounter;
                }
                else
                {                  
                    #region EpisodeID
                    // With no ids, EpisodeID stays null, but department and date are still read
                    // below.
                    if (episodeOfCare.id.Count > 0)
                    {
                        patient.EpisodeOfCare.EpisodeID = new II[episodeOfCare.id.Count];
                        for (int i = 0; i < episodeOfCare.id.Count; i++)
                        {
                            patient.EpisodeOfCare.EpisodeID[i] = new II();
                            patient.EpisodeOfCare.EpisodeID[i].root = episodeOfCare.id[i].root;
                            patient.EpisodeOfCare.EpisodeID[i].extension = episodeOfCare.id[i].extension;
                        }
                    }
                        #endregion EpisodeID
                    
                    #region DepartmentID & DepartmentName
                    patient.EpisodeOfCare.DepartmentID = new II();
                    patient.EpisodeOfCare.DepartmentID.root = episodeOfCare.responsibleParty[0].assignedOrganization.Item.organizationContains[0].partOrganization.id[0].root;
                    patient.EpisodeOfCare.DepartmentID.extension = episodeOfCare.responsibleParty[0].assignedOrganization.Item.organizationContains[0].partOrganization.id[0].extension;
                    patient.EpisodeOfCare.DepartmentName = episodeOfCare.responsibleParty[0].assignedOrganization.Item.organizationContains[0].partOrganization.name[0].organizationName;
                    #endregion DepartmentID & DepartmentName
                    
                    #region CreationDate
                    patient.EpisodeOfCare.CreationData = episodeOfCare.CreationDate.dateTimeValue.Value;
                    #endregion CreationDate
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("Eroare la setare EpisodeOfCare; " + exp.Message);
            }
            #endregion episodeOfCare

            #region patient
            try
            {
                // Every address, country and town field is given an empty default first. They stay
                // non-null even if the address or person reads below throw.
                patient.PatientInfo = new PatientPatientInfo();
                patient.PatientInfo.Gender = new CE();
                patient.PatientInfo.Adress1 = "";
                patient.PatientInfo.Adress2 = "";
                patient.PatientInfo.Adress3 = "";
                patient.PatientInfo.Country = new CE();
                patient.PatientInfo.Country.name = "";
                patient.PatientInfo.Country.code = "";
                patient.PatientInfo.Country.codeSystem = "";

                patient.PatientInfo.Town = new CE();
                patient.PatientInfo.Town.name = "";
                patient.PatientInfo.Town.code = "";
                patient.PatientInfo.Town.codeSystem = "";

                // Up to three address lines come from the first three addr entries. For example,
                // two entries fill Adress1 and Adress2 from their text and leave Adress3 empty.
                // Country and town names come only from the first entry, through ToString, and
                // their codes stay empty.
                if(episodeOfCare.subject.patient.addr != null && episodeOfCare.subject.patient.addr.Count  > 0)
                {
                    

                    patient.PatientInfo.Adress1 = episodeOfCare.subject.patient.addr[0] == null ? "" : episodeOfCare.subject.patient.addr[0].text;
                    patient.PatientInfo.Adress2 = episodeOfCare.subject.patient.addr.Count < 2 ? "" : episodeOfCare.subject.patient.addr[1].text;
                    patient.PatientInfo.Adress3 = episodeOfCare.subject.patient.addr.Count < 3 ? "" : episodeOfCare.subject.patient.addr[2].text;
                    if(episodeOfCare.subject.patient.addr[0] != null && episodeOfCare.subject.patient.addr[0].country != null)
                    {
                        patient.PatientInfo.Country.name = episodeOfCare.subject.patient.addr[0].country.ToString();
                    }
                    if (episodeOfCare.subject.patient.addr[0] != null && episodeOfCare.subject.patient.addr[0].city != null)
                    {
                        patient.PatientInfo.Town.name = episodeOfCare.subject.patient.addr[0].city.ToString();
                    }
                    
                }
                // Name, gender and birth date are set in order before the patient id. The id is
                // taken from the second id entry, index 1, so a person with fewer than two ids
                // throws here, keeping the earlier fields.
                cMET.Person person = episodeOfCare.subject.patient.Item;
                patient.PatientInfo.FamilyName = person.name[0].familyName;
                patient.PatientInfo.GivenName = person.name[0].givenName;
                patient.PatientInfo.Gender.name = person.administrativeGenderCode.displayName;
                patient.PatientInfo.Gender.codeSystem = person.administrativeGenderCode.codeSystem;
                patient.PatientInfo.Gender.code = person.administrativeGenderCode.code;
                patient.PatientInfo.DateOfBirth = person.birthTime.dateTimeValue.Value;
                patient.PatientInfo.PatientID = new II();
                patient.PatientInfo.PatientID.root = person.id[1].root;
                patient.PatientInfo.PatientID.extension = person.id[1].extension;
            }
            catch (Exception exp)
            {
                MessageBox.Show("Eroare la setare PatientInfo; " + exp.Message);
            }
            #endregion patient

            #region Allergies
            try
            {
                // With a null or empty allergy list, Alergies stays null.
                if (_context.AllergyList != null && _context.AllergyList.Count > 0)
                {
                    patient.Alergies = new PatientAlergie[_context.AllergyList.Count];
                    for (int i = 0; i < _context.AllergyList.Count; i++)
                    {
                        patient.Alergies[i] = new PatientAlergie();
                        patient.Alergies[i].allergy = new CE();
                        patient.Alergies[i].allergy.code = _context.AllergyList[i].allergy.code;
                        patient.Alergies[i].allergy.codeSystem = _context.AllergyList[i].allergy.codeSystem;
                        // The source displayName becomes the model's name field.
                        patient.Alergies[i].allergy.name = _context.AllergyList[i].allergy.displayName;
                        patient.Alergies[i].CreationDate = _context.AllergyList[i].CreationDate;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("Eroare la setare Allergies; " + exp.Message);
            }
            #endregion Allergies

            // Returned even when sections failed, with those sections left at their defaults or
            // partly filled.
            return patient;
           
        }
    }
}
