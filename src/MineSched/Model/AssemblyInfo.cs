using System.Reflection;
[assembly: AssemblyFileVersion("9.0.2514.0")]
[assembly: AssemblyInformationalVersion("9.0.2514.0; (mediumtrust,dotnet,32bit,optimize,nodotnet2,wpf)")]
[assembly: AssemblyProduct("MineSched")]
[assembly: AssemblyTrademark("QuaraNix Ltd.")]
