// Stand-in for msvcrt.dll, the Windows C runtime that Module imports time and memcpy from.
// Off Windows the C library (libc.so.6) holds both, so the import is handed to it.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

static class Msvcrt
{
	[ModuleInitializer]
	internal static void HandToLibc()
	{
		NativeLibrary.SetDllImportResolver(typeof(Module).Assembly, delegate (string sName, Assembly pAssembly, DllImportSearchPath? pPath)
		{
			return sName == "msvcrt.dll" && !OperatingSystem.IsWindows() ? NativeLibrary.Load("libc.so.6") : IntPtr.Zero;
		});
	}
}
