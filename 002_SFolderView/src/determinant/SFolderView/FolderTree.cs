using System;
using System.Runtime.InteropServices;

namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint SetTimer(HWND__* p0, uint p1, uint p2, void* p3)
        { return User32.SetTimer(p0, p1, p2, p3); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe uint SHChangeNotifyRegister(HWND__* p0, int p1, int p2, uint p3, int p4, void* p5)
        { return Shell32.SHChangeNotifyRegister(p0, p1, p2, p3, p4, p5); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int SHChangeNotifyDeregister(uint p0)
        { return Shell32.SHChangeNotifyDeregister(p0); }

        [System.Security.SuppressUnmanagedCodeSecurity]
        public static unsafe int ImageList_Destroy(_IMAGELIST* p0)
        { return Comctl32.ImageList_Destroy(p0); }

        // SendMessageW to a window handle kept in an int (CFolderTree::_hWnd)
        public static int SendMessageW(int hWnd, uint msg, uint wParam, int lParam)
        {
            return SendMessageW((HWND__*)hWnd, msg, wParam, lParam);
        }

        // CTreeCtrl::GetItemData
        public static uint GetItemData(CTreeCtrl* tree, _TREEITEM* hItem)
        {
            tagTVITEMW* item = (tagTVITEMW*)malloc(40u);
            *(uint*)item = 20u;
            *(int*)((byte*)item + 4) = (int)hItem;
            GetItem(tree, item);
            uint data = *(uint*)((byte*)item + 36);
            free(item);
            return data;
        }

        // CFolderTree::Create: attaches to the control's window (message map, styles, colours, indent, image list) and fills the tree
        public static int Create(CFolderTree* tree, HWND__* hWnd)
        {
            Mfc.SetWindowProcedure((CWnd*)tree, folderTreeProc);
            if (vq((CWnd*)tree, hWnd) == 0)
            {
                return 0;
            }
            uint style = (*((byte*)tree + 237) != 0 ? 1u : 0u) | (*((byte*)tree + 235) != 0 ? 2u : 0u) | (*((byte*)tree + 236) != 0 ? 4u : 0u) | (*((byte*)tree + 240) != 0 ? 8u : 0u);
            style |= (*(int*)((byte*)tree + 224) == 0 ? 32u : 0u) | (*((byte*)tree + 242) != 0 ? 512u : 0u) | (*((byte*)tree + 238) != 0 ? 1024u : 0u) | (*((byte*)tree + 204) != 0 ? 2048u : 0u);
            tu((CWnd*)tree, 3631u, style, 0u);
            SetTreeBkColor((CTreeCtrl*)tree, (uint)(*(int*)((byte*)tree + 92)));
            SetTreeTextColor((CTreeCtrl*)tree, (uint)(*(int*)((byte*)tree + 96)));
            SendMessageW(hWnd, 4359u, (uint)(*(int*)((byte*)tree + 100)), 0);
            if (*(int*)((byte*)tree + 396) == 0)
            {
                _SHFILEINFOW info;
                ushort desktop = 0;
                *(int*)((byte*)tree + 396) = (int)ImageList_Duplicate((_IMAGELIST*)SHGetFileInfoW(&desktop, 0u, &info, 692u, 16393u));
                *(int*)((byte*)tree + 400) = (int)((byte*)tree + 392);
            }
            ImageList_SetBkColor((_IMAGELIST*)(*(int*)((byte*)tree + 396)), (uint)(*(int*)((byte*)tree + 92)));
            SendMessageW(hWnd, 4361u, 0u, *(int*)((byte*)tree + 396));
            PopulateView(tree, null, false);
            DropTargetRegister(tree, hWnd);
            return 1;
        }

        // CFolderTree::listenToShellChanges: registers the window for shell changes of the root folder and below (message 0x401), or deregisters it
        public static void listenToShellChanges(CFolderTree* tree, bool bListen)
        {
            uint id = (uint)(*(int*)((byte*)tree + 112));
            if (id != 0u)
            {
                SHChangeNotifyDeregister(id);
                *(int*)((byte*)tree + 112) = 0;
            }
            if (bListen && WindowHandle(tree) != null)
            {
                int* entry = stackalloc int[2];
                entry[0] = *(int*)((byte*)tree + 108);
                entry[1] = 1;
                *(int*)((byte*)tree + 112) = (int)SHChangeNotifyRegister(WindowHandle(tree), 3, int.MaxValue, 1025u, 1, entry);
            }
        }

        // CFolderTree::PopulateView: fills the tree from the root folder (+108, none: the Desktop) and selects pidlSelect, else the starting folder, else the root
        public static void PopulateView(CFolderTree* tree, _ITEMIDLIST* pidlSelect, bool bAdd)
        {
            _ITEMIDLIST* select = pidlSelect != null ? pidlSelect : (_ITEMIDLIST*)(*(int*)((byte*)tree + 104));
            if (select != null)
            {
                select = ConcatPidls(null, select, null);
            }
            tu((CWnd*)tree, 256u, *((byte*)tree + 241) != 0 ? 256u : 0u, 0u);
            DeleteAllItems((CTreeCtrl*)tree);
            _ITEMIDLIST* root = (_ITEMIDLIST*)(*(int*)((byte*)tree + 108));
            root = root != null ? ConcatPidls(null, root, null) : Create(2u);
            _TREEITEM* item = InsertNode(tree, null, (IShellFolder*)(*(int*)((byte*)tree + 276)), ConcatPidls(null, root, null), root, 1);
            Expand((CTreeCtrl*)tree, item, 2u);
            ke(tree, select, bAdd);
        }

        // CFolderTree::InsertNode: adds the node of a folder's item (its relative and absolute PIDL kept in a TVITEMDATA) with name, icons and expand button; NodeAdd
        public static _TREEITEM* InsertNode(CFolderTree* tree, _TREEITEM* hParent, IShellFolder* folder, _ITEMIDLIST* pidlRel, _ITEMIDLIST* pidlAbs, int children)
        {
            TVITEMDATA* data = InitItemData((TVITEMDATA*)@new(12u));
            *(int*)data = (int)pidlRel;
            *(int*)((byte*)data + 4) = (int)pidlAbs;
            _STRRET name;
            Shell32.ShellFolder_GetDisplayNameOf(folder, pidlRel, 0u, &name);
            _SHFILEINFOW info;
            tagTVINSERTSTRUCTW* insert = (tagTVINSERTSTRUCTW*)malloc(64u);
            *(int*)insert = (int)hParent;
            *(int*)((byte*)insert + 4) = -65534;
            *(uint*)((byte*)insert + 8) = 103u;
            *(int*)((byte*)insert + 24) = *(int*)((byte*)&name + 4);
            SHGetFileInfoW((ushort*)pidlAbs, 0u, &info, 692u, 16393u);
            *(int*)((byte*)insert + 32) = *(int*)((byte*)&info + 4);
            SHGetFileInfoW((ushort*)pidlAbs, 0u, &info, 692u, 16395u);
            *(int*)((byte*)insert + 36) = *(int*)((byte*)&info + 4);
            *(int*)((byte*)insert + 40) = children;
            *(int*)((byte*)insert + 44) = (int)data;
            if (*((byte*)tree + 241) != 0)
            {
                *(uint*)((byte*)insert + 8) = 111u;
                *(uint*)((byte*)insert + 16) = (hParent != null && *((byte*)tree + 84) != 0 && IsChecked(tree, hParent) ? 2u : 1u) << 12;
                *(uint*)((byte*)insert + 20) = 61440u;
            }
            _TREEITEM* item = InsertItem((CTreeCtrl*)tree, insert);
            free(insert);
            free((void*)(*(int*)((byte*)&name + 4)));
            GetFolderView((q*)((byte*)tree + 80)).FireNodeAdd(item);
            return item;
        }

        // CFolderTree::FillNode: adds the items of the node's folder as its children (folders, files when bShowFiles, hidden ones when bShowHiddenObjects), sorted as the shell sorts them
        public static void FillNode(CFolderTree* tree, _TREEITEM* hParent)
        {
            _ITEMIDLIST* parent = (_ITEMIDLIST*)(*(int*)((byte*)tl((CTreeCtrl*)tree, hParent) + 4));
            IShellFolder* folder = (IShellFolder*)(*(int*)((byte*)tree + 276));
            if (*(ushort*)parent == 0)
            {
                Shell32.ShellFolder_AddRef(folder);
            }
            else if (Shell32.ShellFolder_BindToObject(folder, parent, null, null, (void**)&folder) < 0)
            {
                return;
            }
            bool showFiles = *((byte*)tree + 232) != 0;
            IEnumIDList* items;
            if (Shell32.ShellFolder_EnumObjects(folder, WindowHandle(tree), 32u | (showFiles ? 64u : 0u) | (*((byte*)tree + 234) != 0 ? 128u : 0u), &items) >= 0)
            {
                _ITEMIDLIST* pidl;
                uint fetched;
                while (Shell32.EnumIDList_Next(items, 1u, &pidl, &fetched) == 0)
                {
                    uint attribs = (uint)(*(int*)((byte*)tree + 252));
                    Shell32.ShellFolder_GetAttributesOf(folder, 1u, &pidl, &attribs);
                    int browsable = IsBrowsableFolder(tree, attribs);
                    if (browsable == 0 && !showFiles || *((byte*)tree + 233) == 0 && (attribs & 1342177280u) == 0u)
                    {
                        free(pidl);
                        continue;
                    }
                    int children = browsable != 0 && (showFiles || !HasAttributes(tree, 2147483648u) || (attribs & 2147483648u) != 0u) ? 1 : 0;
                    InsertNode(tree, hParent, folder, pidl, ConcatPidls(parent, pidl, null), children);
                }
                Shell32.EnumIDList_Release(items);
            }
            tagTVSORTCB* sort = (tagTVSORTCB*)malloc(12u);
            *(int*)sort = (int)hParent;
            *(int*)((byte*)sort + 4) = treeViewCompareProc;
            *(int*)((byte*)sort + 8) = (int)folder;
            SortChildrenCB((CTreeCtrl*)tree, sort);
            free(sort);
            Shell32.ShellFolder_Release(folder);
        }

        // CFolderTree::FindPidl: the node of an absolute PIDL, filling the nodes on the way down from the root; null when the tree has none
        public static _TREEITEM* FindPidl(CFolderTree* tree, _ITEMIDLIST* pidl)
        {
            _TREEITEM* item = GetRootItem((CTreeCtrl*)tree);
            while (item != null && IsParentPidl((_ITEMIDLIST*)(*(int*)((byte*)tl((CTreeCtrl*)tree, item) + 4)), pidl))
            {
                if (GetSize((_ITEMIDLIST*)(*(int*)((byte*)tl((CTreeCtrl*)tree, item) + 4))) == GetSize(pidl))
                {
                    return item;
                }
                Expand((CTreeCtrl*)tree, item, 2u);
                item = GetChildItem((CTreeCtrl*)tree, item);
                while (item != null && !IsParentPidl((_ITEMIDLIST*)(*(int*)((byte*)tl((CTreeCtrl*)tree, item) + 4)), pidl))
                {
                    item = GetNextSiblingItem((CTreeCtrl*)tree, item);
                }
            }
            return null;
        }

        // ILIsParent(pidlParent, pidl, FALSE): whether pidl is pidlParent or lies below it
        public static bool IsParentPidl(_ITEMIDLIST* pidlParent, _ITEMIDLIST* pidl)
        {
            uint size = GetSize(pidlParent) - 2u;
            if (GetSize(pidl) - 2u < size)
            {
                return false;
            }
            for (uint i = 0u; i < size; i++)
            {
                if (*((byte*)pidlParent + i) != *((byte*)pidl + i))
                {
                    return false;
                }
            }
            return true;
        }

        // CFolderTree::~CFolderTree: releases the desktop folder, the selected and root PIDLs, the image list and the custom menu items
        public static void DestroyFolderTree(CFolderTree* tree)
        {
            if (*(int*)((byte*)tree + 276) != 0)
            {
                Shell32.ShellFolder_Release((IShellFolder*)(*(int*)((byte*)tree + 276)));
            }
            free((void*)(*(int*)((byte*)tree + 300)));
            free((void*)(*(int*)((byte*)tree + 108)));
            if (*(int*)((byte*)tree + 396) != 0)
            {
                ImageList_Destroy((_IMAGELIST*)(*(int*)((byte*)tree + 396)));
            }
            DestroyMenu((HMENU__*)(*(int*)((byte*)tree + 456)));
        }

        // CFolderTree::RefreshView
        public static void RefreshView(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SelectNode
        public static bool SelectNode(CFolderTree* tree, ushort* pszPath, int pidl, bool bAdd)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SelectChild
        public static bool SelectChild(CFolderTree* tree, ushort* pszPath, int pidl)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::GetNode
        public static _TREEITEM* GetNode(CFolderTree* tree, ushort* pszPath, int pidl, bool bAdd)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::ResetToDesktop
        public static void ResetToDesktop(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetSpecialFolderAsRoot
        public static void SetSpecialFolderAsRoot(CFolderTree* tree, int nFolder)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SelectRootFolder
        public static void SelectRootFolder(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetFolderAsRoot
        public static void SetFolderAsRoot(CFolderTree* tree, ushort* pszPath)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetPIDLAsRoot
        public static void SetPIDLAsRoot(CFolderTree* tree, int pidl)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::GetRootPIDL
        public static int GetRootPIDL(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::AddCustomNode
        public static _TREEITEM* AddCustomNode(CFolderTree* tree, _TREEITEM* hRelative, int relation, ushort* pszDisplayName, int iIcon, int iSelectedIcon)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::AddCustomContextMenuItem: an item the nodes' context menus show after the shell's verbs (state: MF_GRAYED, MF_DISABLED, MF_CHECKED),
        // kept in a menu of its own (+456) with id 0x8000 + its index; returns the index, which CustomContextMenuItemSelect gives
        public static int AddCustomContextMenuItem(CFolderTree* tree, ushort* pszCaption, int state)
        {
            if (*(int*)((byte*)tree + 456) == 0)
            {
                *(int*)((byte*)tree + 456) = (int)CreatePopupMenu();
            }
            int index = GetMenuItemCount((HMENU__*)(*(int*)((byte*)tree + 456)));
            InsertMenuW((HMENU__*)(*(int*)((byte*)tree + 456)), uint.MaxValue, 1024u | (uint)state, (uint)(32768 + index), pszCaption);
            return index;
        }

        // CFolderTree::CreateNewFolder
        public static void CreateNewFolder(CFolderTree* tree, bool bEditNow)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetCheckBoxBitmaps: the check boxes show the images of a strip, checkBoxWidth square each, crTransparent see-through: the tree's state images
        // (1 unchecked, 2 checked, 3 unchecked with checked children, 4 checked with unchecked ones); no strip: the tree's own boxes
        public static void SetCheckBoxBitmaps(CFolderTree* tree, HBITMAP__* hBitmap, int checkBoxWidth, uint crTransparent)
        {
            _IMAGELIST* list = null;
            if (hBitmap != null)
            {
                list = ImageList_Create(checkBoxWidth, checkBoxWidth, 33u, 5, 1);
                ImageList_AddMasked(list, hBitmap, crTransparent);
            }
            ImageList_Destroy((_IMAGELIST*)SendMessageW(WindowHandle(tree), 4361u, 2u, (int)list));
        }

        // CFolderTree::SelectPidl: selects the node of an absolute PIDL (none, or not in the tree: the root), filling the nodes on the way; frees the PIDL
        public static void ke(CFolderTree* tree, _ITEMIDLIST* pidl = null, bool bAdd = false)
        {
            _TREEITEM* item = pidl != null ? FindPidl(tree, pidl) : null;
            if (item == null)
            {
                item = GetRootItem((CTreeCtrl*)tree);
            }
            if (item != null)
            {
                SelectItem((CTreeCtrl*)tree, item);
                EnsureVisible((CTreeCtrl*)tree, item);
            }
            free(pidl);
        }

        // CFolderTree::UpdateSelectedPidl: keeps the selected node's PIDL (oldItem); true when it changed
        public static bool lp(CFolderTree* tree, _TREEITEM* hItem)
        {
            _ITEMIDLIST* pidl = (_ITEMIDLIST*)(*(int*)((byte*)tl((CTreeCtrl*)tree, hItem) + 4));
            _ITEMIDLIST* oldPidl = (_ITEMIDLIST*)(*(int*)((byte*)tree + 300));
            if (pidl != null && oldPidl != null && (short)Shell32.ShellFolder_CompareIDs((IShellFolder*)(*(int*)((byte*)tree + 276)), 0, pidl, oldPidl) == 0)
            {
                return false;
            }
            free(oldPidl);
            *(int*)((byte*)tree + 300) = pidl != null ? (int)ConcatPidls(null, pidl, null) : 0;
            return true;
        }
    }
}
