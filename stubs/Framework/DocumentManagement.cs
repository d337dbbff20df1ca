// Stand-in for the outside document-management framework: the documents and the context that the library uses.
using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using MinoTia.HL7.ITS.ADT;

namespace MinoTia.DocumentManagement
{
    public interface IFile
    {
        string ClassCode { get; set; }
        string ItemType { get; set; }
        string MimeType { get; set; }
        string DocumentType { get; set; }
        string Name { get; set; }
        byte[] Data { get; set; }
        IDictionary<string, object> Properties { get; }
    }

    public interface ITemplate : IFile
    {
    }

    public class File : IFile
    {
        public string ClassCode { get; set; }
        public string ItemType { get; set; }
        public string MimeType { get; set; }
        public string DocumentType { get; set; }
        public string Name { get; set; }
        public byte[] Data { get; set; }
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }

    public class Template : File, ITemplate
    {
    }

    public class DMContext
    {
        public Encounter Encounter;
        public Encounter EpisodeOfCare;
        public List<DataTypes.Allergy> AllergyList;
    }
}

namespace MinoTia.DocumentManagement.DataTypes
{
    public class Allergy
    {
        public CD allergy;
        public DateTime CreationDate;
    }
}
