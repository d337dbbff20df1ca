using System;
using System.IO;
using System.Text;
using System.Xml;
using DocumentManagement.XForms.Utils.InfoPacient;
using DocumentManagement.XForms.Utils.Utils;
using MinoTia.DocumentManagement;
using MinoTia.HL7.ITS;
using Xunit;

namespace DocumentManagement.XForms.Utils.Tests
{
    public class ReadWriteTests
    {
        private static readonly string Proforma = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "proforma.xml");

        private static ITemplate TemplateOf(string xml)
        {
            return Read.CreateTemplate(Encoding.ASCII.GetBytes(xml), "test");
        }

        [Fact]
        public void ReadFileInBytesAndInXmlGiveTheChosenFile()
        {
            Dialog.Answer("Open", Proforma);
            byte[] bytes = Read.ReadFileInBytes();
            Dialog.Answer("Open", Proforma);
            XmlDocument doc = Read.ReadFileInXml("Form");

            Assert.Equal("proforma", doc.DocumentElement.Name);
            Assert.Equal(doc.InnerXml, Encoding.UTF8.GetString(bytes));
        }

        [Fact]
        public void ReadFileInIFileGivesTheChosenFileAsAForm()
        {
            Dialog.Answer("Open", Proforma);
            IFile form = Read.ReadFileInIFile("Form");

            Assert.Equal("XFORM", form.ClassCode);
            Assert.Equal("application/xfrm", form.MimeType);
            Assert.Equal(Proforma, form.Name);
            CV typeCode = (CV)form.Properties["typeCode"];
            Assert.Equal("CORRESPONDENCE", typeCode.code);
            Assert.Equal("SOFTINFO", typeCode.codeSystem);
            Assert.Contains("<document><form title=\"Consultație\">", Encoding.UTF8.GetString(form.Data));
        }

        [Fact]
        public void ReadFileInITemplateAndReadInITemplateGiveTheTemplate()
        {
            Dialog.Answer("Open", Proforma);
            ITemplate chosen = Read.ReadFileInITemplate("Template");
            ITemplate byPath = Read.ReadInITemplate(Proforma);

            Assert.Equal("XFORMTEMPLATE", chosen.ClassCode);
            Assert.Equal(Proforma, byPath.Name);
            Assert.Equal(chosen.Data, byPath.Data);
            Assert.Contains("Consultație", Encoding.UTF8.GetString(chosen.Data));
        }

        [Fact]
        public void CancelledDialogsGiveNull()
        {
            Dialog.Answer("Cancel");
            Assert.Null(Read.ReadFileInBytes());
            Dialog.Answer("Cancel");
            Assert.Null(Read.ReadFileInXml("Form"));
            Dialog.Answer("Cancel");
            Assert.Null(Read.ReadFileInIFile("Form"));
            Dialog.Answer("Cancel");
            Assert.Null(Read.ReadFileInITemplate("Template"));
            Dialog.Answer("Cancel");
            Assert.Null(Write.WriteXml("<a />"));
        }

        [Fact]
        public void MissingInputGivesNull()
        {
            Assert.Null(Read.ReadInITemplate(null));
            Assert.Null(Read.SerializePatientInfoModel(null));
        }

        [Fact]
        public void ReadIFileFormITemplateGivesTheDocumentPart()
        {
            IFile document = Read.ReadIFileFormITemplate(Read.ReadInITemplate(Proforma));

            Assert.Equal("XFORM", document.ClassCode);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(document.Data));
            Assert.Equal("Consultație", doc.SelectSingleNode("/document/form/@title").Value);
        }

        [Fact]
        public void ReadPatientModelFormITemplateGivesThePatientAndKeepsIt()
        {
            PatientInfoModel model = Read.ReadPatientModelFormITemplate(Read.ReadInITemplate(Proforma));

            Assert.Same(model, Read.PatientModel);
            Assert.Equal("Popescu", model.PatientInfo.FamilyName);
            Assert.Equal("F", model.PatientInfo.Gender.code);
            Assert.Equal(new DateTime(1980, 5, 17), model.PatientInfo.DateOfBirth);
            Assert.Equal("91936005", model.Alergies[0].allergy.code);
        }

        [Fact]
        public void TemplateWithoutAPartGivesNull()
        {
            Read.ReadPatientModelFormITemplate(Read.ReadInITemplate(Proforma));
            ITemplate empty = TemplateOf("<proforma />");

            Assert.Null(Read.ReadIFileFormITemplate(empty));
            Assert.Null(Read.ReadPatientModelFormITemplate(empty));
            Assert.Null(Read.PatientModel);
        }

        [Fact]
        public void SerializedPatientReadsBack()
        {
            PatientInfoModel model = Read.ReadPatientModelFormITemplate(Read.ReadInITemplate(Proforma));
            XmlDocument doc = Read.SerializePatientInfoModel(model);

            PatientInfoModel back = Read.ReadPatientModelFormITemplate(TemplateOf("<proforma>" + doc.DocumentElement.OuterXml + "</proforma>"));
            Assert.Equal("Ana", back.PatientInfo.GivenName);
            Assert.Equal(model.PatientInfo.DateOfBirth, back.PatientInfo.DateOfBirth);
            Assert.Equal(model.Alergies[0].CreationDate, back.Alergies[0].CreationDate);
        }

        [Fact]
        public void DateOfBirthLeftAtMinValueIsNotWritten()
        {
            PatientInfoModel model = new PatientInfoModel { PatientInfo = new PatientPatientInfo { FamilyName = "Popescu", DateOfBirth = DateTime.MinValue } };
            XmlElement info = (XmlElement)Read.SerializePatientInfoModel(model).SelectSingleNode("/patient/PatientInfo");

            Assert.Equal("Popescu", info.GetAttribute("FamilyName"));
            Assert.False(info.HasAttribute("DateOfBirth"));
        }

        [Fact]
        public void WriteXmlSavesWhereTheDialogSays()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            Dialog.Answer("Save", path);

            Assert.Equal(path, Write.WriteXml("<proforma />"));
            Assert.Equal("<proforma />", System.IO.File.ReadAllText(path));
            System.IO.File.Delete(path);
        }
    }
}
