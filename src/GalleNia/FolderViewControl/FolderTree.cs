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

        // one field of an item's TVITEMW (mask +0: TVIF_ flag of the field, offset: +24 iImage, +28 iSelectedImage, +32 cChildren, +36 lParam)
        public static int GetItemField(CTreeCtrl* tree, _TREEITEM* hItem, uint mask, int offset)
        {
            // 40 bytes reach lParam at +36, the last field read (36 + 4). The handle at +4 names
            // the item, and the field is zeroed first so a failed GetItem gives 0.
            tagTVITEMW* tvItem = (tagTVITEMW*)malloc(40u);
            *(uint*)tvItem = mask | 16u;
            *(int*)((byte*)tvItem + 4) = (int)hItem;
            *(int*)((byte*)tvItem + offset) = 0;
            GetItem(tree, tvItem);
            int value = *(int*)((byte*)tvItem + offset);
            free(tvItem);
            return value;
        }

        // the absolute PIDL of a node (its TVITEMDATA +4; null for a custom node)
        public static _ITEMIDLIST* ItemPidl(CFolderTree* tree, _TREEITEM* hItem)
        {
            // Custom nodes keep null here, because AddCustomNode passes no absolute PIDL; callers
            // must check for null.
            return (_ITEMIDLIST*)(*(int*)((byte*)GetItemData((CTreeCtrl*)tree, hItem) + 4));
        }

        // CTreeNode (+0 CFolderTree*, +4 HTREEITEM): its tree and its item
        public static CTreeCtrl* NodeTree(CTreeNode* node)
        {
            // These read the native CTreeNode's words directly, so the layout noted above must
            // match it.
            return (CTreeCtrl*)(*(int*)node);
        }

        public static _TREEITEM* NodeItem(CTreeNode* node)
        {
            return (_TREEITEM*)(*(int*)((byte*)node + 4));
        }

        // CFolderTree::Create: attaches to the control's window (message map, styles, colours, indent, image list) and fills the tree
        public static int Create(CFolderTree* tree, HWND__* hWnd)
        {
            Mfc.SetWindowProcedure((CWnd*)tree, folderTreeProc);
            // When subclassing fails, nothing is styled or filled and 0 is returned.
            if (WndSubclassWindow((CWnd*)tree, hWnd) == 0)
            {
                return 0;
            }
            // The style is built only from the options, one bit per true option; the byte at +204
            // is read as one more flag.
            uint style = (tree->bHasButtons ? CTreeView.TVS_HASBUTTONS : 0u) | (tree->bHasLines ? CTreeView.TVS_HASLINES : 0u) | (tree->bHasLinesAtRoot ? CTreeView.TVS_LINESATROOT : 0u) | (tree->bAllowRenaming ? 8u : 0u);
            style |= (tree->hideSelection == 0 ? CTreeView.TVS_SHOWSELALWAYS : 0u) | (tree->bHotTracking ? CTreeView.TVS_TRACKSELECT : 0u) | (tree->bExpandSelectedNode ? CTreeView.TVS_SINGLEEXPAND : 0u) | (*((byte*)tree + 204) != 0 ? 2048u : 0u);
            WndModifyStyle((CWnd*)tree, 3631u, style, 0u);
            SetTreeBkColor((CTreeCtrl*)tree, (uint)tree->crBackground);
            SetTreeTextColor((CTreeCtrl*)tree, (uint)tree->crForeground);
            SendMessageW(hWnd, CTreeView.TVM_SETINDENT, (uint)tree->indent, 0);
            // The image list at +396 is made only once, and a later Create reuses it. It is a
            // duplicate of the list SHGetFileInfoW returns, so DestroyFolderTree destroys only the
            // tree's own copy.
            if (*(int*)((byte*)tree + 396) == 0)
            {
                _SHFILEINFOW info;
                ushort desktop = 0;
                *(int*)((byte*)tree + 396) = (int)ImageList_Duplicate((_IMAGELIST*)SHGetFileInfoW(&desktop, 0u, &info, 692u, 16393u));
                tree->pTreeImageList = (int)((byte*)tree + 392);
            }
            // Icons are drawn on the tree's background colour.
            ImageList_SetBkColor((_IMAGELIST*)(*(int*)((byte*)tree + 396)), (uint)tree->crBackground);
            SendMessageW(hWnd, 4361u, 0u, *(int*)((byte*)tree + 396));
            // With null, the tree selects pidlStart, or else the root.
            PopulateView(tree, null, false);
            DropTargetRegister(tree, hWnd);
            return 1;
        }

        // CFolderTree::listenToShellChanges: registers the window for shell changes of the root folder and below (message 0x401), or deregisters it
        public static void listenToShellChanges(CFolderTree* tree, bool bListen)
        {
            // Any existing registration is always dropped first, so a call with true registers
            // again for the current root. SetPIDLAsRoot relies on this.
            uint id = (uint)(*(int*)((byte*)tree + 112));
            if (id != 0u)
            {
                SHChangeNotifyDeregister(id);
                *(int*)((byte*)tree + 112) = 0;
            }
            // Registering needs the window; without one the id stays 0 and no changes arrive.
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
            _ITEMIDLIST* select = pidlSelect != null ? pidlSelect : (_ITEMIDLIST*)tree->pidlStart;
            if (select != null)
            {
                // The PIDL is copied because SelectPidl frees what it gets; pidlSelect and
                // pidlStart stay with their holders.
                select = ConcatPidls(null, select, null);
            }
            // The checkbox style is set before any node is made, matching the state fields
            // InsertItemData writes.
            WndModifyStyle((CWnd*)tree, 256u, tree->bEnableCheckboxes ? 256u : 0u, 0u);
            DeleteAllItems((CTreeCtrl*)tree);
            _ITEMIDLIST* root = (_ITEMIDLIST*)(*(int*)((byte*)tree + 108));
            // No root (+108 null) means the Desktop; a new PIDL from Create stands for it.
            root = root != null ? ConcatPidls(null, root, null) : Create(2u);
            // The root node gets two separate copies of root, as its relative and its absolute
            // PIDL, both kept in its TVITEMDATA.
            _TREEITEM* item = InsertNode(tree, null, (IShellFolder*)(*(int*)((byte*)tree + 276)), ConcatPidls(null, root, null), root, 1);
            Expand((CTreeCtrl*)tree, item, 2u);
            // select may be null here; SelectPidl then picks the root node.
            SelectPidl(tree, select, bAdd);
        }

        // CFolderTree::InsertNode: adds the node of a folder's item (its relative and absolute PIDL kept in a TVITEMDATA) with name, icons and expand button; NodeAdd
        public static _TREEITEM* InsertNode(CFolderTree* tree, _TREEITEM* hParent, IShellFolder* folder, _ITEMIDLIST* pidlRel, _ITEMIDLIST* pidlAbs, int children)
        {
            _STRRET name;
            Shell32.ShellFolder_GetDisplayNameOf(folder, pidlRel, 0u, &name);
            _SHFILEINFOW info;
            // Both calls fill info.iIcon at +4. The first gives the node's icon; the second, with
            // other flags, gives the index passed as the selected icon.
            SHGetFileInfoW((ushort*)pidlAbs, 0u, &info, 692u, 16393u);
            int icon = *(int*)((byte*)&info + 4);
            SHGetFileInfoW((ushort*)pidlAbs, 0u, &info, 692u, 16395u);
            // -65534 is the place AddCustomNode uses for relation 1 (last); FillNode sorts the
            // children afterwards.
            _TREEITEM* item = InsertItemData(tree, hParent, -65534, pidlRel, pidlAbs, (ushort*)(*(int*)((byte*)&name + 4)), icon, *(int*)((byte*)&info + 4), children);
            // The tree control copies the text on insert, so the name's buffer can be freed now.
            free((void*)(*(int*)((byte*)&name + 4)));
            return item;
        }

        // inserts an item after hInsertAfter with its TVITEMDATA (relative PIDL +0, absolute +4), text, icons and cChildren; NodeAdd
        public static _TREEITEM* InsertItemData(CFolderTree* tree, _TREEITEM* hParent, int hInsertAfter, _ITEMIDLIST* pidlRel, _ITEMIDLIST* pidlAbs, ushort* text, int icon, int selectedIcon, int children)
        {
            // The 12-byte TVITEMDATA takes over both PIDLs; the item's lParam (+44) points at it.
            TVITEMDATA* data = InitItemData((TVITEMDATA*)@new(12u));
            *(int*)data = (int)pidlRel;
            *(int*)((byte*)data + 4) = (int)pidlAbs;
            tagTVINSERTSTRUCTW* insert = (tagTVINSERTSTRUCTW*)malloc(64u);
            *(int*)insert = (int)hParent;
            *(int*)((byte*)insert + 4) = hInsertAfter;
            *(uint*)((byte*)insert + 8) = 103u;
            *(int*)((byte*)insert + 24) = (int)text;
            *(int*)((byte*)insert + 32) = icon;
            *(int*)((byte*)insert + 36) = selectedIcon;
            *(int*)((byte*)insert + 40) = children;
            *(int*)((byte*)insert + 44) = (int)data;
            // With check boxes the state fields are set too. A new child starts checked (state
            // image 2) when bAutoCheckChildren is on and its parent is checked, and unchecked (1)
            // otherwise, as numbered in SetCheckBoxBitmaps.
            if (tree->bEnableCheckboxes)
            {
                *(uint*)((byte*)insert + 8) = 111u;
                *(uint*)((byte*)insert + 16) = (hParent != null && tree->bAutoCheckChildren && IsChecked(tree, hParent) ? 2u : 1u) << 12;
                *(uint*)((byte*)insert + 20) = 61440u;
            }
            _TREEITEM* item = InsertItem((CTreeCtrl*)tree, insert);
            free(insert);
            // NodeAdd is raised for every inserted node, custom ones included.
            GetFolderView(&tree->viewRoot).FireNodeAdd(item);
            return item;
        }

        // CFolderTree::FillNode: adds the items of the node's folder as its children (folders, files when bShowFiles, hidden ones when bShowHiddenObjects), sorted as the shell sorts them
        public static void FillNode(CFolderTree* tree, _TREEITEM* hParent)
        {
            _ITEMIDLIST* parentPidl = ItemPidl(tree, hParent);
            IShellFolder* folder = BindFolder(tree, parentPidl);
            // With no folder to bind, the node gets no children and nothing is sorted.
            if (folder == null)
            {
                return;
            }
            IEnumIDList* items;
            // The flags follow the options: files only with bShowFiles, hidden items only with
            // bShowHiddenObjects.
            if (Shell32.ShellFolder_EnumObjects(folder, WindowHandle(tree), 32u | (tree->bShowFiles ? 64u : 0u) | (tree->bShowHiddenObjects ? 128u : 0u), &items) == 0)
            {
                _ITEMIDLIST* pidl;
                uint fetched;
                while (Shell32.EnumIDList_Next(items, 1u, &pidl, &fetched) == 0)
                {
                    // InsertChild takes over each pidl and frees it when the item is left out.
                    InsertChild(tree, hParent, folder, parentPidl, pidl, true);
                }
                Shell32.EnumIDList_Release(items);
            }
            // The children are sorted once after all inserts; this also runs when enumeration
            // failed.
            SortChildren(tree, hParent, folder);
            Shell32.ShellFolder_Release(folder);
        }

        // adds the node of a folder's item (relative PIDL, taken over) unless it does not exist or, with bFilter, the tree does not show such items (files, special folders, hidden ones)
        public static _TREEITEM* InsertChild(CFolderTree* tree, _TREEITEM* hParent, IShellFolder* folder, _ITEMIDLIST* parentPidl, _ITEMIDLIST* pidl, bool bFilter)
        {
            bool showFiles = tree->bShowFiles;
            // The bit tested for hidden items (524288) is always asked for, so the hidden filter
            // works whatever queryAttributes holds.
            uint attribs = (uint)tree->queryAttributes | 524288u;
            Shell32.ShellFolder_GetAttributesOf(folder, 1u, &pidl, &attribs);
            int browsable = IsBrowsableFolder(tree, attribs);
            // attribs of 0 means the item is gone, and that check applies even without bFilter.
            // Rejected PIDLs are freed, since the caller handed them over.
            if (attribs == 0u || bFilter && (browsable == 0 && !showFiles || !tree->bShowSpecialFolders && (attribs & 1342177280u) == 0u || !tree->bShowHiddenObjects && (attribs & 524288u) != 0u))
            {
                free(pidl);
                return null;
            }
            // Only browsable items get an expand button (children 1). There is none when files are
            // hidden, the tree asks for the 0x80000000 bit and the item lacks it.
            int children = browsable != 0 && (showFiles || !QueriesAttributes(tree, 2147483648u) || (attribs & 2147483648u) != 0u) ? 1 : 0;
            // pidl is kept as the relative PIDL; ConcatPidls makes the absolute one.
            return InsertNode(tree, hParent, folder, pidl, ConcatPidls(parentPidl, pidl, null), children);
        }

        // sorts a node's children as the shell sorts its folder's items
        public static void SortChildren(CFolderTree* tree, _TREEITEM* hParent, IShellFolder* folder)
        {
            // The folder is passed as the sort's lParam so the compare proc can use it; callers
            // release it only after this returns.
            tagTVSORTCB* sort = (tagTVSORTCB*)malloc(12u);
            *(int*)sort = (int)hParent;
            *(int*)((byte*)sort + 4) = treeViewCompareProc;
            *(int*)((byte*)sort + 8) = (int)folder;
            SortChildrenCB((CTreeCtrl*)tree, sort);
            free(sort);
        }

        // the IShellFolder of a folder's absolute PIDL (the desktop folder for the empty PIDL); null when it is no folder
        public static IShellFolder* BindFolder(CFolderTree* tree, _ITEMIDLIST* pidl)
        {
            IShellFolder* folder = (IShellFolder*)(*(int*)((byte*)tree + 276));
            // An empty PIDL (first size word 0) is the desktop folder itself. It is AddRef'd so
            // every caller can Release what it gets.
            if (*(ushort*)pidl == 0)
            {
                Shell32.ShellFolder_AddRef(folder);
                return folder;
            }
            Shell32.ShellFolder_BindToObject(folder, pidl, null, Shell32.IID_IShellFolder, (void**)&folder);
            return folder;
        }

        // adds the node of pidl, an item of hParent's folder, sorted among its siblings; null when it does not exist (or, with bFilter, the tree does not show it)
        public static _TREEITEM* AddChild(CFolderTree* tree, _TREEITEM* hParent, _ITEMIDLIST* pidl, bool bFilter)
        {
            _ITEMIDLIST* parentPidl = ItemPidl(tree, hParent);
            IShellFolder* folder = BindFolder(tree, parentPidl);
            if (folder == null)
            {
                return null;
            }
            // GetSize counts the 2-byte terminator, so skipping GetSize(parentPidl) - 2 bytes
            // reaches pidl's first ID below the parent. For example, a parent with IDs of 20 and
            // 30 bytes has size 52, and the child's ID starts at byte 50. pidl must lie below
            // parentPidl.
            _TREEITEM* item = InsertChild(tree, hParent, folder, parentPidl, CopyITEMID(null, (_ITEMIDLIST*)((byte*)pidl + GetSize(parentPidl) - 2)), bFilter);
            if (item != null)
            {
                // The children are sorted again only when a node was added.
                SortChildren(tree, hParent, folder);
            }
            Shell32.ShellFolder_Release(folder);
            return item;
        }

        // CFolderTree::FindPidl: the node of an absolute PIDL, filling (bFill) the nodes on the way down from the root and adding (bAdd) those the tree does not show; null when the tree has none
        public static _TREEITEM* FindPidl(CFolderTree* tree, _ITEMIDLIST* pidl, bool bAdd = false, bool bFill = true)
        {
            _TREEITEM* parent = null;
            _TREEITEM* item = GetRootItem((CTreeCtrl*)tree);
            while (true)
            {
                // Each turn goes down one level: among the siblings, it finds the node that is
                // pidl or lies above it.
                while (item != null && !IsParentPidl(ItemPidl(tree, item), pidl))
                {
                    item = GetNextSiblingItem((CTreeCtrl*)tree, item);
                }
                // A missing node is added only with bAdd and below a known parent, so nothing is
                // ever added at the top level. AddChild runs without the filter, so items the tree
                // hides can get a node this way.
                if (item == null && (!bAdd || parent == null || (item = AddChild(tree, parent, pidl, false)) == null))
                {
                    return null;
                }
                // The node is pidl or lies above it; equal sizes mean it is pidl.
                if (GetSize(ItemPidl(tree, item)) == GetSize(pidl))
                {
                    return item;
                }
                // Only a node with no children is filled, so shown nodes are not filled twice.
                if (bFill && GetChildItem((CTreeCtrl*)tree, item) == null)
                {
                    FillNode(tree, item);
                }
                parent = item;
                item = GetChildItem((CTreeCtrl*)tree, item);
            }
        }

        // ILIsParent(pidlParent, pidl, FALSE): whether pidl is pidlParent or lies below it
        public static bool IsParentPidl(_ITEMIDLIST* pidlParent, _ITEMIDLIST* pidl)
        {
            // Both sizes lose the 2-byte terminator. For example, a parent of one 20-byte ID (size
            // 22) matches when pidl's first 20 bytes equal its own. The desktop's empty PIDL (size
            // 2) compares nothing and is above every PIDL.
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
            // free of null does nothing, so an unset PIDL needs no check.
            free((void*)tree->pSelectedPidl);
            free((void*)(*(int*)((byte*)tree + 108)));
            if (*(int*)((byte*)tree + 396) != 0)
            {
                ImageList_Destroy((_IMAGELIST*)(*(int*)((byte*)tree + 396)));
            }
            DestroyMenu((HMENU__*)(*(int*)((byte*)tree + 456)));
        }

        // CFolderTree::RefreshView: fills the tree again from the shell, expanding the shown expanded folders and selecting the selected one where they still exist
        public static void RefreshView(CFolderTree* tree)
        {
            int count = 0;
            // Both passes walk with the same code 6, so the count from the first bounds the writes
            // in the second.
            for (_TREEITEM* item = GetRootItem((CTreeCtrl*)tree); item != null; item = GetNextItemByCode((CTreeCtrl*)tree, item, 6u))
            {
                count++;
            }
            // The block is sized for every item, though only expanded ones are kept. With no
            // items, count is 0 and the block is 4 bytes.
            int* expanded = (int*)malloc((uint)count * 4u + 4u);
            count = 0;
            for (_TREEITEM* item = GetRootItem((CTreeCtrl*)tree); item != null; item = GetNextItemByCode((CTreeCtrl*)tree, item, 6u))
            {
                if ((GetItemState((CTreeCtrl*)tree, item, 32u) & 32u) != 0u && ItemPidl(tree, item) != null)
                {
                    // Copies are kept because PopulateView deletes every node.
                    expanded[count++] = (int)ConcatPidls(null, ItemPidl(tree, item), null);
                }
            }
            // PopulateView copies selectedPidl, so SelectPidl frees the copy and not the tree's
            // own PIDL.
            PopulateView(tree, tree->selectedPidl, false);
            for (int i = 0; i < count; i++)
            {
                // FindPidl fills the nodes on the way down. Each copy is freed whether its node
                // was found or not.
                _TREEITEM* item = FindPidl(tree, (_ITEMIDLIST*)expanded[i]);
                if (item != null)
                {
                    Expand((CTreeCtrl*)tree, item, 2u);
                }
                free((void*)expanded[i]);
            }
            free(expanded);
        }

        // CFolderTree::SelectNode: selects the node of a path or an absolute PIDL (see GetNode); false when there is none or BeforeSelect cancels
        public static bool SelectNode(CFolderTree* tree, ushort* pszPath, int pidl, bool bAdd)
        {
            _TREEITEM* item = GetNode(tree, pszPath, pidl, bAdd);
            // SelectItem returns 0 when BeforeSelect cancels; the node is then not scrolled into
            // view.
            if (item == null || SelectItem((CTreeCtrl*)tree, item) == 0)
            {
                return false;
            }
            EnsureVisible((CTreeCtrl*)tree, item);
            return true;
        }

        // CFolderTree::SelectChild: selects a child of the selected node, named by a path (absolute, or relative to the selected folder) or an absolute PIDL
        public static bool SelectChild(CFolderTree* tree, ushort* pszPath, int pidl)
        {
            _TREEITEM* parent = GetSelectedItem((CTreeCtrl*)tree);
            _ITEMIDLIST* parentPidl = parent != null ? ItemPidl(tree, parent) : null;
            // Without a selected node, or with a custom one (no PIDL), there is no folder to
            // select under.
            if (parentPidl == null)
            {
                return false;
            }
            // A given PIDL wins over the path and is copied, so child always belongs to this
            // method and can be freed.
            _ITEMIDLIST* child = pidl != 0 ? ConcatPidls(null, (_ITEMIDLIST*)pidl, null) : null;
            IShellFolder* folder;
            _ITEMIDLIST* rel;
            if (child == null && pszPath != null && (folder = BindFolder(tree, parentPidl)) != null)
            {
                // The path is parsed relative to the selected folder; the relative result is freed
                // once joined to parentPidl.
                if (Shell32.ShellFolder_ParseDisplayName(folder, WindowHandle(tree), null, pszPath, null, &rel, null) == 0)
                {
                    child = ConcatPidls(parentPidl, rel, null);
                    free(rel);
                }
                Shell32.ShellFolder_Release(folder);
            }
            // The child must be exactly one ID deeper than the selected folder and lie below it.
            // For example, a parent of 2 IDs needs a child of 3. SelectNode then finds it without
            // adding.
            bool selected = child != null && GetItemIDCount(child) == GetItemIDCount(parentPidl) + 1u && IsParentPidl(parentPidl, child) && SelectNode(tree, null, (int)child, false);
            free(child);
            return selected;
        }

        // CFolderTree::GetNode: the node of a path or an absolute PIDL, filling the nodes on the way; with bAdd a node is added for an existing item the tree does not show; null when there is none
        public static _TREEITEM* GetNode(CFolderTree* tree, ushort* pszPath, int pidl, bool bAdd)
        {
            // A PIDL wins over a path. The caller's PIDL is left alone; only one made from the
            // path is freed.
            _ITEMIDLIST* find = pidl != 0 ? (_ITEMIDLIST*)pidl : pszPath != null ? CreateFromPath((IShellFolder*)(*(int*)((byte*)tree + 276)), pszPath) : null;
            _TREEITEM* item = find != null ? FindPidl(tree, find, bAdd) : null;
            if (pidl == 0)
            {
                free(find);
            }
            return item;
        }

        // CFolderTree::ResetToDesktop
        public static void ResetToDesktop(CFolderTree* tree)
        {
            SetPIDLAsRoot(tree, 0);
        }

        // CFolderTree::SetSpecialFolderAsRoot: a special folder (CSIDL) as the root
        public static void SetSpecialFolderAsRoot(CFolderTree* tree, int nFolder)
        {
            _ITEMIDLIST* pidl;
            // SetPIDLAsRoot keeps its own copy, so the PIDL from the shell is freed here. On
            // failure the root is unchanged.
            if (SHGetSpecialFolderLocation(WindowHandle(tree), nFolder, &pidl) == 0)
            {
                SetPIDLAsRoot(tree, (int)pidl);
                free(pidl);
            }
        }

        // CFolderTree::SelectRootFolder: the folder the user picks in the folder dialog becomes the root
        public static void SelectRootFolder(CFolderTree* tree)
        {
            _browseinfoW* bi = (_browseinfoW*)malloc(32u);
            // All fields are zero except the owner window, so the dialog's defaults apply.
            memset(bi, 0, 32u);
            *(int*)bi = (int)WindowHandle(tree);
            _ITEMIDLIST* pidl = SHBrowseForFolderW(bi);
            free(bi);
            // A cancelled dialog gives null and leaves the root as it was.
            if (pidl != null)
            {
                SetPIDLAsRoot(tree, (int)pidl);
                free(pidl);
            }
        }

        // CFolderTree::SetFolderAsRoot: the folder of a path as the root
        public static void SetFolderAsRoot(CFolderTree* tree, ushort* pszPath)
        {
            _ITEMIDLIST* pidl = CreateFromPath((IShellFolder*)(*(int*)((byte*)tree + 276)), pszPath);
            if (pidl != null)
            {
                SetPIDLAsRoot(tree, (int)pidl);
                free(pidl);
            }
        }

        // CFolderTree::SetPIDLAsRoot: keeps a copy of the absolute PIDL (0: the Desktop) as the root (+108); a shown tree is filled again under it, listens there and selects it
        public static void SetPIDLAsRoot(CFolderTree* tree, int pidl)
        {
            // The copy is made before the old root is freed, so passing the current root
            // (GetRootPIDL) still works.
            _ITEMIDLIST* root = pidl != 0 ? ConcatPidls(null, (_ITEMIDLIST*)pidl, null) : null;
            free((void*)(*(int*)((byte*)tree + 108)));
            *(int*)((byte*)tree + 108) = (int)root;
            if (WindowHandle(tree) != null)
            {
                // Only a tree that already listens is registered again, now for the new root.
                if (*(int*)((byte*)tree + 112) != 0)
                {
                    listenToShellChanges(tree, true);
                }
                // For the Desktop a temporary PIDL is used and freed afterwards. root itself stays
                // the tree's, because PopulateView copies it.
                _ITEMIDLIST* select = root != null ? root : Create(2u);
                PopulateView(tree, select, false);
                if (select != root)
                {
                    free(select);
                }
            }
        }

        // CFolderTree::GetRootPIDL: the root's absolute PIDL, 0 for the Desktop
        public static int GetRootPIDL(CFolderTree* tree)
        {
            return *(int*)((byte*)tree + 108);
        }

        // CFolderTree::AddCustomNode: a node of no shell item (empty relative PIDL, no absolute one) placed as VB's TreeView places it: relation 0 first, 1 last, 2 next, 3 previous among hRelative's siblings, 4 its last child; NodeAdd
        public static _TREEITEM* AddCustomNode(CFolderTree* tree, _TREEITEM* hRelative, int relation, ushort* pszDisplayName, int iIcon, int iSelectedIcon)
        {
            // Relation 4 puts the node under hRelative; the others put it under hRelative's
            // parent, or at the top level when hRelative is null.
            _TREEITEM* parent = relation == 4 ? hRelative : hRelative != null ? GetParentItem((CTreeCtrl*)tree, hRelative) : null;
            _TREEITEM* previous = relation == 3 && hRelative != null ? GetPrevSiblingItem((CTreeCtrl*)tree, hRelative) : null;
            // -65535 puts the node first and -65534 last. Relation 3 inserts after the previous
            // sibling; when hRelative is the first child there is none, so the node goes first.
            int after = relation == 0 || relation == 3 && previous == null ? -65535 : relation == 2 ? (int)hRelative : relation == 3 ? (int)previous : -65534;
            // The name is copied into a buffer of length*2+2 bytes (5 characters: 12 bytes) and
            // freed after insertion.
            ushort* text = wcscpy((ushort*)malloc(wcslen(pszDisplayName) * 2u + 2u), pszDisplayName);
            // The node gets a relative PIDL from Create, no absolute one, and children 0. It has
            // no expand button, and ItemPidl gives null for it.
            _TREEITEM* item = InsertItemData(tree, parent, after, Create(2u), null, text, iIcon, iSelectedIcon, 0);
            free(text);
            return item;
        }

        // CFolderTree::AddCustomContextMenuItem: an item the nodes' context menus show after the shell's verbs (state: MF_GRAYED, MF_DISABLED, MF_CHECKED),
        // kept in a menu of its own (+456) with id 0x8000 + its index; returns the index, which CustomContextMenuItemSelect gives
        public static int AddCustomContextMenuItem(CFolderTree* tree, ushort* pszCaption, int state)
        {
            // The menu is made on the first call and kept until DestroyFolderTree.
            if (*(int*)((byte*)tree + 456) == 0)
            {
                *(int*)((byte*)tree + 456) = (int)CreatePopupMenu();
            }
            // The index is the item count before adding, so items get 0, 1, 2 and so on in order.
            // An id minus 0x8000 gives back the index.
            int index = GetMenuItemCount((HMENU__*)(*(int*)((byte*)tree + 456)));
            InsertMenuW((HMENU__*)(*(int*)((byte*)tree + 456)), uint.MaxValue, 1024u | (uint)state, (uint)(32768 + index), pszCaption);
            return index;
        }

        // CFolderTree::CreateNewFolder: makes "New Folder" (else "New Folder (n)") in the selected folder, tells the shell, selects its node and with bEditNow edits its name
        public static void CreateNewFolder(CFolderTree* tree, bool bEditNow)
        {
            _TREEITEM* parent = GetSelectedItem((CTreeCtrl*)tree);
            ushort* path = (ushort*)malloc(1040u);
            if (parent != null && ItemPidl(tree, parent) != null && SHGetPathFromIDListW(ItemPidl(tree, parent), path) != 0)
            {
                ushort* end = path + wcslen(path);
                // A trailing separator is dropped so the name is not added after two of them.
                if (end[-1] == '/')
                {
                    end--;
                }
                int made = 0;
                // At most 99 names are tried; when every one fails, nothing is made and no node
                // changes.
                for (int i = 1; made == 0 && i < 100; i++)
                {
                    fixed (char* name = i == 1 ? "/New Folder" : "/New Folder (" + i + ")")
                    {
                        wcscpy(end, (ushort*)name);
                    }
                    made = CreateDirectoryW(path, null);
                }
                if (made != 0)
                {
                    // Other shell views are told of the new folder.
                    SHChangeNotify(8, 5u, path, null);
                    _ITEMIDLIST* pidl = CreateFromPath((IShellFolder*)(*(int*)((byte*)tree + 276)), path);
                    // bAdd adds the node even where the tree does not show it yet.
                    _TREEITEM* item = pidl != null ? FindPidl(tree, pidl, true) : null;
                    free(pidl);
                    if (item != null && SelectItem((CTreeCtrl*)tree, item) != 0)
                    {
                        EnsureVisible((CTreeCtrl*)tree, item);
                        if (bEditNow)
                        {
                            SendMessageW(WindowHandle(tree), 4417u, 0u, (int)item);
                        }
                    }
                }
            }
            free(path);
        }

        // CFolderTree::SetCheckBoxBitmaps: the check boxes show the images of a strip, checkBoxWidth square each, crTransparent see-through: the tree's state images
        // (1 unchecked, 2 checked, 3 unchecked with checked children, 4 checked with unchecked ones); no strip: the tree's own boxes
        public static void SetCheckBoxBitmaps(CFolderTree* tree, HBITMAP__* hBitmap, int checkBoxWidth, uint crTransparent)
        {
            _IMAGELIST* list = null;
            if (hBitmap != null)
            {
                // The strip gives one square image per checkBoxWidth pixels.
                list = ImageList_Create(checkBoxWidth, checkBoxWidth, 33u, 5, 1);
                ImageList_AddMasked(list, hBitmap, crTransparent);
            }
            // The message returns the list it replaces, which is destroyed; the tree keeps the new
            // one. A null list brings back the tree's own boxes.
            ImageList_Destroy((_IMAGELIST*)SendMessageW(WindowHandle(tree), 4361u, 2u, (int)list));
        }

        // CFolderTree::SelectPidl: selects the node of an absolute PIDL (none, or not in the tree: the root), filling the nodes on the way; frees the PIDL
        public static void SelectPidl(CFolderTree* tree, _ITEMIDLIST* pidl = null, bool bAdd = false)
        {
            // The PIDL is always freed at the end, found or not, so callers must pass one they
            // give up.
            _TREEITEM* item = pidl != null ? FindPidl(tree, pidl, bAdd) : null;
            if (item == null)
            {
                // For a null or unknown PIDL the root is selected instead.
                item = GetRootItem((CTreeCtrl*)tree);
            }
            if (item != null)
            {
                SelectItem((CTreeCtrl*)tree, item);
                EnsureVisible((CTreeCtrl*)tree, item);
            }
            free(pidl);
        }

        // CFolderTree::UpdateSelectedPidl: keeps the selected node's PIDL (selectedPidl); true when it changed to a folder's
        public static bool UpdateSelectedPidl(CFolderTree* tree, _TREEITEM* hItem)
        {
            _ITEMIDLIST* pidl = (_ITEMIDLIST*)(*(int*)((byte*)GetItemData((CTreeCtrl*)tree, hItem) + 4));
            _ITEMIDLIST* oldPidl = tree->selectedPidl;
            // The low 16 bits of CompareIDs' result hold the order. 0 means the same item, so
            // selectedPidl is kept.
            if (pidl != null && oldPidl != null && (short)Shell32.ShellFolder_CompareIDs((IShellFolder*)(*(int*)((byte*)tree + 276)), 0, pidl, oldPidl) == 0)
            {
                return false;
            }
            free(oldPidl);
            // A copy is kept. A custom node (no PIDL) clears it and gives false.
            tree->pSelectedPidl = pidl != null ? (int)ConcatPidls(null, pidl, null) : 0;
            return pidl != null;
        }
    }
}
