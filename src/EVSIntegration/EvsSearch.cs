/*
 * Gives XForms code lookups against the coding system that EVSFactory.GetInstance supplies, with
 * each catalogue name passed as the vocabulary domain. Every query first calls UpdateParam to
 * reset the shared CodeFilterParameters object. It then sets the match algorithm, property, limit
 * and domain for its case and hands the object to SearchConcepts or GetAllCodesPaged. One param
 * instance is kept per EvsSearch and reused, so calls on the same object share and overwrite its
 * settings. Blank search text falls back to paging through the whole catalogue.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MinoTia.HL7.ITS;
using Behavior;
using System.Windows.Forms;

namespace DocumentManagement.XForms.Utils.EVSIntegration
{
    public class EvsSearch
    {
        private List<String> cdList = new List<string>();
        /// <summary>
        /// Reused by every query. UpdateParam resets only some fields, so VocabularyDomain, CDList,
        /// NeverOpenForm and LiteMode keep whatever an earlier call set until a method writes them
        /// again.
        /// </summary>
        private CodeFilterParameters param = new CodeFilterParameters();
        /// <summary>
        /// Taken at construction from EVSFactory, which caches a single instance, so every
        /// EvsSearch object queries the same coding system object.
        /// </summary>
        private ICodingSystem codeSys = EVSFactory.GetInstance();

        private String code;
        private String codeSystem;
        private String displayName;

        private String codeCatalogue;
        private String codeSystemCatalogue;
        private String displayNameCatalogue;

        private String pathDll_;

        #region Properties

        public String Code
        {
            get { return code; }
            set { code = value; }
        }

        public String CodeSystem
        {
            get { return codeSystem; }
            set { codeSystem = value; }
        }

        public String DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public String CodeCatalogue
        {
            get { return codeCatalogue; }
            set { codeCatalogue = value; }
        }

        public String CodeSystemCatalogue
        {
            get { return codeSystemCatalogue; }
            set { codeSystemCatalogue = value; }
        }

        public String DisplayNameCatalogue
        {
            get { return displayNameCatalogue; }
            set { displayNameCatalogue = value; }
        }
        #endregion

        public EvsSearch()
        {
            pathDll_ = Util.GetEVSFileName();
        }

        /// <summary>
        /// Copies the coding system's supported vocabulary domains into a new list.
        /// </summary>
        public List<ST> GetAllCatalogue()
        {
            List<ST> stList = new List<ST>();
            foreach (ST vdn in codeSys.getSupportedVocabularyDomains())
            {
                stList.Add(vdn);
            }
            return stList;
        }

        /// <summary>
        /// Resets the filter to a one-of name match with empty text, value set and coding system, a
        /// 100-code limit and the current thread culture name (for example "ro-RO") as language.
        /// Callers then override what their search needs.
        /// </summary>
        private void UpdateParam()
        {
            param.Application = "XForms";
            param.User = "";
            param.Language = Thread.CurrentThread.CurrentCulture.Name;
            param.ValueSet = "";
            param.CodingSystem = "";
            param.MatchAlgorithm = MatchAlgorithm.OneOf;
            param.MatchProperty = MatchProperty.Name;
            param.MatchText = "";
            param.MaxSelectedCodes = 100;
        }

        /// <summary>
        /// Pages through the whole catalogue. The first call uses the full filter and yields an
        /// iterator, then each further call asks for 200 codes with that iterator until it comes
        /// back null or empty. Null or empty pages are skipped while the loop goes on. Any
        /// exception drops the partial list and returns null.
        /// </summary>
        public List<CD> GetAllEntityByCatalogue(String catalogue)
        {
            try
            {
                UpdateParam();
                // intoduc catalogu
                param.VocabularyDomain = catalogue;
                // intructiunea de afisat tot

                // returneaza lista
                byte[] pIterator = null;
                List<CD> concepts = codeSys.GetAllCodesPaged(param, ref pIterator);
                while (pIterator != null && pIterator.Length > 0)
                {
                    List<CD> tempCds = codeSys.GetAllCodesPaged(200, ref pIterator);
                    if (tempCds != null && tempCds.Count > 0)
                        concepts.AddRange(tempCds);
                }
                return concepts;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Searches the catalogue with NeverOpenForm and LiteMode set. A failure is shown in a
        /// message box and null is returned instead of throwing.
        /// </summary>
        public List<CD> GetSelectedEntity(String catalogue)
        {
            UpdateParam();
            // intoduc catalogu
            param.VocabularyDomain = catalogue;
            // intructiunea de afisat tot
            List<CD> concepts = new List<CD>();
            // The empty list is only handed in as CDList. The caller receives whatever
            // SearchConcepts returns, not this list.
            param.CDList = concepts;
            param.NeverOpenForm = true;
            param.LiteMode = true;
            // returneaza lista
            try
            {
                concepts = codeSys.SearchConcepts(param);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
            return concepts;
        }

        /// <summary>
        /// Runs a starts-with name search, capped at 200 codes, with NeverOpenForm set, then
        /// decides by count. Zero matches retries by code and more than one retries by name, both
        /// with NeverOpenForm cleared, while exactly one match is returned as is. For example, text
        /// matching three names leads to a second name search with the flag off.
        /// </summary>
        public List<CD> EvsNameCodeSearch(string catalogue, string matchText)
        {
            UpdateParam();
            param.MatchAlgorithm = MatchAlgorithm.StartWith;
            param.MatchProperty = MatchProperty.Name;
            param.MaxSelectedCodes = 200;
            param.LiteMode = true;
            param.NeverOpenForm = true;

            // intoduc catalogu
            param.VocabularyDomain = catalogue;
            param.MatchText = matchText;
            List<CD> concepts = codeSys.SearchConcepts(param);
            if (concepts.Count == 0)
            {
                param.NeverOpenForm = false;
                param.MatchProperty = MatchProperty.Code;
                concepts = codeSys.SearchConcepts(param);
            }
            else if (concepts.Count > 1)
            {
                param.NeverOpenForm = false;
                param.MatchProperty = MatchProperty.Name;
                concepts = codeSys.SearchConcepts(param);
            }

            return concepts;
        }

        /// <summary>Returns all concepts by iteration</summary>
        public List<CD> EvsEntitySearch(String catalogue, String matchText)
        {
            // matchText must not be null, since Trim is called on it. Empty or whitespace-only
            // text returns the full paged catalogue instead of a search.
            if (matchText.Trim() == "")
            {
                return GetAllEntityByCatalogue(catalogue);
            }
            else
            {
                UpdateParam();
                param.MatchAlgorithm = MatchAlgorithm.StartWith;
                param.MatchProperty = MatchProperty.Name;
                param.MaxSelectedCodes = 200;
                param.LiteMode = true;
                param.NeverOpenForm = true;

                // intoduc catalogu
                param.VocabularyDomain = catalogue;
                param.MatchText = matchText;
                List<CD> concepts = codeSys.SearchConcepts(param);
                // Unlike EvsNameCodeSearch, NeverOpenForm stays set on the retry, and several
                // matches are returned directly. Only an empty name result triggers the code-based
                // search.
                if (concepts.Count == 0)
                {
                    param.MatchProperty = MatchProperty.Code;
                    concepts = codeSys.SearchConcepts(param);
                }
                return concepts;
            }
        }

        /// <summary>
        /// Same as EvsEntitySearch but without the code fallback: one starts-with name search of up
        /// to 200 codes.
        /// </summary>
        public List<CD> EvsEntitySearchByName(String catalogue, String matchText)
        {
            if (matchText.Trim() == "")
            {
                return GetAllEntityByCatalogue(catalogue);
            }
            else
            {
                UpdateParam();
                param.MatchAlgorithm = MatchAlgorithm.StartWith;
                param.MatchProperty = MatchProperty.Name;
                param.MaxSelectedCodes = 200;
                param.LiteMode = true;
                param.NeverOpenForm = true;

                // intoduc catalogu
                param.VocabularyDomain = catalogue;
                param.MatchText = matchText;

                List<CD> concepts = codeSys.SearchConcepts(param);
                return concepts;
            }
        }

        /// <summary>
        /// Matches on the code property instead of the name. Blank text still lists the whole
        /// catalogue.
        /// </summary>
        public List<CD> EvsEntitySearchByCode(String catalogue, String matchText)
        {
            if (matchText.Trim() == "")
            {
                return GetAllEntityByCatalogue(catalogue);
            }
            else
            {
                UpdateParam();
                param.MatchAlgorithm = MatchAlgorithm.StartWith;
                param.MatchProperty = MatchProperty.Code;
                param.MaxSelectedCodes = 200;
                param.LiteMode = true;
                param.NeverOpenForm = true;

                // intoduc catalogu
                param.VocabularyDomain = catalogue;
                param.MatchText = matchText;

                List<CD> concepts = codeSys.SearchConcepts(param);
                return concepts;
            }
        }
    }
}
