// Stand-in for the outside coding-system contract that EvsSearch calls; stubs/CodingSystem implements it.
using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace Behavior
{
    public enum MatchAlgorithm { StartWith, OneOf }

    public enum MatchProperty { Name, Code }

    public class CodeFilterParameters
    {
        public string Application;
        public string User;
        public string Language;
        public string ValueSet;
        public string CodingSystem;
        public string VocabularyDomain;
        public MatchAlgorithm MatchAlgorithm;
        public MatchProperty MatchProperty;
        public string MatchText;
        public int MaxSelectedCodes;
        public List<CD> CDList;
        public bool NeverOpenForm;
        public bool LiteMode;
    }

    public interface ICodingSystem
    {
        List<ST> getSupportedVocabularyDomains();
        List<CD> GetAllCodesPaged(CodeFilterParameters param, ref byte[] iterator);
        List<CD> GetAllCodesPaged(int pageSize, ref byte[] iterator);
        List<CD> SearchConcepts(CodeFilterParameters param);
    }
}
