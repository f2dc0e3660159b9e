// CFolderList's file operations, context menus and drag and drop, over the shell's folders, context menus and drop targets.
using System;

partial class Module {
            // the IShellFolder of the current folder (the Desktop's when it is the current one); the caller releases it
            public static unsafe IShellFolder* CurrentShellFolder(CFolderList* list)
            {	IShellFolder* psf;
            IShellFolder* psfFolder;

            SHGetDesktopFolder(&psf);
            // A null PIDL, or one whose first item size is zero, means the Desktop. If binding
            // fails, the Desktop's folder is returned as well.
            if ((list->m_currentLFolderID == 0) || (*(ushort*) list->m_currentLFolderID == 0) ||
            (Shell32.ShellFolder_BindToObject(psf, (_ITEMIDLIST*) list->m_currentLFolderID, null, Shell32.IID_IShellFolder, (void**) &psfFolder) != 0))
            {	return psf;
            }
            // The Desktop's folder is released only when the bound folder is returned in its
            // place.
            Shell32.ShellFolder_Release(psf);
            return psfFolder;
            }

            // CFolderList's default keys: Ctrl+X cuts, Ctrl+C copies, Ctrl+V pastes, Delete deletes, F2 renames, Backspace goes up, Enter opens as a double click does
            public static unsafe void OnDefaultKey(CFolderList* list, int vk)
            {	int* nm;

            // A negative GetKeyState means the key is down.
            if (User32.GetKeyState(0x11 /*VK_CONTROL*/) < 0)
            {	if ((vk == 'X') || (vk == 'C'))
            {	ExecuteCmdForAllSelected(list, (vk == 'X') ? (int) GalleNia.FileViewControl.ShellCommands.Cut : (int) GalleNia.FileViewControl.ShellCommands.Copy);
            }
            else if (vk == 'V')
            {	ExecuteCmdForFolder(list, (int) GalleNia.FileViewControl.ShellCommands.Paste);
            }
            }
            else if ((vk == 0x2E /*VK_DELETE*/) || (vk == 0x71 /*VK_F2*/))
            {	ExecuteCmdForAllSelected(list, (vk == 0x2E) ? 8 /*delete*/ : (int) GalleNia.FileViewControl.ShellCommands.Rename);
            }
            else if (vk == 8 /*VK_BACK*/)
            {	GoUp(list);
            }
            else if (vk == 13 /*VK_RETURN*/)
            {	nm = (int*) malloc(16);
            nm[3] = GetNextItem((CListCtrl*) list, -1, 2 /*LVNI_SELECTED*/);
            OnDblClk(list, (tagNMHDR*) nm, nm);
            free(nm);
            }
            }

            // the shell's verbs of the ShellCommands (by value) and of deleting (8)
            static readonly string[] shellVerbs = { "cut", "copy", "open", "newfolder", "", "openas", "paste", "rename", "delete" };
            static readonly unsafe DropProcedure folderListDropProc = FolderListDropProc;

            // the relative PIDLs of the selected items in a block from malloc, their number in *pcidl; for deleting (bDelete) BeforeItemDelete is raised for each
            public static unsafe _ITEMIDLIST** SelectedPidls(CFolderList* list, uint* pcidl, bool bDelete)
            {	_ITEMIDLIST** apidl;
            LVITEMDATA* data;
            int nItem;

            // One slot more than the selection keeps the block nonzero when nothing is selected.
            apidl = (_ITEMIDLIST**) malloc((GetSelectedCount((CListCtrl*) list) + 1) * (uint) sizeof(_ITEMIDLIST*));
            *pcidl = 0;
            for (nItem = GetNextItem((CListCtrl*) list, -1, 2 /*LVNI_SELECTED*/); nItem >= 0; nItem = GetNextItem((CListCtrl*) list, nItem, 2))
            {	data = ItemDataOf(list, nItem);
            // Items without data or without a PIDL are skipped, so *pcidl may be less than the
            // selected count. The PIDLs stay owned by the item data, so the caller frees only the
            // block.
            if ((data != null) && (*(int*) data != 0))
            {	if (bDelete)
            {	GetFileView(&list->m_thisPointerHolder).FireBeforeItemDeleteInt(nItem);
            }
            apidl[(*pcidl)++] = (_ITEMIDLIST*) *(int*) data;
            }
            }
            return apidl;
            }

