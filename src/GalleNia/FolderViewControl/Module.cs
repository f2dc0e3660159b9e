using System;
using System.Runtime.InteropServices;

namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        /// <summary>
        /// The helpers below store every pointer in an int, in casts and in structure offsets
        /// alike. The layouts they read therefore only hold in a 32-bit process.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern void AfxThrowOleException(int p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern void AfxThrowMemoryException();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void* LockResource(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, ushort* p1, ushort* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int InterlockedDecrement(int* p0)
        { return Kernel32.InterlockedDecrement(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void* memcpy(void* p0, void* p1, uint p2)
        { return Crt.memcpy(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint wcslen(ushort* p0)
        { return Crt.wcslen(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe ATL.IAtlStringMgr* AfxGetStringManager()
        { return Atl.AfxGetStringManager(); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void* memmove(void* p0, void* p1, uint p2)
        { return Crt.memmove(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.CString* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndEnableWindow(CWnd* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndSubclassDlgItem(CWnd* p0, uint p1, CWnd* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int DialogOnInitDialog(CDialog* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CHyperLink* ConstructHyperLink(CHyperLink* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int EnableWindow(HWND__* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void delete(void* p0)
        { Crt.delete(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DeleteArray(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyDialog(CDialog* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyHyperLink(CHyperLink* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void DataSourceCacheGlobalData(COleDataSource* p0, ushort p1, void* p2, tagFORMATETC* p3)
        { Mfc.CacheGlobalData(p0, p1, p2, p3); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GlobalUnlock(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void* GlobalLock(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void* GlobalAlloc(uint p0, uint p1)
        { return Kernel32.GlobalAlloc(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint strlen(sbyte* p0)
        { return Crt.strlen(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void* GlobalFree(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("ole32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void ReleaseStgMedium(tagSTGMEDIUM* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int _AfxCopyStgMedium(ushort p0, tagSTGMEDIUM* p1, tagSTGMEDIUM* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int DataObjectGetData(COleDataObject* p0, ushort p1, tagSTGMEDIUM* p2, tagFORMATETC* p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint GlobalSize(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int DataObjectIsDataAvailable(COleDataObject* p0, ushort p1, tagFORMATETC* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("shell32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint DragQueryFileW(HDROP__* p0, uint p1, ushort* p2, uint p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroySharedFile(CSharedFile* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyArchive(CArchive* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void* SharedFileDetach(CSharedFile* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void ArchiveClose(CArchive* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CArchive* ConstructArchive(CArchive* p0, CFile* p1, uint p2, int p3, void* p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CSharedFile* ConstructSharedFile(CSharedFile* p0, uint p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DataSourceEmpty(COleDataSource* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int DeleteObject(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DataSourceCacheData(COleDataSource* p0, ushort p1, tagSTGMEDIUM* p2, tagFORMATETC* p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int SHGetDesktopFolder(IShellFolder** p0)
        { return Shell32.SHGetDesktopFolder(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void DestroyTreeNode(CTreeNode* node)
        { }

        /// <summary>
        /// Returns null for a top-level item.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _TREEITEM* NodeGetParent(CTreeNode* node)
        { return GetParentItem(NodeTree(node), NodeItem(node)); }

        /// <summary>
        /// A node is just two fields: the tree pointer at offset 0 and the item handle at offset 4.
        /// It owns neither, so it must not outlive the tree or the item.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe CTreeNode* ConstructTreeNode(CTreeNode* node, CFolderTree* tree, _TREEITEM* hItem)
        { *(int*)node = (int)tree; *(int*)((byte*)node + 4) = (int)hItem; return node; }

        /// <summary>
        /// true steps to the following sibling and false to the preceding one. Either returns null
        /// at the end of the sibling run.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _TREEITEM* NodeGetSibling(CTreeNode* node, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool next)
        { return next ? GetNextSiblingItem(NodeTree(node), NodeItem(node)) : GetPrevSiblingItem(NodeTree(node), NodeItem(node)); }

        // CTreeCtrl::GetItemState
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint GetItemState(CTreeCtrl* tree, _TREEITEM* hItem, uint nStateMask)
        { return (uint)SendMessageW(WindowHandle(tree), 4391u, (uint)hItem, (int)nStateMask) & nStateMask; }

        /// <summary>
        /// With edit true the item's label editor opens. With false any open edit ends, and wParam
        /// 0 keeps the typed text rather than cancelling it.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int NodeEditLabel(CTreeNode* node, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool edit)
        { return edit ? SendMessageW(WindowHandle(NodeTree(node)), 4417u, 0u, (int)NodeItem(node)) : SendMessageW(WindowHandle(NodeTree(node)), 4374u, 0u, 0); }

        /// <summary>
        /// Returns the tree's pidl pointer for the item as an int. No copy is made here.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int NodeGetPidl(CTreeNode* node)
        { return (int)ItemPidl((CFolderTree*)NodeTree(node), NodeItem(node)); }

        /// <summary>
        /// nCheck follows SetCheck's codes: 0 checks, 1 unchecks, 2 toggles, 3 recomputes from the
        /// children.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool NodeSetCheck(CTreeNode* node, int nCheck)
        { return SetCheck((CFolderTree*)NodeTree(node), NodeItem(node), nCheck); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool NodeIsChecked(CTreeNode* node)
        { return IsChecked((CFolderTree*)NodeTree(node), NodeItem(node)); }

        /// <summary>
        /// 16 is the bold state bit. Passing it as the mask leaves every other state bit untouched.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void NodeSetBold(CTreeNode* node, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bold)
        { SetItemState(NodeTree(node), NodeItem(node), bold ? 16u : 0u, 16u); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void NodeEnsureVisible(CTreeNode* node)
        { EnsureVisible(NodeTree(node), NodeItem(node)); }

        /// <summary>
        /// Asks only for the image field (mask 2) and reads the image index at offset 24 of the
        /// item record.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int NodeGetImage(CTreeNode* node)
        { return GetItemField(NodeTree(node), NodeItem(node), 2u, 24); }

        /// <summary>
        /// Only the bits in nStateMask come back; the rest are masked off.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int NodeGetState(CTreeNode* node, int nStateMask)
        { return (int)GetItemState(NodeTree(node), NodeItem(node), (uint)nStateMask); }

        /// <summary>
        /// Mask 32 asks for the selected image, which is read at offset 28.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int NodeGetSelectedImage(CTreeNode* node)
        { return GetItemField(NodeTree(node), NodeItem(node), 32u, 28); }

        /// <summary>
        /// The id is the item handle itself, so it is valid only while the item exists.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int NodeGetID(CTreeNode* node)
        { return (int)NodeItem(node); }

        /// <summary>
        /// The overlay index goes into bits 8 to 11 (mask 3840), so index 2 becomes 512. Only 1 to
        /// 15 select an overlay and 0 clears it. Higher bits fall outside the mask and are dropped.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void NodeSetOverlayIcon(CTreeNode* node, int overlayIndex)
        { SetItemState(NodeTree(node), NodeItem(node), (uint)overlayIndex << 8, 3840u); }

        /// <summary>
        /// Code 2 expands and code 1 collapses.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void NodeExpand(CTreeNode* node, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool expand)
        { Expand(NodeTree(node), NodeItem(node), expand ? 2u : 1u); }

        /// <summary>
        /// 32 is the expanded state bit.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool NodeIsExpanded(CTreeNode* node)
        { return (GetItemState(NodeTree(node), NodeItem(node), 32u) & 32u) != 0u; }

        /// <summary>
        /// Fills path with the item's file-system path, or with its parsing name when parsingName
        /// is set. Returns false when the item has no pidl or the name can't be got. Neither branch
        /// takes a length, so path must be large enough for the whole name.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool NodeGetPath(CTreeNode* node, ushort* path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool parsingName)
        {
            _ITEMIDLIST* pidl = ItemPidl((CFolderTree*)NodeTree(node), NodeItem(node));
            _STRRET name;
            if (pidl == null || !parsingName)
            {
                // Items outside the file system have no path, so this branch returns false for
                // them.
                return pidl != null && SHGetPathFromIDListW(pidl, path) != 0;
            }
            // The name is resolved against the folder held at offset 276 of the tree, and 32768
            // asks for the parsing form. Only a wide-string reply (type 0) is accepted; any other
            // reply form counts as failure.
            if (Shell32.ShellFolder_GetDisplayNameOf(*(IShellFolder**)((byte*)*(int*)node + 276), pidl, 32768u, &name) != 0 || *(int*)&name != 0)
            {
                return false;
            }
            // The name is copied out before the returned buffer is released.
            wcscpy(path, (ushort*)(*(int*)((byte*)&name + 4)));
            free((void*)(*(int*)((byte*)&name + 4)));
            return true;
        }

        /// <summary>
        /// 2 is the selected state bit.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool NodeIsSelected(CTreeNode* node)
        { return GetItemState(NodeTree(node), NodeItem(node), 2u) != 0u; }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool NodeIsBold(CTreeNode* node)
        { return GetItemState(NodeTree(node), NodeItem(node), 16u) != 0u; }

        /// <summary>
        /// nCode is passed through unchanged. The same call can therefore move the caret, scroll
        /// the item into view at the top, or mark it as the drop target.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool NodeSelect(CTreeNode* node, int nCode)
        { return SendMessageW(WindowHandle(NodeTree(node)), CTreeView.TVM_SELECTITEM, (uint)nCode, (int)NodeItem(node)) != 0; }

        /// <summary>
        /// Returns the first child whose label equals displayName exactly, comparing
        /// case-sensitively. A null displayName returns the first child. Returns null when there
        /// are no children or none match.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _TREEITEM* NodeGetChild(CTreeNode* node, ushort* displayName)
        {
            for (_TREEITEM* child = GetChildItem(NodeTree(node), NodeItem(node)); child != null; child = GetNextSiblingItem(NodeTree(node), child))
            {
                // A CString object is a single pointer, hence the 4-byte block. GetItemText
                // constructs it, and it is torn down again on every pass.
                ATL.CString* text = GetItemText(NodeTree(node), (ATL.CString*)malloc(4u), child);
                // The comparison must happen before ReleaseString, which frees the characters it
                // reads.
                bool found = displayName == null || wcscmp(GetStringPointer((ATL.CSimpleString*)text), displayName) == 0;
                ReleaseString(text);
                free(text);
                if (found)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// 34 selects both the image and the selected-image fields.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void NodeSetImages(CTreeNode* node, int imageIndex, int selectedImageIndex)
        { SetItem(NodeTree(node), NodeItem(node), 34u, null, imageIndex, selectedImageIndex, 0u, 0u, 0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int InterlockedIncrement(int* p0)
        { return Kernel32.InterlockedIncrement(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3)
        { return User32.SendMessageW(p0, p1, p2, p3); }

        // CTreeCtrl::SetItem(hItem, nMask, lpszItem, nImage, nSelectedImage, nState, nStateMask, lParam)
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int SetItem(CTreeCtrl* tree, _TREEITEM* hItem, uint nMask, ushort* lpszItem, int nImage, int nSelectedImage, uint nState, uint nStateMask, int lParam)
        {
            // Builds a 40-byte tree-view item record: mask at 0, item at 4, state at 8, state mask
            // at 12, text at 16, image at 24, selected image at 28, data at 36. Offsets 20 and 32
            // are never written, so nMask must not name the text-length or children fields.
            tagTVITEMW* tvItem = (tagTVITEMW*)malloc(40u);
            *(uint*)tvItem = nMask;
            *(int*)((byte*)tvItem + 4) = (int)hItem;
            *(uint*)((byte*)tvItem + 8) = nState;
            *(uint*)((byte*)tvItem + 12) = nStateMask;
            *(int*)((byte*)tvItem + 16) = (int)lpszItem;
            *(int*)((byte*)tvItem + 24) = nImage;
            *(int*)((byte*)tvItem + 28) = nSelectedImage;
            *(int*)((byte*)tvItem + 36) = lParam;
            // The record is freed right after the call, so the control must not keep any pointer
            // into it.
            int result = SetItem(tree, tvItem);
            free(tvItem);
            return result;
        }

        /// <summary>
        /// Mask 4 reads the item's data value at offset 36.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint GetItemData(CTreeCtrl* tree, _TREEITEM* hItem)
        { return (uint)GetItemField(tree, hItem, 4u, 36); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe ATL.CString* NodeGetText(CTreeNode* node, ATL.CString* strResult)
        { return GetItemText(NodeTree(node), strResult, NodeItem(node)); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe ATL.CString* GetItemText(CTreeCtrl* tree, ATL.CString* strResult, _TREEITEM* hItem)
        {
            // The record and a 260-character text buffer share one 560-byte block: 40 bytes of
            // record, then 520 bytes of text from offset 40. Mask 17 asks for the text of the
            // given handle. Longer labels are cut to 259 characters plus the terminator.
            tagTVITEMW* tvItem = (tagTVITEMW*)malloc(560u);
            *(uint*)tvItem = 17u;
            *(int*)((byte*)tvItem + 4) = (int)hItem;
            *(int*)((byte*)tvItem + 16) = (int)((byte*)tvItem + 40);
            *(int*)((byte*)tvItem + 20) = 260;
            *(ushort*)((byte*)tvItem + 40) = 0;
            // The buffer's first character was zeroed beforehand, so a failed query still yields
            // an empty string.
            GetItem(tree, tvItem);
            // strResult must be unconstructed storage. This call constructs it without releasing
            // anything it held before.
            ConstructString(strResult, (ushort*)((byte*)tvItem + 40), StringLength((ushort*)((byte*)tvItem + 40)), AfxGetStringManager());
            free(tvItem);
            return strResult;
        }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("ole32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void* NewArray(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe _ITEMIDLIST* CloneLastPart(_ITEMIDLIST* p0, int p1, IMalloc* p2);

        // SHBindToParent: binds to the parent folder of an absolute PIDL; *ppidlLast is its last item ID, inside the PIDL
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int ExtractFolder(IShellFolder** ppsf, _ITEMIDLIST** ppidlLast, _ITEMIDLIST* pidl)
        {
            *ppidlLast = LastID(pidl);
            // The parent is cut from a copy: writing a zero size at the last item's offset ends
            // the list there. Take items of 20, 30 and 40 bytes: the last item starts at offset
            // 50, so the copy keeps the first two.
            _ITEMIDLIST* parent = ConcatPidls(null, pidl, null);
            *(ushort*)((byte*)parent + ((byte*)*ppidlLast - (byte*)pidl)) = 0;
            IShellFolder* desktop;
            SHGetDesktopFolder(&desktop);
            int hr = 0;
            // An empty parent means pidl had a single item, whose parent is the desktop. The
            // desktop reference itself then goes to the caller, who must release it.
            if (*(ushort*)parent == 0)
                *ppsf = desktop;
            else
            {
                // Binding gives the caller its own folder reference, so the desktop one is
                // released here.
                hr = Shell32.ShellFolder_BindToObject(desktop, parent, null, Shell32.IID_IShellFolder, (void**)ppsf);
                Shell32.ShellFolder_Release(desktop);
            }
            // *ppidlLast points into the caller's pidl, not into this copy, so freeing the copy
            // leaves it valid.
            free(parent);
            // Returns 0 on the desktop path and the bind's HRESULT otherwise.
            return hr;
        }

        /// <summary>
        /// Returns the parsed pidl relative to folder, or null on any parse failure. The caller
        /// owns the result.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _ITEMIDLIST* CreateFromPath(IShellFolder* folder, ushort* pszPath)
        { _ITEMIDLIST* pidl; return Shell32.ShellFolder_ParseDisplayName(folder, null, null, pszPath, null, &pidl, null) == 0 ? pidl : null; }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int RegisterDragDrop(HWND__* p0, IDropTarget* p1)
        { return Ole32.RegisterDragDrop(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("ole32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int OleInitialize(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("ole32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int CoLockObjectExternal(IUnknown* p0, int p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe IUnknown* CmdTargetGetInterface(CCmdTarget* p0, void* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int KillTimer(HWND__* p0, uint p1)
        { return User32.KillTimer(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe COleDropTarget* ConstructDropTarget(COleDropTarget* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void DestroyDropTarget(COleDropTarget* p0)
        { Mfc.DropTargetDestruct(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int ClientToScreen(HWND__* p0, tagPOINT* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe ushort* wcschr(ushort* p0, ushort p1)
        { return Crt.wcschr(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcr110", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int _vscwprintf(ushort* p0, sbyte* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int vswprintf(ushort* p0, ushort* p1, sbyte* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("oleaut32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe ushort* SysAllocStringLen(ushort* p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe long _mktime64(tm* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe tm* _localtime64(long* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndPreCreateWindow(CWnd* p0, tagCREATESTRUCTW* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int GetName(IShellFolder* p0, _ITEMIDLIST* p1, uint p2, ushort* p3, IMalloc* p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint GetSize(_ITEMIDLIST* p0)
        { return GalleNia.ShComboBoxControl.Module.GetSize(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int SplitItemID(_ITEMIDLIST** p0, _ITEMIDLIST** p1, _ITEMIDLIST* p2);

        /// <summary>
        /// -16 selects the window style word.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int WndModifyStyle(CWnd* wnd, uint dwRemove, uint dwAdd, uint nFlags)
        { return global::Module.AfxModifyStyle(WindowHandle(wnd), -16, dwRemove, dwAdd); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void** MapPtrToPtrIndex(CMapPtrToPtr* p0, void* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyWnd(CWnd* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe HWND__* WndUnsubclassWindow(CWnd* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void RemoveImageList(CTreeCtrl* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void* @new(uint p0)
        { return Crt.@new(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint GetItemIDCount(_ITEMIDLIST* p0)
        { return GalleNia.ShComboBoxControl.Module.GetItemIDCount(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int ExtTextOutW(HDC__* p0, int p1, int p2, uint p3, tagRECT* p4, ushort* p5, uint p6, int* p7);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint SetBkColor(HDC__* p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int DeleteGdiObject(CGdiObject* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void PlexFreeDataChain(CPlex* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HBITMAP__* CreateBitmap(int p0, int p1, uint p2, uint p3, void* p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int GdiObjectAttach(CGdiObject* p0, void* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int DcAttach(CDC* p0, HDC__* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CGdiObject* DcSelectGdiObject(HDC__* p0, void* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint RealizePalette(HDC__* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1)
        { return User32.ScreenToClient(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2)
        { return User32.InvalidateRect(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndDefault(CWnd* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HICON__* LoadIconW(HINSTANCE__* p0, ushort* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CWnd* ConstructWnd(CWnd* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyTreeCtrl(CTreeCtrl* p0);

        // CWnd::FromHandle
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe CWnd* WndFromHandle(HWND__* p0)
        { return Mfc.WndFromHandle(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int ImageList_AddMasked(_IMAGELIST* p0, HBITMAP__* p1, uint p2)
        { return Comctl32.ImageList_AddMasked(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int ImageList_ReplaceIcon(_IMAGELIST* p0, int p1, HICON__* p2)
        { return Comctl32.ImageList_ReplaceIcon(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int ImageList_SetOverlayImage(_IMAGELIST* p0, int p1, int p2)
        { return Comctl32.ImageList_SetOverlayImage(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("comctl32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int ImageList_SetImageCount(_IMAGELIST* p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe long _time64(long* p0);

        /// <summary>
        /// Mask 64 reads the children count at offset 32. A nonzero value says the item shows as
        /// expandable, which need not mean its children are inserted.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int ItemHasChildren(CTreeCtrl* tree, _TREEITEM* hItem)
        { return GetItemField(tree, hItem, 64u, 32); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static extern unsafe bool ShellExecuteHelper(HWND__* p0, IShellFolder* p1, _ITEMIDLIST* p2, _ITEMIDLIST* p3, int p4, int p5, int p6);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CWnd* WndGetParent(CWnd* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void WndSetWindowText(CWnd* p0, ushort* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int GetCursorPos(tagPOINT* p0)
        { return User32.GetCursorPos(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe _TREEITEM* HitTest(CTreeCtrl* p0, CPoint p1, uint* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _ITEMIDLIST* CopyITEMID(IMalloc* lpMalloc, _ITEMIDLIST* lpi)
        {
            // The item's size is its first ushort. The block gets that many bytes plus 2 of room
            // for the list's zero terminator, so an 18-byte item gets 20. Only the item bytes are
            // copied here.
            _ITEMIDLIST* pidl = Create(*(ushort*)lpi + 2u);
            memcpy(pidl, lpi, *(ushort*)lpi);
            return pidl;
        }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void* memset(void* p0, int p1, uint p2)
        { return Crt.memset(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _ITEMIDLIST* Next(_ITEMIDLIST* p0)
        { return GalleNia.ShComboBoxControl.Module.Next(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern uint GetLastError();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint GetFileAttributesW(ushort* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int wcscmp(ushort* p0, ushort* p1)
        { return Crt.wcscmp(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int DestroyIcon(HICON__* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("comctl32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HICON__* ImageList_GetIcon(_IMAGELIST* p0, int p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int MapPtrToPtrLookup(CMapPtrToPtr* p0, void* p1, void** p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint SHGetFileInfoW(ushort* p0, uint p1, _SHFILEINFOW* p2, uint p3, uint p4)
        { return Shell32.SHGetFileInfoW(p0, p1, p2, p3, p4); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyDc(CDC* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void* GdiObjectDetach(CGdiObject* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DcFillSolidRect(CDC* p0, int p1, int p2, int p3, int p4, uint p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CDC* ConstructDc(CDC* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyPaintDc(CPaintDC* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint DcSetTextColor(CDC* p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndGetScrollPos(CWnd* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int GetItemRect(CTreeCtrl* p0, _TREEITEM* p1, tagRECT* p2, int p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CPalette* DcSelectPalette(CDC* p0, CPalette* p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static uint GetSysColor(int p0)
        { return User32.GetSysColor(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint DcSetBkColor(CDC* p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndDefWindowProc(CWnd* p0, uint p1, uint p2, int p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int DcGetClipBox(CDC* p0, tagRECT* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CPaintDC* ConstructPaintDc(CPaintDC* p0, CWnd* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void WndOnPaint(CWnd* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void WndOnHScroll(CWnd* p0, uint p1, uint p2, CScrollBar* p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void WndOnVScroll(CWnd* p0, uint p1, uint p2, CScrollBar* p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _ITEMIDLIST* ConcatPidls(_ITEMIDLIST* pidl1, _ITEMIDLIST* pidl2, _ITEMIDLIST** ppidlOut)
        { return GalleNia.ShComboBoxControl.Module.ConcatPidls(pidl1, pidl2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void MapPtrToPtrRemoveAll(CMapPtrToPtr* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int DeleteDC(HDC__* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void* LoadProc(ushort* p0, sbyte* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void* SelectObject(HDC__* p0, void* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HDC__* GetWindowDC(HWND__* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CPlex* PlexCreate(CPlex** p0, uint p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CImageList* ImageListFromHandle(_IMAGELIST* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int SHGetSpecialFolderLocation(HWND__* p0, int p1, _ITEMIDLIST** p2)
        { return Shell32.SHGetSpecialFolderLocation(p0, p1, p2); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void SHChangeNotify(int p0, uint p1, void* p2, void* p3)
        { Shell32.SHChangeNotify(p0, p1, p2, p3); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe ushort* wcscpy(ushort* p0, ushort* p1)
        { return Crt.wcscpy(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int CreateDirectoryW(ushort* p0, _SECURITY_ATTRIBUTES* p1)
        { return Kernel32.CreateDirectoryW(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe ushort* wcscat(ushort* p0, ushort* p1)
        { return Crt.wcscat(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int SHGetPathFromIDListW(_ITEMIDLIST* p0, ushort* p1)
        { return Shell32.SHGetPathFromIDListW(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int ImageListCreate(CImageList* p0, int p1, int p2, uint p3, int p4, int p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int ImageListDeleteImageList(CImageList* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("comctl32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int ImageList_GetIconSize(_IMAGELIST* p0, int* p1, int* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HBITMAP__* LoadBitmapW(HINSTANCE__* p0, ushort* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint ArchiveReadCount(CArchive* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void ArchiveWriteCount(CArchive* p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe __POSITION* PtrListAddTail(CPtrList* p0, void* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe COleDataSource* ConstructOleDataSource(COleDataSource* p0)
        { return Mfc.DataSourceConstruct(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void DestroyOleDataSource(COleDataSource* p0)
        { Mfc.DataSourceDestruct(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint DataSourceDoDragDrop(COleDataSource* p0, uint p1, tagRECT* p2, COleDropSource* p3)
        { return Mfc.DataSourceDoDragDrop(p0, p1, p2, p3); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint CmdTargetInternalRelease(CCmdTarget* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static extern unsafe bool VerifyRunTimeLicense(ATL.CString* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndSetWindowPos(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint RegisterClipboardFormatW(ushort* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint ImageList_SetBkColor(_IMAGELIST* p0, uint p1)
        { return Comctl32.ImageList_SetBkColor(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint GetDllVersion(ushort* p0)
        { return Shell32.GetDllVersion(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int WndSubclassWindow(CWnd* p0, HWND__* p1)
        { return Mfc.SubclassWindow(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int memcmp(void* p0, void* p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _ITEMIDLIST* SHBrowseForFolderW(_browseinfoW* p0)
        { return Shell32.SHBrowseForFolderW(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int ImageListCreate(CImageList* p0, uint p1, int p2, int p3, uint p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int ImageListAttach(CImageList* p0, _IMAGELIST* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _IMAGELIST* ImageList_Create(int p0, int p1, uint p2, int p3, int p4)
        { return Comctl32.ImageList_Create(p0, p1, p2, p3, p4); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _IMAGELIST* ImageList_Duplicate(_IMAGELIST* p0)
        { return Comctl32.ImageList_Duplicate(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("shell32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int SHGetMalloc(IMalloc** p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CMapPtrToPtr* ConstructMapPtrToPtr(CMapPtrToPtr* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CPtrList* ConstructPtrList(CPtrList* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CImageList* ConstructImageList(CImageList* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyPtrList(CPtrList* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyImageList(CImageList* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyMapPtrToPtr(CMapPtrToPtr* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void SerializeElements(CArchive* p0, ATL.CString* p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("shell32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void SHGetDesktopPath(ushort* p0, HWND__* p1, IMalloc* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void VerifyDesignTimeLicense(ATL.CString* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int DestroyMenu(HMENU__* p0)
        { return User32.DestroyMenu(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GetMenuStringW(HMENU__* p0, uint p1, ushort* p2, int p3, uint p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6)
        { return User32.TrackPopupMenu(p0, p1, p2, p3, p4, p5, p6); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int InsertMenuW(HMENU__* p0, uint p1, uint p2, uint p3, ushort* p4)
        { return User32.InsertMenuW(p0, p1, p2, p3, p4); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int GetMenuItemCount(HMENU__* p0)
        { return User32.GetMenuItemCount(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static short GetKeyState(int p0)
        { return User32.GetKeyState(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe HMENU__* CreatePopupMenu()
        { return User32.CreatePopupMenu(); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern short GetAsyncKeyState(int p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("oleaut32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe void SysFreeString(ushort* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe ushort* wcsncpy(ushort* p0, ushort* p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void ClientToScreenRect(CWnd* p0, tagRECT* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int WndWindowProc(CWnd* p0, uint p1, uint p2, int p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe _ITEMIDLIST* Create(uint cbSize)
        { return GalleNia.ShComboBoxControl.Module.Create(cbSize); }

        /// <summary>
        /// lParam1 and lParam2 are item data records whose first field is the item's pidl, and
        /// lParamSort is the parent folder. CompareIDs reports order in the low 16 bits of its
        /// HRESULT. The short cast turns 65535 into -1 and leaves 1 as 1.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static int TreeViewCompareProc(int lParam1, int lParam2, int lParamSort)
        { return (short)Shell32.ShellFolder_CompareIDs((IShellFolder*)lParamSort, 0, (_ITEMIDLIST*)(*(int*)lParam1), (_ITEMIDLIST*)(*(int*)lParam2)); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int InterlockedExchange(int* p0, int p1)
        { return Kernel32.InterlockedExchange(p0, p1); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern uint GetACP();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern uint GetThreadLocale();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void GetValue(ushort* p0, ushort* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int GetVersionExW(_OSVERSIONINFOW* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void SetValue(ushort* p0, ushort* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void Garble(ushort* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void UnGarble(ushort* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe _ITEMIDLIST* Decode(sbyte* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern int ShouldDisplayAboutBox();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe ATL.CString* Encode(ATL.CString* p0, _ITEMIDLIST* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe AFX_MSGMAP* HyperLinkGetMessageMap(CHyperLink* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void HyperLinkPreSubclassWindow(CHyperLink* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CGdiObject* GdiObjectFromHandle(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("gdi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyStatic(CStatic* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe HBRUSH__* HyperLinkCtlColor(CHyperLink* p0, CDC* p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void HyperLinkOnMouseMove(CHyperLink* p0, uint p1, CPoint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int HyperLinkOnCreate(CHyperLink* p0, tagCREATESTRUCTW* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint CmdTargetExternalAddRef(CCmdTarget* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint CmdTargetExternalRelease(CCmdTarget* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe uint CmdTargetExternalQueryInterface(CCmdTarget* p0, void* p1, void** p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe AFX_MSGMAP* RegDlgGetMessageMap(CRegDlg* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int RegDlgOnInitDialog(CRegDlg* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void RegDlgDoDataExchange(CRegDlg* p0, CDataExchange* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyRegDlg(CRegDlg* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CRegDlg* ConstructRegDlg(CRegDlg* p0, CWnd* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int RemoveMenu(HMENU__* p0, uint p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HMENU__* GetSubMenu(HMENU__* p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int SetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int GetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3)
        { return User32.GetMenuItemInfoW(p0, p1, p2, p3); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int SetMenuDefaultItem(HMENU__* p0, uint p1, uint p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int InsertMenuItemW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe ushort* wcsstr(ushort* p0, ushort* p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe ushort* _wcslwr(ushort* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int AppendMenuW(HMENU__* p0, uint p1, uint p2, ushort* p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int _DllMainCRTStartup(void* p0, uint p1, void* p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern void Sleep(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern uint GetCurrentThreadId();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe AFX_MSGMAP* AppGetMessageMap(CfolderviewApp* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe CfolderviewApp* ConstructApp(CfolderviewApp* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void DestroyApp(CfolderviewApp* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe int AppInitInstance(CfolderviewApp* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("shell32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe HINSTANCE__* ShellExecuteW(HWND__* p0, ushort* p1, ushort* p2, ushort* p3, ushort* p4, int p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("comctl32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint ImageList_GetBkColor(_IMAGELIST* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("mfc90", CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        public static extern unsafe void* AppGetResource(CfolderviewApp* p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int CryptAcquireContextW(uint* p0, ushort* p1, ushort* p2, uint p3, uint p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern int CryptDestroyHash(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int CryptHashData(uint p0, byte* p1, uint p2, uint p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int CryptCreateHash(uint p0, uint p1, uint p2, uint p3, uint* p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void free(void* p0)
        { Crt.free(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe void* malloc(uint p0)
        { return Crt.malloc(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern int CryptReleaseContext(uint p0, uint p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern int CryptDestroyKey(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int CryptVerifySignatureW(uint p0, byte* p1, uint p2, uint p3, ushort* p4, uint p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int CryptImportKey(uint p0, byte* p1, uint p2, uint p3, uint p4, uint* p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("kernel32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int FreeResource(void* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int RegCloseKey(HKEY__* p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int RegQueryValueExW(HKEY__* p0, ushort* p1, uint* p2, uint* p3, byte* p4, uint* p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("advapi32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int RegOpenKeyExW(HKEY__* p0, ushort* p1, uint p2, uint p3, HKEY__** p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("ole32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe int StringFromGUID2(_GUID* p0, ushort* p1, int p2);

        private static HWND__* WindowHandle(void* window)
        {
            // Reads the window handle at offset 28 of the MFC window object. Every pointer passed
            // here, whatever its declared type, must keep the handle at that offset. An object not
            // attached to a window gives null, which the setters below test before touching the
            // control.
            return (HWND__*)(*(int*)((byte*)window + 28));
        }

        public static void AboutDlgDoDataExchange(CAboutDlg* dialog, CDataExchange* pDX)
        {
            // Control 243 exchanges with the string at offset 468 of the dialog and 244 with the
            // one at 472. Moving either member breaks the pairing.
            DDX_Text(pDX, 243, (ATL.CString*)((byte*)dialog + 468));
            DDX_Text(pDX, 244, (ATL.CString*)((byte*)dialog + 472));
        }

        public static void AboutDlgClose(CAboutDlg* dialog)
        {
        }

        public static void EnableWnd(CWnd* window)
        {
            EnableWindow(WindowHandle(window), 1);
        }

        public static void DisableWnd(CWnd* window)
        {
            EnableWindow(WindowHandle(window), 0);
        }

        public static void SerializeObject(CObject* obj, CArchive* ar)
        {
        }

        public static ATL.CString* AssignString(ATL.CString* str, ushort* pszSrc)
        {
            AssignSimpleString((ATL.CSimpleString*)str, pszSrc);
            return str;
        }

        public static ATL.CSimpleString* AssignSimpleString(ATL.CSimpleString* str, ushort* pszSrc)
        {
            SetString(str, pszSrc, StringLength(pszSrc));
            return str;
        }

        public static ushort* GetStringBuffer(ATL.CSimpleString* str, int nLength)
        {
            // Returns a writable buffer of at least nLength characters. The string data header
            // sits 16 bytes before the characters, with the length at 4, the capacity at 8 and the
            // reference count at 12.
            ATL.CStringData* data = (ATL.CStringData*)(*(int*)str - 16);
            // The OR is negative when either side is. That happens with more than one reference (1
            // - 2 = -1) or with a capacity below nLength (10 - 12 = -2). A count of 1 or less with
            // enough room keeps the current buffer.
            if ((1 - *(int*)((byte*)data + 12) | *(int*)((byte*)data + 8) - nLength) < 0)
            {
                PrepareWrite(str, nLength);
            }
            // The pointer is read again because PrepareWrite may have replaced the buffer.
            return (ushort*)(*(int*)str);
        }

        public static void PrepareWrite(ATL.CSimpleString* str, int nLength)
        {
            ATL.CStringData* data = (ATL.CStringData*)(*(int*)str - 16);
            int dataLength = *(int*)((byte*)data + 4);
            // Raising nLength to the current length keeps the existing characters when a caller
            // asks for less.
            if (dataLength > nLength)
            {
                nLength = dataLength;
            }
            // A shared buffer is copied instead of grown, so the other owners keep their text.
            if (*(int*)((byte*)data + 12) > 1)
            {
                Fork(str, nLength);
            }
            else
            {
                int allocLength = *(int*)((byte*)data + 8);
                if (allocLength < nLength)
                {
                    // Growth doubles up to 1024 characters, then adds 1024 at a time, and never
                    // gives less than asked. 600 needing 700 becomes 1200, 2000 needing 2100
                    // becomes 3024, and 10 needing 50 becomes 50.
                    int newLength = allocLength;
                    if (newLength > 1024)
                    {
                        newLength = newLength + 1024;
                    }
                    else
                    {
                        newLength = newLength << 1;
                    }
                    if (newLength < nLength)
                    {
                        newLength = nLength;
                    }
                    Reallocate(str, newLength);
                }
            }
        }

        public static void ThrowOutOfMemory()
        {
            // This is the out-of-memory HRESULT, which ThrowHResult maps to the memory exception.
            ThrowHResult(-2147024882);
        }

        public static void ThrowHResult(int hr)
        {
            // Out-of-memory raises the MFC memory exception; every other code becomes an OLE
            // exception carrying hr. Neither branch returns normally.
            if (hr == -2147024882)
            {
                AfxThrowMemoryException();
            }
            else
            {
                AfxThrowOleException(hr);
            }
        }

        public static int StringLength(ushort* psz)
        {
            // A null pointer counts as length 0, so callers may pass a null source.
            if (psz == null)
            {
                return 0;
            }
            return (int)wcslen(psz);
        }

        public static void WndDoDataExchange(CWnd* window, CDataExchange* pDX)
        {
        }

        public static int LoadString(ATL.CString* str, uint nID)
        {
            HINSTANCE__* instance = AfxFindStringResourceHandle(nID);
            // Returns 0 when no loaded module carries a string with this id; str is then left
            // unchanged.
            if (instance == null)
            {
                return 0;
            }
            return LoadString(str, instance, nID);
        }

        public static ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, uint id)
        {
            // String resources are stored 16 to a block, and block numbers start at 1. So id 243
            // is looked up in block 16 (243 >> 4 is 15, plus 1). Type 6 is the string resource
            // type; both values are passed as integer resource names.
            HRSRC__* resource = FindResourceW(hInstance, (ushort*)(ushort)((id >> 4) + 1u), (ushort*)6);
            if (resource == null)
            {
                return null;
            }
            return GetStringResourceImage(hInstance, resource, id);
        }

        public static void ReleaseString(ATL.CString* str)
        {
            ReleaseData((ATL.CStringData*)(*(int*)str - 16));
        }

        public static void ReleaseSimpleString(ATL.CSimpleString* str)
        {
            ReleaseData((ATL.CStringData*)(*(int*)str - 16));
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool CheckImplicitLoad(ATL.CString* str, void* pv)
        {
            bool loaded = false;
            // A non-null value whose bits above the low 16 are all zero is an integer resource id,
            // not a string pointer, so 0x00F3 loads string 243. Returns true once an id is
            // recognised, even if the load found nothing.
            if (pv != null && ((ulong)pv >> 16) == 0)
            {
                LoadString(str, (uint)(ushort)pv);
                loaded = true;
            }
            return loaded;
        }

        public static ObjectRoot* SetRootTarget(ObjectRoot* root, object target)
        {
            // The root holds a GCHandle as an int. Only Target is swapped, so the handle value
            // stored in native memory stays the same.
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
            handle.Target = target;
            return root;
        }

        public static object GetRootTarget(ObjectRoot* root)
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
            return handle.Target;
        }

        public static ATL.CString* CopyString(ATL.CString* str, ATL.CString* strSrc)
        {
            CopySimpleString((ATL.CSimpleString*)str, (ATL.CSimpleString*)strSrc);
            return str;
        }

        public static ATL.CSimpleString* CopySimpleString(ATL.CSimpleString* str, ATL.CSimpleString* strSrc)
        {
            // The destination pointer is overwritten without releasing what it held, so str must
            // be unconstructed storage.
            ATL.CStringData* srcData = (ATL.CStringData*)(*(int*)strSrc - 16);
            *(int*)str = (int)((byte*)CloneData(srcData) + 16);
            return str;
        }

        public static _TREEITEM* GetSelectedItem(CTreeCtrl* tree)
        {
            // Returns null when nothing is selected.
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, CTreeView.TVGN_CARET, 0);
        }

        public static int DeleteItem(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            return SendMessageW(WindowHandle(tree), 4353u, 0u, (int)hItem);
        }

        public static int SetItemText(CTreeCtrl* tree, _TREEITEM* hItem, ushort* lpszItem)
        {
            // Mask 1 changes the text only; the control ignores the other arguments.
            return SetItem(tree, hItem, 1u, lpszItem, 0, 0, 0u, 0u, 0);
        }

        public static int Expand(CTreeCtrl* tree, _TREEITEM* hItem, uint nCode)
        {
            return SendMessageW(WindowHandle(tree), 4354u, nCode, (int)hItem);
        }

        public static int SetItemState(CTreeCtrl* tree, _TREEITEM* hItem, uint nState, uint nStateMask)
        {
            // Mask 8 writes state bits only where nStateMask has them set.
            return SetItem(tree, hItem, 8u, null, 0, 0, nState, nStateMask, 0);
        }

        public static int EnsureVisible(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            // The control expands collapsed ancestors and scrolls as needed.
            return SendMessageW(WindowHandle(tree), 4372u, 0u, (int)hItem);
        }

        public static _TREEITEM* GetPrevSiblingItem(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            // Codes 2 and 1 step to the previous and next sibling; null ends the run.
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, 2u, (int)hItem);
        }

        public static _TREEITEM* GetNextSiblingItem(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, 1u, (int)hItem);
        }

        public static ushort* GetStringPointer(ATL.CSimpleString* str)
        {
            return (ushort*)(*(int*)str);
        }

        public static FolderView GetFolderView(FolderViewRoot* root)
        {
            // The cast throws when the handle holds something other than a FolderView. An empty
            // handle gives null, and the callers then fail on the method call.
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
            return (FolderView)handle.Target;
        }

        public static int SelectDropTarget(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            // Code 8 sets the drop-target highlight; a null item clears it.
            return SendMessageW(WindowHandle(tree), CTreeView.TVM_SELECTITEM, 8u, (int)hItem);
        }

        public static _TREEITEM* HitTest(CTreeCtrl* tree, tagTVHITTESTINFO* pHitTestInfo)
        {
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4369u, 0u, (int)pHitTestInfo);
        }

        public static void DestroyItemData(TVITEMDATA* data)
        {
            // The item data keeps its object root at offset 8. The handle must have come from
            // InitItemData and may be freed only once.
            FreeRoot((ObjectRoot*)((byte*)data + 8));
        }

        public static int FolderTreeOnCreate(CFolderTree* tree, tagCREATESTRUCTW* lpCreateStruct)
        {
            int result = -1;
            // The default handler returns -1 on failure, and returning -1 from here stops the
            // window from being created.
            if (WndDefault((CWnd*)tree) != -1)
            {
                result = 0;
            }
            return result;
        }

        public static TVITEMDATA* InitItemData(TVITEMDATA* data)
        {
            InitRoot((ObjectRoot*)((byte*)data + 8));
            return data;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool QueriesAttributes(CFolderTree* tree, uint attribs)
        {
            // A nonzero byte at 239 makes every attribute count as queried. Otherwise only those
            // in the mask at 252 count.
            if (*((byte*)tree + 239) == 0)
            {
                return (*(int*)((byte*)tree + 252) & (int)attribs) != 0;
            }
            return true;
        }

        public static int IsBrowsableFolder(CFolderTree* tree, uint attribs)
        {
            // Returns 1 when attribs marks a folder and 0 otherwise. A folder that is also a
            // file-system stream (bits 4194304 and 1073741824) counts only under two conditions:
            // the field at 436 is set, and the value at 88 is at least 393216, which is 6 << 16.
            if ((attribs & 536870912u) != 0u)
            {
                if ((attribs & 4194304u) != 0u && (attribs & 1073741824u) != 0u && *(int*)((byte*)tree + 88) >= 393216)
                {
                    return *(int*)((byte*)tree + 436) == 0 ? 0 : 1;
                }
                return 1;
            }
            return 0;
        }

        public static _TREEITEM* GetNextTreeItem(CFolderTree* tree, _TREEITEM* hItem)
        {
            // A depth-first pre-order step: first child, else next sibling, else the next sibling
            // of the nearest ancestor that has one. An item flagged as having children, with none
            // inserted yet, falls through to its sibling. Returns null after the last item.
            if (ItemHasChildren((CTreeCtrl*)tree, hItem) != 0)
            {
                _TREEITEM* child = GetChildItem((CTreeCtrl*)tree, hItem);
                if (child != null)
                {
                    return child;
                }
            }
            _TREEITEM* next = GetNextSiblingItem((CTreeCtrl*)tree, hItem);
            while (next == null)
            {
                hItem = GetParentItem((CTreeCtrl*)tree, hItem);
                if (hItem == null)
                {
                    return null;
                }
                next = GetNextSiblingItem((CTreeCtrl*)tree, hItem);
            }
            return next;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool SetCheck(CFolderTree* tree, _TREEITEM* hItem, int nCheck)
        {
            // nCheck is 0 to check, 1 to uncheck, 2 to toggle and 3 to recompute from the
            // children. Returns false only for a null item.
            if (hItem == null)
            {
                return false;
            }
            // The check state is the state image index in bits 12 to 15. 0 means no check box, 1
            // unchecked, 2 checked, 3 unchecked with children not all unchecked, and 4 checked
            // with children not all checked. IsChecked counts 2 and 4 as checked.
            uint state = GetItemState((CTreeCtrl*)tree, hItem, 61440u) >> 12;
            if (nCheck == 0)
            {
                // Already checked, partial or not: nothing is written and nothing propagates.
                if (state == 2u || state == 4u)
                {
                    return true;
                }
                state = 2u;
            }
            else if (nCheck == 1)
            {
                if (state == 1u || state == 3u)
                {
                    return true;
                }
                state = 1u;
            }
            else if (nCheck == 2)
            {
                // Toggling leaves state 0 as it is, and so does any code above 3. The state is
                // still written back and propagated below.
                if (state == 1u || state == 3u)
                {
                    state = 2u;
                }
                else if (state == 2u || state == 4u)
                {
                    state = 1u;
                }
            }
            else if (nCheck == 3)
            {
                UpdateCheckState(tree, hItem);
                return true;
            }
            // state << 12 puts the index back in bits 12 to 15, so checked (2) becomes 8192.
            SetItemState((CTreeCtrl*)tree, hItem, state << 12, 61440u);
            // With the flag at 84 set, the new state is pushed down to every descendant, which
            // then agree with it. Otherwise the item's own partial variant is recomputed from its
            // children.
            if (*((byte*)tree + 84) != 0)
            {
                SetChildrenCheck(tree, hItem, state == 2u ? 1 : 0);
            }
            else
            {
                UpdateCheckState(tree, hItem);
            }
            // Ancestors are updated bottom-up, so each one reads children that are already
            // current.
            hItem = GetParentItem((CTreeCtrl*)tree, hItem);
            while (hItem != null)
            {
                UpdateCheckState(tree, hItem);
                hItem = GetParentItem((CTreeCtrl*)tree, hItem);
            }
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool IsChecked(CFolderTree* tree, _TREEITEM* item)
        {
            uint state = GetItemState((CTreeCtrl*)tree, item, 61440u) >> 12;
            return state == 2u || state == 4u;
        }

        public static int FolderTreePreCreateWindow(CFolderTree* tree, tagCREATESTRUCTW* cs)
        {
            return WndPreCreateWindow((CWnd*)tree, cs);
        }

        public static void OnSelChanging(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            // pNMHDR + 60 is the new item's handle in the tree-view notify record. A true answer
            // from the handler writes 1, which cancels the selection change.
            if (GetFolderView((FolderViewRoot*)((byte*)tree + 80)).FireBeforeSelect((_TREEITEM*)(*(int*)((byte*)pNMHDR + 60))))
            {
                *pResult = 1;
            }
        }

        public static void DestroyDataSource(COleDataSourceEx* source)
        {
            DestroyOleDataSource((COleDataSource*)source);
        }

        public static void OnSelChanged(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            // Bit 2 of the action marks a keyboard change. Keyboard moves restart a timer instead
            // of firing at once, so holding an arrow key fires one event after the last step
            // rather than one per item.
            if ((*(int*)((byte*)pNMHDR + 12) & 2) != 0)
            {
                uint timerId = (uint)(*(int*)((byte*)tree + 220));
                // The timer id at 220 becomes 1 the first time. After that, the running timer is
                // killed so that SetTimer starts the delay read from 208 afresh.
                if (timerId != 0u)
                {
                    KillTimer(WindowHandle(tree), timerId);
                }
                else
                {
                    *(int*)((byte*)tree + 220) = 1;
                }
                SetTimer(WindowHandle(tree), (uint)(*(int*)((byte*)tree + 220)), (uint)(*(int*)((byte*)tree + 208)), null);
            }
            else
            {
                int newItem = *(int*)((byte*)pNMHDR + 60);
                // The item data record starts with the item's pidl.
                TVITEMDATA* data = (TVITEMDATA*)GetItemData((CTreeCtrl*)tree, (_TREEITEM*)newItem);
                // The combo is updated when the field at 4 is nonzero or there is no pidl, and
                // only while the byte at 116 of the tree is zero.
                bool updateCombo = (*(int*)((byte*)data + 4) != 0 || *(int*)data == 0) && *((byte*)tree + 116) == 0;
                GetFolderView((FolderViewRoot*)((byte*)tree + 80)).FireAfterSelect((_TREEITEM*)newItem, *(int*)((byte*)data + 4), UpdateSelectedPidl(tree, (_TREEITEM*)newItem), updateCombo);
            }
            *pResult = 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool GetShowInfoTips(CFolderTree* tree)
        {
            return *((byte*)tree + 204) != 0;
        }

        public static void SetShowInfoTips(CFolderTree* tree, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bNewValue)
        {
            *(bool*)((byte*)tree + 204) = bNewValue;
            // The flag is stored even with no window, but the style changes only once a window
            // exists. 2048 is the tree's info-tip style bit; passing it as the remove or add mask
            // turns the style off or on.
            if (WindowHandle(tree) != null)
            {
                uint removeStyle = bNewValue ? 0u : 2048u;
                uint addStyle = bNewValue ? 2048u : 0u;
                WndModifyStyle((CWnd*)tree, removeStyle, addStyle, 0u);
            }
        }

        public static void SetSelectedPath(CFolderTree* tree, ushort* pszPath)
        {
            if (WindowHandle(tree) != null)
            {
                // Paths are parsed against the folder at 276. A path that does not parse, or a
                // call made before the window exists, is ignored without any report.
                _ITEMIDLIST* pidl = CreateFromPath((IShellFolder*)(*(int*)((byte*)tree + 276)), pszPath);
                if (pidl != null)
                {
                    SelectPidl(tree, pidl, true);
                }
            }
        }

        public static int GetSelectedPidl(CFolderTree* tree)
        {
            // Returns the stored pointer itself, not a copy, so the caller must not free it.
            return *(int*)((byte*)tree + 300);
        }

        public static void SetSelectedPidl(CFolderTree* tree, int lpi)
        {
            if (WindowHandle(tree) != null)
            {
                if (lpi != 0)
                {
                    // The caller's pidl is copied first, so the caller keeps ownership of lpi. A
                    // value of 0 selects through the other SelectPidl overload.
                    _ITEMIDLIST* pidl = ConcatPidls((_ITEMIDLIST*)lpi, null, null);
                    SelectPidl(tree, pidl, true);
                }
                else
                {
                    SelectPidl(tree);
                }
            }
        }

        public static _TREEITEM* BeginItemIteration(CFolderTree* tree)
        {
            // The iteration state is a single cursor at offset 484, so only one walk per tree can
            // run at a time. Starting a new walk resets it.
            _TREEITEM* item = GetRootItem((CTreeCtrl*)tree);
            *(int*)((byte*)tree + 484) = (int)item;
            return item;
        }

        public static _TREEITEM* NextItemIteration(CFolderTree* tree)
        {
            _TREEITEM* current = (_TREEITEM*)(*(int*)((byte*)tree + 484));
            // After the walk ends the cursor stays null, and every later call returns null until
            // BeginItemIteration.
            if (current == null)
            {
                return null;
            }
            _TREEITEM* next = GetNextTreeItem(tree, current);
            *(int*)((byte*)tree + 484) = (int)next;
            return next;
        }

        public static void SetChildrenCheck(CFolderTree* tree, _TREEITEM* hitem, int check)
        {
            _TREEITEM* child = GetChildItem((CTreeCtrl*)tree, hitem);
            if (child != null)
            {
                // check 0 sets every descendant to unchecked (1 << 12 = 4096), and any other value
                // sets them to checked (2 << 12 = 8192). Descendants are set directly, with no
                // partial variants.
                uint state = (uint)((check == 0 ? 1 : 2) << 12);
                do
                {
                    SetItemState((CTreeCtrl*)tree, child, state, 61440u);
                    SetChildrenCheck(tree, child, check);
                    child = GetNextSiblingItem((CTreeCtrl*)tree, child);
                } while (child != null);
            }
        }

        public static int GetChildrenCheckState(CFolderTree* tree, _TREEITEM* hItem)
        {
            // Returns 0 when every child is plainly checked, 1 when every child is unchecked or
            // has no check box, 2 for any mix, and 3 when there are no children.
            if (GetChildItem((CTreeCtrl*)tree, hItem) == null)
            {
                return 3;
            }
            bool allChecked = true;
            for (_TREEITEM* child = GetChildItem((CTreeCtrl*)tree, hItem); child != null; child = GetNextSiblingItem((CTreeCtrl*)tree, child))
            {
                // The masked state holds only bits 12 to 15, so this tests for exactly 8192. A
                // checked child with mixed children (4) does not count as checked here.
                if ((GetItemState((CTreeCtrl*)tree, child, 61440u) & 4294963200u) != 8192u)
                {
                    allChecked = false;
                    break;
                }
            }
            bool allUnchecked = true;
            for (_TREEITEM* child = GetChildItem((CTreeCtrl*)tree, hItem); child != null; child = GetNextSiblingItem((CTreeCtrl*)tree, child))
            {
                uint state = GetItemState((CTreeCtrl*)tree, child, 61440u) >> 12;
                // Children with no check box (0) count as unchecked; state 3 does not.
                if (state != 1u && state != 0u)
                {
                    allUnchecked = false;
                    break;
                }
            }
            if (allChecked)
            {
                return 0;
            }
            return allUnchecked ? 1 : 2;
        }

        public static void UpdateCheckState(CFolderTree* tree, _TREEITEM* hItem)
        {
            uint state = GetItemState((CTreeCtrl*)tree, hItem, 61440u) >> 12;
            // Items without a check box are never changed.
            if (state == 0u)
            {
                return;
            }
            int childState = GetChildrenCheckState(tree, hItem);
            uint newState = state;
            // With no children, the partial variants fall back: 4 to 2 and 3 to 1.
            if (childState == 3)
            {
                if (state == 4u)
                {
                    newState = 2u;
                }
                else if (state == 3u)
                {
                    newState = 1u;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // With children, a plain state gains its partial variant when the children
                // disagree with it. A partial state drops back when they all agree. A partial
                // state whose children all hold the opposite value keeps it, so 3 with all
                // children checked stays 3.
                if (state == 2u)
                {
                    if (childState != 0)
                    {
                        newState = 4u;
                    }
                }
                else if (state == 1u)
                {
                    if (childState != 1)
                    {
                        newState = 3u;
                    }
                }
                else if (state == 3u)
                {
                    if (childState == 1)
                    {
                        newState = 1u;
                    }
                }
                else if (state == 4u)
                {
                    if (childState == 0)
                    {
                        newState = 2u;
                    }
                }
                else
                {
                    return;
                }
                if (state == newState)
                {
                    return;
                }
            }
            SetItemState((CTreeCtrl*)tree, hItem, newState << 12, 61440u);
        }

        public static void OnTreeHScroll(CFolderTree* tree, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
        {
            // When the field at 444 is set, each scroll invalidates the whole client area first.
            // OnTreeEraseBkgnd then skips the erase, returning 1 to report it done.
            if (*(int*)((byte*)tree + 444) != 0)
            {
                InvalidateRect(WindowHandle(tree), null, 1);
            }
            WndOnHScroll((CWnd*)tree, nSBCode, nPos, pScrollBar);
        }

        public static void OnTreeVScroll(CFolderTree* tree, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
        {
            if (*(int*)((byte*)tree + 444) != 0)
            {
                InvalidateRect(WindowHandle(tree), null, 1);
            }
            WndOnVScroll((CWnd*)tree, nSBCode, nPos, pScrollBar);
        }

        public static int OnTreeEraseBkgnd(CFolderTree* tree, CDC* pDC)
        {
            if (*(int*)((byte*)tree + 444) != 0)
            {
                return 1;
            }
            return WndDefault((CWnd*)tree);
        }

        public static void UpdateNodeParents(CFolderTree* tree, _TREEITEM* parent, _ITEMIDLIST* parentLPIFQ)
        {
            // Walks the node list at 308. Each list node has its next link at 0 and its data at 8.
            // The link is read before the entry is touched.
            __POSITION* position = (__POSITION*)(*(int*)((byte*)tree + 308));
            while (position != null)
            {
                __POSITION* current = position;
                position = (__POSITION*)(*(int*)position);
                CNodeInfo* info = (CNodeInfo*)(*(int*)((byte*)current + 8));
                // Each entry holds a pidl at 0, its item count at 4 and the tree item at 8.
                // Entries under parent take parentLPIFQ itself, not a copy, so it must outlive
                // them.
                if ((_TREEITEM*)(uint)(*(int*)((byte*)info + 8)) == parent)
                {
                    *(int*)info = (int)parentLPIFQ;
                    *(int*)((byte*)info + 4) = (int)GetItemIDCount(parentLPIFQ);
                }
            }
        }

        public static void ResetOverlayImages(CFolderTree* tree)
        {
            _IMAGELIST* imageList = (_IMAGELIST*)(*(int*)((byte*)tree + 396));
            // Clears the overlay image list at 396. Icons 215 and 214 are then appended (index -1
            // appends) and registered as overlays 2 and 1. The count at 432 matches those two, and
            // the map at 404 is emptied along with them.
            ImageList_SetImageCount(imageList, 0u);
            CWinApp* app = (CWinApp*)(*(int*)((byte*)AfxGetModuleState() + 4));
            HICON__* firstIcon = LoadAppIcon(app, 215u);
            int firstIndex = ImageList_ReplaceIcon(imageList, -1, firstIcon);
            ImageList_SetOverlayImage(imageList, firstIndex, 2);
            HICON__* secondIcon = LoadAppIcon((CWinApp*)(*(int*)((byte*)AfxGetModuleState() + 4)), 214u);
            int secondIndex = ImageList_ReplaceIcon(imageList, -1, secondIcon);
            ImageList_SetOverlayImage(imageList, secondIndex, 1);
            *(int*)((byte*)tree + 432) = 2;
            MapPtrToPtrRemoveAll((CMapPtrToPtr*)((byte*)tree + 404));
        }

        public static void FillSolidRect(HDC__* hdc, uint clr, tagRECT* lpRect)
        {
            // Option 2 with no text fills lpRect with the background colour. The DC's background
            // colour stays at clr afterwards.
            SetBkColor(hdc, clr);
            ExtTextOutW(hdc, 0, 0, 2u, lpRect, null, 0u, null);
        }

        public static ATL.CString* TrimRight(ATL.CString* str, ushort* pszTargets)
        {
            // Null or empty targets leave the string as it is.
            if (pszTargets == null || *pszTargets == 0)
            {
                return str;
            }
            ushort* current = (ushort*)(*(int*)str);
            ushort* lastMatch = null;
            // lastMatch marks the start of the current run of target characters, and any other
            // character resets it. Only a run that reaches the end survives. Trimming spaces off
            // "ab" followed by two spaces truncates it to 2 characters.
            while (*current != 0)
            {
                if (wcschr(pszTargets, *current) != null)
                {
                    if (lastMatch == null)
                    {
                        lastMatch = current;
                    }
                }
                else
                {
                    lastMatch = null;
                }
                current++;
            }
            if (lastMatch != null)
            {
                Truncate((ATL.CSimpleString*)str, (int)(lastMatch - (ushort*)(*(int*)str)));
            }
            return str;
        }

        public static ObjectRoot* InitRoot(ObjectRoot* root)
        {
            *(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
            return root;
        }

        public static void FreeRoot(ObjectRoot* root)
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
            // The zero written afterwards marks the root as freed; a second FreeRoot would pass 0
            // and throw.
            handle.Free();
            *(int*)root = 0;
        }

        public static FolderViewRoot* InitViewRoot(FolderViewRoot* root)
        {
            *(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
            return root;
        }

        public static void FreeViewRoot(FolderViewRoot* root)
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
            handle.Free();
            *(int*)root = 0;
        }

        public static ATL.CString* ConstructString(ATL.CString* str, ushort* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
        {
            ConstructSimpleString((ATL.CSimpleString*)str, pch, nLength, pStringMgr);
            return str;
        }

        public static void ListRemoveAll(StringList* list)
        {
            // List layout: head at 4, tail at 8, count at 12, free list at 16, blocks at 20. Each
            // node has its next link at 0 and its string at 8. The strings are released before the
            // blocks holding them are freed.
            StringList.CNode* node = (StringList.CNode*)(*(int*)((byte*)list + 4));
            while (node != null)
            {
                ReleaseString((ATL.CString*)((byte*)node + 8));
                node = (StringList.CNode*)(*(int*)node);
            }
            *(int*)((byte*)list + 12) = 0;
            *(int*)((byte*)list + 16) = 0;
            *(int*)((byte*)list + 8) = 0;
            *(int*)((byte*)list + 4) = 0;
            PlexFreeDataChain((CPlex*)(*(int*)((byte*)list + 20)));
            *(int*)((byte*)list + 20) = 0;
        }

        public static void ListRemoveAll(ValueList* list)
        {
            *(int*)((byte*)list + 12) = 0;
            *(int*)((byte*)list + 16) = 0;
            *(int*)((byte*)list + 8) = 0;
            *(int*)((byte*)list + 4) = 0;
            PlexFreeDataChain((CPlex*)(*(int*)((byte*)list + 20)));
            *(int*)((byte*)list + 20) = 0;
        }

        public static void SerializeElements(CArchive* ar, uint* pElements, int nCount)
        {
            // Bit 1 of the archive mode at offset 24 marks loading.
            bool isLoading = (*(int*)((byte*)ar + 24) & 1) != 0;
            uint remaining = (uint)nCount;
            uint* current = pElements;
            while (remaining > 0u)
            {
                // Chunks of at most 536870911 elements keep chunk * 4 within a uint: 536870911 * 4
                // = 2147483644.
                uint chunk = remaining < 536870911u ? remaining : 536870911u;
                if (isLoading)
                {
                    ArchiveRead(ar, current, chunk * 4u);
                }
                else
                {
                    ArchiveWrite(ar, current, chunk * 4u);
                }
                remaining -= chunk;
                current += chunk;
            }
        }

        public static long GetTotalDays(ATL.CTimeSpan* span)
        {
            // Integer division truncates toward zero, so 90000 seconds give 1 day and -90000 give
            // -1.
            return *(long*)span / 86400L;
        }

        public static int GetDay(ATL.CTime* time)
        {
            // These read the local-time breakdown: minute at 4, hour at 8, day of month at 12,
            // month at 16 counted from 0, and years since 1900 at 20.
            return *(int*)((byte*)_localtime64((long*)time) + 12);
        }

        public static int GetMonth(ATL.CTime* time)
        {
            // Adding 1 turns the 0-based month into 1 to 12.
            return *(int*)((byte*)_localtime64((long*)time) + 16) + 1;
        }

        public static int GetYear(ATL.CTime* time)
        {
            // The field counts years from 1900, so 1900 is added back.
            return *(int*)((byte*)_localtime64((long*)time) + 20) + 1900;
        }

        public static ATL.CTimeSpan* InitTimeSpan(ATL.CTimeSpan* span, int lDays, int nHours, int nMins, int nSecs)
        {
            *(long*)span = ((lDays * 24L + nHours) * 60L + nMins) * 60L + nSecs;
            return span;
        }

        public static ATL.CTime* GetCurrentTime(ATL.CTime* time)
        {
            *(long*)time = _time64(null);
            return time;
        }

        public static uint GetTreeBkColor(CTreeCtrl* tree)
        {
            return (uint)SendMessageW(WindowHandle(tree), 4383u, 0u, 0);
        }

        public static HICON__* LoadAppIcon(CWinApp* app, uint nIDResource)
        {
            // Icons come from the resource handle at offset 12 of the module state, not from the
            // instance handle at offset 8 that AfxGetInstanceHandle reads. The id is passed as an
            // integer resource name.
            return LoadIconW((HINSTANCE__*)(*(int*)((byte*)AfxGetModuleState() + 12)), (ushort*)(ushort)nIDResource);
        }

        public static int GetGdiObject(CGdiObject* obj, int nCount, void* lpObject)
        {
            return GetObjectW((void*)(*(int*)((byte*)obj + 4)), nCount, lpObject);
        }

        public static int AddMaskedBitmap(CImageList* list, CBitmap* pbmImage, uint crMask)
        {
            // The image list handle sits at offset 4 of its MFC wrapper, as do the GDI and DC
            // handles read below.
            return ImageList_AddMasked((_IMAGELIST*)(*(int*)((byte*)list + 4)), (HBITMAP__*)GetGdiHandle((CGdiObject*)pbmImage), crMask);
        }

        public static void* GetGdiHandle(CGdiObject* obj)
        {
            if (obj == null)
            {
                return null;
            }
            return (void*)(*(int*)((byte*)obj + 4));
        }

        public static int DcBitBlt(CDC* dc, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
        {
            // The destination DC is read directly and must be non-null; the source may be null.
            return BitBlt((HDC__*)(*(int*)((byte*)dc + 4)), x, y, nWidth, nHeight, GetSafeHdc(pSrcDC), xSrc, ySrc, dwRop);
        }

        public static HDC__* GetSafeHdc(CDC* dc)
        {
            if (dc == null)
            {
                return null;
            }
            return (HDC__*)(*(int*)((byte*)dc + 4));
        }

        public static int CreateCompatibleBitmapFor(CBitmap* bitmap, CDC* pDC, int nWidth, int nHeight)
        {
            // pDC must be non-null; its handle is read directly.
            return GdiObjectAttach((CGdiObject*)bitmap, CreateCompatibleBitmap((HDC__*)(*(int*)((byte*)pDC + 4)), nWidth, nHeight));
        }

        public static CBitmap* SelectBitmap(CDC* dc, CBitmap* pBitmap)
        {
            return (CBitmap*)DcSelectGdiObject((HDC__*)(*(int*)((byte*)dc + 4)), GetGdiHandle((CGdiObject*)pBitmap));
        }

        public static int CreateCompatibleDcFor(CDC* dc, CDC* pDC)
        {
            return DcAttach(dc, CreateCompatibleDC(GetSafeHdc(pDC)));
        }

        public static void WndOnContextMenu(CWnd* window, CWnd* pWnd, CPoint pos)
        {
            WndDefault(window);
        }

        public static ATL.CString* ConstructEmptyString(ATL.CString* str)
        {
            ConstructSimpleString((ATL.CSimpleString*)str, AfxGetStringManager());
            return str;
        }

        public static _TREEITEM* GetNextItemByCode(CTreeCtrl* tree, _TREEITEM* hItem, uint nCode)
        {
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, nCode, (int)hItem);
        }

        public static int RectHeight(CRect* rect)
        {
            // Bottom at 12 minus top at 4.
            return *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4);
        }

        public static CRect* InitRect(CRect* rect)
        {
            return rect;
        }

        public static uint SetTreeTextColor(CTreeCtrl* tree, uint clr)
        {
            // Both colour setters return the previous colour.
            return (uint)SendMessageW(WindowHandle(tree), 4382u, 0u, (int)clr);
        }

        public static uint SetTreeBkColor(CTreeCtrl* tree, uint clr)
        {
            return (uint)SendMessageW(WindowHandle(tree), 4381u, 0u, (int)clr);
        }

        public static CImageList* SetTreeImageList(CTreeCtrl* tree, CImageList* pImageList, int nImageListType)
        {
            // Returns the previous image list of that type, wrapped as an MFC object.
            return ImageListFromHandle((_IMAGELIST*)SendMessageW(WindowHandle(tree), 4361u, (uint)nImageListType, (int)GetImageListHandle(pImageList)));
        }

        public static _IMAGELIST* GetImageListHandle(CImageList* list)
        {
            if (list == null)
            {
                return null;
            }
            return (_IMAGELIST*)(*(int*)((byte*)list + 4));
        }

        public static _TREEITEM* GetFirstVisibleItem(CTreeCtrl* tree)
        {
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, 5u, 0);
        }

        public static CEdit* GetEditControl(CTreeCtrl* tree)
        {
            return (CEdit*)WndFromHandle((HWND__*)SendMessageW(WindowHandle(tree), 4367u, 0u, 0));
        }

        public static int SetItemData(CTreeCtrl* tree, _TREEITEM* hItem, uint dwData)
        {
            // Mask 4 sets only the item's data value at offset 36.
            return SetItem(tree, hItem, 4u, null, 0, 0, 0u, 0u, (int)dwData);
        }

        public static _TREEITEM* InsertItem(CTreeCtrl* tree, tagTVINSERTSTRUCTW* lpInsertStruct)
        {
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4402u, 0u, (int)lpInsertStruct);
        }

        public static CEdit* EditLabel(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            return (CEdit*)WndFromHandle((HWND__*)SendMessageW(WindowHandle(tree), 4417u, 0u, (int)hItem));
        }

        public static ATL.CString* AssignString(ATL.CString* str, ATL.CString* strSrc)
        {
            AssignSimpleString((ATL.CSimpleString*)str, (ATL.CSimpleString*)strSrc);
            return str;
        }

        public static int WndOnCreate(CWnd* window, tagCREATESTRUCTW* lpCreateStruct)
        {
            return WndDefault(window);
        }

        public static _TREEITEM* GetChildItem(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            // Code 4 gives the first child, or null when none are inserted.
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, 4u, (int)hItem);
        }

        public static _TREEITEM* GetParentItem(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            // Code 3 gives the parent, or null for a top-level item.
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, 3u, (int)hItem);
        }

        public static int SortChildrenCB(CTreeCtrl* tree, tagTVSORTCB* pSort)
        {
            return SendMessageW(WindowHandle(tree), 4373u, 0u, (int)pSort);
        }

        public static int GetItem(CTreeCtrl* tree, tagTVITEMW* pItem)
        {
            return SendMessageW(WindowHandle(tree), 4414u, 0u, (int)pItem);
        }

        public static int SetItem(CTreeCtrl* tree, tagTVITEMW* pItem)
        {
            return SendMessageW(WindowHandle(tree), 4415u, 0u, (int)pItem);
        }

        public static int SelectItem(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            return SendMessageW(WindowHandle(tree), CTreeView.TVM_SELECTITEM, CTreeView.TVGN_CARET, (int)hItem);
        }

        public static _TREEITEM* GetRootItem(CTreeCtrl* tree)
        {
            // Code 0 gives the first top-level item, or null on an empty tree.
            return (_TREEITEM*)SendMessageW(WindowHandle(tree), 4362u, 0u, 0);
        }

        public static int DeleteAllItems(CTreeCtrl* tree)
        {
            // -65536 is the root pseudo-handle (0xFFFF0000), which deletes every item.
            return SendMessageW(WindowHandle(tree), 4353u, 0u, -65536);
        }

        public static void FreeMemory(void* p)
        {
            delete(p);
        }

        public static int GetHour(ATL.CTime* time)
        {
            return *(int*)((byte*)_localtime64((long*)time) + 8);
        }

        public static int GetMinute(ATL.CTime* time)
        {
            return *(int*)((byte*)_localtime64((long*)time) + 4);
        }

        public static uint AtlGetConversionACP()
        {
            // 3 selects the calling thread's ANSI code page for conversions.
            return 3u;
        }

        public static void WndOnMouseMessage(CWnd* window, uint nFlags, CPoint point)
        {
            WndDefault(window);
        }

        public static HINSTANCE__* AfxGetInstanceHandle()
        {
            return (HINSTANCE__*)(*(int*)((byte*)AfxGetModuleState() + 8));
        }

        public static int CreateFontFromLogFont(CFont* font, tagLOGFONTW* lpLogFont)
        {
            return GdiObjectAttach((CGdiObject*)font, CreateFontIndirectW(lpLogFont));
        }

        public static CFont* GetWndFont(CWnd* window)
        {
            // 49 asks the window for its font. A window using the system font answers 0.
            return (CFont*)GdiObjectFromHandle((void*)SendMessageW(WindowHandle(window), 49u, 0u, 0));
        }

        public static HFONT__* GetFontHandle(CFont* font)
        {
            if (font == null)
            {
                return null;
            }
            return (HFONT__*)(*(int*)((byte*)font + 4));
        }

        public static uint DataObjAddRef(COleDataSourceEx.XDataObj* dataObj)
        {
            // The data-object interface sits 48 bytes into its owner, so stepping back 48 bytes
            // reaches the command target that holds the reference count. Moving the interface
            // inside the class breaks all three of these.
            return CmdTargetExternalAddRef((CCmdTarget*)((byte*)dataObj - 48));
        }

        public static uint DataObjRelease(COleDataSourceEx.XDataObj* dataObj)
        {
            return CmdTargetExternalRelease((CCmdTarget*)((byte*)dataObj - 48));
        }

        public static int DataObjQueryInterface(COleDataSourceEx.XDataObj* dataObj, _GUID* iid, void** ppvObj)
        {
            return (int)CmdTargetExternalQueryInterface((CCmdTarget*)((byte*)dataObj - 48), iid, ppvObj);
        }

        public static void ClientToScreenPoint(CWnd* window, tagPOINT* lpPoint)
        {
            ClientToScreen(WindowHandle(window), lpPoint);
        }

        public static FolderViewRoot* SetFolderView(FolderViewRoot* root, FolderView view)
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
            handle.Target = view;
            return root;
        }

        public static int DecodeBase64Char(uint ch)
        {
            // Maps the standard Base64 alphabet. A to Z give 0 to 25, a to z give 26 to 51 (97 -
            // 71 = 26), and 0 to 9 give 52 to 61 (48 + 4 = 52). + gives 62 and / gives 63.
            // Anything else, padding included, gives -1.
            if (ch >= 65u && ch <= 90u)
            {
                return (int)ch - 65;
            }
            if (ch >= 97u && ch <= 122u)
            {
                return (int)ch - 71;
            }
            if (ch >= 48u && ch <= 57u)
            {
                return (int)ch + 4;
            }
            if (ch == 43u)
            {
                return 62;
            }
            if (ch == 47u)
            {
                return 63;
            }
            return -1;
        }

        // *pnDestLen: the size of pbDest in, the decoded length out; 0 when it does not fit (pbDest then holds what did)
        public static int Base64Decode(sbyte* szSrc, int nSrcLen, byte* pbDest, int* pnDestLen)
        {
            // Returns 0 when any pointer is null, leaving *pnDestLen untouched.
            if (szSrc == null || pbDest == null || pnDestLen == null)
            {
                return 0;
            }
            sbyte* end = szSrc + nSrcLen;
            int written = 0;
            int capacity = *pnDestLen;
            while (szSrc < end)
            {
                uint bits = 0u;
                int bitCount = 0;
                int charCount = 0;
                // Collects up to four valid characters. Invalid ones, such as line breaks or
                // padding, are skipped without ending the group.
                while (szSrc < end)
                {
                    int value = DecodeBase64Char((uint)(*szSrc));
                    szSrc++;
                    if (value != -1)
                    {
                        bits = bits << 6 | (uint)value;
                        bitCount += 6;
                        charCount++;
                    }
                    if (charCount >= 4)
                    {
                        break;
                    }
                }
                // Left-aligns a short group in 24 bits. Three characters give 18 bits, shifted by
                // 6, which yield two bytes. Two characters give one byte and a single character
                // none.
                bits = bits << (24 - bitCount);
                int byteCount = bitCount / 8;
                // Bytes past capacity are counted but not stored, so written can exceed capacity
                // and still reports the full decoded size. Each byte comes from bits 16 to 23
                // before the group shifts up by 8.
                for (int index = 0; index < byteCount && written + index < capacity; index++)
                {
                    *pbDest = (byte)(bits >> 16);
                    bits = bits << 8;
                    pbDest++;
                }
                written += byteCount;
            }
            *pnDestLen = written;
            return written <= capacity ? 1 : 0;
        }

        public static ATL.CSimpleString* AppendSimpleString(ATL.CSimpleString* str, ushort* pszSrc)
        {
            Append(str, pszSrc, StringLength(pszSrc));
            return str;
        }
    }
}
