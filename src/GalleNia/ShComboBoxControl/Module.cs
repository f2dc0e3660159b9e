/*
 * Provides the native-interop layer behind a shell combo box: declarations of unmanaged Win32,
 * CRT, ATL and MFC entry points, thin forwarding wrappers, and managed re-implementations of small
 * framework helpers that read 32-bit object layouts directly. Those layouts are read the same way
 * everywhere here: a window wrapper's handle sits at offset 28, and a string's buffer pointer sits
 * 16 bytes past its data header. GCHandle slots stored as 32-bit ints tie native item and control
 * structures to managed objects. A slot must be created by InitRoot or InitComboRoot before any
 * get or set, and freed exactly once. The remaining helpers cover item ID list arithmetic, a
 * growable pointer array with archive serialization, window procedures that relay mouse messages
 * to a tooltip, and Base64 decoding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace GalleNia.ShComboBoxControl {
[SuppressUnmanagedCodeSecurity]
internal partial class Module {
    /// <summary>
    /// Forwards to Shell32.SHGetDesktopFolder and returns its HRESULT unchanged. The other one-line
    /// wrappers here that call into Shell32, Kernel32, User32, Crt, Atl or Mfc follow the same
    /// pattern: arguments pass through as given, with no checks added.
    /// </summary>
    public static unsafe int SHGetDesktopFolder(IShellFolder** p0) { return Shell32.SHGetDesktopFolder(p0); }
    /// <summary>
    /// Extern methods marked MethodImplOptions.Unmanaged have no managed body. PreserveSig makes
    /// the native return value the result as is, instead of turning a failure code into an
    /// exception. Callers of these declarations must therefore test returned codes and null
    /// pointers themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void AfxThrowOleException(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void AfxThrowMemoryException();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* LockResource(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, ushort* p1, ushort* p2);
    public static unsafe int InterlockedDecrement(int* p0) { return Kernel32.InterlockedDecrement(p0); }
    public static unsafe void* memcpy(void* p0, void* p1, uint p2) { return Crt.memcpy(p0, p1, p2); }
    public static unsafe uint wcslen(ushort* p0) { return Crt.wcslen(p0); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);
    public static unsafe ATL.IAtlStringMgr* AfxGetStringManager() { return Atl.AfxGetStringManager(); }
    public static unsafe void* memmove(void* p0, void* p1, uint p2) { return Crt.memmove(p0, p1, p2); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.CString* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyDialog(CDialog* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int EnableWindow(HWND__* p0, int p1);
    public static unsafe void delete(void* p0) { Crt.delete(p0); }
    public static unsafe void DeleteArray(void* p0) { Crt.DeleteArray(p0); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int WndEnableWindow(CWnd* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int SubclassDlgItem(CWnd* p0, uint p1, CWnd* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int DialogOnInitDialog(CDialog* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);
    /// <summary>
    /// Reads the control's window handle from offset 28 and sends message 1035 with the item
    /// structure's address as a 32-bit lParam. The result is whatever the control returns for that
    /// message; nothing is checked here.
    /// </summary>
    public static unsafe int ComboBoxExInsertItem(CComboBoxEx* combo, tagCOMBOBOXEXITEMW* pCBItem) { return SendMessageW((HWND__*)*(int*)((nint)combo + 28), 1035, 0, (int)pCBItem); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ComboBoxExGetItem(CComboBoxEx* p0, tagCOMBOBOXEXITEMW* p1);
    public static unsafe int InterlockedIncrement(int* p0) { return Kernel32.InterlockedIncrement(p0); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ushort* SysAllocStringLen(ushort* p0, uint p1);
    public static unsafe int RedrawWindow(HWND__* p0, tagRECT* p1, HRGN__* p2, uint p3) { return User32.RedrawWindow(p0, p1, p2, p3); }
    public static unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3) { return User32.SendMessageW(p0, p1, p2, p3); }
    public static unsafe uint SHGetFileInfoW(ushort* p0, uint p1, _SHFILEINFOW* p2, uint p3, uint p4) { return Shell32.SHGetFileInfoW(p0, p1, p2, p3, p4); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void GetLBText(CComboBox* p0, int p1, ATL.CString* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int SHGetSpecialFolderLocation(HWND__* p0, int p1, _ITEMIDLIST** p2);
    public static unsafe int SHGetPathFromIDListW(_ITEMIDLIST* p0, ushort* p1) { return Shell32.SHGetPathFromIDListW(p0, p1); }
    public static unsafe void* memset(void* p0, int p1, uint p2) { return Crt.memset(p0, p1, p2); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int SHGetMalloc(IMalloc** p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int RegCloseKey(HKEY__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int RegQueryValueExW(HKEY__* p0, ushort* p1, uint* p2, uint* p3, byte* p4, uint* p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int RegCreateKeyW(HKEY__* p0, ushort* p1, HKEY__** p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int RegSetValueExW(HKEY__* p0, ushort* p1, uint p2, uint p3, byte* p4, uint p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HINSTANCE__* LoadLibraryW(ushort* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HINSTANCE__* GetModuleHandleW(ushort* p0);
    public static unsafe ushort* wcscpy(ushort* p0, ushort* p1) { return Crt.wcscpy(p0, p1); }
    public static unsafe ushort* lstrcpyW(ushort* p0, ushort* p1) { return Kernel32.lstrcpyW(p0, p1); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);
    public static unsafe int wcscmp(ushort* p0, ushort* p1) { return Crt.wcscmp(p0, p1); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int _vscwprintf(ushort* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int vswprintf(ushort* p0, ushort* p1, sbyte* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe tm* _localtime64(long* p0);
    public static unsafe CWnd* WndFromHandle(HWND__* p0) { return Mfc.WndFromHandle(p0); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe long _time64(long* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ushort AddAtomW(ushort* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ushort FindAtomW(ushort* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern uint GetTickCount();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int DoModal(CDialog* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ComboBoxExSetItem(CComboBoxEx* p0, tagCOMBOBOXEXITEMW* p1);
    public static unsafe void* @new(uint p0) { return Crt.@new(p0); }
    /// <summary>
    /// Goes through SendToolInfo with message 1081 and no rectangle, so only the text for the tool
    /// identified by pWnd and nIDTool is sent.
    /// </summary>
    public static unsafe void UpdateTipText(CToolTipCtrl* toolTip, ushort* lpszText, CWnd* pWnd, uint nIDTool) { SendToolInfo(toolTip, 1081, pWnd, nIDTool, lpszText, null); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HINSTANCE__* ShellExecuteW(HWND__* p0, ushort* p1, ushort* p2, ushort* p3, ushort* p4, int p5);
    public static unsafe ushort* wcscat(ushort* p0, ushort* p1) { return Crt.wcscat(p0, p1); }
    public static unsafe ushort* wcschr(ushort* p0, ushort p1) { return Crt.wcschr(p0, p1); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GetWindowText(CWnd* p0, ushort* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int DeleteGdiObject(CGdiObject* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GetObjectW(void* p0, int p1, void* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CGdiObject* GdiObjectFromHandle(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int AttachGdiObject(CGdiObject* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int WndDefault(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CWnd* ConstructWnd(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyStatic(CStatic* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* GetStockObject(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int DCSetMode(CDC* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HICON__* LoadCursorW(HINSTANCE__* p0, ushort* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HICON__* SetCursor(HICON__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int WndMessageBox(CWnd* p0, ushort* p1, ushort* p2, uint p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int _DllMainCRTStartup(void* p0, uint p1, void* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void Sleep(uint p0);
    public static unsafe int InterlockedExchange(int* p0, int p1) { return Kernel32.InterlockedExchange(p0, p1); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern uint GetCurrentThreadId();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe AFX_MSGMAP* AppGetMessageMap(CShComboBoxApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CShComboBoxApp* ConstructApp(CShComboBoxApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyApp(CShComboBoxApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int AppInitInstance(CShComboBoxApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void WndMoveWindow(CWnd* p0, int p1, int p2, int p3, int p4, int p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int WndShowWindow(CWnd* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CWnd* WndGetParent(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ImageList_ReplaceIcon(_IMAGELIST* p0, int p1, HICON__* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe uint ImageList_GetBkColor(_IMAGELIST* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ImageList_SetOverlayImage(_IMAGELIST* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* AppGetResource(CShComboBoxApp* p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int DeleteObject(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ImageList_AddMasked(_IMAGELIST* p0, HBITMAP__* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void GetWindowText(CWnd* p0, ATL.CString* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyEdit(CEdit* p0);
    public static unsafe void* NewArray(uint p0) { return Crt.NewArray(p0); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CopyRect(tagRECT* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void** MapIndex(CMapPtrToPtr* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyComboBox(CComboBox* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HICON__* LoadIconW(HINSTANCE__* p0, ushort* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyComboBoxEx(CComboBoxEx* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CImageList* ImageListFromHandle(_IMAGELIST* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ImageList_SetImageCount(_IMAGELIST* p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int AttachImageList(CImageList* p0, _IMAGELIST* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe _IMAGELIST* ImageList_Create(int p0, int p1, uint p2, int p3, int p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ImageList_GetIconSize(_IMAGELIST* p0, int* p1, int* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe _IMAGELIST* ImageList_Duplicate(_IMAGELIST* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CMapPtrToPtr* ConstructMap(CMapPtrToPtr* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CImageList* ConstructImageList(CImageList* p0);
    /// <summary>
    /// Zeroes the handle slot at offset 28, so that handle readers and DestroyToolTip see no window
    /// until one is created and stored there.
    /// </summary>
    public static unsafe CToolTipCtrl* ConstructToolTip(CToolTipCtrl* toolTip) { *(int*)((nint)toolTip + 28) = 0; return toolTip; }
    /// <summary>
    /// Destroys whatever window handle is stored at offset 28. Nothing here resets the slot
    /// afterwards.
    /// </summary>
    public static unsafe void DestroyToolTip(CToolTipCtrl* toolTip) { User32.DestroyWindow((HWND__*)*(int*)((nint)toolTip + 28)); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyImageList(CImageList* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyMap(CMapPtrToPtr* p0);
    /// <summary>
    /// Default processing goes straight to DefWindowProcW on the wrapper's handle, not to any
    /// earlier subclassed procedure. SubclassedEditWindowProc ends in this call.
    /// </summary>
    public static unsafe int WndWindowProc(CWnd* wnd, uint message, uint wParam, int lParam) { return User32.DefWindowProcW((HWND__*)*(int*)((nint)wnd + 28), message, wParam, lParam); }
    public static unsafe int SetWindowTextW(HWND__* p0, ushort* p1) { return User32.SetWindowTextW(p0, p1); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int DestroyIcon(HICON__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HICON__* ImageList_GetIcon(_IMAGELIST* p0, int p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int MapLookup(CMapPtrToPtr* p0, void* p1, void** p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int PathIsRootW(ushort* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int ComboBoxExDeleteItem(CComboBoxEx* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe uint ArchiveReadCount(CArchive* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void ArchiveWriteCount(CArchive* p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DestroyWnd(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void CoUninitialize();
    public static unsafe HWND__* UnsubclassWindow(CWnd* p0) { return Mfc.UnsubclassWindow(p0); }
    public static unsafe int SetWindowLongW(HWND__* p0, int p1, int p2) { return User32.SetWindowLongW(p0, p1, p2); }
    /// <summary>
    /// Sends message 1074 through SendToolInfo with both text and rectangle null; only the window
    /// and tool id identify which tool is meant.
    /// </summary>
    public static unsafe void DelTool(CToolTipCtrl* toolTip, CWnd* pWnd, uint nIDTool) { SendToolInfo(toolTip, 1075, pWnd, nIDTool, null, null); }
    /// <summary>
    /// Same path as DelTool, but with message 1075 and the caller's text and rectangle. It returns
    /// SendToolInfo's result, which the other tool wrappers discard.
    /// </summary>
    public static unsafe int AddTool(CToolTipCtrl* toolTip, CWnd* pWnd, ushort* lpszText, tagRECT* lpRectTool, uint nIDTool) { return SendToolInfo(toolTip, 1074, pWnd, nIDTool, lpszText, lpRectTool); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int SHAutoComplete(HWND__* p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CoInitialize(void* p0);
    public static unsafe int SubclassWindow(CWnd* p0, HWND__* p1) { return Mfc.SubclassWindow(p0, p1); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern uint GetACP();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern uint GetThreadLocale();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GetVersionExW(_OSVERSIONINFOW* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CryptAcquireContextW(uint* p0, ushort* p1, ushort* p2, uint p3, uint p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int CryptDestroyHash(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CryptHashData(uint p0, byte* p1, uint p2, uint p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CryptCreateHash(uint p0, uint p1, uint p2, uint p3, uint* p4);
    public static unsafe void free(void* p0) { Crt.free(p0); }
    public static unsafe void* malloc(uint p0) { return Crt.malloc(p0); }
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int CryptReleaseContext(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int CryptDestroyKey(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CryptVerifySignatureW(uint p0, byte* p1, uint p2, uint p3, ushort* p4, uint p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CryptImportKey(uint p0, byte* p1, uint p2, uint p3, uint p4, uint* p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int FreeResource(void* p0);
    /// <summary>
    /// Exchanges control 1000 with the CString field at offset 464 of the dialog. Whether the
    /// control is read into the field or the field is written to the control depends on the
    /// direction held in pDX, as MFC's DDX_Text decides.
    /// </summary>
    public static unsafe void AboutDlgDoDataExchange(CAboutDlg* dialog, CDataExchange* pDX) {
        DDX_Text(pDX, 1000, (ATL.CString*)((nint)dialog + 464));
    }
    /// <summary>
    /// EnableWnd and DisableWnd differ only in the flag passed, 1 or 0. Both ignore EnableWindow's
    /// return value.
    /// </summary>
    public static unsafe void EnableWnd(CWnd* wnd) {
        EnableWindow((HWND__*)*(int*)((nint)wnd + 28), 1);
    }
    public static unsafe void DisableWnd(CWnd* wnd) {
        EnableWindow((HWND__*)*(int*)((nint)wnd + 28), 0);
    }
    /// <summary>
    /// Serializes nothing in either direction, so an archive written through this object gains no
    /// bytes for it.
    /// </summary>
    public static unsafe void ObjectSerialize(CObject* obj, CArchive* ar) {}
    /// <summary>
    /// Takes the length from StringLength, so a null source becomes a zero-length assignment and is
    /// never passed to wcslen.
    /// </summary>
    public static unsafe ATL.CSimpleString* AssignString(ATL.CSimpleString* str, ushort* pszSrc) {
        SetString(str, pszSrc, StringLength(pszSrc));
        return str;
    }
    /// <summary>
    /// Returns a writable buffer of at least nLength characters. It reallocates or un-shares only
    /// when needed, and callers must use the returned pointer rather than one read before the call.
    /// </summary>
    public static unsafe ushort* PrepareWrite(ATL.CSimpleString* str, int nLength) {
        ATL.CStringData* data;
        // The string object holds a pointer to its character data, and the ATL data header starts
        // 16 bytes before that. The header's allocated length is at +8 and its reference count at
        // +12.
        data = (ATL.CStringData*)(*(int*)str - 16);
        // Or-ing the two differences yields a negative number exactly when either one is negative:
        // the data is shared (refs above 1) or too small (alloc below nLength). Example: refs 1,
        // alloc 10, nLength 20 gives 0 | -10, which is negative, so PrepareWrite2 runs. With refs
        // 1 and alloc 30, the result is 0 | 10 and the current buffer is reused.
        if ((1 - *(int*)((nint)data + 12) | *(int*)((nint)data + 8) - nLength) < 0) {
            PrepareWrite2(str, nLength);
        }
        return (ushort*)*(int*)str;
    }
    /// <summary>
    /// Makes the buffer private and large enough without losing existing characters.
    /// </summary>
    public static unsafe void PrepareWrite2(ATL.CSimpleString* str, int nLength) {
        int newLength;
        ATL.CStringData* data;
        int allocLength;
        int dataLength;
        data = (ATL.CStringData*)(*(int*)str - 16);
        // The current data length at header +4 sets the floor, so a request shorter than the text
        // already held never truncates it during the copy or reallocation.
        dataLength = *(int*)((nint)data + 4);
        if (dataLength > nLength) {
            nLength = dataLength;
        }
        // Shared data is copied into a buffer of its own by Fork rather than grown in place,
        // because other strings still point at the old header.
        if (*(int*)((nint)data + 12) > 1) {
            Fork(str, nLength);
        } else {
            // Growth is geometric up to 1024 characters and linear beyond that. For example, alloc
            // 100 with need 150 grows to 200, and alloc 2000 with need 2100 grows to 3024. Alloc
            // 10 with need 50 first doubles to 20, then is raised to 50 by the check below.
            allocLength = *(int*)((nint)data + 8);
            if (allocLength < nLength) {
                newLength = allocLength;
                if (newLength > 1024) {
                    newLength = newLength + 1024;
                } else {
                    newLength = newLength << 1;
                }
                if (newLength < nLength) {
                    newLength = nLength;
                }
                Reallocate(str, newLength);
            }
        }
    }
    /// <summary>
    /// Routes through ThrowHResult with the one code that ThrowHResult maps to the memory
    /// exception.
    /// </summary>
    public static void ThrowOutOfMemory() {
        ThrowHResult(-2147024882);
    }
    /// <summary>
    /// Only the single value compared here becomes AfxThrowMemoryException; every other HRESULT,
    /// including success codes passed by mistake, becomes an OLE exception carrying that value.
    /// </summary>
    public static void ThrowHResult(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }
    /// <summary>
    /// Null counts as length 0; any other pointer must be terminated, since wcslen scans until it
    /// finds a zero character.
    /// </summary>
    public static unsafe int StringLength(ushort* psz) {
        if (psz == null) {
            return 0;
        }
        return (int)wcslen(psz);
    }
    /// <summary>
    /// Deliberately exchanges no data, so a window wrapper that does not replace it has nothing
    /// bound to dialog controls.
    /// </summary>
    public static unsafe void WndDoDataExchange(CWnd* wnd, CDataExchange* pDX) {}
    /// <summary>
    /// Both destroy helpers only drop this string's hold on the shared header 16 bytes before the
    /// buffer; ReleaseData decides whether the memory is freed.
    /// </summary>
    public static unsafe void DestroyString(ATL.CString* str) {
        ReleaseData((ATL.CStringData*)(*(int*)str - 16));
    }
    public static unsafe void DestroySimpleString(ATL.CSimpleString* str) {
        ReleaseData((ATL.CStringData*)(*(int*)str - 16));
    }
    /// <summary>
    /// A pointer value that is non-null but has all of its upper 16 bits clear is treated as a
    /// string resource id, not as text. For example, a pv of 0x0065 loads string 101 and returns
    /// true, while an ordinary text pointer returns false and leaves str untouched.
    /// </summary>
    public static unsafe bool CheckImplicitLoad(ATL.CString* str, void* pv) {
        bool loaded = false;
        // The mask -65536 keeps only bits 16 and up, so the test passes only for values 1 through
        // 65535.
        if (pv != null && ((nint)pv & -65536) == 0) {
            LoadString(str, (uint)(ushort)(nint)pv);
            loaded = true;
        }
        return loaded;
    }
    /// <summary>
    /// Returns 0 without touching str when no loaded module reports holding the id. Otherwise the
    /// result comes from the instance-specific overload.
    /// </summary>
    public static unsafe int LoadString(ATL.CString* str, uint nID) {
        HINSTANCE__* instance;
        instance = AfxFindStringResourceHandle(nID);
        if (instance == null) {
            return 0;
        }
        return LoadString(str, instance, nID);
    }
    /// <summary>
    /// String resources are stored in blocks of 16, and the block name is the id divided by 16 plus
    /// one. Ids 0 to 15 are in block 1, so id 35 is looked up in block 3. The second argument 6 is
    /// passed as the resource type, and both names use the integer-resource form.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, uint id) {
        HRSRC__* resource;
        resource = FindResourceW(hInstance, (ushort*)(ushort)((id >> 4) + 1), (ushort*)6);
        if (resource == null) {
            return null;
        }
        return GetStringResourceImage(hInstance, resource, id);
    }
    /// <summary>
    /// An item is a two-int view of one combo row: the row index at +0 and the owning control at
    /// +4. It owns neither, so its destructor has nothing to release.
    /// </summary>
    public static unsafe CComboBoxItem* ConstructComboBoxItem(CComboBoxItem* item, CShComboBoxEx* pCombo, int nIndex) {
        *(int*)((nint)item + 4) = (int)pCombo;
        *(int*)item = nIndex;
        return item;
    }
    public static unsafe void DestroyComboBoxItem(CComboBoxItem* item) {}
    /// <summary>
    /// Only the low 16 bits of the stored index are returned; an index above 32767 comes back
    /// negative or wrapped.
    /// </summary>
    public static unsafe short GetIndex(CComboBoxItem* item) {
        return (short)*(int*)item;
    }
    /// <summary>
    /// Asks the control for its current selection on every call rather than caching it, so the
    /// answer follows later selection changes.
    /// </summary>
    public static unsafe int IsSelected(CComboBoxItem* item) {
        return *(int*)item == GetCurSel((CComboBox*)*(int*)((nint)item + 4)) ? 1 : 0;
    }
    /// <summary>
    /// The row's item data is read as the address of a block whose GCHandle slot sits at +4, the
    /// layout ConstructComboBoxItemData sets up. A row whose data was never set to such a block
    /// gives a meaningless address.
    /// </summary>
    public static unsafe object GetItemValue(CComboBoxItem* item) {
        ObjectRoot* root;
        // The get and set paths compute this address the same way, so a value stored by
        // SetItemValue is exactly what GetItemValue later reads from the same row.
        root = (ObjectRoot*)(GetItemData((CComboBox*)*(int*)((nint)item + 4), *(int*)item) + 4);
        return GetRootTarget(root);
    }
    public static unsafe void SetItemValue(CComboBoxItem* item, object newValue) {
        ObjectRoot* root;
        root = (ObjectRoot*)(GetItemData((CComboBox*)*(int*)((nint)item + 4), *(int*)item) + 4);
        SetRootTarget(root, newValue);
    }
    /// <summary>
    /// The slot keeps the handle, not the object. Changing Target rebinds the existing handle and
    /// allocates nothing, so the slot must already hold a live handle from InitRoot.
    /// </summary>
    public static unsafe ObjectRoot* SetRootTarget(ObjectRoot* root, object target) {
        System.Runtime.InteropServices.GCHandle handle;
        nint pointer;
        // A slot that was never initialized or was already freed holds 0. Converting IntPtr.Zero
        // to a GCHandle throws InvalidOperationException.
        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = target;
        return root;
    }
    /// <summary>
    /// Returns null while the slot still holds the empty handle created by InitRoot, before any
    /// target is set.
    /// </summary>
    public static unsafe object GetRootTarget(ObjectRoot* root) {
        System.Runtime.InteropServices.GCHandle handle;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return handle.Target;
    }
    /// <summary>
    /// Passes a null region as handle 0 through GdiObjectGetSafeHandle. With a null rectangle as
    /// well, the whole window is redrawn according to flags.
    /// </summary>
    public static unsafe int RedrawWnd(CWnd* wnd, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags) {
        return RedrawWindow((HWND__*)*(int*)((nint)wnd + 28), lpRectUpdate, (HRGN__*)GdiObjectGetSafeHandle((CGdiObject*)prgnUpdate), flags);
    }
    /// <summary>
    /// GDI wrappers keep their handle at offset 4, unlike window wrappers at 28. A null wrapper
    /// yields a null handle instead of a read through null.
    /// </summary>
    public static unsafe void* GdiObjectGetSafeHandle(CGdiObject* obj) {
        int handle;
        if (obj == null) {
            handle = 0;
        } else {
            handle = *(int*)((nint)obj + 4);
        }
        return (void*)handle;
    }
    /// <summary>
    /// GetComboCount, GetCurSel, GetItemData, GetItemHeight and SetCurSel each send one message to
    /// the handle at offset 28 and return the control's answer unchecked. Error values such as -1
    /// therefore reach the caller as they are.
    /// </summary>
    public static unsafe int GetComboCount(CComboBox* combo) {
        return SendMessageW((HWND__*)*(int*)((nint)combo + 28), 326, 0, 0);
    }
    public static unsafe int GetCurSel(CComboBox* combo) {
        return SendMessageW((HWND__*)*(int*)((nint)combo + 28), 327, 0, 0);
    }
    /// <summary>
    /// The item data is returned as an unsigned 32-bit value; GetItemValue and SetItemValue treat
    /// it as an address.
    /// </summary>
    public static unsafe uint GetItemData(CComboBox* combo, int nIndex) {
        return (uint)SendMessageW((HWND__*)*(int*)((nint)combo + 28), 336, (uint)nIndex, 0);
    }
    /// <summary>
    /// The new string takes a cloned or shared header from CloneData, not a fresh character copy.
    /// The first write then goes through PrepareWrite, which forks when the reference count is
    /// above 1.
    /// </summary>
    public static unsafe ATL.CString* ConstructString(ATL.CString* str, ATL.CString* strSrc) {
        CopyConstructString((ATL.CSimpleString*)str, (ATL.CSimpleString*)strSrc);
        return str;
    }
    public static unsafe ATL.CSimpleString* CopyConstructString(ATL.CSimpleString* str, ATL.CSimpleString* strSrc) {
        ATL.CStringData* data;
        // The stored pointer is set 16 bytes past the header, to match the layout that
        // PrepareWrite, DestroyString and the other helpers expect.
        data = (ATL.CStringData*)(*(int*)strSrc - 16);
        *(int*)str = (int)((nint)CloneData(data) + 16);
        return str;
    }
    /// <summary>
    /// An empty string bound to the manager from AfxGetStringManager; the overload below takes the
    /// manager explicitly.
    /// </summary>
    public static unsafe ATL.CString* ConstructString(ATL.CString* str) {
        ConstructSimpleString((ATL.CSimpleString*)str, AfxGetStringManager());
        return str;
    }
    /// <summary>
    /// Creates an empty GCHandle slot at +4, the offset GetItemValue reads through.
    /// DestroyComboBoxItemData frees it, and the two calls must pair one-to-one.
    /// </summary>
    public static unsafe ComboBoxItemData* ConstructComboBoxItemData(ComboBoxItemData* itemData) {
        InitRoot((ObjectRoot*)((nint)itemData + 4));
        return itemData;
    }
    /// <summary>
    /// An item ID list is a run of items, each starting with a 2-byte size, and ends with a 2-byte
    /// zero. The first list's terminator is dropped so that the second list follows directly. For
    /// example, items of 10 and 6 bytes give GetSize 18 and size1 16; a second list with one 8-byte
    /// item gives 10. Create then receives 26, 16 bytes are copied, and then 10 bytes including the
    /// final terminator.
    /// </summary>
    public static unsafe _ITEMIDLIST* ConcatPidls(_ITEMIDLIST* pidl1, _ITEMIDLIST* pidl2) {
        uint size2;
        _ITEMIDLIST* result;
        uint size1;
        // Two null lists give null. If only the first is null, size1 stays 0 and the result is a
        // copy of the second list.
        if (pidl1 == null) {
            if (pidl2 == null) {
                return null;
            }
            size1 = 0;
        } else {
            // GetSize includes the 2-byte terminator, so subtracting 2 leaves only the item bytes
            // of the first list.
            size1 = GetSize(pidl1) - 2;
        }
        size2 = 0;
        if (pidl2 != null) {
            size2 = GetSize(pidl2);
        }
        // When the second list is null, 2 bytes are added to leave room for a terminator after the
        // first list's items.
        result = Create(size2 + size1 + (pidl2 == null ? 2u : 0u));
        if (result != null) {
            if (pidl1 != null) {
                memcpy(result, pidl1, size1);
            }
            // Runs even when pidl2 is null; size2 is then 0, so no bytes are copied. If Create
            // fails, nothing is copied and null is returned.
            memcpy((void*)((nint)result + (int)size1), pidl2, size2);
        }
        return result;
    }
    /// <summary>
    /// Returns total bytes including the 2-byte terminator, so an empty list gives 2 and a null
    /// pointer gives 0. A list of items sized 10 and 6 gives 18.
    /// </summary>
    public static unsafe uint GetSize(_ITEMIDLIST* pidl) {
        ushort itemSize;
        uint size;
        size = 0;
        if (pidl != null) {
            // The terminator is counted first, then each item's own size field is added while
            // walking with Next until a zero size is found.
            size = 2;
            itemSize = *(ushort*)pidl;
            if (itemSize != 0) {
                do {
                    size = itemSize + size;
                    pidl = Next(pidl);
                    itemSize = *(ushort*)pidl;
                } while (itemSize != 0);
            }
        }
        return size;
    }
    /// <summary>
    /// Steps forward by the current item's size; on a terminator the size is 0, so the pointer
    /// would not move.
    /// </summary>
    public static unsafe _ITEMIDLIST* Next(_ITEMIDLIST* pidl) {
        return (_ITEMIDLIST*)(*(ushort*)pidl + (nint)pidl);
    }
    /// <summary>
    /// Counts items, not bytes: null and an empty list both give 0, and a list with items of 10 and
    /// 6 bytes gives 2.
    /// </summary>
    public static unsafe uint GetItemIDCount(_ITEMIDLIST* lpi) {
        int count;
        count = 0;
        if (lpi != null) {
            if (*(ushort*)lpi != 0) {
                do {
                    count = count + 1;
                    lpi = Next(lpi);
                } while (*(ushort*)lpi != 0);
            }
        }
        return (uint)count;
    }
    /// <summary>
    /// Shifts each character down by its position modulo 4: positions 0, 1, 2, 3, 4 lose 0, 1, 2,
    /// 3, 0. UnGarble adds the same amounts back. The length comes from wcslen before any change,
    /// and arithmetic wraps at 16 bits.
    /// </summary>
    public static unsafe void Garble(ushort* str) {
        int index;
        int length;
        length = (int)wcslen(str);
        index = 0;
        if (0 < length) {
            do {
                *(short*)(index * 2 + (nint)str) = (short)(*(ushort*)(index * 2 + (nint)str) - index % 4);
                index = index + 1;
            } while (index < length);
        }
    }
    /// <summary>
    /// Adds index % 4 to each character, the exact opposite of Garble's subtraction. The length is
    /// measured by wcslen on the shifted text, so it covers characters up to the first zero.
    /// </summary>
    public static unsafe void UnGarble(ushort* str) {
        int index;
        int length;
        length = (int)wcslen(str);
        index = 0;
        if (0 < length) {
            do {
                *(short*)(index * 2 + (nint)str) = (short)(index % 4 + *(ushort*)(index * 2 + (nint)str));
                index = index + 1;
            } while (index < length);
        }
    }
    /// <summary>
    /// Resolves an exported function by name from a module, loading the module only when needed.
    /// Returns null if the module can neither be found nor loaded, or if GetProcAddress finds no
    /// such export.
    /// </summary>
    public static unsafe void* LoadProc(ushort* dllName, sbyte* funcName) {
        HINSTANCE__* module;
        // An already loaded module is reused through GetModuleHandleW, so LoadLibraryW runs only
        // for modules not yet in the process.
        module = GetModuleHandleW(dllName);
        if (module == null) {
            module = LoadLibraryW(dllName);
            if (module == null) {
                return null;
            }
        }
        return GetProcAddress(module, funcName);
    }
    /// <summary>
    /// Allocates a normal GCHandle with no target and stores it as a 32-bit int. The handle stays
    /// valid until FreeRoot frees it, and it keeps any later target alive until then.
    /// </summary>
    public static unsafe ObjectRoot* InitRoot(ObjectRoot* root) {
        System.Runtime.InteropServices.GCHandle handle;
        System.IntPtr pointer;
        // GCHandle.Alloc with one argument creates a normal (strong) handle, so the target cannot
        // be collected while the slot holds it.
        handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        pointer = (System.IntPtr)handle;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the handle and zeroes the slot. A second call on the same slot then fails in the
    /// conversion, because the slot is 0.
    /// </summary>
    public static unsafe void FreeRoot(ObjectRoot* root) {
        System.Runtime.InteropServices.GCHandle handle;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        // Freeing releases the target for collection; any copy of the handle value kept elsewhere
        // is no longer valid after this.
        handle.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Reads the managed control back from the slot. It returns null while no control is set and
    /// throws InvalidCastException if the slot holds an object of another type.
    /// </summary>
    public static unsafe GalleNia.ShComboBoxControl.ShComboBox GetShComboBox(ShComboBoxRoot* root) {
        System.Runtime.InteropServices.GCHandle handle;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (GalleNia.ShComboBoxControl.ShComboBox)handle.Target;
    }
    public static unsafe ATL.CString* ConstructString(ATL.CString* str, ATL.IAtlStringMgr* pStringMgr) {
        ConstructSimpleString((ATL.CSimpleString*)str, pStringMgr);
        return str;
    }
    /// <summary>
    /// WndGetSafeHwnd and GetWndHandle behave the same: a null wrapper yields a null handle, and
    /// any other wrapper yields the handle stored at offset 28.
    /// </summary>
    public static unsafe HWND__* WndGetSafeHwnd(CWnd* wnd) {
        int handle;
        if (wnd == null) {
            handle = 0;
        } else {
            handle = *(int*)((nint)wnd + 28);
        }
        return (HWND__*)handle;
    }
    /// <summary>
    /// Asks the extended combo for a child handle with message 1030 and wraps it with
    /// WndFromHandle, so the result depends on what that handle maps to in MFC's handle map.
    /// </summary>
    public static unsafe CComboBox* GetComboBoxCtrl(CComboBoxEx* combo) {
        return (CComboBox*)WndFromHandle((HWND__*)SendMessageW((HWND__*)*(int*)((nint)combo + 28), 1030, 0, 0));
    }
    /// <summary>
    /// Sets the cursor loaded with a null instance and id 32649 on every mouse move. The message
    /// then reaches default processing through WndOnMouseMove.
    /// </summary>
    public static unsafe void HyperLinkOnMouseMove(CHyperLink* link, uint nFlags, CPoint point) {
        SetCursor(LoadCursorW(null, (ushort*)32649));
        WndOnMouseMove((CWnd*)link, nFlags, point);
    }
    public static unsafe void WndOnMouseMove(CWnd* wnd, uint nFlags, CPoint point) {
        WndDefault(wnd);
    }
    /// <summary>
    /// Message 49 returns a font handle, which GdiObjectFromHandle wraps. The result depends on
    /// whatever handle the window reports.
    /// </summary>
    public static unsafe CFont* GetFont(CWnd* wnd) {
        return (CFont*)GdiObjectFromHandle((void*)SendMessageW((HWND__*)*(int*)((nint)wnd + 28), 49, 0, 0));
    }
    /// <summary>
    /// Reads the GDI handle at offset 4 like GdiObjectGetSafeHandle, but typed as a font handle; a
    /// null wrapper gives null.
    /// </summary>
    public static unsafe HFONT__* GetFontHandle(CFont* font) {
        int handle;
        if (font == null) {
            handle = 0;
        } else {
            handle = *(int*)((nint)font + 4);
        }
        return (HFONT__*)handle;
    }
    /// <summary>
    /// Binds control 224 to the CString at offset 288 of the dialog, in the direction pDX
    /// specifies.
    /// </summary>
    public static unsafe void RegDlgDoDataExchange(CRegDlg* dialog, CDataExchange* pDX) {
        DDX_Text(pDX, 224, (ATL.CString*)((nint)dialog + 288));
    }
    /// <summary>
    /// Runs the base dialog initialization first, so that the dialog's controls exist before the
    /// two members are attached to them.
    /// </summary>
    public static unsafe int RegDlgOnInitDialog(CRegDlg* dialog) {
        DialogOnInitDialog((CDialog*)dialog);
        // Attaches the member wrappers at offsets 200 and 112 to controls 232 and 233, so that
        // those controls' messages go through the wrappers' own handling.
        SubclassDlgItem((CWnd*)((nint)dialog + 200), 232, (CWnd*)dialog);
        SubclassDlgItem((CWnd*)((nint)dialog + 112), 233, (CWnd*)dialog);
        // Returning 1 tells the dialog manager to place the default focus itself.
        return 1;
    }
    /// <summary>
    /// Like SetRootTarget, but for the control slot: rebinds the existing handle from InitComboRoot
    /// to the given control, or to null to clear it.
    /// </summary>
    public static unsafe ShComboBoxRoot* SetShComboBox(ShComboBoxRoot* root, GalleNia.ShComboBoxControl.ShComboBox comboBox) {
        System.Runtime.InteropServices.GCHandle handle;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = comboBox;
        return root;
    }
    /// <summary>
    /// Uses message 1031 to get the edit child's handle. SetEditText and EndUpdate test this handle
    /// before using it, because a combo style without an edit child gives none.
    /// </summary>
    public static unsafe CEdit* GetEditCtrl(CComboBoxEx* combo) {
        return (CEdit*)WndFromHandle((HWND__*)SendMessageW((HWND__*)*(int*)((nint)combo + 28), 1031, 0, 0));
    }
    /// <summary>
    /// A null font sends handle 0. bRedraw travels as lParam and decides whether the window
    /// repaints at once.
    /// </summary>
    public static unsafe void SetFont(CWnd* wnd, CFont* pFont, int bRedraw) {
        SendMessageW((HWND__*)*(int*)((nint)wnd + 28), 48, (uint)GdiObjectGetSafeHandle((CGdiObject*)pFont), bRedraw);
    }
    public static unsafe HWND__* GetWndHandle(CWnd* wnd) {
        int handle;
        if (wnd == null) {
            handle = 0;
        } else {
            handle = *(int*)((nint)wnd + 28);
        }
        return (HWND__*)handle;
    }
    public static unsafe void FreeMemory(void* p) {
        delete(p);
    }
    public static unsafe void DestroySubclassedEdit(CShComboBoxEx.CSubclassedEdit* edit) {
        DestroyEdit((CEdit*)edit);
    }
    /// <summary>
    /// Replacement procedure for the inner combo window. It shows the three mouse messages to the
    /// tooltip at +172 of the shared subclassedCombo, then always chains to oldComboWindowProc.
    /// Both shared values must be set before this procedure is installed.
    /// </summary>
    public static unsafe int ComboWindowProc(HWND__* hwnd, uint uMsg, uint wParam, int lParam) {
        // Only messages 512, 513 and 514 are relayed; all other messages go to the previous
        // procedure with nothing added.
        if (uMsg == 512) {
            RelayEvent(hwnd, 512, wParam, lParam, (CToolTipCtrl*)((nint)subclassedCombo + 172));
        } else if (uMsg == 513) {
            RelayEvent(hwnd, 513, wParam, lParam, (CToolTipCtrl*)((nint)subclassedCombo + 172));
        } else if (uMsg == 514) {
            RelayEvent(hwnd, 514, wParam, lParam, (CToolTipCtrl*)((nint)subclassedCombo + 172));
        }
        // The previous procedure gets every message, including the relayed ones, so relaying never
        // consumes input.
        return CallWindowProcW(oldComboWindowProc, hwnd, uMsg, wParam, lParam);
    }
    /// <summary>
    /// Maps default creation to the framework's create convention: -1 stays -1 on failure.
    /// Otherwise ~(-1) gives 0, so any other value from WndDefault becomes 0.
    /// </summary>
    public static unsafe int OnCreate(CShComboBoxEx* combo, tagCREATESTRUCTW* lpCreateStruct) {
        int result;
        result = -1;
        if (WndDefault((CWnd*)combo) != -1) {
            result = ~result;
        }
        return result;
    }
    /// <summary>
    /// Frees the slot made by ConstructComboBoxItemData; the object it referred to is then released
    /// for collection.
    /// </summary>
    public static unsafe void DestroyComboBoxItemData(ComboBoxItemData* itemData) {
        FreeRoot((ObjectRoot*)((nint)itemData + 4));
    }
    /// <summary>
    /// The int at +80 is a one-shot flag and the int at +84 points to the owning extended combo.
    /// That owner's tooltip is at +172 and its managed-control slot at +288.
    /// </summary>
    public static unsafe int SubclassedEditWindowProc(CShComboBoxEx.CSubclassedEdit* edit, uint message, uint wParam, int lParam) {
        // Message 7 clears the flag, so the next message 514 selects the whole text once again.
        if (message == 7) {
            *(int*)((nint)edit + 80) = 0;
        } else if (message == 514) {
            // Selects all text (0 to -1) only on the first message 514 after the flag was cleared.
            // Later ones leave the user's selection alone.
            if (*(int*)((nint)edit + 80) == 0) {
                *(int*)((nint)edit + 80) = 1;
                SetEditSel((CEdit*)edit, 0, -1, 0);
            }
            // Every message 514 focuses the managed control held in the owner's slot. An empty
            // slot yields null here, and calling Focus on it throws.
            GetShComboBox((ShComboBoxRoot*)(*(int*)((nint)edit + 84) + 288)).Focus();
        } else if (message == 512) {
            // Messages 512 and 513 are relayed to the owner's tooltip using the edit's own handle
            // as the source window.
            RelayEvent((HWND__*)*(int*)((nint)edit + 28), 512, wParam, lParam, (CToolTipCtrl*)(*(int*)((nint)edit + 84) + 172));
        } else if (message == 513) {
            RelayEvent((HWND__*)*(int*)((nint)edit + 28), 513, wParam, lParam, (CToolTipCtrl*)(*(int*)((nint)edit + 84) + 172));
        }
        return WndWindowProc((CWnd*)edit, message, wParam, lParam);
    }
    /// <summary>
    /// Sends message 11 with wParam 1, then repaints with flags 261, with no rectangle or region,
    /// so the whole window is covered. The edit child is repainted if one exists; otherwise the
    /// inner combo is.
    /// </summary>
    public static unsafe void EndUpdate(CShComboBoxEx* combo) {
        SendMessageW((HWND__*)*(int*)((nint)combo + 28), 11, 1, 0);
        CEdit* edit = GetEditCtrl((CComboBoxEx*)combo);
        // A combo without an edit child gives a null handle here, which is why the redraw falls
        // back to the inner combo.
        if (GetWndHandle((CWnd*)edit) != null) {
            RedrawWnd((CWnd*)edit, null, null, 261);
        } else {
            RedrawWnd((CWnd*)GetComboBoxCtrl((CComboBoxEx*)combo), null, null, 261);
        }
    }
    /// <summary>
    /// Does nothing unless both the combo and its edit child have window handles; a call before
    /// creation is silently ignored.
    /// </summary>
    public static unsafe void SetEditText(CShComboBoxEx* combo, ushort* lpszNewValue) {
        if (GetWndHandle((CWnd*)combo) != null) {
            HWND__* editHandle = GetWndHandle((CWnd*)GetEditCtrl((CComboBoxEx*)combo));
            if (editHandle != null) {
                SetWindowTextW(editHandle, lpszNewValue);
            }
        }
    }
    /// <summary>
    /// Compares the CString's buffer pointer with wcscmp, which is case-sensitive. Returns true
    /// when the texts differ; psz2 must be non-null and terminated.
    /// </summary>
    public static unsafe bool StringNotEquals(ATL.CString* str1, ushort* psz2) {
        int result;
        if (wcscmp((ushort*)*(int*)str1, psz2) == 0) {
            result = 0;
        } else {
            result = 1;
        }
        return result != 0;
    }
    /// <summary>
    /// Same slot setup as InitRoot, for the control slot that GetShComboBox and SetShComboBox use.
    /// FreeComboRoot must free it exactly once.
    /// </summary>
    public static unsafe ShComboBoxRoot* InitComboRoot(ShComboBoxRoot* root) {
        System.Runtime.InteropServices.GCHandle handle;
        System.IntPtr pointer;
        handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        pointer = (System.IntPtr)handle;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    public static unsafe void FreeComboRoot(ShComboBoxRoot* root) {
        System.Runtime.InteropServices.GCHandle handle;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Appends at the index equal to the current size at +8. ArraySetAtGrow grows the array, and
    /// the index is returned. An array of 3 elements returns 2 after growing to 3? No: it stores at
    /// index 3 and returns 3.
    /// </summary>
    public static unsafe int ArrayAdd(PidlArray* array, _ITEMIDLIST* newElement) {
        int index;
        index = *(int*)((nint)array + 8);
        ArraySetAtGrow(array, index, newElement);
        return index;
    }
    /// <summary>
    /// Bit 0 of the archive's flags at +24 is clear when storing. In that case the element count is
    /// written. When loading, the count is read and the array is resized to it before
    /// SerializeElements fills the slots.
    /// </summary>
    public static unsafe void ArraySerialize(PidlArray* array, CArchive* ar) {
        uint count;
        if ((~*(int*)((nint)ar + 24) & 1) != 0) {
            ArchiveWriteCount(ar, (uint)(*(int*)((nint)array + 8)));
        } else {
            count = ArchiveReadCount(ar);
            ArraySetSize(array, (int)count, -1);
        }
        // Elements are written and read as their raw 4-byte values, in the array order stored at
        // +4.
        SerializeElements(ar, (_ITEMIDLIST**)*(int*)((nint)array + 4), *(int*)((nint)array + 8));
    }
    /// <summary>
    /// Array layout: element pointer at +4, size at +8, capacity at +12, grow step at +16. A grow
    /// step of -1 keeps the stored one.
    /// </summary>
    public static unsafe void ArraySetSize(PidlArray* array, int nNewSize, int nGrowBy) {
        if (nGrowBy != -1) {
            *(int*)((nint)array + 16) = nGrowBy;
        }
        int size;
        uint data;
        // Size 0 frees the buffer and zeroes both size and capacity, so a later resize starts
        // again from the empty branch.
        if (nNewSize == 0) {
            data = (uint)(*(int*)((nint)array + 4));
            if (data != 0) {
                DeleteArray((void*)data);
                *(int*)((nint)array + 4) = 0;
            }
            *(int*)((nint)array + 12) = 0;
            *(int*)((nint)array + 8) = 0;
        } else {
            data = (uint)*(int*)((nint)array + 4);
            uint capacity;
            _ITEMIDLIST** newData;
            int newMaxSize, grownSize, maxSize;
            // With no buffer yet, the capacity becomes the larger of the new size and the grow
            // step. For example, size 3 with step 10 allocates 10 slots; size 3 with step 0
            // allocates 3. All slots are zeroed.
            if (data == 0) {
                int buffer;
                int growBy = *(int*)((nint)array + 16);
                if (nNewSize > growBy) {
                    capacity = (uint)nNewSize;
                } else {
                    capacity = (uint)growBy;
                }
                buffer = (int)NewArray(capacity * 4);
                *(int*)((nint)array + 4) = buffer;
                memset((void*)buffer, 0, capacity * 4);
                *(int*)((nint)array + 8) = nNewSize;
                *(int*)((nint)array + 12) = (int)capacity;
            } else {
                maxSize = *(int*)((nint)array + 12);
                // A new size that fits the capacity reuses the buffer. Only newly exposed slots
                // are zeroed, and slots beyond a smaller size are left as they were.
                if (nNewSize <= maxSize) {
                    size = *(int*)((nint)array + 8);
                    if (nNewSize > size) {
                        memset((void*)(size * 4 + (int)data), 0, (uint)(nNewSize - size << 2));
                    }
                    *(int*)((nint)array + 8) = nNewSize;
                } else {
                    // A grow step of 0 means automatic: size / 8, clamped to 4 through 1024. For
                    // example, size 10 gives 1, raised to 4; size 40 gives 5.
                    nGrowBy = *(int*)((nint)array + 16);
                    if (nGrowBy == 0) {
                        nGrowBy = *(int*)((nint)array + 8) / 8;
                        if (nGrowBy < 4) {
                            nGrowBy = 4;
                        } else {
                            if (nGrowBy > 1024) {
                                nGrowBy = 1024;
                            }
                        }
                    }
                    // The new capacity is at least capacity plus step. With capacity 40 and step
                    // 5, a request for 41 allocates 45, and a request for 100 allocates 100.
                    grownSize = nGrowBy + maxSize;
                    if (nNewSize < grownSize) {
                        newMaxSize = grownSize;
                    } else {
                        newMaxSize = nNewSize;
                    }
                    // Old elements are copied, the new range is zeroed, and the old buffer is
                    // deleted. The array then switches to the new buffer, so pointers taken to the
                    // old one become invalid.
                    newData = (_ITEMIDLIST**)NewArray((uint)(newMaxSize << 2));
                    memcpy(newData, (void*)*(int*)((nint)array + 4), (uint)(*(int*)((nint)array + 8) << 2));
                    size = *(int*)((nint)array + 8);
                    memset((void*)(size * 4 + (nint)newData), 0, (uint)(nNewSize - size << 2));
                    DeleteArray((void*)*(int*)((nint)array + 4));
                    *(int*)((nint)array + 4) = (int)newData;
                    *(int*)((nint)array + 8) = nNewSize;
                    *(int*)((nint)array + 12) = newMaxSize;
                }
            }
        }
    }
    /// <summary>
    /// Moves elements between memory and the archive in chunks, storing or loading according to the
    /// same flag bit that ArraySerialize tests.
    /// </summary>
    public static unsafe void SerializeElements(CArchive* ar, _ITEMIDLIST** pElements, int nCount) {
        uint readRemaining;
        uint writeRemaining;
        uint writeChunk;
        uint readChunk;
        _ITEMIDLIST** readPos;
        if ((~*(int*)((nint)ar + 24) & 1) != 0) {
            writeRemaining = (uint)nCount;
            _ITEMIDLIST** writePos = pElements;
            if ((uint)nCount > 0) {
                do {
                    // 536870911 elements is the largest chunk whose byte count, 2147483644, still
                    // fits in a positive 32-bit int. Larger counts take several passes.
                    if (writeRemaining < 536870911) {
                        writeChunk = writeRemaining;
                    } else {
                        writeChunk = 536870911;
                    }
                    ArchiveWrite(ar, writePos, writeChunk * 4);
                    writeRemaining = writeRemaining - writeChunk;
                    // Advances by the bytes just transferred, so the next chunk starts at the
                    // element that follows.
                    writePos = (_ITEMIDLIST**)((int)(writeChunk * 4) + (nint)writePos);
                } while (writeRemaining > 0);
            }
        } else {
            readRemaining = (uint)nCount;
            readPos = pElements;
            if ((uint)nCount > 0) {
                do {
                    if (readRemaining < 536870911) {
                        readChunk = readRemaining;
                    } else {
                        readChunk = 536870911;
                    }
                    uint bytes = readChunk * 4;
                    ArchiveRead(ar, readPos, bytes);
                    readRemaining = readRemaining - readChunk;
                    readPos = (_ITEMIDLIST**)((int)bytes + (nint)readPos);
                } while (readRemaining > 0);
            }
        }
    }
    /// <summary>
    /// Behaves like StringLength: null gives 0, and otherwise wcslen is cast to int.
    /// </summary>
    public static unsafe int SafeStringLength(ushort* psz) {
        uint length;
        if (psz != null) {
            length = wcslen(psz);
        } else {
            length = 0;
        }
        return (int)length;
    }
    /// <summary>
    /// Sends message 1048 with the width as lParam and returns the control's answer unchanged.
    /// </summary>
    public static unsafe int SetMaxTipWidth(CToolTipCtrl* toolTip, int iWidth) {
        return SendMessageW((HWND__*)*(int*)((nint)toolTip + 28), 1048, 0, iWidth);
    }
    public static unsafe int GetItemHeight(CComboBox* combo, int nIndex) {
        return SendMessageW((HWND__*)*(int*)((nint)combo + 28), 340, (uint)nIndex, 0);
    }
    /// <summary>
    /// Sends the list's handle (0 for a null list) with message 1026 and wraps whatever handle the
    /// control returns through ImageListFromHandle.
    /// </summary>
    public static unsafe CImageList* SetImageList(CComboBoxEx* combo, CImageList* pImageList) {
        return ImageListFromHandle((_IMAGELIST*)SendMessageW((HWND__*)*(int*)((nint)combo + 28), 1026, 0, (int)GetImageListHandle(pImageList)));
    }
    /// <summary>
    /// Image list wrappers keep their handle at offset 4; a null wrapper gives a null handle.
    /// </summary>
    public static unsafe _IMAGELIST* GetImageListHandle(CImageList* imageList) {
        int handle;
        if (imageList == null) {
            handle = 0;
        } else {
            handle = *(int*)((nint)imageList + 4);
        }
        return (_IMAGELIST*)handle;
    }
    /// <summary>
    /// Message 177 sets the range from nStartChar to nEndChar. With bNoScroll equal to 0, a second
    /// message, 183, follows; SubclassedEditWindowProc passes 0, so both are sent there.
    /// </summary>
    public static unsafe void SetEditSel(CEdit* edit, int nStartChar, int nEndChar, int bNoScroll) {
        SendMessageW((HWND__*)*(int*)((nint)edit + 28), 177, (uint)nStartChar, nEndChar);
        if (bNoScroll == 0) {
            SendMessageW((HWND__*)*(int*)((nint)edit + 28), 183, 0, 0);
        }
    }
    public static unsafe int SetCurSel(CComboBox* combo, int nSelect) {
        return SendMessageW((HWND__*)*(int*)((nint)combo + 28), 334, (uint)nSelect, 0);
    }
    /// <summary>
    /// The instance comes from offset 12 of the module state, not from the app object, which is not
    /// read. The id is passed in integer-resource form.
    /// </summary>
    public static unsafe HICON__* LoadAppIcon(CWinApp* app, uint nIDResource) {
        return LoadIconW((HINSTANCE__*)*(int*)((nint)AfxGetModuleState() + 12), (ushort*)(ushort)nIDResource);
    }
    /// <summary>
    /// Always returns 3, whatever GetACP or the thread locale report.
    /// </summary>
    public static uint AtlGetConversionACP() {
        return 3;
    }
    /// <summary>
    /// Maps the standard Base64 alphabet to 0 through 63. Any other value, including '=' and
    /// whitespace, gives -1.
    /// </summary>
    public static int DecodeBase64Char(uint ch) {
        if (ch >= 65 && ch <= 90) {
            return (int)ch - 65;
        }
        if (ch >= 97 && ch <= 122) {
            // Lowercase letters follow the 26 capitals: 'a' (97) - 71 = 26, and 'z' (122) - 71 =
            // 51.
            return (int)ch - 71;
        }
        if (ch >= 48 && ch <= 57) {
            // Digits follow the letters: '0' (48) + 4 = 52, and '9' (57) + 4 = 61.
            return (int)ch + 4;
        }
        if (ch == 43) {
            return 62;
        }
        int result;
        if (ch != 47) {
            result = -1;
        } else {
            result = 63;
        }
        return result;
    }
    // *pnDestLen: the size of pbDest in, the decoded length out; 0 when it does not fit (pbDest then holds what did)
    public static unsafe int Base64Decode(sbyte* szSrc, int nSrcLen, byte* pbDest, int* pnDestLen) {
        // A null source, destination or length pointer returns 0 with *pnDestLen untouched.
        if (szSrc != null) {
            if (pbDest != null) {
                if (pnDestLen != null) {
                    uint bits;
                    int charCount;
                    uint remaining;
                    int bitCount, written;
                    sbyte* end;
                    int result;
                    // The incoming length is the destination's capacity. On success or failure it
                    // is overwritten with the full decoded length, which may exceed the capacity.
                    int capacity = *pnDestLen;
                    end = (sbyte*)((nint)szSrc + nSrcLen);
                    written = 0;
                    // Each outer pass collects up to four valid characters into one 24-bit group
                    // and emits its whole bytes.
                    if ((nuint)(nint)szSrc < (nuint)(nint)end) {
                        do {
                            bits = 0;
                            bitCount = 0;
                            charCount = 0;
                            // Invalid characters are skipped without counting toward the four.
                            // Padding, line breaks or stray bytes therefore do not end a group
                            // early.
                            while ((nuint)(nint)szSrc < (nuint)(nint)end) {
                                int code = DecodeBase64Char((uint)(*szSrc));
                                szSrc = (sbyte*)((nint)szSrc + 1);
                                // The decrement cancels the increment below, so an invalid
                                // character leaves charCount unchanged.
                                if (code == -1) {
                                    charCount = charCount - 1;
                                } else {
                                    bits = bits << 6 | (uint)code;
                                    bitCount = bitCount + 6;
                                }
                                charCount = charCount + 1;
                                // A group closes after four valid characters or at the end of
                                // input, whichever comes first.
                                if (charCount >= 4) {
                                    break;
                                }
                            }
                            // Left-aligns the collected bits in 24. For example, "TQ==" gives T=19
                            // and Q=16, so bits is 1232 with 12 bits collected. Shifting by 12
                            // gives 0x4D0000, and one byte, 0x4D, comes out.
                            bits = bits << 24 - bitCount;
                            // Only whole bytes count: 24 bits give 3, 18 give 2, 12 give 1, and a
                            // lone 6-bit character gives 0, so it is dropped.
                            result = bitCount / 8;
                            if (0 < result) {
                                remaining = (uint)result;
                                written = (int)remaining + written;
                                do {
                                    // Bytes are stored only while their position is below the
                                    // capacity. For example, capacity 2 with a 3-byte group stores
                                    // two bytes, skips the third, and still counts it in written.
                                    if (written - (int)remaining < capacity) {
                                        *(sbyte*)pbDest = (sbyte)(bits >> 16);
                                        pbDest = (byte*)((nint)pbDest + 1);
                                    }
                                    // Shifting left by 8 moves the next byte into bits 16 to 23,
                                    // where the store above takes it.
                                    bits = bits << 8;
                                    remaining = remaining - 1;
                                } while (remaining > 0);
                            }
                        } while ((nuint)(nint)szSrc < (nuint)(nint)end);
                    }
                    *pnDestLen = written;
                    // Returns 1 only when every decoded byte fit; otherwise it returns 0 and
                    // *pnDestLen tells the caller how large the buffer must be.
                    return written <= capacity ? 1 : 0;
                }
            }
        }
        // Reached only when one of the three pointers was null.
        return 0;
    }
}
}
