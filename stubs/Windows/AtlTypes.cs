// Stand-in for ATL's string and time types (CStringT, CSimpleStringT, CStringData, CTime ...).
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct g { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct d { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct j { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct f { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct c { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CStringData { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CTime { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CTimeSpan { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct IAtlStringMgr { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct ATLSTRINGRESOURCEIMAGE { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CSimpleString { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct _RECT { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CStringW { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CString { }
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct CSimpleStringW { }
}
