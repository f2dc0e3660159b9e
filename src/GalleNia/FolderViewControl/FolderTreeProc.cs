/*
 * Drives the native folder tree window from managed code: one window procedure routes tree
 * notifications and the timer, menu-select, mouse, destroy and shell-change (0x401) messages to
 * handlers, which raise FolderView events through GetFolderView(&tree->viewRoot). A node gets its
 * children the first time it expands, and deleting a node frees its TVITEMDATA. Shell changes keep
 * the nodes in step with the file system: an in-place rename rewrites the node's absolute PIDL and
 * those below it, and other changes delete or add nodes. Notification fields are read at fixed
 * 32-bit NMTREEVIEW byte offsets.
 */
using System.Runtime.InteropServices;

namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        // CFolderTree's message map, as registered with the window
        static readonly WindowProcedure folderTreeProc = FolderTreeWindowProc;

        // TreeViewCompareProc as the PFNTVCOMPARE of a TVSORTCB
        static readonly int treeViewCompareProc = GCHandle.ToIntPtr(GCHandle.Alloc(new CompareProcedure(TreeViewCompareProc))).ToInt32();

        // CFolderTree::WindowProc: its message map (reflected tree notifications, WM_TIMER, WM_MENUSELECT, mouse buttons, WM_DESTROY, the shell change message 0x401)
        public static int FolderTreeWindowProc(CWnd* wnd, uint message, uint wParam, int lParam)
        {
            CFolderTree* tree = (CFolderTree*)wnd;
            // Notification handlers write their answer here, and handled codes return it directly.
            int result = 0;
            switch (message)
            {
                // WM_DESTROY: stop shell-change notifications and revoke the drop target while the
                // window still exists, then run default processing.
                case 2u:
                    listenToShellChanges(tree, false);
                    DropTargetRevoke(tree);
                    break;
                case 78u:
                    // NMHDR.code sits at byte 8, after hwndFrom and idFrom. A handled code skips
                    // WndDefault; any other code breaks to it.
                    switch (*(int*)((byte*)lParam + 8))
                    {
                        case -450:
                            OnSelChanging(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -451:
                            OnSelChanged(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -454:
                            OnItemExpanding(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -455:
                            OnItemExpanded(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -458:
                            OnDeleteItem(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -2:
                            OnClick(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -5:
                            OnRClick(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -412:
                            OnKeyDown(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -414:
                            OnGetInfoTip(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        // The left-button and right-button begin-drag codes share one handler.
                        case -456:
                        case -457:
                            OnBeginDrag(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -459:
                            OnBeginLabelEdit(tree, (tagNMHDR*)lParam, &result);
                            return result;
                        case -460:
                            OnEndLabelEdit(tree, (tagNMHDR*)lParam, &result);
                            return result;
                    }
                    break;
                case 130u:
                    Mfc.SetWindowProcedure(wnd, null);
                    break;
                case 275u:
                    OnTimer(tree, wParam);
                    return 0;
                // The low word of WM_MENUSELECT's wParam identifies the menu item.
                case 287u:
                    OnMenuSelect(tree, wParam & 65535u);
                    return 0;
                case 513u:
                case 516u:
                case 519u:
                    // Button-down messages are 3 apart (513, 516, 519), so (message - 513) / 3
                    // gives 0, 1 or 2 and shifts 0x100000 to the MouseButtons values Left
                    // 0x100000, Right 0x200000 and Middle 0x400000. x is the signed low word and y
                    // the arithmetically shifted high word.
                    GetFolderView(&tree->viewRoot).FireMouseDownInt(1048576 << (int)((message - 513u) / 3u), (short)lParam, lParam >> 16);
                    break;
                case 514u:
                case 517u:
                case 520u:
                    // Uses the same mapping for 514, 517 and 520. Both mouse paths still fall
                    // through to default processing.
                    GetFolderView(&tree->viewRoot).FireMouseUpInt(1048576 << (int)((message - 514u) / 3u), (short)lParam, lParam >> 16);
                    break;
                case 1025u:
                    OnShellNotify(tree, wParam, lParam);
                    return 0;
            }
            return Mfc.WndDefault(wnd);
        }

        // CFolderTree::OnItemExpanding (TVN_ITEMEXPANDING): BeforeExpand or BeforeCollapse may cancel; a node expanded for the first time gets its children
        public static void OnItemExpanding(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            // Reads itemNew.hItem. NMTREEVIEW has a 12-byte NMHDR, then action at 12, itemOld at
            // 16 and itemNew at 56, with hItem as itemNew's second field.
            _TREEITEM* item = (_TREEITEM*)(*(int*)((byte*)pNMHDR + 60));
            FolderView view = GetFolderView(&tree->viewRoot);
            *pResult = 0;
            // Action 2 is TVE_EXPAND, and any other action is handled as a collapse. Writing 1 to
            // *pResult cancels the change.
            if (*(int*)((byte*)pNMHDR + 12) == 2)
            {
                if (view.FireBeforeExpand(item))
                {
                    *pResult = 1;
                }
                else if ((*(uint*)((byte*)pNMHDR + 64) & 64u) == 0u && GetChildItem((CTreeCtrl*)tree, item) == null)
                {
                    // Fills only when itemNew.state lacks 0x40 (TVIS_EXPANDEDONCE) and the node
                    // has no child yet, so reopening a node adds no duplicates.
                    FillNode(tree, item);
                }
            }
            else if (view.FireBeforeCollapse(item))
            {
                *pResult = 1;
            }
        }

        // CFolderTree::OnItemExpanded (TVN_ITEMEXPANDED): AfterExpand or AfterCollapse
        public static void OnItemExpanded(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            _TREEITEM* item = (_TREEITEM*)(*(int*)((byte*)pNMHDR + 60));
            // These events come after the change, so nothing can cancel and the result is always
            // 0.
            if (*(int*)((byte*)pNMHDR + 12) == 2)
            {
                GetFolderView(&tree->viewRoot).FireAfterExpand(item);
            }
            else
            {
                GetFolderView(&tree->viewRoot).FireAfterCollapse(item);
            }
            *pResult = 0;
        }

        // CFolderTree::OnDeleteItem (TVN_DELETEITEM): NodeDelete, then the node's TVITEMDATA and its PIDLs are freed
        public static void OnDeleteItem(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            // TVN_DELETEITEM describes the node in itemOld, with hItem at 20 and lParam (the
            // TVITEMDATA) at 52. NodeDelete fires before anything is freed.
            GetFolderView(&tree->viewRoot).FireNodeDelete((_TREEITEM*)(*(int*)((byte*)pNMHDR + 20)));
            TVITEMDATA* data = (TVITEMDATA*)(*(int*)((byte*)pNMHDR + 52));
            if (data != null)
            {
                // The node owns the two PIDLs in TVITEMDATA's first two words; they are freed
                // before the rest of the data and the block itself.
                free((void*)(*(int*)data));
                free((void*)(*(int*)((byte*)data + 4)));
                DestroyItemData(data);
                delete(data);
            }
            *pResult = 0;
        }

        // CFolderTree::OnTimer: the selection delay of a keyboard move has passed: AfterSelect for the selected node
        public static void OnTimer(CFolderTree* tree, uint nIDEvent)
        {
            // Killed before the id check, so a stale timer stops firing too.
            KillTimer(WindowHandle(tree), nIDEvent);
            // Byte 220 of the tree holds the pending selection timer's id, and any other id is
            // ignored.
            if (nIDEvent != (uint)(*(int*)((byte*)tree + 220)))
            {
                return;
            }
            *(int*)((byte*)tree + 220) = 0;
            _TREEITEM* item = GetSelectedItem((CTreeCtrl*)tree);
            if (item != null)
            {
                // Builds a 104-byte NMTREEVIEW with only itemNew.hItem (byte 60) set, so
                // OnSelChanged runs as it does for a TVN_SELCHANGED notification; its result is
                // dropped.
                byte* nm = stackalloc byte[104];
                *(int*)(nm + 60) = (int)item;
                int result;
                OnSelChanged(tree, (tagNMHDR*)nm, &result);
            }
        }

        // a node renamed within its folder takes its new name and absolute PIDL (pidl), and the nodes below it theirs, where it is; false for a move elsewhere
        static bool RenameNode(CFolderTree* tree, _TREEITEM* item, _ITEMIDLIST* pidl)
        {
            _TREEITEM* parent = GetParentItem((CTreeCtrl*)tree, item);
            // Same ID count and same parent folder means an in-place rename. \a\b becoming \a\c
            // passes both tests, while \a\b moved to \d\b fails the parent test and the caller
            // deletes the node. A root node never qualifies.
            if (parent == null || GetItemIDCount(pidl) != GetItemIDCount(ItemPidl(tree, item)) || !IsParentPidl(ItemPidl(tree, parent), pidl))
            {
                return false;
            }
            TVITEMDATA* data = (TVITEMDATA*)GetItemData((CTreeCtrl*)tree, item);
            *(int*)data = (int)ReplaceLastID((_ITEMIDLIST*)(*(int*)data), LastID(pidl));
            RenamePidls(tree, item, GetSize(ItemPidl(tree, item)), pidl);
            // 692 bytes is sizeof(SHFILEINFOW). Flags 0x208 are SHGFI_PIDL | SHGFI_DISPLAYNAME,
            // and szDisplayName starts at byte 12.
            _SHFILEINFOW* info = (_SHFILEINFOW*)malloc(692u);
            SHGetFileInfoW((ushort*)pidl, 0u, info, 692u, 520u);
            SetItemText((CTreeCtrl*)tree, item, (ushort*)((byte*)info + 12));
            free(info);
            UpdateSelectedPidl(tree, GetSelectedItem((CTreeCtrl*)tree));
            return true;
        }

        // gives a node and the nodes below it their absolute PIDLs under pidl (size: the renamed node's old PIDL's)
        static void RenamePidls(CFolderTree* tree, _TREEITEM* item, uint size, _ITEMIDLIST* pidl)
        {
            TVITEMDATA* data = (TVITEMDATA*)GetItemData((CTreeCtrl*)tree, item);
            // A node with no PIDL at byte 4 keeps none, but its children are still visited.
            _ITEMIDLIST* old = (_ITEMIDLIST*)(*(int*)((byte*)data + 4));
            if (old != null)
            {
                *(int*)((byte*)data + 4) = (int)ConcatPidls(pidl, (_ITEMIDLIST*)((byte*)old + size - 2), null);
                free(old);
            }
            for (_TREEITEM* child = GetChildItem((CTreeCtrl*)tree, item); child != null; child = GetNextSiblingItem((CTreeCtrl*)tree, child))
            {
                RenamePidls(tree, child, size, pidl);
            }
        }

        // CFolderTree::OnShellNotify (0x401, wParam -> {pidl1, pidl2}, lParam the SHCNE_ event): a deleted or moved item's node goes, a renamed one keeps its node (RenameNode); a made or moved item gets its node under its parent's node when that is filled, else the parent gets its expand button
        // (SHCNE_RENAMEITEM 1, CREATE 2, DELETE 4, MKDIR 8, RMDIR 0x10, RENAMEFOLDER 0x20000)
        public static void OnShellNotify(CFolderTree* tree, uint wParam, int lParam)
        {
            // wParam points to two PIDL pointers: the item the event names, then its new PIDL for
            // renames.
            _ITEMIDLIST* pidl = (_ITEMIDLIST*)(*(int*)wParam);
            _TREEITEM* item;
            // 0x20015 selects RENAMEITEM, DELETE, RMDIR and RENAMEFOLDER, and 0x20001 the two
            // renames. A node renamed within its folder is kept, while a deleted or moved one is
            // removed.
            if ((lParam & 131093) != 0 && (item = FindPidl(tree, pidl, false, false)) != null && ((lParam & 131073) == 0 || !RenameNode(tree, item, (_ITEMIDLIST*)(*(int*)((byte*)wParam + 4)))))
            {
                DeleteItem((CTreeCtrl*)tree, item);
            }
            // 0x2000B selects the events that may add a node (RENAMEITEM, CREATE, MKDIR,
            // RENAMEFOLDER).
            if ((lParam & 131083) == 0)
            {
                return;
            }
            if ((lParam & 131073) != 0)
            {
                pidl = (_ITEMIDLIST*)(*(int*)((byte*)wParam + 4));
            }
            _ITEMIDLIST* parentPidl = ConcatPidls(null, pidl, null);
            *(ushort*)LastID(parentPidl) = 0;
            _TREEITEM* hParent = FindPidl(tree, parentPidl, false, false);
            // Skipped when the parent has no node or the item already has one, such as a node
            // RenameNode kept.
            if (hParent != null && FindPidl(tree, pidl, false, false) == null)
            {
                // Only a filled parent gets the child now; an unfilled one fills itself on its
                // first expand.
                if (GetChildItem((CTreeCtrl*)tree, hParent) != null || GetItemState((CTreeCtrl*)tree, hParent, 64u) != 0u)
                {
                    AddChild(tree, hParent, pidl, true);
                }
                else if ((lParam & 131080) != 0)
                {
                    // For folder events (0x20008) an unfilled parent just gets its expand button.
                    // The TVITEMW has mask 0x50 (TVIF_HANDLE | TVIF_CHILDREN), hItem at byte 4 and
                    // cChildren 1 at byte 32.
                    tagTVITEMW* tvItem = (tagTVITEMW*)malloc(40u);
                    *(uint*)tvItem = 80u;
                    *(int*)((byte*)tvItem + 4) = (int)hParent;
                    *(int*)((byte*)tvItem + 32) = 1;
                    SetItem((CTreeCtrl*)tree, tvItem);
                    free(tvItem);
                }
            }
            free(parentPidl);
        }
	}
}
