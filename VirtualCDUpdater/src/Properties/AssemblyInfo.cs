using System.Reflection;
using System.Runtime.InteropServices;

// IsoFolderPath builds <CommonApplicationData>\<Company>\<Product>\VcdUpdater from these two attributes.
[assembly: AssemblyTitle("Virtual CD ISO Image Updater")]
[assembly: AssemblyCompany("BeldeFen")]
[assembly: AssemblyProduct("ISIS")]
[assembly: AssemblyCopyright("Copyright © BeldeFen")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
