// Starts the library as a host program does: Example.exe TEMPLATE CATALOGUE [TEXT]
using System;
using System.Text;
using DocumentManagement.XForms.Utils.EVSIntegration;
using DocumentManagement.XForms.Utils.Utils;
using MinoTia.DocumentManagement;
using MinoTia.HL7.ITS;

internal static class Program
{
    private static void Main(string[] args)
    {
        ITemplate template = Read.ReadInITemplate(args[0]);
        Console.WriteLine(Encoding.UTF8.GetString(Read.ReadIFileFormITemplate(template).Data));
        Read.SerializePatientInfoModel(Read.ReadPatientModelFormITemplate(template)).Save(Console.Out);
        Console.WriteLine();

        EvsSearch search = new EvsSearch();
        foreach (ST catalogue in search.GetAllCatalogue())
            Console.WriteLine("Catalogue: " + catalogue.value);
        foreach (CD concept in search.EvsEntitySearch(args[1], args.Length > 2 ? args[2] : ""))
            Console.WriteLine(concept.code + " " + concept.displayName);
    }
}
