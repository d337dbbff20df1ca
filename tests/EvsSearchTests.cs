using System;
using System.Collections.Generic;
using System.Linq;
using Behavior;
using DocumentManagement.XForms.Utils.EVSIntegration;
using MinoTia.HL7.ITS;
using Xunit;

namespace DocumentManagement.XForms.Utils.Tests
{
    public class EvsSearchTests
    {
        private static string[] Codes(List<CD> concepts)
        {
            return concepts.Select(cd => cd.code).ToArray();
        }

        [Fact]
        public void GetInstanceLoadsTheConfiguredCodingSystemOnce()
        {
            ICodingSystem codingSystem = EVSFactory.GetInstance();

            Assert.Equal(EVSIntegration.Util.GetEVSFileName(), new Uri(codingSystem.GetType().Assembly.CodeBase).LocalPath);
            Assert.Same(codingSystem, EVSFactory.GetInstance());
        }

        [Fact]
        public void GetAllCatalogueListsTheCatalogues()
        {
            Assert.Equal(new[] { "Gender", "Allergy", "Country" }, new EvsSearch().GetAllCatalogue().Select(st => st.value));
        }

        [Fact]
        public void GetAllEntityByCatalogueGivesTheWholeCatalogueAcrossPages()
        {
            List<CD> countries = new EvsSearch().GetAllEntityByCatalogue("Country");

            Assert.Equal(249, countries.Select(cd => cd.code).Distinct().Count());
            Assert.Equal("Romania", countries.Single(cd => cd.code == "RO").displayName);
            Assert.Equal("1.0.3166.1.2.2", countries[248].codeSystem);
        }

        [Fact]
        public void GetSelectedEntityGivesTheCatalogue()
        {
            Assert.Equal(new[] { "F", "M", "UN" }, Codes(new EvsSearch().GetSelectedEntity("Gender")));
        }

        [Fact]
        public void UnknownCatalogueGivesNullAndGetSelectedEntityShowsTheFailure()
        {
            EvsSearch search = new EvsSearch();
            Assert.Null(search.GetAllEntityByCatalogue("Religion"));

            System.Windows.Forms.Timer message = Dialog.Answer("OK");
            Assert.Null(search.GetSelectedEntity("Religion"));
            Assert.False(message.Enabled);
        }

        [Fact]
        public void SearchesFindConceptsByNameOrCode()
        {
            EvsSearch search = new EvsSearch();

            Assert.Equal(new[] { "RO" }, Codes(search.EvsEntitySearchByName("Country", "rom")));
            Assert.Equal(new[] { "RE", "RO", "RU", "RW", "RS" }, Codes(search.EvsEntitySearchByCode("Country", "r")));
            Assert.Equal(new[] { "91936005", "91935009" }, Codes(search.EvsEntitySearch("Allergy", "Allergy to")));
            Assert.Equal(new[] { "M" }, Codes(search.EvsNameCodeSearch("Gender", "Ma")));
        }

        [Fact]
        public void SearchFallsBackToTheCodeWhenNoNameMatches()
        {
            EvsSearch search = new EvsSearch();

            Assert.Equal(new[] { "GB" }, Codes(search.EvsEntitySearch("Country", "GB")));
            Assert.Equal(new[] { "UN" }, Codes(search.EvsNameCodeSearch("Gender", "UN")));
            Assert.Empty(search.EvsEntitySearchByName("Country", "GB"));
        }

        [Fact]
        public void BlankTextGivesTheWholeCatalogue()
        {
            EvsSearch search = new EvsSearch();

            Assert.Equal(249, search.EvsEntitySearch("Country", " ").Count);
            Assert.Equal(4, search.EvsEntitySearchByName("Allergy", "").Count);
            Assert.Equal(3, search.EvsEntitySearchByCode("Gender", "").Count);
        }
    }
}
