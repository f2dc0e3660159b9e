using System.Runtime.InteropServices;
using Xunit;

// The CString rules every control's native half rests on: assignment, sharing copies, forking on write.
public unsafe class AtlStringTests
{
	static string Text(ATL.g* s)
	{
		return Marshal.PtrToStringUni((System.IntPtr)Module.ly((ATL.j*)s));
	}

	[Fact]
	public void CopyIsSharedUntilOneIsWritten()
	{
		ATL.g* a = (ATL.g*)Crt.@new(4);
		ATL.g* b = (ATL.g*)Crt.@new(4);
		Module.lo(a, Module.AfxGetStringManager());
		fixed (char* p = "folder")
			Module.lv(a, (ushort*)p);
		Module.lp((ATL.j*)b, (ATL.j*)a);
		Assert.Equal((System.IntPtr)Module.ly((ATL.j*)a), (System.IntPtr)Module.ly((ATL.j*)b));
		ushort* buffer = Module.le((ATL.j*)b, 6);
		buffer[0] = 'F';
		Assert.Equal("folder", Text(a));
		Assert.Equal("Folder", Text(b));
		Module.lz(a);
		Module.lz(b);
	}
}
