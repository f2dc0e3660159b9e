// CFolderList's message map: the list view's notifications and the messages its members handle.
using System;
using System.Runtime.InteropServices;

partial class Module {
            /// <summary>
            /// Held in a static readonly field so the delegate stays reachable, and so is not
            /// collected, for as long as the type is loaded.
            /// </summary>
            static readonly unsafe WindowProcedure folderListProc = FolderListWindowProc;
            // ListViewCompareProc as the PFNLVCOMPARE of LVM_SORTITEMSEX
            static readonly int listViewCompareProc = GCHandle.ToIntPtr(GCHandle.Alloc(new CompareProcedure(ListViewCompareProc))).ToInt32();

            // CFolderList's message map (ON_NOTIFY_REFLECT and ON_MESSAGE entries)
            public static unsafe int FolderListWindowProc(CWnd* wnd, uint message, uint wParam, int lParam)
            {	CFolderList* list;
            int result;

            list = (CFolderList*) wnd;
            result = 0;
            switch (message)
            {
            case 0x004E /*WM_NOTIFY*/:
            // lParam is an NMHDR with hwndFrom at 0, idFrom at 4 and code at 8. A sender other
            // than the list is read as its header, and only that sender's NM_RCLICK is handled
            // here. Everything else from it gets default processing.
            if (*(int*) lParam != list->m_hWnd)
            {	if (*(int*)(lParam + 8) == -5 /*NM_RCLICK of the header*/)
            {	OnHeaderRClick(list, (HWND__*) *(int*) lParam);
            return 0;
            }
            break;
            }
            // Only the list's own codes reach this switch. Each listed case returns its handler's
            // result without default processing, and codes not listed fall out to default
            // processing.
            switch (*(int*)(lParam + 8))
            {
            case -3 /*NM_DBLCLK*/:
            OnDblClk(list, (tagNMHDR*) lParam, &result);
            return result;
            case -103 /*LVN_DELETEITEM*/:
            OnDeleteItem(list, (tagNMHDR*) lParam, &result);
            return result;
            case -100 /*LVN_ITEMCHANGING*/:
            OnItemChanging(list, (tagNMHDR*) lParam, &result);
            return result;
            case -101 /*LVN_ITEMCHANGED*/:
            OnItemChanged(list, (tagNMHDR*) lParam, &result);
            return result;
            case -2 /*NM_CLICK*/:
            OnClick(list, (tagNMHDR*) lParam, &result);
            return result;
            case -5 /*NM_RCLICK*/:
            OnRClick(list, (tagNMHDR*) lParam, &result);
            return result;
            case -155 /*LVN_KEYDOWN*/:
            OnKeyDown(list, (tagNMHDR*) lParam, &result);
            return result;
            case -158 /*LVN_GETINFOTIPW*/:
            OnGetInfoTip(list, (tagNMHDR*) lParam, &result);
            return result;
            case -108 /*LVN_COLUMNCLICK: BeforeColumnSort may cancel the sort*/:
            // NMLISTVIEW.iSubItem at 16 is the clicked column. A true answer from BeforeColumnSort
            // skips the sort and returns the initial 0.
            if (!GetFileView(&list->m_thisPointerHolder).FireBeforeColumnSortInt(*(int*)(lParam + 16)))
            {	OnColumnClick(list, (tagNMHDR*) lParam, &result);
            }
            return result;
            case -175 /*LVN_BEGINLABELEDITW: AllowItemRenaming, BeforeLabelEdit may cancel*/:
            // NMLVDISPINFOW holds item.iItem at 16 and item.pszText at 32. m_labelEditing becomes
            // 1 only when renaming is allowed and BeforeLabelEdit does not cancel.
            list->m_labelEditing = (!list->m_allowRenaming || GetFileView(&list->m_thisPointerHolder).FireBeforeLabelEditInt(*(int*)(lParam + 16))) ? 0 : 1;
            // A nonzero return cancels the edit, so this returns 1 exactly when m_labelEditing is
            // 0.
            return 1 - list->m_labelEditing;
            case -176 /*LVN_ENDLABELEDITW*/:
            // pszText is null when the user cancelled the edit. A nonzero return makes the list
            // view keep the new text.
            return OnEndLabelEdit(list, *(int*)(lParam + 16), (ushort*) *(int*)(lParam + 32));
            case -109 /*LVN_BEGINDRAG*/:
            OnBeginDrag(list);
            return 0;
            }
            break;
            case 0x0002 /*WM_DESTROY*/:
            SetAutoUpdate(list, false);
            break;
            case 0x0465 /*WM_USER + 101: a shell change in the current folder; while a name is edited, after the edit*/:
            // While a name is being edited, the refresh is only recorded. EndEdit posts this
            // message again once the edit ends.
            list->m_refreshPending = list->m_labelEditing;
            if (list->m_refreshPending == 0)
            {	RefreshView(list);
            }
            return 0;
            case 0x0201 /*WM_LBUTTONDOWN*/:
            case 0x0203 /*WM_LBUTTONDBLCLK*/:
            case 0x0204 /*WM_RBUTTONDOWN*/:
            case 0x0206 /*WM_RBUTTONDBLCLK*/:
            case 0x0207 /*WM_MBUTTONDOWN*/:
            case 0x0209 /*WM_MBUTTONDBLCLK*/:
            // MouseButtons.Left is shifted by the button number: 0x201 and 0x203 give 0 (Left),
            // 0x204 and 0x206 give 1 (Right), and 0x207 and 0x209 give 2 (Middle). The short cast
            // and the arithmetic shift keep negative coordinates negative.
            GetFileView(&list->m_thisPointerHolder).FireMouseDownInt((int) System.Windows.Forms.MouseButtons.Left << (int) ((message - 0x201) / 3), (short) lParam, lParam >> 16);
            break;
            case 0x0202 /*WM_LBUTTONUP*/:
            case 0x0205 /*WM_RBUTTONUP*/:
            case 0x0208 /*WM_MBUTTONUP*/:
            // Default processing runs first, so the control has handled the release before MouseUp
            // and Click fire. 0x202, 0x205 and 0x208 map to Left, Right and Middle in the same
            // way.
            result = Mfc.WndDefault(wnd);
            GetFileView(&list->m_thisPointerHolder).FireMouseUpInt((int) System.Windows.Forms.MouseButtons.Left << (int) ((message - 0x202) / 3), (short) lParam, lParam >> 16);
            GetFileView(&list->m_thisPointerHolder).FireClickInt();
            return result;
            case 0x007B /*WM_CONTEXTMENU*/:
            // These are screen coordinates. A menu requested from the keyboard arrives with both
            // set to -1.
            OnContextMenu(list, (short) lParam, lParam >> 16);
            return 0;
            case 0x011F /*WM_MENUSELECT*/:
            OnMenuSelect(list, (int) (wParam & 0xFFFF));
            return 0;
            }
            return Mfc.WndDefault(wnd);
            }

