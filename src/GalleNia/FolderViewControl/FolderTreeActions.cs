namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        // CFolderTree's drop target: the overridables of its COleDropTarget (+464, which points back to the tree at +52)
        static readonly DropProcedure folderTreeDropProc = FolderTreeDropProc;

        // the node under the mouse at the message being handled, and the hit test's TVHT_ flags
        static _TREEITEM* ItemAtCursor(CFolderTree* tree, uint* flags)
        {
            tagTVHITTESTINFO* info = (tagTVHITTESTINFO*)malloc(16u);
            // pt is the struct's first member, so the struct is passed as the POINT; the flags are
            // read back from +8.
            GetCursorPos((tagPOINT*)info);
            ScreenToClient(WindowHandle(tree), (tagPOINT*)info);
            _TREEITEM* item = HitTest((CTreeCtrl*)tree, info);
            *flags = *(uint*)((byte*)info + 8);
            free(info);
            return item;
        }

        // the shell attributes of a node's item (none for a custom node)
        static uint ItemAttributes(CFolderTree* tree, _TREEITEM* item)
        {
            _SHFILEINFOW info;
            // 2056 is SHGFI_PIDL | SHGFI_ATTRIBUTES. A 0 return counts as no attributes;
            // dwAttributes is at +8.
            if (ItemPidl(tree, item) == null || SHGetFileInfoW((ushort*)ItemPidl(tree, item), 0u, &info, 692u, 2056u) == 0u)
            {
                return 0u;
            }
            return *(uint*)((byte*)&info + 8);
        }

        // the shell's IContextMenu or IDropTarget (riid) of a node's item; null for a node without one
        static void* ItemUIObject(CFolderTree* tree, _TREEITEM* item, _GUID* riid)
        {
            void* obj = null;
            IShellFolder* folder;
            _ITEMIDLIST* last;
            if (ItemPidl(tree, item) != null && ExtractFolder(&folder, &last, ItemPidl(tree, item)) >= 0)
            {
                // obj starts null, so a node without a PIDL or folder gives null.
                Shell32.ShellFolder_GetUIObjectOf(folder, WindowHandle(tree), 1u, &last, riid, null, &obj);
                Shell32.ShellFolder_Release(folder);
            }
            return obj;
        }

        // ILFindLastID: the last item ID of a PIDL (the PIDL itself when it is empty)
        public static _ITEMIDLIST* LastID(_ITEMIDLIST* pidl)
        {
            _ITEMIDLIST* last = pidl;
            // A PIDL ends at an ID whose 2-byte size is 0; the ID just before it is kept.
            for (_ITEMIDLIST* next = pidl; *(ushort*)next != 0; next = Next(next))
                last = next;
            return last;
        }

        // the PIDL with its last item ID replaced by id; the old PIDL is freed
        static _ITEMIDLIST* ReplaceLastID(_ITEMIDLIST* pidl, _ITEMIDLIST* id)
        {
            *(ushort*)LastID(pidl) = 0;
            // Zeroing the last ID's size ends pidl before it, so the join is parent plus id. pidl
            // is freed afterwards, so the caller's pointer must not be used again.
            _ITEMIDLIST* result = ConcatPidls(pidl, id, null);
            free(pidl);
            return result;
        }

        // CFolderTree::OnCheck: BeforeCheck may cancel; else the node's check box turns, its children's and parents' follow (SetCheck), and AfterCheck
        static void OnCheck(CFolderTree* tree, _TREEITEM* item)
        {
            FolderView view = GetFolderView(&tree->viewRoot);
            if (!view.FireBeforeCheckInt(item))
            {
                SetCheck(tree, item, 2);
                view.FireAfterCheck(item);
            }
        }

        // CFolderTree::OnClick (NM_CLICK): a click on a node's check box checks it (the tree does not); Click
        public static void OnClick(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            uint flags;
            _TREEITEM* item = ItemAtCursor(tree, &flags);
            *pResult = 0;
            // 64 is TVHT_ONITEMSTATEICON; a nonzero result stops the tree's own handling of the
            // click.
            if (item != null && (flags & 64u) != 0u && tree->bEnableCheckboxes)
            {
                OnCheck(tree, item);
                *pResult = 1;
            }
            GetFolderView(&tree->viewRoot).FireClickInt();
        }

        // CFolderTree::OnRClick (NM_RCLICK): NodeRightClick may cancel; else with ShowContextMenus the node's context menu at the mouse
        public static void OnRClick(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            uint flags;
            _TREEITEM* item = ItemAtCursor(tree, &flags);
            *pResult = 1;
            if (item != null && !GetFolderView(&tree->viewRoot).FireNodeRightClick(item) && tree->bShowContextMenus)
            {
                tagPOINT* point = (tagPOINT*)malloc(8u);
                GetCursorPos(point);
                ShowContextMenu(tree, item, *(int*)point, *((int*)point + 1));
                free(point);
            }
        }

        // CFolderTree::ShowContextMenu: the shell's verbs for the node's item (ids 1..0x7FFF), then the custom items (0x8000 + index); PopupContextMenu may cancel;
        // the node shows as the drop target while the menu is up; the chosen verb is carried out, a custom item raises CustomContextMenuItemSelect
        public static void ShowContextMenu(CFolderTree* tree, _TREEITEM* item, int x, int y)
        {
            IContextMenu* menu = (IContextMenu*)ItemUIObject(tree, item, Shell32.IID_IContextMenu);
            HMENU__* hMenu = CreatePopupMenu();
            if (menu != null)
            {
                // Shell ids run 1..0x7FFF, so a 0 from TrackPopupMenu means nothing was chosen and
                // the custom ids from 0x8000 never clash with them. 16 is CMF_CANRENAME.
                Shell32.ContextMenu_QueryContextMenu(menu, hMenu, 0u, 1u, 32767u, tree->bAllowRenaming ? 16u : 0u);
            }
            HMENU__* custom = (HMENU__*)(*(int*)((byte*)tree + 456));
            int count = custom != null ? GetMenuItemCount(custom) : 0;
            if (count > 0 && GetMenuItemCount(hMenu) > 0)
            {
                // MF_BYPOSITION | MF_SEPARATOR, added only between two non-empty groups.
                InsertMenuW(hMenu, uint.MaxValue, 3072u, 0u, null);
            }
            // A 48-byte MENUITEMINFOW followed by a 260-char text buffer at +48.
            byte* info = (byte*)malloc(568u);
            // cch (+40) is set again on each pass because GetMenuItemInfoW replaces it with the
            // text's length. Mask 67 asks for state, id and string.
            for (int i = 0; i < count; i++)
            {
                *(int*)info = 48;
                *(uint*)(info + 4) = 67u;
                *(int*)(info + 36) = (int)(info + 48);
                *(int*)(info + 40) = 260;
                GetMenuItemInfoW(custom, (uint)i, 1, (tagMENUITEMINFOW*)info);
                // MF_BYPOSITION with the item's own state flags; position uint.MaxValue appends.
                InsertMenuW(hMenu, uint.MaxValue, 1024u | *(uint*)(info + 12), *(uint*)(info + 16), (ushort*)(info + 48));
            }
            free(info);
            FolderView view = GetFolderView(&tree->viewRoot);
            if (GetMenuItemCount(hMenu) > 0 && !view.FirePopupContextMenuInt(hMenu, item))
            {
                *(int*)((byte*)tree + 460) = (int)menu;
                // The menu sits at +460 only while the popup is up, so OnMenuSelect can fetch help
                // text; it is cleared before the menu is released.
                SelectDropTarget((CTreeCtrl*)tree, item);
                // TPM_RETURNCMD | TPM_RIGHTBUTTON returns the chosen id instead of sending
                // WM_COMMAND, and returns 0 when the menu is dismissed.
                int command = TrackPopupMenu(hMenu, 258u, x, y, 0, WindowHandle(tree), null);
                SelectDropTarget((CTreeCtrl*)tree, null);
                *(int*)((byte*)tree + 460) = 0;
                if (command >= 32768)
                {
                    view.FireCustomContextMenuItemSelect(command - 32768);
                }
                else if (command > 0)
                {
                    // An offset is the id less idCmdFirst, so id 5 is offset 4.
                    RunCommand(tree, item, menu, (uint)(command - 1));
                }
            }
            DestroyMenu(hMenu);
            if (menu != null)
            {
                Shell32.UIObject_Release(menu);
            }
        }

        // CFolderTree::RunCommand: BeforeShellCommandExecute may cancel; Rename edits the node's name, the shell carries out the other verbs (asking nothing when ShowUIDialogs is off)
        static void RunCommand(CFolderTree* tree, _TREEITEM* item, IContextMenu* menu, uint offset)
        {
            if (GetFolderView(&tree->viewRoot).FireBeforeShellCommandExecute())
            {
                return;
            }
            byte* info = (byte*)malloc(100u);
            // 4 is GCS_VERBW. The 36-byte CMINVOKECOMMANDINFO fills the start of the block, and
            // the verb name lies after it.
            Shell32.ContextMenu_GetCommandString(menu, offset, 4u, null, (sbyte*)(info + 36), 32u);
            fixed (char* rename = "rename")
            {
                if (wcscmp((ushort*)(info + 36), (ushort*)rename) == 0)
                {
                    EditLabel((CTreeCtrl*)tree, item);
                }
                else
                {
                    *(int*)info = 36;
                    *(uint*)(info + 4) = tree->bShowUIDialogs ? 0u : 1024u;
                    *(int*)(info + 8) = (int)WindowHandle(tree);
                    *(uint*)(info + 12) = offset;
                    *(int*)(info + 24) = 1;
                    // lpVerb (+12) holds the offset with a zero high word, so the shell takes it
                    // as a command offset, not a verb name. 1024 is CMIC_MASK_FLAG_NO_UI, and
                    // nShow 1 is SW_SHOWNORMAL.
                    Shell32.ContextMenu_InvokeCommand(menu, info);
                }
            }
            free(info);
        }

        // CFolderTree::RunVerb: the shell verb of that name (GCS_VERBW) on the node's item, as chosen from its context menu, unless the menu has it grayed
        static void RunVerb(CFolderTree* tree, _TREEITEM* item, ushort* name)
        {
            IContextMenu* menu = (IContextMenu*)ItemUIObject(tree, item, Shell32.IID_IContextMenu);
            if (menu == null)
            {
                return;
            }
            HMENU__* hMenu = CreatePopupMenu();
            // The return's low part is the highest offset used plus one, so the loop covers
            // offsets 0..count-1, with menu id i + 1.
            int count = Shell32.ContextMenu_QueryContextMenu(menu, hMenu, 0u, 1u, 32767u, 16u);
            byte* info = (byte*)malloc(112u);
            for (uint i = 0u; i < (uint)count; i++)
            {
                *(int*)info = 48;
                *(uint*)(info + 4) = 1u;
                // GCS_VERBW into a 32-char buffer after the 48-byte MENUITEMINFOW; the lookup is
                // by command id. state & 3 is MFS_GRAYED, so grayed or disabled verbs are not run.
                if (Shell32.ContextMenu_GetCommandString(menu, i, 4u, null, (sbyte*)(info + 48), 32u) >= 0 && wcscmp((ushort*)(info + 48), name) == 0
                    && GetMenuItemInfoW(hMenu, i + 1u, 0, (tagMENUITEMINFOW*)info) != 0 && (*(uint*)(info + 12) & 3u) == 0u)
                {
                    RunCommand(tree, item, menu, i);
                }
            }
            free(info);
            DestroyMenu(hMenu);
            Shell32.UIObject_Release(menu);
        }

        // CFolderTree::OnKeyDown (TVN_KEYDOWN): Space checks the selected node's check box; with DefaultKeyHandling F2 edits its name,
        // Delete, Ctrl+C, Ctrl+X and Ctrl+V carry out the shell's verbs on it; a key handled here is not the tree's
        public static void OnKeyDown(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            ushort key = *(ushort*)((byte*)pNMHDR + 12);
            _TREEITEM* item = GetSelectedItem((CTreeCtrl*)tree);
            // A negative GetKeyState value means the high bit is set, so Ctrl is down.
            bool ctrl = GetKeyState(17) < 0;
            *pResult = 0;
            if (item == null)
            {
                return;
            }
            // Space is tested before DefaultKeyHandling, so checking by keyboard still works with
            // DefaultKeyHandling off.
            if (key == 32 && tree->bEnableCheckboxes)
            {
                OnCheck(tree, item);
            }
            else if (!tree->bDefaultKeyHandling)
            {
                return;
            }
            else if (key == 113)
            {
                EditLabel((CTreeCtrl*)tree, item);
            }
            else if (key == 46 || ctrl && (key == 67 || key == 88 || key == 86))
            {
                // Delete needs no Ctrl; C, X and V count only while Ctrl is down.
                fixed (char* verb = key == 46 ? "delete" : key == 67 ? "copy" : key == 88 ? "cut" : "paste")
                {
                    RunVerb(tree, item, (ushort*)verb);
                }
            }
            else
            {
                return;
            }
            *pResult = 1;
        }

        // CFolderTree::OnBeginLabelEdit (TVN_BEGINLABELEDIT): only with AllowNodeRenaming and an item the shell can rename; BeforeLabelEdit may cancel
        public static void OnBeginLabelEdit(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            // 16 is SFGAO_CANRENAME. BeforeLabelEdit is raised only when renaming is allowed, and
            // a nonzero result cancels the edit.
            bool allowed = tree->bAllowRenaming && (ItemAttributes(tree, (_TREEITEM*)(*(int*)((byte*)pNMHDR + 16))) & 16u) != 0u;
            *pResult = !allowed || GetFolderView(&tree->viewRoot).FireBeforeLabelEdit((_TREEITEM*)(*(int*)((byte*)pNMHDR + 16))) ? 1 : 0;
        }

        // CFolderTree::OnEndLabelEdit (TVN_ENDLABELEDIT): AfterLabelEdit may refuse the name; else the shell renames the item (a window for its message when ShowUIDialogs)
        // and the node, unless AutoUpdate has replaced it meanwhile, takes the name and its new PIDLs
        public static void OnEndLabelEdit(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            _TREEITEM* item = (_TREEITEM*)(*(int*)((byte*)pNMHDR + 16));
            ushort* label = (ushort*)(*(int*)((byte*)pNMHDR + 28));
            IShellFolder* folder;
            _ITEMIDLIST* last;
            _ITEMIDLIST* renamed;
            *pResult = 0;
            // AfterLabelEdit is raised before the null test, so it also fires for a cancelled
            // edit, where label is null.
            if (GetFolderView(&tree->viewRoot).FireAfterLabelEdit(item, label) || label == null || ItemPidl(tree, item) == null || ExtractFolder(&folder, &last, ItemPidl(tree, item)) < 0)
            {
                return;
            }
            TVITEMDATA* data;
            // A null window keeps the shell from showing UI; flag 1 is SHGDN_INFOLDER, and renamed
            // is the new ID relative to folder. Both PIDLs in the node's data (+0 and +4) take the
            // new last ID.
            if (Shell32.ShellFolder_SetNameOf(folder, tree->bShowUIDialogs ? WindowHandle(tree) : null, last, label, 1u, &renamed) >= 0 && (data = (TVITEMDATA*)GetItemData((CTreeCtrl*)tree, item)) != null)
            {
                *(int*)data = (int)ReplaceLastID((_ITEMIDLIST*)(*(int*)data), renamed);
                *(int*)((byte*)data + 4) = (int)ReplaceLastID((_ITEMIDLIST*)(*(int*)((byte*)data + 4)), renamed);
                *pResult = 1;
            }
            free(renamed);
            Shell32.ShellFolder_Release(folder);
        }

        // CFolderTree::OnGetInfoTip (TVN_GETINFOTIP): the node's path, or the tip GetInfoTip makes of it
        public static void OnGetInfoTip(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            byte* nm = (byte*)pNMHDR;
            // 520 bytes hold 260 wide chars (MAX_PATH).
            ushort* path = (ushort*)malloc(520u);
            if (ItemPidl(tree, (_TREEITEM*)(*(int*)(nm + 20))) != null)
            {
                SHGetPathFromIDListW(ItemPidl(tree, (_TREEITEM*)(*(int*)(nm + 20))), path);
            }
            ATL.CString* tip = ConstructEmptyString((ATL.CString*)malloc(4u));
            AssignString(tip, path);
            GetFolderView(&tree->viewRoot).FireGetInfoTip((_TREEITEM*)(*(int*)(nm + 20)), tip);
            ushort* text = GetStringPointer((ATL.CSimpleString*)tip);
            ushort* buffer = (ushort*)(*(int*)(nm + 12));
            int i = 0;
            // At most cchTextMax - 1 chars are copied, then a terminator; with 80, 79 chars fit.
            for (; i < *(int*)(nm + 16) - 1 && text[i] != 0; i++)
            {
                buffer[i] = text[i];
            }
            buffer[i] = 0;
            ReleaseString(tip);
            free(tip);
            free(path);
            *pResult = 0;
        }

        // CFolderTree::OnBeginDrag (TVN_BEGINDRAG, TVN_BEGINRDRAG): with AllowDragDrop the node's item is dragged as CF_HDROP, with the effects its attributes allow;
        // FolderViewDragStart may cancel or change them
        public static void OnBeginDrag(CFolderTree* tree, tagNMHDR* pNMHDR, int* pResult)
        {
            // hItem of itemNew in NMTREEVIEW.
            _TREEITEM* item = (_TREEITEM*)(*(int*)((byte*)pNMHDR + 60));
            // SFGAO_CANCOPY, CANMOVE and CANLINK have the values of DROPEFFECT_COPY, MOVE and
            // LINK, so the masked attributes are the allowed effects.
            uint effects = ItemAttributes(tree, item) & 7u;
            ushort* path = (ushort*)malloc(520u);
            *pResult = 0;
            if (tree->bAllowDragDrop && effects != 0u && SHGetPathFromIDListW(ItemPidl(tree, item), path) != 0)
            {
                // GMEM_MOVEABLE | GMEM_ZEROINIT sized for a 20-byte DROPFILES, the path, its
                // terminator and the list's closing terminator. A 10-char path needs 24 + 20 = 44
                // bytes, and the zeroed tail supplies both terminators.
                byte* drop = (byte*)GlobalAlloc(66u, 24u + wcslen(path) * 2u);
                *(int*)drop = 20;
                *(int*)(drop + 16) = 1;
                wcscpy((ushort*)(drop + 20), path);
                COleDataSource* source = ConstructOleDataSource((COleDataSource*)@new(48u));
                // 15 is CF_HDROP.
                DataSourceCacheGlobalData(source, 15, drop, null);
                // The code at +8 is -457 (TVN_BEGINRDRAGW) for a right-button drag, passed as 2; a
                // left drag is passed as 1.
                if (!GetFolderView(&tree->viewRoot).FireFolderViewDragStart(source, &effects, *(int*)((byte*)pNMHDR + 8) == -457 ? 2 : 1, item))
                {
                    DataSourceDoDragDrop(source, effects, null, null);
                }
                DestroyOleDataSource(source);
                delete(source);
            }
            free(path);
        }

        // COleDropTarget::Register for the tree's window, and Revoke (WM_DESTROY)
        public static void DropTargetRegister(CFolderTree* tree, HWND__* hWnd)
        {
            // +52 points back to the tree for FolderTreeDropProc; the tree keeps the target at
            // +464 for DropTargetRevoke.
            COleDropTarget* target = (COleDropTarget*)@new(56u);
            *(int*)((byte*)target + 52) = (int)tree;
            *(int*)((byte*)tree + 464) = (int)target;
            Mfc.SetDropProcedure(target, folderTreeDropProc);
            RegisterDragDrop(hWnd, (IDropTarget*)target);
        }

        public static void DropTargetRevoke(CFolderTree* tree)
        {
            DestroyDropTarget((COleDropTarget*)(*(int*)((byte*)tree + 464)));
            delete((void*)(*(int*)((byte*)tree + 464)));
            *(int*)((byte*)tree + 464) = 0;
        }

        // CFolderTreeDropTarget's OnDragEnter, OnDragOver (the effect the shell's drop target of the node under the mouse takes, FolderViewDragOver may change it;
        // the node shows as the drop target), OnDragLeave, OnDrop (FolderViewDragDrop; then with DoDefaultShellDropAction the shell moves or copies the files into it)
        public static uint FolderTreeDropProc(COleDropTarget* target, int call, COleDataObject* data, uint keyState, uint effect, int x, int y)
        {
            CFolderTree* tree = (CFolderTree*)(*(int*)((byte*)target + 52));
            FolderView view = GetFolderView(&tree->viewRoot);
            tagTVHITTESTINFO* info = (tagTVHITTESTINFO*)malloc(16u);
            *(int*)info = x;
            *((int*)info + 1) = y;
            // Leave (2) does no hit test and clears the highlight; Drop (3) clears it too.
            _TREEITEM* item = call == 2 ? null : HitTest((CTreeCtrl*)tree, info);
            free(info);
            SelectDropTarget((CTreeCtrl*)tree, call < 2 ? item : null);
            IDropTarget* shell = item != null && tree->bAllowDragDrop ? (IDropTarget*)ItemUIObject(tree, item, Shell32.IID_IDropTarget) : null;
            if (call < 2)
            {
                if (shell == null)
                    effect = 0u;
                else
                    Shell32.DropTarget_DragEnter(shell, (IDataObject*)(*(int*)((byte*)data + 4)), keyState, default(tagPOINT), &effect);
                view.FireFolderViewDragOver(data, &effect, (int)keyState, x, y, item);
            }
            else if (call == 3 && view.FireFolderViewDragDrop(data, &effect, (int)keyState, x, y, item) && shell != null)
            {
                Shell32.DropTarget_Drop(shell, (IDataObject*)(*(int*)((byte*)data + 4)), keyState, default(tagPOINT), &effect);
            }
            if (shell != null)
            {
                Shell32.UIObject_Release(shell);
            }
            // Enter and Over return the effect; the other calls return 1.
            return call < 2 ? effect : 1u;
        }

        // CFolderTree::OnMenuSelect (WM_MENUSELECT): ContextMenuHint with the help text of the shell verb highlighted
        public static void OnMenuSelect(CFolderTree* tree, uint nItemID)
        {
            IContextMenu* menu = (IContextMenu*)(*(int*)((byte*)tree + 460));
            ushort* hint = (ushort*)malloc(520u);
            // 5 is GCS_HELPTEXTW. Only shell ids 1..0x7FFF have verbs, and the offset is the id
            // less 1.
            if (menu != null && nItemID >= 1u && nItemID < 32768u && Shell32.ContextMenu_GetCommandString(menu, nItemID - 1u, 5u, null, (sbyte*)hint, 260u) >= 0)
            {
                GetFolderView(&tree->viewRoot).FireContextMenuHint(hint);
            }
            free(hint);
        }
	}
}
