// Stand-in for kernel32: interlocked operations and its string functions.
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
}