            // the shell's context menu (riid IID_IContextMenu) or drop target (IID_IDropTarget) of cidl items of the folder, or of the folder itself (cidl 0)
            public static unsafe void* UIObjectOf(CFolderList* list, IShellFolder* psf, uint cidl, _ITEMIDLIST** apidl, _GUID* riid)
            {	void* pv;

            if (((cidl != 0) ? Shell32.ShellFolder_GetUIObjectOf(psf, (HWND__*) list->m_hWnd, cidl, apidl, riid, null, &pv) :
            Shell32.ShellFolder_CreateViewObject(psf, (HWND__*) list->m_hWnd, riid, &pv)) != 0)
            {	return null;
            }
            return pv;
            }

            // invokes the verb of cmd in the shell's context menu of cidl items of the current folder (cidl 0: of the current folder);
            // without ShowUIDialogs the shell asks and tells nothing (CMIC_MASK_FLAG_NO_UI); a change on disk is then listed
            public static unsafe void InvokeVerb(CFolderList* list, uint cidl, _ITEMIDLIST** apidl, int cmd)
            {	IShellFolder* psf;
            IContextMenu* pcm;
            int* ici;
            int n;

            psf = CurrentShellFolder(list);
            pcm = (IContextMenu*) UIObjectOf(list, psf, cidl, apidl, Shell32.IID_IContextMenu);
            if (pcm != null)
            {	ici = (int*) memset(malloc(52), 0, 52);
            // 36 is the size of CMINVOKECOMMANDINFO, and the verb is copied in just past it (ici +
            // 9). The 16 spare bytes hold the longest verb, "newfolder", and the terminating zero
            // comes from the memset.
            ici[0] = 36;
            ici[1] = list->m_showUIDialogs ? 0 : 0x400 /*CMIC_MASK_FLAG_NO_UI*/;
            ici[2] = list->m_hWnd;
            ici[3] = (int) (ici + 9);
            for (n = 0; n < shellVerbs[cmd].Length; n++)
            {	((byte*) (ici + 9))[n] = (byte) shellVerbs[cmd][n];
            }
            ici[6] = 1 /*SW_SHOWNORMAL*/;
            Shell32.ContextMenu_InvokeCommand(pcm, ici);
            free(ici);
            Shell32.UIObject_Release(pcm);
            }
            Shell32.ShellFolder_Release(psf);
            // Only new folder (3), paste, rename and delete (6 and above) change the listing.
            // Without shell notifications the view is reloaded here.
            if ((list->m_shellNotifyID == 0) && ((cmd == 3) || (cmd >= 6)))
            {	RefreshView(list);
            }
            }

            // CFolderList::ExecuteCmdForAllSelected: after BeforeShellCommandExecute the command on the selected items (Rename edits the first one's name);
            // 8 deletes them after BeforeItemDelete
            public static unsafe void ExecuteCmdForAllSelected(CFolderList* list, int cmd)
            {	_ITEMIDLIST** apidl;
            uint cidl;

            // A true return from BeforeShellCommandExecute cancels the command.
            if ((cmd == (int) GalleNia.FileViewControl.ShellCommands.None) || GetFileView(&list->m_thisPointerHolder).FireBeforeShellCommandExecuteInt())
            {	return;
            }
            if (cmd == (int) GalleNia.FileViewControl.ShellCommands.Rename)
            {	SendMessageW(list->m_hWnd, 0x1076 /*LVM_EDITLABELW*/, (uint) GetNextItem((CListCtrl*) list, -1, 2 /*LVNI_SELECTED*/), 0);
            return;
            }
            apidl = SelectedPidls(list, &cidl, cmd == 8);
            // With nothing usable selected, no verb is invoked, but the block is still freed.
            if (cidl != 0)
            {	InvokeVerb(list, cidl, apidl, cmd);
            }
            free(apidl);
            }

            // CFolderList::ExecuteCmdForFolder: after BeforeShellCommandExecute the command on the current folder (NewFolder makes one there and edits its name)
            public static unsafe void ExecuteCmdForFolder(CFolderList* list, int cmd)
            {
            if ((cmd == (int) GalleNia.FileViewControl.ShellCommands.None) || GetFileView(&list->m_thisPointerHolder).FireBeforeShellCommandExecuteInt())
            {	return;
            }
            if (cmd == (int) GalleNia.FileViewControl.ShellCommands.NewFolder)
            {	CreateNewFolder(list, 1);
            }
            else
            {	InvokeVerb(list, 0, null, cmd);
            }
            }

