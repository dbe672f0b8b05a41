using System.Reflection;

[assembly: AssemblyTitle("iCare")]
[assembly: AssemblyProduct("iCare")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
