using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("AutoUpgrade")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyProduct("AutoUpgrade")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("5.8.15.0")]