            // appends an entry to a menu: a command (flags MF_GRAYED, MF_CHECKED), a submenu (MF_POPUP, id its HMENU), a separator (MF_SEPARATOR)
            public static unsafe void AppendMenuEntry(HMENU__* hMenu, uint flags, int id, string text)
            {
            // 0xFFFFFFFF by position appends at the end. A null text gives a null pointer, which a
            // separator takes.
            fixed (char* psz = text)
            {	User32.InsertMenuW(hMenu, 0xFFFFFFFF, 0x400 /*MF_BYPOSITION*/ | flags, (uint) id, (ushort*) psz);
            }
            }

            // CFolderList::AddCustomContextMenuItem: an entry (MenuItemStates) at the end of the context menus; its index, which CustomContextMenuItemSelect tells
            public static unsafe int AddCustomContextMenuItem(CFolderList* list, ushort* text, int state)
            {	int n;

            if (list->m_customMenu == 0)
            {	list->m_customMenu = (int) User32.CreatePopupMenu();
            }
            n = User32.GetMenuItemCount((HMENU__*) list->m_customMenu);
            // The index is counted before inserting, so the first entry is 0 with ID 0x8000, the
            // second 1 with ID 0x8001, and so on.
            User32.InsertMenuW((HMENU__*) list->m_customMenu, 0xFFFFFFFF, 0x400 /*MF_BYPOSITION*/ | (uint) state, (uint) (0x8000 + n), text);
            return n;
            }

            // CFolderList::BuildBackgroundMenu: View (the view styles, the current one checked), Sort By (the columns), Refresh, Paste (when there is something to paste), New Folder
            public static unsafe void BuildBackgroundMenu(CFolderList* list, HMENU__* hMenu)
            {	HMENU__* hSub;
            int n;

            hSub = User32.CreatePopupMenu();
            for (n = 0; n < 5; n++)
            {	AppendMenuEntry(hSub, (n == list->m_viewStyle) ? (uint) GalleNia.MenuItemStates.Checked : 0, 0x7000 + n, new[] { "Lar&ge Icons", "&Details", "S&mall Icons", "&List", "&Thumbnails" }[n]);
            }
            AppendMenuEntry(hMenu, 0x10 /*MF_POPUP*/, (int) hSub, "&View");
            hSub = User32.CreatePopupMenu();
            // The column count is read at offset 364 of the list.
            for (n = 0; n < *(int*)((int) list + 364); n++)
            {	AppendMenuEntry(hSub, (n == list->m_sortColumnIndex) ? (uint) GalleNia.MenuItemStates.Checked : 0, 0x7010 + n, new string((char*) *(int*) &ArrayElementAt(&list->m_columns, n)->m_name));
            }
            AppendMenuEntry(hMenu, 0x10, (int) hSub, "Sort &By");
            AppendMenuEntry(hMenu, 0, 0x7100, "R&efresh");
            AppendMenuEntry(hMenu, 0x800 /*MF_SEPARATOR*/, 0, null);
            AppendMenuEntry(hMenu, (CanPaste(list) != 0) ? 0 : (uint) GalleNia.MenuItemStates.Grayed, 0x7101, "&Paste");
            AppendMenuEntry(hMenu, 0x800, 0, null);
            AppendMenuEntry(hMenu, 0, 0x7102, "New &Folder");
            }

