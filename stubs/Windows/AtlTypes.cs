// Stand-in for ATL's string and time types (CStringT, CSimpleStringT, CStringData, CTime ...).
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	public struct CStringData
	{
		[FieldOffset(0)] public int pStringMgr;
		[FieldOffset(4)] public int nDataLength;
		[FieldOffset(8)] public int nAllocLength;
		[FieldOffset(12)] public int nRefs;
	}
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct CTime { }
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct CTimeSpan { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct IAtlStringMgr { }
	/// <summary>
	/// Unlike ATL, this stub declares no achString; the characters follow nLength.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 2)]
	public struct ATLSTRINGRESOURCEIMAGE
	{
		[FieldOffset(0)] public ushort nLength;
	}
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CSimpleString { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CString { }
}
