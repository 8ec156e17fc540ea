using System.Reflection;

[assembly: AssemblyTitle("IKLib")]

[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("IKLib")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("3.4.5.0")]
[assembly: AssemblyFileVersion("3.4.5.0")]

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
