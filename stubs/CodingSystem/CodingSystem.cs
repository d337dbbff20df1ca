// Stand-in for the outside coding system (EVS): searches the catalogues of vocabulary.xml, copied beside this DLL.
// The real component's picker form is not rebuilt; the concepts found are returned as they are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Behavior;
using MinoTia.HL7.ITS;

namespace CodingSystem
{
    public class CodingSystem : ICodingSystem
    {
        private readonly XmlDocument vocabulary = new XmlDocument();

        public CodingSystem()
        {
            vocabulary.Load(Path.Combine(Path.GetDirectoryName(new Uri(typeof(CodingSystem).Assembly.CodeBase).LocalPath), "vocabulary.xml"));
        }

        public List<ST> getSupportedVocabularyDomains()
        {
            List<ST> domains = new List<ST>();
            foreach (XmlElement catalogue in vocabulary.DocumentElement.ChildNodes)
                domains.Add(new ST { value = catalogue.GetAttribute("name") });
            return domains;
        }

        /// <summary>The concepts of a catalogue; an unknown catalogue throws, as the real component fails.</summary>
        private List<CD> Concepts(string domain)
        {
            foreach (XmlElement catalogue in vocabulary.DocumentElement.ChildNodes)
            {
                if (catalogue.GetAttribute("name") != domain)
                    continue;
                List<CD> concepts = new List<CD>();
                foreach (XmlElement concept in catalogue.ChildNodes)
                    concepts.Add(new CD { code = concept.GetAttribute("code"), codeSystem = catalogue.GetAttribute("codeSystem"), displayName = concept.GetAttribute("displayName") });
                return concepts;
            }
            throw new ArgumentException("Unknown vocabulary domain: " + domain);
        }

        public List<CD> GetAllCodesPaged(CodeFilterParameters param, ref byte[] iterator)
        {
            iterator = Encoding.UTF8.GetBytes(param.VocabularyDomain + "\n0");
            return GetAllCodesPaged(param.MaxSelectedCodes, ref iterator);
        }

        /// <summary>The iterator holds the catalogue and where the next page starts; null once no concepts remain.</summary>
        public List<CD> GetAllCodesPaged(int pageSize, ref byte[] iterator)
        {
            string[] position = Encoding.UTF8.GetString(iterator).Split('\n');
            List<CD> concepts = Concepts(position[0]);
            int start = int.Parse(position[1]);
            int end = Math.Min(start + pageSize, concepts.Count);
            iterator = end < concepts.Count ? Encoding.UTF8.GetBytes(position[0] + "\n" + end) : null;
            return concepts.GetRange(start, end - start);
        }

        public List<CD> SearchConcepts(CodeFilterParameters param)
        {
            string text = param.MatchText ?? "";
            List<string> values = new List<string>(text.Split(','));
            List<CD> found = Concepts(param.VocabularyDomain);
            if (text.Trim() != "")
                found = found.FindAll(concept =>
                {
                    string value = param.MatchProperty == MatchProperty.Code ? concept.code : concept.displayName;
                    if (param.MatchAlgorithm == MatchAlgorithm.StartWith)
                        return value.StartsWith(text, StringComparison.OrdinalIgnoreCase);
                    return values.Contains(value);
                });
            return found.GetRange(0, Math.Min(param.MaxSelectedCodes, found.Count));
        }
    }
}