            // CFolderList::OnDblClk: enters a folder (AllowDiveIntoFolders) or opens a file (AllowFileExecution)
            public static unsafe void OnDblClk(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {	LVITEMDATA* data;
            _SHFILEINFOW* sfi;
            ushort* path;
            int nItem;

            *pResult = 0;
            // NMITEMACTIVATE.iItem, which is negative for a double-click on the background.
            nItem = *(int*)((int) pNMHDR + 12);
            // A true answer from ItemDblClick stops the folder from being entered or the file from
            // being opened.
            if ((nItem < 0) || GetFileView(&list->m_thisPointerHolder).FireItemDblClickInt(nItem))
            {	return;
            }
            data = ItemDataOf(list, nItem);
            if ((data == null) || (*(int*)((int) data + 4) == 0))
            {	return;
            }
            // 692 bytes is SHFILEINFOW: hIcon 4, iIcon 4, dwAttributes 4, szDisplayName 260 x 2
            // and szTypeName 80 x 2.
            sfi = (_SHFILEINFOW*) malloc(692);
            *(int*)((int) sfi + 8) = 0x20000000 /*SFGAO_FOLDER*/ | 0x40000000 /*SFGAO_FILESYSTEM*/ | 0x400000 /*SFGAO_STREAM*/;
            SHGetFileInfoW((ushort*) *(int*)((int) data + 4), 0, sfi, 692, 0x800 /*SHGFI_ATTRIBUTES*/ | 0x20000 /*SHGFI_ATTR_SPECIFIED*/ | 0x8 /*SHGFI_PIDL*/);
            if (IsBrowsableFolder(list, (uint) *(int*)((int) sfi + 8)) != 0)
            {	if (list->m_allowEntering)
            {	FillList(list, ConcatPidls(null, (_ITEMIDLIST*) *(int*)((int) data + 4)), 1);
            }
            }
            else if (list->m_allowExecution)
            {	path = (ushort*) malloc(520);
            if (SHGetPathFromIDListW((_ITEMIDLIST*) *(int*)((int) data + 4), path) != 0)
            {	ShellExecuteW((HWND__*) list->m_hWnd, null, path, null, null, 1 /*SW_SHOWNORMAL*/);
            }
            free(path);
            }
            free(sfi);
            }

            // CFolderList::OnClick: a click on an item's check box checks or unchecks it (ToggleItemCheck); ItemClick
            public static unsafe void OnClick(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {	int* hit;
            int nItem;

            *pResult = 0;
            nItem = *(int*)((int) pNMHDR + 12);
            if (nItem < 0)
            {	return;
            }
            if (list->m_showItemCheckBoxes)
            {	hit = (int*) malloc(24);
            // NMITEMACTIVATE.ptAction sits at 32 and 36 and gives the click in client coordinates.
            hit[0] = *(int*)((int) pNMHDR + 32);
            hit[1] = *(int*)((int) pNMHDR + 36);
            SendMessageW(list->m_hWnd, 0x1012 /*LVM_HITTEST*/, 0, (int) hit);
            // The click hit the state image, which holds the check box.
            if ((hit[2] & 8 /*LVHT_ONITEMSTATEICON*/) != 0)
            {	ToggleItemCheck(list, nItem);
            }
            free(hit);
            }
            GetFileView(&list->m_thisPointerHolder).FireItemClickInt(nItem);
            }

            // CFolderList::OnRClick: ItemRightClick, whose handler may keep the menu back, or BackgroundRightClick
            public static unsafe void OnRClick(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {	int nItem;

            nItem = *(int*)((int) pNMHDR + 12);
            *pResult = ((nItem >= 0) && GetFileView(&list->m_thisPointerHolder).FireItemRightClickInt(nItem)) ? 1 : 0;
            if (nItem < 0)
            {	GetFileView(&list->m_thisPointerHolder).FireBackgroundRightClickInt(*(int*)((int) pNMHDR + 32), *(int*)((int) pNMHDR + 36));
            }
            }

            // CFolderList::OnKeyDown: Space checks or unchecks the focused item (ToggleItemCheck); the default keys (DefaultKeyHandling)
            public static unsafe void OnKeyDown(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {	int nItem;

            *pResult = 0;
            if ((*(ushort*)((int) pNMHDR + 12) == 32 /*VK_SPACE*/) && list->m_showItemCheckBoxes)
            {	nItem = GetNextItem((CListCtrl*) list, -1, 1 /*LVNI_FOCUSED*/);
            if (nItem >= 0)
            {	ToggleItemCheck(list, nItem);
            }
            }
            // Space still reaches the default key handling after it has toggled a check box.
            if (list->m_doDefaultKeyHandling)
            {	OnDefaultKey(list, *(ushort*)((int) pNMHDR + 12));
            }
            }

            // CFolderList::OnGetInfoTip: the tip of the item under the mouse is the one GetInfoTip leaves
            public static unsafe void OnGetInfoTip(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {	ATL.CString* tip;
            ushort* pszText;
            int cchTextMax;
            int nLength;

            *pResult = 0;
            // NMLVGETINFOTIPW holds pszText at 16, cchTextMax at 20 and iItem at 24.
            pszText = (ushort*) *(int*)((int) pNMHDR + 16);
            cchTextMax = *(int*)((int) pNMHDR + 20);
            tip = LowString(pszText);
            GetFileView(&list->m_thisPointerHolder).FireGetInfoTip(*(int*)((int) pNMHDR + 24), tip);
            nLength = StringLength(GetStringPointer((ATL.CSimpleString*) tip));
            // This leaves room for the terminator. With cchTextMax 1024, a 2000-character tip is
            // cut to 1023 characters and the zero goes at index 1023.
            if (nLength > cchTextMax - 1)
            {	nLength = cchTextMax - 1;
            }
            memcpy(pszText, GetStringPointer((ATL.CSimpleString*) tip), (uint) nLength * 2);
            pszText[nLength] = 0;
            FreeString(tip);
            }

            // CFolderList::OnDeleteItem: frees the item's LVITEMDATA and its PIDLs
            public static unsafe void OnDeleteItem(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {	LVITEMDATA* data;
            // NMLISTVIEW.lParam at 40 is the LVITEMDATA, released here as the list view drops the
            // item.
            data = (LVITEMDATA*) *(int*)((int) pNMHDR + 40);
            if (data != null)
            {	free((void*) *(int*) data);
            free((void*) *(int*)((int) data + 4));
            DestroyItemData(data);
            delete(data);
            }
            *pResult = 0;
            }

            // CFolderList::OnHeaderRClick: HeaderRightClick with the column under the mouse (or the header's background) and the point in the header
            public static unsafe void OnHeaderRClick(CFolderList* list, HWND__* hHeader)
            {	int* hti;

            // 16 bytes is HDHITTESTINFO: pt at 0 and 4, flags at 8, and iItem at 12 (hti[3]).
            hti = (int*) malloc(16);
            // This takes the cursor position at handling time and converts it to the header's
            // client coordinates for the hit test.
            GetCursorPos((tagPOINT*) hti);
            ScreenToClient(hHeader, (tagPOINT*) hti);
            SendMessageW(hHeader, 0x1206 /*HDM_HITTEST*/, 0, (int) hti);
            GetFileView(&list->m_thisPointerHolder).FireHeaderRightClick((hti[3] < 0) ? (int) GalleNia.FileViewControl.HeaderAreas.Background : (int) GalleNia.FileViewControl.HeaderAreas.Column, hti[3], hti[0], hti[1]);
            free(hti);
            }

            // CFolderList::OnEndLabelEdit: AfterLabelEdit may refuse the new name; else the item is renamed in its folder (SetNameOf) and keeps it (nonzero);
            // with AutoUpdate the shell's notification lists the folder again, else the item takes its new PIDLs
            public static unsafe int OnEndLabelEdit(CFolderList* list, int nItem, ushort* pszText)
            {	IShellFolder* psf;
            LVITEMDATA* data;
            _ITEMIDLIST* lpiNew;
            int result;

            // A true answer from AfterLabelEdit, a cancelled edit, or an item without data each
            // end the edit with 0, so the old name stays.
            if (GetFileView(&list->m_thisPointerHolder).FireAfterLabelEditInt(pszText, nItem) || (pszText == null) || ((data = ItemDataOf(list, nItem)) == null))
            {	return EndEdit(list, 0);
            }
            psf = CurrentShellFolder(list);
            // SetNameOf returns S_OK (0) on success. With a null owner window the shell shows no
            // UI.
            result = (Shell32.ShellFolder_SetNameOf(psf, (HWND__*) (list->m_showUIDialogs ? list->m_hWnd : 0), (_ITEMIDLIST*) *(int*) data, pszText, 1 /*SHGDN_INFOLDER*/, &lpiNew) == 0) ? 1 : 0;
            // With no notify registration, nothing will list the folder again. So the item takes
            // the new relative PIDL and the current folder's PIDL joined to it.
            if ((result != 0) && (list->m_shellNotifyID == 0))
            {	free((void*) *(int*) data);
            free((void*) *(int*)((int) data + 4));
            *(int*) data = (int) lpiNew;
            *(int*)((int) data + 4) = (int) ConcatPidls((_ITEMIDLIST*) list->m_currentLFolderID, lpiNew);
            }
            else
            {	free(lpiNew);
            }
            Shell32.ShellFolder_Release(psf);
            return EndEdit(list, result);
            }

            // the end of a name's edit: a shell change that came during it lists the folder again once the list has ended the edit; result passed on
            public static unsafe int EndEdit(CFolderList* list, int result)
            {
            // This is cleared before the post so the posted refresh runs instead of being put off
            // again.
            list->m_labelEditing = 0;
            if (list->m_refreshPending != 0)
            {	list->m_refreshPending = 0;
            // The message is posted rather than sent, so it is handled only after the list view
            // has returned from LVN_ENDLABELEDITW.
            User32.PostMessageW((HWND__*) list->m_hWnd, 0x0465, 0, 0);
            }
            return result;
            }
}
