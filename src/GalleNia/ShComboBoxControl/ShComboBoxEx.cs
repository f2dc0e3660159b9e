using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace GalleNia.ShComboBoxControl {
internal partial class Module {
    // CShComboBoxEx: the combo box whose combo window ComboWindowProc serves
    public static unsafe CShComboBoxEx* subclassedCombo;
    // CShComboBoxEx: the combo window's procedure that ComboWindowProc replaced
    public static unsafe void* oldComboWindowProc;
    // CShComboBoxEx's message map and its edit's, as registered with their windows
    static unsafe readonly WindowProcedure shComboBoxExProc = ShComboBoxExWindowProc;
    static unsafe readonly WindowProcedure editProc = EditWindowProc;
    // ComboWindowProc as the GWL_WNDPROC of the combo window
    static unsafe readonly int newComboWindowProc = GCHandle.ToIntPtr(GCHandle.Alloc(new SubclassProcedure(ComboWindowProc))).ToInt32();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* GetProcAddress(HINSTANCE__* p0, sbyte* p1);
    public static unsafe int CallWindowProcW(void* p0, HWND__* p1, uint p2, uint p3, int p4) { return User32.CallWindowProcW(p0, p1, p2, p3, p4); }
    // CShComboBoxEx::RelayEvent: hands the mouse message to the tooltip (CToolTipCtrl::RelayEvent, TTM_RELAYEVENT)
    public static unsafe void RelayEvent(HWND__* hwnd, uint message, uint wParam, int lParam, CToolTipCtrl* toolTip) {
        // A MSG of 28 bytes: only hwnd, message, wParam and lParam are filled; time and point stay
        // zero.
        int* msg = (int*)malloc(28);
        memset(msg, 0, 28);
        msg[0] = (int)hwnd;
        msg[1] = (int)message;
        msg[2] = (int)wParam;
        msg[3] = lParam;
        SendMessageW((HWND__*)*(int*)((nint)toolTip + 28), 1031, 0, (int)msg);
        free(msg);
    }
    // CToolTipCtrl::Create: a tooltips_class32 popup owned by the parent window
    public static unsafe int CreateToolTip(CToolTipCtrl* toolTip, CWnd* pParentWnd, uint dwStyle) {
        fixed (char* className = "tooltips_class32") {
            return Mfc.CreateEx((CWnd*)toolTip, 0, (ushort*)className, null, 0x80000000 | dwStyle, -2147483648, -2147483648, -2147483648, -2147483648, WndGetSafeHwnd(pParentWnd), null, null);
        }
    }
    // CToolTipCtrl::FillInToolInfo and the message with the TOOLINFOW: the tool is pWnd's window (TTF_IDISHWND), else the id nIDTool in it
    public static unsafe int SendToolInfo(CToolTipCtrl* toolTip, uint message, CWnd* pWnd, uint nIDTool, ushort* lpszText, tagRECT* lpRectTool) {
        int* toolInfo = (int*)malloc(40);
        memset(toolInfo, 0, 40);
        toolInfo[0] = 40;
        // With nIDTool 0 the tool is pWnd's own window and the owner is its parent; otherwise the
        // tool is id nIDTool inside pWnd.
        toolInfo[1] = nIDTool == 0 ? 1 : 0;
        toolInfo[2] = nIDTool == 0 ? (int)User32.GetParent(WndGetSafeHwnd(pWnd)) : (int)WndGetSafeHwnd(pWnd);
        toolInfo[3] = nIDTool == 0 ? (int)WndGetSafeHwnd(pWnd) : (int)nIDTool;
        // Without a rectangle the tool rectangle stays zeroed.
        if (lpRectTool != null) {
            memcpy(toolInfo + 4, lpRectTool, 16);
        }
        toolInfo[9] = (int)lpszText;
        int result = SendMessageW((HWND__*)*(int*)((nint)toolTip + 28), message, 0, (int)toolInfo);
        free(toolInfo);
        return result;
    }
    // CArray<_ITEMIDLIST*, _ITEMIDLIST*>::SetAtGrow
    public static unsafe void ArraySetAtGrow(PidlArray* array, int nIndex, _ITEMIDLIST* newElement) {
        if (nIndex >= *(int*)((nint)array + 8)) {
            ArraySetSize(array, nIndex + 1, -1);
        }
        *(int*)(*(int*)((nint)array + 4) + nIndex * 4) = (int)newElement;
    }
    // CShComboBoxEx::CShComboBoxEx: the edit pointing back at the combo, the Desktop as the current folder, the root of the managed control
    public static unsafe CShComboBoxEx* ConstructShComboBoxEx(CShComboBoxEx* combo) {
        // Zeroing comes first so every pointer and the PIDL array start empty before the members
        // are constructed.
        memset(combo, 0, (uint)sizeof(CShComboBoxEx));
        ConstructToolTip(&combo->m_ToolTip);
        combo->m_Edit.m_pCombo = (int)combo;
        combo->m_pidlCurrent = (int)Create(2);
        InitComboRoot(&combo->m_Control);
        return combo;
    }
    // CShComboBoxEx::~CShComboBoxEx
    public static unsafe void DestroyShComboBoxEx(CShComboBoxEx* combo) {
        free((void*)combo->m_pidlCurrent);
        DestroyToolTip(&combo->m_ToolTip);
        FreeComboRoot(&combo->m_Control);
    }
    // CShComboBoxEx::Init: attaches to the ComboBoxEx32 window with the system's small icons, subclasses its edit and its combo window, and lists the current folder
    public static unsafe void Init(CShComboBoxEx* combo, HWND__* hWnd) {
        _SHFILEINFOW info;
        ushort desktopPidl = 0;
        // The procedure is set before subclassing so the first message already goes through the
        // map.
        Mfc.SetWindowProcedure((CWnd*)combo, shComboBoxExProc);
        if (SubclassWindow((CWnd*)combo, hWnd) == 0) {
            return;
        }
        SendMessageW(hWnd, 1026, 0, (int)SHGetFileInfoW(&desktopPidl, 0, &info, (uint)sizeof(_SHFILEINFOW), 16393));
        Mfc.SetWindowProcedure((CWnd*)&combo->m_Edit, editProc);
        SubclassWindow((CWnd*)&combo->m_Edit, (HWND__*)SendMessageW(hWnd, 1031, 0, 0));
        CreateToolTip(&combo->m_ToolTip, (CWnd*)combo, 0);
        AddTool(&combo->m_ToolTip, (CWnd*)combo, null, null, 0);
        // ComboWindowProc finds the combo through this static, so it is set before the combo
        // window's procedure is swapped.
        subclassedCombo = combo;
        oldComboWindowProc = (void*)SetWindowLongW((HWND__*)SendMessageW(hWnd, 1030, 0, 0), -4, newComboWindowProc);
        // Filling comes last because it writes the edit text and the tooltip, which must already
        // exist.
        FillCombo(combo);
    }
    // CShComboBoxEx::FillCombo: lists the Desktop, its folders, and the current folder's ancestors under the one they lie in, indented by depth; selects the current folder and shows its path
    public static unsafe void FillCombo(CShComboBoxEx* combo) {
        IShellFolder* desktop;
        IEnumIDList* items;
        _ITEMIDLIST* pidl;
        uint fetched;
        bool placed = false;
        SendMessageW((HWND__*)combo->m_hWnd, 11, 0, 0);
        ResetContent(combo);
        // Each fill makes a new Desktop PIDL; m_Pidls owns it and ResetContent frees it.
        InsertFolder(combo, Create(2));
        SHGetDesktopFolder(&desktop);
        if (Shell32.ShellFolder_EnumObjects(desktop, (HWND__*)combo->m_hWnd, 32, &items) == 0) {
            while (Shell32.EnumIDList_Next(items, 1, &pidl, &fetched) == 0) {
                InsertFolder(combo, pidl);
                // The ancestors go in once, right after the Desktop child that holds the current
                // folder. They start at depth 2 because depth 1 is that child, already inserted.
                // For Desktop\A\B\C, A comes from the enumeration, then A\B and A\B\C.
                if (!placed && GalleNia.FolderViewControl.Module.IsParentPidl(pidl, (_ITEMIDLIST*)combo->m_pidlCurrent)) {
                    InsertAncestors(combo, 2);
                    placed = true;
                }
            }
            Shell32.EnumIDList_Release(items);
        }
        Shell32.ShellFolder_Release(desktop);
        if (!placed) {
            // If no Desktop child holds the current folder, its chain is appended at the end from
            // depth 1.
            InsertAncestors(combo, 1);
        }
        EndUpdate(combo);
        // 520 bytes hold 260 UTF-16 characters.
        ushort* path = (ushort*)malloc(520);
        SHGetPathFromIDListW((_ITEMIDLIST*)combo->m_pidlCurrent, path);
        SetEditText(combo, path);
        UpdateTipText(&combo->m_ToolTip, path, (CWnd*)combo, 0);
        free(path);
    }
    // CShComboBoxEx::InsertAncestors: adds the current folder's ancestors from the given depth down to the folder itself
    public static unsafe void InsertAncestors(CShComboBoxEx* combo, uint depth) {
        _ITEMIDLIST* current = (_ITEMIDLIST*)combo->m_pidlCurrent;
        // Each pass copies the full PIDL and cuts it after depth IDs. For three IDs and depth 2,
        // the copy keeps two IDs. The copy goes to m_Pidls.
        for (; depth <= GetItemIDCount(current); depth++) {
            _ITEMIDLIST* pidl = ConcatPidls(null, current);
            _ITEMIDLIST* end = pidl;
            for (uint i = 0; i < depth; i++) {
                end = Next(end);
            }
            *(ushort*)end = 0;
            InsertFolder(combo, pidl);
        }
    }
    // CShComboBoxEx::InsertFolder: adds the entry of an absolute PIDL (kept in the array) with its name, icon, indent by depth and a ComboBoxItemData; the current folder's entry is selected
    public static unsafe int InsertFolder(CShComboBoxEx* combo, _ITEMIDLIST* pidl) {
        _ITEMIDLIST* current = (_ITEMIDLIST*)combo->m_pidlCurrent;
        _SHFILEINFOW* info = (_SHFILEINFOW*)malloc((uint)sizeof(_SHFILEINFOW));
        tagCOMBOBOXEXITEMW* item = (tagCOMBOBOXEXITEMW*)malloc((uint)sizeof(tagCOMBOBOXEXITEMW));
        SHGetFileInfoW((ushort*)pidl, 0, info, (uint)sizeof(_SHFILEINFOW), 16905);
        *(int*)item = 51;
        *(int*)((nint)item + 4) = ArrayAdd(&combo->m_Pidls, pidl);
        *(int*)((nint)item + 8) = (int)((nint)info + 12);
        *(int*)((nint)item + 16) = *(int*)((nint)info + 4);
        *(int*)((nint)item + 28) = (int)GetItemIDCount(pidl);
        *(int*)((nint)item + 32) = (int)ConstructComboBoxItemData((ComboBoxItemData*)@new((uint)sizeof(ComboBoxItemData)));
        int index = ComboBoxExInsertItem((CComboBoxEx*)combo, item);
        // A PIDL of equal size that IsParentPidl accepts is the current folder itself.
        if (GetSize(pidl) == GetSize(current) && GalleNia.FolderViewControl.Module.IsParentPidl(pidl, current)) {
            SetCurSel((CComboBox*)combo, index);
        }
        free(item);
        free(info);
        return index;
    }
    // CShComboBoxEx::ResetContent: empties the list, freeing the entries' data and PIDLs
    public static unsafe void ResetContent(CShComboBoxEx* combo) {
        // Each entry's data and PIDL are freed before the array and list are emptied, while
        // indexes still match.
        for (int i = 0; i < combo->m_Pidls.m_nSize; i++) {
            ComboBoxItemData* data = (ComboBoxItemData*)GetItemData((CComboBox*)combo, i);
            DestroyComboBoxItemData(data);
            delete(data);
            free((void*)*(int*)(combo->m_Pidls.m_pData + i * 4));
        }
        ArraySetSize(&combo->m_Pidls, 0, -1);
        SendMessageW((HWND__*)combo->m_hWnd, 331, 0, 0);
    }
    // CShComboBoxEx::SetCurrentFolder: makes an absolute PIDL (taken over) the current folder and lists it; bNotify moves the linked controls there
    public static unsafe void SetCurrentFolder(CShComboBoxEx* combo, _ITEMIDLIST* pidl, bool bNotify) {
        // The old folder is freed and the given PIDL is owned from now on.
        free((void*)combo->m_pidlCurrent);
        combo->m_pidlCurrent = (int)pidl;
        // Before the window exists the folder is only stored; Init lists it.
        if (combo->m_hWnd != 0) {
            FillCombo(combo);
        }
        if (bNotify) {
            GetShComboBox(&combo->m_Control).FireFolderChanged((int)pidl);
        }
    }
    // CShComboBoxEx::WindowProc: its message map (reflected CBN_SELCHANGE and CBEN_ENDEDITW, WM_DESTROY, WM_NCDESTROY)
    public static unsafe int ShComboBoxExWindowProc(CWnd* wnd, uint message, uint wParam, int lParam) {
        CShComboBoxEx* combo = (CShComboBoxEx*)wnd;
        if (message == 2) {
            // Default handling runs first, then the cleanup while the window is still subclassed.
            Mfc.WndDefault(wnd);
            OnDestroy(combo);
            return 0;
        } else if (message == 78 && *(int*)((nint)lParam + 8) == -806) {
            OnEndEdit(combo, lParam);
            return 0;
        } else if (message == 130) {
            // On the last message the map is detached so nothing later reaches it.
            Mfc.SetWindowProcedure(wnd, null);
        } else if (message == 273 && wParam >> 16 == 1) {
            OnSelChange(combo);
            return 0;
        }
        return Mfc.WndDefault(wnd);
    }
    // CSubclassedEdit's message map
    public static unsafe int EditWindowProc(CWnd* wnd, uint message, uint wParam, int lParam) {
        return SubclassedEditWindowProc((CShComboBoxEx.CSubclassedEdit*)wnd, message, wParam, lParam);
    }
    // CShComboBoxEx::OnDestroy: empties the list, gives the combo window its procedure back and lets go of the edit
    public static unsafe void OnDestroy(CShComboBoxEx* combo) {
        ResetContent(combo);
        DelTool(&combo->m_ToolTip, (CWnd*)combo, 0);
        SetWindowLongW((HWND__*)SendMessageW((HWND__*)combo->m_hWnd, 1030, 0, 0), -4, (int)oldComboWindowProc);
        UnsubclassWindow((CWnd*)&combo->m_Edit);
        Mfc.SetWindowProcedure((CWnd*)&combo->m_Edit, null);
    }
    // CShComboBoxEx::OnSelChange (CBN_SELCHANGE): the picked entry's folder becomes the current one
    public static unsafe void OnSelChange(CShComboBoxEx* combo) {
        int index = GetCurSel((CComboBox*)combo);
        // GetCurSel gives -1 with no selection, so out-of-range indexes are skipped.
        if (index >= 0 && index < combo->m_Pidls.m_nSize) {
            // The array keeps its own PIDL; SetCurrentFolder takes over the copy.
            SetCurrentFolder(combo, ConcatPidls(null, (_ITEMIDLIST*)*(int*)(combo->m_Pidls.m_pData + index * 4)), true);
        }
    }
    // CShComboBoxEx::OnEndEdit (CBEN_ENDEDITW): Enter makes the typed folder the current one; a path that does not exist or is no folder lists the current folder again
    public static unsafe void OnEndEdit(CShComboBoxEx* combo, int pNMHDR) {
        IShellFolder* desktop;
        _ITEMIDLIST* pidl;
        uint attributes = 0x20000000;
        if (*(int*)((nint)pNMHDR + 540) != 2) {
            return;
        }
        SHGetDesktopFolder(&desktop);
        // attributes is in/out: it asks only for the folder attribute, and nonzero after parsing
        // means a folder.
        if (Shell32.ShellFolder_ParseDisplayName(desktop, (HWND__*)combo->m_hWnd, null, (ushort*)((nint)pNMHDR + 20), null, &pidl, &attributes) == 0 && attributes != 0) {
            SetCurrentFolder(combo, pidl, true);
        } else {
            free(pidl);
            // Refilling puts the current folder's path back in the edit over the typed text.
            FillCombo(combo);
        }
        Shell32.ShellFolder_Release(desktop);
    }
}
}
