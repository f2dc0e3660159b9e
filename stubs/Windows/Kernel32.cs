// Stand-in for kernel32: interlocked operations, its string functions and directories.
using System;
using System.IO;
using System.Threading;

public static unsafe partial class Kernel32
{
	public static int InterlockedIncrement(int* p0)
	{
		return Interlocked.Increment(ref *p0);
	}

	public static int InterlockedDecrement(int* p0)
	{
		return Interlocked.Decrement(ref *p0);
	}

	public static int InterlockedExchange(int* p0, int p1)
	{
		return Interlocked.Exchange(ref *p0, p1);
	}

	public static ushort* lstrcpyW(ushort* p0, ushort* p1)
	{
		if (p0 == null || p1 == null)
			return null;
		return Crt.wcscpy(p0, p1);
	}

	public static int CreateDirectoryW(ushort* p0, _SECURITY_ATTRIBUTES* p1)
	{
		string path = new string((char*)p0);
		// Failure returns 0 without setting a last error, where kernel32 sets ERROR_ALREADY_EXISTS
		// or ERROR_PATH_NOT_FOUND; the security attributes (p1) are ignored.
		if (Directory.Exists(path) || File.Exists(path) || !Directory.Exists(Path.GetDirectoryName(path)))
			return 0;
		try
		{
			Directory.CreateDirectory(path);
			return 1;
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			return 0;
		}
	}
}
