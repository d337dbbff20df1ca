using System;
using System.Collections.Generic;
using DocumentManagement.XForms.Utils.InfoPacient;
using DocumentManagement.XForms.Utils.Util;
using MinoTia.DocumentManagement;
using MinoTia.DocumentManagement.DataTypes;
using MinoTia.HL7.CMET;
using MinoTia.HL7.ITS;
using MinoTia.HL7.ITS.ADT;
using Xunit;
using II = MinoTia.HL7.ITS.II;

namespace DocumentManagement.XForms.Utils.Tests
{
    public class PatientInfoTranslatorTests
    {
        private static Encounter EncounterOf(string id, string department, string familyName)
        {
            Organization part = new Organization { id = new List<II> { new II { root = "2.16.840.1.113883.3.9", extension = department } }, name = new List<ON> { new ON { organizationName = department } } };
            Person person = new Person
            {
                id = new List<II> { new II { root = "2.16.840.1.113883.3.1", extension = "1800517000000" }, new II { root = "2.16.840.1.113883.3.7", extension = "P-" + familyName } },
                name = new List<PN> { new PN { familyName = familyName, givenName = "Ana" } },
                administrativeGenderCode = new CD { code = "F", codeSystem = "2.16.840.1.113883.5.1", displayName = "Female" },
                birthTime = new TS { dateTimeValue = new DateTime(1980, 5, 17) }
            };
            return new Encounter
            {
                id = new List<II> { new II { root = "2.16.840.1.113883.3.8", extension = id } },
                responsibleParty = new List<ResponsibleParty> { new ResponsibleParty { assignedOrganization = new AssignedOrganization { Item = new Organization { organizationContains = new List<OrganizationContains> { new OrganizationContains { partOrganization = part } } } } } },
                CreationDate = new TS { dateTimeValue = new DateTime(2026, 12, 1) },
                subject = new Subject { patient = new Patient { addr = new List<AD> { new AD { text = "Str. Lunga 1", country = "Romania", city = "Cluj" }, new AD { text = "Bl. 2" } }, Item = person } }
            };
        }

        [Fact]
        public void DmContextToPatientInfoModelMapsTheContext()
        {
            DMContext context = new DMContext
            {
                Encounter = EncounterOf("E1", "Cardiology", "Encounter"),
                EpisodeOfCare = EncounterOf("EP1", "Surgery", "Popescu"),
                AllergyList = new List<Allergy> { new Allergy { allergy = new CD { code = "91936005", codeSystem = "2.16.840.1.113883.6.96", displayName = "Allergy to penicillin" }, CreationDate = new DateTime(2008, 3, 1) } }
            };
            PatientInfoModel model = new PatientInfoTranslator().DmContextToPatientInfoModel(context);

            Assert.Equal("E1", model.Encounter.EncounterID[0].extension);
            Assert.Equal("Cardiology", model.Encounter.DepartmentName);
            Assert.Equal(new DateTime(2026, 12, 1), model.Encounter.CreationDate);
            Assert.Equal("EP1", model.EpisodeOfCare.EpisodeID[0].extension);
            Assert.Equal("Surgery", model.EpisodeOfCare.DepartmentID.extension);
            Assert.Equal("Popescu", model.PatientInfo.FamilyName);
            Assert.Equal("P-Popescu", model.PatientInfo.PatientID.extension);
            Assert.Equal("Female", model.PatientInfo.Gender.name);
            Assert.Equal(new DateTime(1980, 5, 17), model.PatientInfo.DateOfBirth);
            Assert.Equal("Bl. 2", model.PatientInfo.Adress2);
            Assert.Equal("", model.PatientInfo.Adress3);
            Assert.Equal("Cluj", model.PatientInfo.Town.name);
            Assert.Equal("Allergy to penicillin", model.Alergies[0].allergy.name);
        }

        [Fact]
        public void NullContextGivesNull()
        {
            Assert.Null(new PatientInfoTranslator().DmContextToPatientInfoModel(null));
        }

        [Fact]
        public void WithoutEpisodeOfCareThePatientComesFromTheEncounter()
        {
            PatientInfoModel model = new PatientInfoTranslator().DmContextToPatientInfoModel(new DMContext { Encounter = EncounterOf("E1", "Cardiology", "Ionescu") });

            Assert.Equal("Ionescu", model.PatientInfo.FamilyName);
            Assert.Null(model.EpisodeOfCare.EpisodeID);
            Assert.Null(model.Alergies);
        }

        [Fact]
        public void AFirstAddressLeftNullKeepsThePatient()
        {
            Encounter encounter = EncounterOf("E1", "Cardiology", "Ionescu");
            encounter.subject.patient.addr[0] = null;
            System.Windows.Forms.Timer message = Dialog.Answer("OK");
            PatientInfoModel model = new PatientInfoTranslator().DmContextToPatientInfoModel(new DMContext { Encounter = encounter });
            Assert.True(message.Enabled);
            message.Stop();

            Assert.Equal("Ionescu", model.PatientInfo.FamilyName);
            Assert.Equal("", model.PatientInfo.Adress1);
            Assert.Equal("", model.PatientInfo.Town.name);
        }
    }
}