            // CFolderList::OnContextMenu: on an item the shell's menu of the selected items (ShowContextMenus), on the background the folder's (ShowBackgroundMenu),
            // with the custom entries; PopupContextMenu may keep it back; the chosen entry is carried out
            public static unsafe void OnContextMenu(CFolderList* list, int x, int y)
            {	HMENU__* hMenu;
            IShellFolder* psf;
            _ITEMIDLIST** apidl;
            int* hit;
            uint cidl;
            int bBackground;
            int nEntry;
            int nCustomEntries;

            hit = (int*) malloc(24);
            hit[0] = x;
            hit[1] = y;
            ScreenToClient((HWND__*) list->m_hWnd, (tagPOINT*) hit);
            // LVM_HITTEST returns -1 when the point is on no item.
            bBackground = (SendMessageW(list->m_hWnd, 0x1012 /*LVM_HITTEST*/, 0, (int) hit) < 0) ? 1 : 0;
            free(hit);
            if ((bBackground != 0) ? !list->m_allowBackgroundMenu : !list->m_itemContextMenus)
            {	return;
            }
            hMenu = User32.CreatePopupMenu();
            if (bBackground != 0)
            {	BuildBackgroundMenu(list, hMenu);
            }
            else
            {	psf = CurrentShellFolder(list);
            apidl = SelectedPidls(list, &cidl, false);
            // m_contextMenu is kept for the time the menu is shown so OnMenuSelect and
            // OnMenuCommand can reach it. It is released and zeroed afterwards.
            list->m_contextMenu = (cidl == 0) ? 0 : (int) UIObjectOf(list, psf, cidl, apidl, Shell32.IID_IContextMenu);
            if (list->m_contextMenu != 0)
            {	Shell32.ContextMenu_QueryContextMenu((IContextMenu*) list->m_contextMenu, hMenu, 0, 1, 0x7FFF, list->m_allowRenaming ? 0x10u /*CMF_CANRENAME*/ : 0);
            }
            free(apidl);
            Shell32.ShellFolder_Release(psf);
            }
            nCustomEntries = User32.GetMenuItemCount((HMENU__*) list->m_customMenu);
            for (nEntry = 0; nEntry < nCustomEntries; nEntry++)
            {	hit = (int*) memset(malloc(48 + 520), 0, 48);
            hit[0] = 48;
            // Item 48 bytes in is the 260-wchar text buffer that the fetched entry's string lands
            // in. A 48-byte MENUITEMINFOW reuses this block, with dwTypeData (hit[9]) and cch
            // (hit[10]) pointing at that buffer.
            hit[1] = 0x43 /*MIIM_STATE | MIIM_ID | MIIM_STRING*/;
            hit[9] = (int) (hit + 12);
            hit[10] = 260;
            User32.GetMenuItemInfoW((HMENU__*) list->m_customMenu, (uint) nEntry, 1, (tagMENUITEMINFOW*) hit);
            // A separator goes before the custom entries only when the menu already has entries.
            if ((nEntry == 0) && (User32.GetMenuItemCount(hMenu) > 0))
            {	AppendMenuEntry(hMenu, 0x800, 0, null);
            }
            // The entry is copied with its own state (hit[3]) and ID (hit[4]), so OnMenuCommand
            // still sees 0x8000 plus the index AddCustomContextMenuItem returned.
            User32.InsertMenuW(hMenu, 0xFFFFFFFF, 0x400 | (uint) hit[3], (uint) hit[4], (ushort*) (hit + 12));
            free(hit);
            }
            if ((User32.GetMenuItemCount(hMenu) > 0) && !GetFileView(&list->m_thisPointerHolder).FirePopupContextMenuInt((HMENU*) hMenu, bBackground != 0))
            {	OnMenuCommand(list, User32.TrackPopupMenu(hMenu, 0x102 /*TPM_RETURNCMD | TPM_RIGHTBUTTON*/, x, y, 0, (HWND__*) list->m_hWnd, null));
            }
            if (list->m_contextMenu != 0)
            {	Shell32.UIObject_Release((void*) list->m_contextMenu);
            list->m_contextMenu = 0;
            }
            User32.DestroyMenu(hMenu);
            }

