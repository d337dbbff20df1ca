// Stand-in for the outside HL7 framework: plain data holders for the values and the encounter graph the library reads.
using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.ITS
{
    public class II
    {
        public string root;
        public string extension;
    }

    public class CD
    {
        public string code;
        public string codeSystem;
        public string displayName;
    }

    public class CV : CD
    {
    }

    public class ST
    {
        public string value;
    }

    public class TS
    {
        public DateTime? dateTimeValue;
    }

    public class AD
    {
        public string text;
        public string country;
        public string city;
    }

    public class PN
    {
        public string familyName;
        public string givenName;
    }

    public class ON
    {
        public string organizationName;
    }
}

namespace MinoTia.HL7.ITS.ADT
{
    public class Encounter
    {
        public List<II> id;
        public List<ResponsibleParty> responsibleParty;
        public TS CreationDate;
        public Subject subject;
    }

    public class ResponsibleParty
    {
        public AssignedOrganization assignedOrganization;
    }

    public class AssignedOrganization
    {
        public Organization Item;
    }

    public class Organization
    {
        public List<II> id;
        public List<ON> name;
        public List<OrganizationContains> organizationContains;
    }

    public class OrganizationContains
    {
        public Organization partOrganization;
    }

    public class Subject
    {
        public Patient patient;
    }

    public class Patient
    {
        public List<AD> addr;
        public CMET.Person Item;
    }
}

namespace MinoTia.HL7.CMET
{
    public class Person
    {
        public List<II> id;
        public List<PN> name;
        public CD administrativeGenderCode;
        public TS birthTime;
    }
}

namespace MinoTia.Utilities
{
    public static class HL7Util
    {
        public static CV BuildCV(string code, string codeSystem)
        {
            return new CV { code = code, codeSystem = codeSystem };
        }
    }
}
