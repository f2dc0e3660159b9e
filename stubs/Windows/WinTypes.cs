// Stand-in for the Windows SDK's types (windef.h, commctrl.h, shlobj.h, objidl.h ...), laid out as 32-bit Windows lays them out.
using System.Runtime.InteropServices;

/// <summary>
/// Each struct here has only its byte size and no fields, unlike the SDK types it imitates. None of
/// their members (a handle's unused int, a rectangle's edges, a structure's own size field) can be
/// read or set through these types. Only their sizes carry over, and those follow 32-bit Windows
/// rather than the running process.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HWND__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HDC__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HBITMAP__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HBRUSH__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HDROP__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HFONT__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HICON__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HINSTANCE__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HKEY__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HMENU__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HMENU { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HRGN__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct HRSRC__ { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct _IMAGELIST { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct _TREEITEM { }
[StructLayout(LayoutKind.Explicit, Size = 3)]
public struct _ITEMIDLIST { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct tagRECT { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct tagPOINT { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct tagSIZE { }
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct tagNMHDR { }
[StructLayout(LayoutKind.Explicit, Size = 48)]
public struct tagCREATESTRUCTW { }
[StructLayout(LayoutKind.Explicit, Size = 92)]
public struct tagLOGFONTW { }
[StructLayout(LayoutKind.Explicit, Size = 60)]
public struct tagLVITEMW { }
[StructLayout(LayoutKind.Explicit, Size = 24)]
public struct tagLVHITTESTINFO { }
[StructLayout(LayoutKind.Explicit, Size = 40)]
public struct tagTVITEMW { }
[StructLayout(LayoutKind.Explicit, Size = 64)]
public struct tagTVINSERTSTRUCTW { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct tagTVHITTESTINFO { }
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct tagTVSORTCB { }
[StructLayout(LayoutKind.Explicit, Size = 36)]
public struct tagCOMBOBOXEXITEMW { }
[StructLayout(LayoutKind.Explicit, Size = 48)]
public struct tagMENUITEMINFOW { }
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct tagFORMATETC { }
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct tagSTGMEDIUM { }
[StructLayout(LayoutKind.Explicit, Size = 48)]
public struct _HD_ITEMW { }
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct _ICONINFO { }
[StructLayout(LayoutKind.Explicit, Size = 276)]
public struct _OSVERSIONINFOW { }
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct _OVERLAPPED { }
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Explicit, Size = 692)]
public struct _SHFILEINFOW { }
[StructLayout(LayoutKind.Explicit, Size = 264)]
public struct _STRRET { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct _SYSTEMTIME { }
[StructLayout(LayoutKind.Explicit, Size = 592)]
public struct _WIN32_FIND_DATAW { }
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct __MIDL___MIDL_itf_shobjidl_0196_0002 { }
[StructLayout(LayoutKind.Explicit, Size = 32)]
public struct _browseinfoW { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct IMalloc { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct IShellFolder { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct IDataObject { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct IDropTarget { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct _GUID { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct IUnknown { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct _FILETIME { }
[StructLayout(LayoutKind.Explicit, Size = 36)]
public struct tm { }