            // carries out the context menu's command: a custom entry raises CustomContextMenuItemSelect, the background's set the view style, sort,
            // refresh, paste or make a folder, a shell verb of the ShellCommands is executed for the selected items, any other entry of the shell's is invoked by its offset
            public static unsafe void OnMenuCommand(CFolderList* list, int nCmd)
            {	ushort* verb;
            int* ici;
            int nVerb;

            // The tests run from the highest ID range down, so each range only sees IDs below the
            // one before it.
            if (nCmd >= 0x8000)
            {	GetFileView(&list->m_thisPointerHolder).FireCustomContextMenuItemSelectInt(nCmd - 0x8000);
            }
            else if (nCmd >= 0x7100)
            {	if (nCmd == 0x7100)
            {	RefreshView(list);
            }
            else
            {	ExecuteCmdForFolder(list, (nCmd == 0x7101) ? (int) GalleNia.FileViewControl.ShellCommands.Paste : (int) GalleNia.FileViewControl.ShellCommands.NewFolder);
            }
            }
            else if (nCmd >= 0x7010)
            {	SortByColumn(list, null, nCmd - 0x7010, ((nCmd - 0x7010 == list->m_sortColumnIndex) && (list->m_sortDescending == 0)) ? (int) GalleNia.FileViewControl.SortOrders.Descending : (int) GalleNia.FileViewControl.SortOrders.Ascending);
            }
            else if (nCmd >= 0x7000)
            {	SetViewStyle(list, nCmd - 0x7000);
            }
            else if ((nCmd > 0) && (list->m_contextMenu != 0))
            {	verb = (ushort*) malloc(64);
            // A verb that appears in shellVerbs goes through ExecuteCmdForAllSelected, so its
            // events and refresh apply. Any other verb is invoked by offset.
            nVerb = (Shell32.ContextMenu_GetCommandString((IContextMenu*) list->m_contextMenu, (uint) (nCmd - 1), 4 /*GCS_VERBW*/, null, (sbyte*) verb, 32) != 0) ? -1 :
            Array.IndexOf(shellVerbs, new string((char*) verb));
            free(verb);
            if (nVerb >= 0)
            {	ExecuteCmdForAllSelected(list, nVerb);
            }
            else if (!GetFileView(&list->m_thisPointerHolder).FireBeforeShellCommandExecuteInt())
            {	ici = (int*) memset(malloc(36), 0, 36);
            ici[0] = 36;
            ici[1] = list->m_showUIDialogs ? 0 : 0x400 /*CMIC_MASK_FLAG_NO_UI*/;
            ici[2] = list->m_hWnd;
            // A value below 0x10000 in lpVerb is read as a command offset, not a string, so no
            // verb text follows the 36 bytes.
            ici[3] = nCmd - 1 /*lpVerb: the command's offset*/;
            ici[6] = 1 /*SW_SHOWNORMAL*/;
            Shell32.ContextMenu_InvokeCommand((IContextMenu*) list->m_contextMenu, ici);
            free(ici);
            }
            }
            }

            // WM_MENUSELECT: ContextMenuHint with the help text of the shell verb the user is on
            public static unsafe void OnMenuSelect(CFolderList* list, int nCmd)
            {	ushort* hint;

            // IDs from 0x7000 upward are this control's own entries, which have no shell help
            // text.
            if ((nCmd > 0) && (nCmd < 0x7000) && (list->m_contextMenu != 0))
            {	hint = (ushort*) memset(malloc(520), 0, 520);
            Shell32.ContextMenu_GetCommandString((IContextMenu*) list->m_contextMenu, (uint) (nCmd - 1), 5 /*GCS_HELPTEXTW*/, null, (sbyte*) hint, 260);
            GetFileView(&list->m_thisPointerHolder).FireContextMenuHintInt(hint);
            free(hint);
            }
            }

            // CFolderList::OnBeginDrag: with AllowDragDrop the selected items' files go in a COleDataSource (CF_HDROP); FileViewDragStart may change the
            // effects (DragDropSetting) or cancel; after a move away the list is shown again
            public static unsafe void OnBeginDrag(CFolderList* list)
            {	COleDataSource* src;
            LVITEMDATA* data;
            ushort* files;
            ushort* p;
            uint effects;
            int nItem;

            if (!list->m_allowDragDrop)
            {	return;
            }
            // Each path takes at most 260 wchars (520 bytes). The extra 22 bytes are the 20-byte
            // DROPFILES header plus the final zero, and the zeroed block ends the list with two
            // zeros.
            files = (ushort*) memset(malloc(GetSelectedCount((CListCtrl*) list) * 520 + 22), 0, GetSelectedCount((CListCtrl*) list) * 520 + 22);
            *(int*) files = 20 /*DROPFILES: pFiles*/;
            *(int*)((int) files + 16) = 1 /*fWide*/;
            // The paths start right after the 20-byte header, matching pFiles.
            p = files + 10;
            for (nItem = GetNextItem((CListCtrl*) list, -1, 2 /*LVNI_SELECTED*/); nItem >= 0; nItem = GetNextItem((CListCtrl*) list, nItem, 2))
            {	data = ItemDataOf(list, nItem);
            // The PIDL at offset 4 of the item data is used here, not the one at offset 0 that
            // SelectedPidls takes.
            if ((data != null) && (SHGetPathFromIDListW((_ITEMIDLIST*) *(int*)((int) data + 4), p) != 0))
            {	p = p + wcslen(p) + 1;
            }
            }
            // When no selected item resolves to a file system path, no drag starts.
            if (p == files + 10)
            {	free(files);
            return;
            }
            src = Mfc.DataSourceConstruct((COleDataSource*) malloc(48));
            Mfc.CacheGlobalData(src, 15 /*CF_HDROP*/, files, null);
            effects = (uint) list->m_dragDropSetting;
            // The key state reports the left button, plus MK_CONTROL while Ctrl is held.
            if (!GetFileView(&list->m_thisPointerHolder).FireFileViewDragStart(src, &effects, 1 /*MK_LBUTTON*/ | ((User32.GetKeyState(0x11) < 0) ? 8 : 0)) &&
            (Mfc.DataSourceDoDragDrop(src, effects, null, null) == 2 /*DROPEFFECT_MOVE*/) && (list->m_shellNotifyID == 0))
            {	RefreshView(list);
            }
            Mfc.DataSourceDestruct(src);
            free(src);
            }

