/*
 * Returns the EVSPath appSettings value, or null when that key is missing; EvsDllPath is a
 * separate static field that nothing here assigns.
 */
using System.Configuration;

namespace DocumentManagement.XForms.Utils.EVSIntegration
{
    public class Util
    {
        public static string EvsDllPath;

        /// <summary>
        /// Get EVS component path.
        /// </summary>
        public static string GetEVSFileName()
        {
            return ConfigurationManager.AppSettings["EVSPath"];
        }
    }
}
