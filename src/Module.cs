/*
 * Binds the C runtime functions time and memcpy from msvcrt.dll through P/Invoke. Calling time
 * with a null pointer returns the current time in seconds as an int, which the socket class stores
 * as send and receive timestamps.
 */
using System.Runtime.InteropServices;

class Module
{
	[DllImport("msvcrt.dll", EntryPoint="time", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int time(int* p0);

	[DllImport("msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MemCopy(void* p0, void* p1, uint p2);
}
