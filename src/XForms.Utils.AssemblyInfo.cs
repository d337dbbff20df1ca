using System;
using System.Reflection;

namespace DocumentManagement.XForms.Utils
{
	public static class AssemblyInfo {
		public const string Version = "1.0.0.1"; 
		public const string VersionShort = "1.1";
		public const string SatelliteContractVersion="1.1.0.0"; 
		public const string AssemblyConfiguration = ""; 
		public const string AssemblyCompany = "Example Software"; 
		public const string AssemblyCopyright = "Copyright © Example Software 2008"; 
		public const string AssemblyTrademark = ""; 
		public const string AssemblyCulture = ""; 
	} 
}
