using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリ情報（Application.ProductVersion はここの版数を返す）
[assembly: AssemblyTitle("PW_PowerMeasurementSoftware")]
[assembly: AssemblyProduct("PW_PowerMeasurementSoftware")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.1")]
[assembly: AssemblyFileVersion("1.0.0.1")]
[assembly: InternalsVisibleTo("PW.Tests")]