            // CFolderList's drop target (COleDropTarget::Register)
            public static unsafe void RegisterDropTarget(CFolderList* list)
            {
            Mfc.SetDropProcedure(&list->m_dropTarget, folderListDropProc);
            Ole32.RegisterDragDrop((HWND__*) list->m_hWnd, (IDropTarget*) &list->m_dropTarget);
            }

            // CFolderList's COleDropTarget (OnDragEnter 0, OnDragOver 1, OnDragLeave 2, OnDrop 3): the folder item at the point, else the current folder,
            // takes the files as its drop target says, within DragDropSetting; FileViewDragOver may change the effect, FileViewDragDrop may keep the drop back
            public static unsafe uint FolderListDropProc(COleDropTarget* target, int call, COleDataObject* dataObject, uint keyState, uint effect, int x, int y)
            {	CFolderList* list;
            IShellFolder* psf;
            IDropTarget* pdt;
            LVITEMDATA* itemData;
            _ITEMIDLIST* lpi;
            int* hit;
            uint attribs;
            int nItem;

            // m_dropTarget lies 196 bytes into CFolderList, so stepping back from the drop target
            // recovers the list it belongs to.
            list = (CFolderList*) ((int) target - 196);
            // Leaving (2) and drag and drop turned off both report no effect.
            if ((call == 2) || !list->m_allowDragDrop)
            {	return 0;
            }
            hit = (int*) malloc(24);
            hit[0] = x;
            hit[1] = y;
            nItem = SendMessageW(list->m_hWnd, 0x1012 /*LVM_HITTEST*/, 0, (int) hit);
            itemData = (nItem < 0) ? null : ItemDataOf(list, nItem);
            lpi = (itemData == null) ? null : (_ITEMIDLIST*) *(int*) itemData;
            psf = CurrentShellFolder(list);
            attribs = 0x100 /*SFGAO_DROPTARGET*/;
            // Only an item that the shell marks SFGAO_DROPTARGET takes the drop. Otherwise nItem
            // becomes -1 and the current folder's view object is the target.
            if ((lpi == null) || (Shell32.ShellFolder_GetAttributesOf(psf, 1, &lpi, &attribs) != 0) || ((attribs & 0x100) == 0))
            {	nItem = -1;
            }
            // A fresh shell drop target is made and entered on every call, so the effect is worked
            // out anew each time.
            pdt = (IDropTarget*) UIObjectOf(list, psf, (nItem < 0) ? 0u : 1u, &lpi, Shell32.IID_IDropTarget);
            // The effect is narrowed to DragDropSetting before the shell's drop target sees it.
            effect &= (uint) list->m_dragDropSetting;
            if (pdt == null)
            {	effect = 0;
            }
            else
            {	Shell32.DropTarget_DragEnter(pdt, (IDataObject*) *(int*)((int) dataObject + 4), keyState, default(tagPOINT), &effect);
            }
            if (call != 3)
            {	GetFileView(&list->m_thisPointerHolder).FireFileViewDragOver(dataObject, &effect, (int) keyState, x, y, nItem);
            }
            else if (GetFileView(&list->m_thisPointerHolder).FireFileViewDragDrop(dataObject, &effect, (int) keyState, x, y, nItem) && (pdt != null))
            {	Shell32.DropTarget_Drop(pdt, (IDataObject*) *(int*)((int) dataObject + 4), keyState, default(tagPOINT), &effect);
            if (list->m_shellNotifyID == 0)
            {	RefreshView(list);
            }
            }
            if (pdt != null)
            {	Shell32.UIObject_Release(pdt);
            }
            Shell32.ShellFolder_Release(psf);
            free(hit);
            return effect;
            }
}
