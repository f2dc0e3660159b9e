// CFolderList's members and their helpers: construction, filling and browsing the list, columns, custom items and thumbnails.
using System;

partial class Module {
            // CFolderList::CFolderList: the defaults that FileView's properties name, and the versions of shell32 and comctl32
            public static unsafe CFolderList* ConstructFolderList(CFolderList* list)
            {
            // InitViewRoot is the first step of construction, and FreeViewRoot is the last step of
            // destruction.
            InitViewRoot(&list->m_thisPointerHolder);
            ConstructString(&list->m_filePattern);
            ConstructString(&list->m_sortColumnName);
            // fixed pins the literal so its characters can be passed as a ushort pointer for the
            // string to copy.
            fixed (char* pattern = "*.*")
            {	AssignSimpleString((ATL.CSimpleString*) &list->m_filePattern, (ushort*) pattern);
            }
            list->m_headerArrowImageStyle = (int) GalleNia.FileViewControl.HeaderSortArrowImageStyles.NormalSortArrow;
            // The two system colours become the defaults that Init applies as the background and
            // text colours.
            list->m_backColor = GetSysColor(5);
            list->m_foreColor = GetSysColor(8);
            // Both DLL versions are read once, at construction.
            fixed (char* shell = "shell32.dll", comctl = "comctl32.dll")
            {	list->m_shellVersion = (int) GetDllVersion((ushort*) shell);
            list->m_comctlVersion = (int) GetDllVersion((ushort*) comctl);
            }
            list->m_controlBorderStyle = (short) GalleNia.BorderStyles.Fixed3D;
            // Thumbnails default to 96 by 96 pixels. ThumbnailDC, CreateFramedThumbnail and
            // CreateThumbnailFromIcon size their bitmaps from these two fields.
            list->m_thumbnailCX = list->m_thumbnailCY = 96;
            list->m_dragDropSetting = (int) GalleNia.FileViewControl.DragDropSettings.All;
            list->m_allowExecution = list->m_allowEntering = list->m_allowMultipleSelection = list->m_itemContextMenus = true;
            list->m_showSpecialFolders = list->m_showHiddenItems = list->m_showFolders = list->m_autoUpdate = true;
            list->m_doDefaultKeyHandling = list->m_allowRenaming = list->m_showInfoTips = list->m_allowDragDrop = true;
            list->m_allowBackgroundMenu = list->m_showUIDialogs = true;
            return list;
            }

            // CFolderList::~CFolderList
            public static unsafe void DestructFolderList(CFolderList* list)
            {
            // Change notifications are deregistered first, while the list is still whole. Passing
            // false to SetAutoUpdate only ends the registration.
            SetAutoUpdate(list, false);
            // Clearing the window procedure unhooks the folder list's handler before its members
            // are freed.
            Mfc.SetWindowProcedure((CWnd*) list, null);
            Mfc.DropTargetDestruct(&list->m_dropTarget);
            User32.DestroyMenu((HMENU__*) list->m_customMenu);
            // The current folder's PIDL belongs to the list, because FillList hands it over, so it
            // is freed here.
            free((void*) list->m_currentLFolderID);
            ArraySetSize(&list->m_columns, 0, -1);
            ImageListDeleteImageList(&list->m_thumbnailImageList);
            MapPtrToPtrRemoveAll(&list->m_thumbnailMap);
            ReleaseString(&list->m_filePattern);
            ReleaseString(&list->m_sortColumnName);
            FreeViewRoot(&list->m_thisPointerHolder);
            }

            // CFolderList::GetItemData: the item's LVITEMDATA
            public static unsafe LVITEMDATA* ItemDataOf(CFolderList* list, int nItem)
            {	tagLVITEMW* lvi;
            LVITEMDATA* data;

            // This is a scratch LVITEMW: the mask is at 0 and the item index at 4. Zeroing leaves
            // the subitem at 0, and the item's lParam comes back at offset 32.
            lvi = (tagLVITEMW*) malloc(60);
            memset(lvi, 0, 60);
            *(int*) lvi = 4 /*LVIF_PARAM*/;
            *(int*)((int) lvi + 4) = nItem;
            GetItem((CListCtrl*) list, lvi);
            // The lParam holds the LVITEMDATA pointer that FillList or AddCustomItem stored for
            // the item.
            data = (LVITEMDATA*) *(int*)((int) lvi + 32);
            free(lvi);
            return data;
            }

            // _AfxModifyStyle: CWnd::ModifyStyle (nStyleOffset GWL_STYLE) and ModifyStyleEx (GWL_EXSTYLE)
            public static unsafe int AfxModifyStyle(HWND__* hWnd, int nStyleOffset, uint dwRemove, uint dwAdd)
            {	uint dwStyle;
            uint dwNewStyle;

            dwStyle = (uint) GetWindowLongW(hWnd, nStyleOffset);
            // Clears the bits in dwRemove and then sets those in dwAdd. For a style of 0x50000000,
            // removing 0x10000000 and adding 0 gives 0x40000000.
            dwNewStyle = (dwStyle & ~dwRemove) | dwAdd;
            // 0 reports that the style was already as requested, and no SetWindowLongW call is
            // made.
            if (dwStyle == dwNewStyle)
            {	return 0;
            }
            SetWindowLongW(hWnd, nStyleOffset, (int) dwNewStyle);
            return 1;
            }

            /// <summary>
            /// The attribute lets these calls into shell32 skip the runtime's security stack walk.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint SHChangeNotifyRegister(HWND__* hwnd, int fSources, int fEvents, uint wMsg, int cEntries, void* pshcne)
            { return Shell32.SHChangeNotifyRegister(hwnd, fSources, fEvents, wMsg, cEntries, pshcne); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SHChangeNotifyDeregister(uint ulID)
            { return Shell32.SHChangeNotifyDeregister(ulID); }

            // CFolderList::FillList: lists the folder of the absolute PIDL lpi (null: the Desktop), which it takes over; bUpdateCurrent makes it the current folder
            public static unsafe void FillList(CFolderList* list, _ITEMIDLIST* lpi, int bUpdateCurrent)
            {	IShellFolder* psf;
            IShellFolder* psfFolder;
            IEnumIDList* penum;
            _ITEMIDLIST* lpiItem;
            LVITEMDATA* data;
            tagLVITEMW* lvi;
            _STRRET* str;
            _SHFILEINFOW* sfi;
            GalleNia.FileViewControl.FileView view;
            ushort* pszPattern;
            uint fetched;
            uint attribs;
            int bFolder;
            int nItem;

            // A null request becomes a two-byte list from Create, which stands for the Desktop.
            if (lpi == null)
            {	lpi = Create(2);
            }
            // Binding always starts at the Desktop, so absolute PIDLs can be bound.
            SHGetDesktopFolder(&psf);
            psfFolder = psf;
            // A list whose first size field is zero is the Desktop itself, and psfFolder then
            // stays the Desktop folder. When binding fails, the PIDL is freed, because FillList
            // owns it, and the listing stays as it was.
            if ((*(ushort*) lpi != 0) &&
            (Shell32.ShellFolder_BindToObject(psf, lpi, null, Shell32.IID_IShellFolder, (void**) &psfFolder) != 0))
            {	Shell32.ShellFolder_Release(psf);
            free(lpi);
            return;
            }
            // After a bind the Desktop reference is no longer needed. When no bind happened it is
            // the one psfFolder reference, released at the end.
            if (psfFolder != psf)
            {	Shell32.ShellFolder_Release(psf);
            }
            // Before the window exists, only a current-folder request is kept. Its PIDL replaces
            // the stored one and m_startingFolderShown is set. A request that does not change the
            // current folder is dropped.
            if (list->m_hWnd == 0)
            {	Shell32.ShellFolder_Release(psfFolder);
            if (bUpdateCurrent == 0)
            {	free(lpi);
            return;
            }
            free((void*) list->m_currentLFolderID);
            list->m_currentLFolderID = (int) lpi;
            list->m_startingFolderShown = true;
            return;
            }
            // Events fire in this order: BeforeFill, then AfterItemAdd for each item added, then
            // AfterFill, then CurrentFolderChanged only when the current folder changed.
            view = GetFileView(&list->m_thisPointerHolder);
            view.FireBeforeFillInt();
            DeleteAllItems((CListCtrl*) list);
            // Removing all items ends any label edit or pending refresh that referred to them.
            list->m_labelEditing = list->m_refreshPending = 0;
            // The list takes over lpi as its current folder and frees the previous one.
            if (bUpdateCurrent != 0)
            {	free((void*) list->m_currentLFolderID);
            list->m_currentLFolderID = (int) lpi;
            // A live registration is renewed for the new folder, because SetAutoUpdate deregisters
            // before it registers.
            if (list->m_shellNotifyID != 0)
            {	SetAutoUpdate(list, true);
            }
            }
            // pszPattern points into m_filePattern and is read for each item. An empty pattern
            // lets every non-folder through.
            pszPattern = GetStringPointer((ATL.CSimpleString*) &list->m_filePattern);
            // Scratch buffers for LVITEMW, STRRET and SHFILEINFOW are allocated once and reused
            // for each item.
            lvi = (tagLVITEMW*) malloc(60);
            str = (_STRRET*) malloc(264);
            sfi = (_SHFILEINFOW*) malloc(692);
            // Folders and non-folders are both enumerated. Hidden items are included only when
            // m_showHiddenItems is set.
            if (Shell32.ShellFolder_EnumObjects(psfFolder, (HWND__*) list->m_hWnd,
            (uint) (0x20 /*SHCONTF_FOLDERS*/ | 0x40 /*SHCONTF_NONFOLDERS*/ | (list->m_showHiddenItems ? 0x80 /*SHCONTF_INCLUDEHIDDEN*/ : 0)), &penum) == 0)
            {	while ((Shell32.EnumIDList_Next(penum, 1, &lpiItem, &fetched) == 0) && (fetched == 1))
            {	attribs = 0x20000000 /*SFGAO_FOLDER*/ | 0x40000000 /*SFGAO_FILESYSTEM*/ | 0x400000 /*SFGAO_STREAM*/;
            // attribs is in and out: it asks for the folder, file-system and stream bits, and the
            // call keeps only those the item has.
            Shell32.ShellFolder_GetAttributesOf(psfFolder, 1, &lpiItem, &attribs);
            bFolder = IsBrowsableFolder(list, attribs);
            // Only a name returned as a wide string (type 0) is used. Its pointer at offset 4 of
            // the STRRET is freed after each use.
            if ((Shell32.ShellFolder_GetDisplayNameOf(psfFolder, lpiItem, 0, str) != 0) || (*(int*) str != 0 /*STRRET_WSTR*/))
            {	free(lpiItem);
            continue;
            }
            // Skips folders when m_showFolders is off, and non-file-system items when
            // m_showSpecialFolders is off. It also skips non-folders whose name fails the pattern.
            // With "*.txt", a file "a.doc" is skipped while a folder "docs" is kept.
            if (((bFolder != 0) && !list->m_showFolders) ||
            (((attribs & 0x40000000) == 0) && !list->m_showSpecialFolders) ||
            ((bFolder == 0) && (*pszPattern != 0) && (PathMatchSpecW((ushort*) *(int*)((int) str + 4), pszPattern) == 0)))
            {	free((void*) *(int*)((int) str + 4));
            free(lpiItem);
            continue;
            }
            // The 12-byte item data holds the relative PIDL from the enumerator at 0 and a new
            // absolute PIDL, built from the folder and the item, at 4.
            data = ConstructItemData((LVITEMDATA*) @new(12));
            *(int*) data = (int) lpiItem;
            *(int*)((int) data + 4) = (int) ConcatPidls(lpi, lpiItem);
            // The small system icon index comes back at offset 4 of sfi. In the Thumbnails view it
            // is mapped to a thumbnail image instead.
            SHGetFileInfoW((ushort*) *(int*)((int) data + 4), 0, sfi, 692, 0x4000 /*SHGFI_SYSICONINDEX*/ | 0x8 /*SHGFI_PIDL*/ | 0x1 /*SHGFI_SMALLICON*/);
            memset(lvi, 0, 60);
            *(int*) lvi = 7 /*LVIF_TEXT | LVIF_IMAGE | LVIF_PARAM*/;
            CheckBoxState(list, lvi);
            *(int*)((int) lvi + 4) = GetItemCount((CListCtrl*) list);
            *(int*)((int) lvi + 20) = *(int*)((int) str + 4);
            *(int*)((int) lvi + 28) = (list->m_viewStyle == (int) GalleNia.FileViewControl.ViewStyles.Thumbnails) ? GetThumbnailIndex(list, *(int*)((int) sfi + 4)) : *(int*)((int) sfi + 4);
            *(int*)((int) lvi + 32) = (int) data;
            // The item is inserted at the end, because its index is the current count, and its
            // text is the display name. The other columns are filled after insertion.
            nItem = InsertItem((CListCtrl*) list, lvi);
            SetItemDetails(list, psfFolder, lpiItem, nItem);
            view.FireAfterItemAddInt(nItem);
            // The list control copies the item text, so the display name can be freed once the
            // item is in.
            free((void*) *(int*)((int) str + 4));
            }
            Shell32.EnumIDList_Release(penum);
            }
            // Arrow, sort and grouping run once after all items are in. GroupItems reads each
            // item's text in the sort column chosen here.
            SetHeaderSortArrow(list);
            SortItems(list);
            GroupItems(list);
            Shell32.ShellFolder_Release(psfFolder);
            free(sfi);
            free(str);
            free(lvi);
            // A request that did not change the current folder still owns lpi, so it is freed.
            // Otherwise lpi is now m_currentLFolderID.
            if (bUpdateCurrent == 0)
            {	free(lpi);
            }
            // The listing is complete before AfterFill fires, so handlers see every added item.
            view.FireAfterFillInt();
            if (bUpdateCurrent != 0)
            {	view.FireCurrentFolderChangedInt();
            }
            }

            // CustomColInfo::operator=
            public static unsafe CustomColInfo* AssignCustomColInfo(CustomColInfo* col, CustomColInfo* src)
            {
            // The 24 bytes before the name are copied raw. The name is assigned as a string so its
            // reference is counted rather than its pointer duplicated.
            memcpy(col, src, 24);
            AssignSimpleString((ATL.CSimpleString*) &col->m_name, (ATL.CSimpleString*) &src->m_name);
            // The 12 bytes after the 4-byte name pointer are copied raw as well.
            memcpy((void*) ((int) col + 28), (void*) ((int) src + 28), 12);
            return col;
            }

            // ShellNewItem::ShellNewItem: its six CStrings empty (the int at 12 stays as the array zeroed it)
            public static unsafe ShellNewItem* ConstructShellNewItem(ShellNewItem* item)
            {	int n;
            // Steps over seven 4-byte slots and skips offset 12, so the strings sit at 0, 4, 8,
            // 16, 20 and 24.
            for (n = 0; n < 28; n += 4)
            {	if (n != 12)
            {	ConstructString((ATL.CString*) ((int) item + n));
            }
            }
            return item;
            }

            // ShellNewItem::~ShellNewItem
            public static unsafe void DestroyShellNewItem(ShellNewItem* item)
            {	int n;
            for (n = 0; n < 28; n += 4)
            {	if (n != 12)
            {	ReleaseString((ATL.CString*) ((int) item + n));
            }
            }
            }

            // CFolderList::GoUp: lists the parent of the current folder; the Desktop has none
            public static unsafe void GoUp(CFolderList* list)
            {	_ITEMIDLIST* lpiParent;
            _ITEMIDLIST* lpiLast;

            // Nothing is listed yet, or the current folder is the Desktop (an empty list), so
            // there is no parent.
            if ((list->m_currentLFolderID == 0) || (*(ushort*) list->m_currentLFolderID == 0))
            {	return;
            }
            // A separate copy is made, because FillList takes over its argument and frees the
            // current PIDL it replaces.
            lpiParent = ConcatPidls(null, (_ITEMIDLIST*) list->m_currentLFolderID);
            lpiLast = lpiParent;
            // Walks to the last ID in the copy. Writing zero into its size field cuts it off, so a
            // three-ID path becomes a two-ID path.
            while (*(ushort*) Next(lpiLast) != 0)
            {	lpiLast = Next(lpiLast);
            }
            *(ushort*) lpiLast = 0;
            FillList(list, lpiParent, 1);
            }

            // CFolderList::RefreshView: lists the current folder again
            public static unsafe void RefreshView(CFolderList* list)
            {
            // Copying the current PIDL keeps the stored one owned by the list while FillList takes
            // over the copy. Passing 0 leaves the current folder unchanged.
            if (list->m_hWnd != 0)
            {	FillList(list, ConcatPidls(null, (_ITEMIDLIST*) list->m_currentLFolderID), 0);
            }
            }

            // CFolderList::SelectCurrentFolder: the folder dialog (the new style when newDialogStyle is set) chooses the folder to list
            public static unsafe void SelectCurrentFolder(CFolderList* list, bool newDialogStyle)
            {	_browseinfoW* bi;
            _ITEMIDLIST* lpi;

            // This is a zeroed 32-byte BROWSEINFOW: the owner window is at 0 and the flags are at
            // 16.
            bi = (_browseinfoW*) malloc(32);
            memset(bi, 0, 32);
            *(int*) bi = list->m_hWnd;
            *(int*)((int) bi + 16) = 1 /*BIF_RETURNONLYFSDIRS*/ | (newDialogStyle ? 0x40 /*BIF_NEWDIALOGSTYLE*/ : 0);
            // The dialog returns null on cancel. Otherwise the new PIDL is handed to FillList,
            // which owns it from then on.
            lpi = SHBrowseForFolderW(bi);
            free(bi);
            if (lpi != null)
            {	FillList(list, lpi, 1);
            }
            }

            // CFolderList::SetHeaderSortArrow: the sort column's header shows the sort order's arrow (HeaderSortArrowImageStyle), the others none
            public static unsafe void SetHeaderSortArrow(CFolderList* list)
            {	CHeaderCtrl* pHeader;
            int* hdi;
            int nCol;
            int nCount;

            if (list->m_hWnd == 0)
            {	return;
            }
            // Every header column is visited, so an old arrow is cleared wherever it was.
            pHeader = GetHeaderCtrl((CListCtrl*) list);
            nCount = HeaderCtrlGetItemCount(pHeader);
            hdi = (int*) malloc(48);
            for (nCol = 0; nCol < nCount; nCol++)
            {	hdi[0] = 4 /*HDI_FORMAT*/;
            HeaderCtrlGetItem(pHeader, nCol, (_HD_ITEMW*) hdi);
            // Both arrow bits are cleared first. Then only the sort column gets the down arrow
            // (descending) or the up arrow. A style of 0 leaves no arrow at all.
            hdi[5] &= ~0x600 /*HDF_SORTDOWN | HDF_SORTUP*/;
            // A non-zero m_sortDescending draws the down arrow 0x200; zero draws the up arrow
            // 0x400.
            if ((list->m_headerArrowImageStyle != 0) && (nCol == list->m_sortColumnIndex))
            {	hdi[5] |= (list->m_sortDescending != 0) ? 0x200 : 0x400;
            }
            // The message goes straight to the header's window handle, read from the CHeaderCtrl
            // object, with the changed format.
            SendMessageW((HWND__*) *(int*)((int) pHeader + 28), 0x120C /*HDM_SETITEMW*/, (uint) nCol, (int) hdi);
            }
            free(hdi);
            }

            // CFolderList::SortItems: orders the items by the sort column and order (ListViewCompareProc)
            public static unsafe void SortItems(CFolderList* list)
            {
            // LVM_SORTITEMSEX gives the compare procedure item indexes, and the list pointer is
            // passed as its sort parameter.
            if (list->m_hWnd != 0)
            {	SendMessageW((HWND__*) list->m_hWnd, 0x1051 /*LVM_SORTITEMSEX*/, (uint) list, listViewCompareProc);
            }
            }

            // CFolderList::Init: subclasses the control's window, sets its styles, border, colours and image lists, adds the shell's columns and lists the starting folder
            public static unsafe void Init(CFolderList* list, HWND__* hWnd)
            {	_ITEMIDLIST* lpiDesktop;
            _SHFILEINFOW* sfi;
            int nView;

            // The procedure is set before subclassing. If subclassing fails, nothing else is set
            // up.
            Mfc.SetWindowProcedure((CWnd*) list, folderListProc);
            if (WndSubclassWindow((CWnd*) list, hWnd) == 0)
            {	return;
            }
            // Thumbnails is not a list-view style, so it uses style 0 with thumbnail images.
            // Auto-arrange is left off when the style is 2.
            nView = (list->m_viewStyle == (int) GalleNia.FileViewControl.ViewStyles.Thumbnails) ? 0 : list->m_viewStyle;
            WndModifyStyle((CWnd*) list, 0x10F, (uint) (nView | 0x40 /*LVS_SHAREIMAGELISTS*/ | (list->m_allowMultipleSelection ? 0 : 0x4 /*LVS_SINGLESEL*/) |
            ((list->m_hideSelection != 0) ? 0 : 0x8 /*LVS_SHOWSELALWAYS*/) | ((nView == 2) ? 0 : 0x100 /*LVS_AUTOARRANGE*/) | 0x200 /*LVS_EDITLABELS*/), 0);
            // The wParam mask 0x579 is the sum of the seven extended bits set here (0x1 + 0x8 +
            // 0x10 + 0x20 + 0x40 + 0x100 + 0x400), so each of them is turned on or off.
            SendMessageW(hWnd, 0x1036 /*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 0x579, (list->m_showGridlines ? 0x1 : 0) |
            (list->m_allowTrackItemSelection ? 0x8 : 0) | ((list->m_allowHeaderDragDrop != 0) ? 0x10 : 0) | (list->m_showItemFullRowSelect ? 0x20 : 0) |
            (list->m_showHotTrackUnderline ? 0x40 : 0) | (list->m_useFlatScrollbar ? 0x100 : 0) | (list->m_showInfoTips ? 0x400 : 0));
            if (list->m_showItemCheckBoxes)
            {	SetCheckBoxBitmaps(list, null, 0, 0);
            }
            ListCtrlSetBkColor((CListCtrl*) list, list->m_backColor);
            SetTextBkColor((CListCtrl*) list, list->m_backColor);
            SetTextColor((CListCtrl*) list, list->m_foreColor);
            SetBorderStyle(list, list->m_controlBorderStyle);
            // Asking for the Desktop's system icon index returns the system image list itself,
            // small with flag 0x1 and large without it.
            lpiDesktop = Create(2);
            sfi = (_SHFILEINFOW*) malloc(692);
            // LVS_SHAREIMAGELISTS, set above, keeps the list control from destroying these shared
            // system lists.
            list->m_smallImageList.ImageList = (int) SHGetFileInfoW((ushort*) lpiDesktop, 0, sfi, 692, 0x4000 | 0x8 | 0x1);
            list->m_normalImageList.ImageList = (int) SHGetFileInfoW((ushort*) lpiDesktop, 0, sfi, 692, 0x4000 | 0x8);
            free(sfi);
            free(lpiDesktop);
            // The thumbnail size is applied before SetImageLists attaches the image lists.
            SetThumbnailSize(list, list->m_thumbnailCX, list->m_thumbnailCY);
            SetImageLists(list);
            // Columns come before the starting folder, because FillList's SetItemDetails fills the
            // texts by way of m_columns.
            InitColumns(list);
            RegisterDropTarget(list);
            // ShowStartingFolder runs last, once the window, image lists, columns and drop target
            // are ready.
            ShowStartingFolder(list);
            }

            // CFolderList::SetCurrentFolder: lists the folder of a path
            public static unsafe void SetCurrentFolder(CFolderList* list, ushort* path)
            {	IShellFolder* psf;
            _ITEMIDLIST* lpi;

            SHGetDesktopFolder(&psf);
            // The path is parsed relative to the Desktop. On success FillList takes over the PIDL,
            // and on failure the listing is unchanged.
            if (Shell32.ShellFolder_ParseDisplayName(psf, (HWND__*) list->m_hWnd, null, path, null, &lpi, null) == 0)
            {	FillList(list, lpi, 1);
            }
            Shell32.ShellFolder_Release(psf);
            }

            // CFolderList::SetToSpecialFolder: lists a special folder (CSIDL)
            public static unsafe void SetToSpecialFolder(CFolderList* list, int csidl)
            {	_ITEMIDLIST* lpi;
            if (SHGetSpecialFolderLocation((HWND__*) list->m_hWnd, csidl, &lpi) == 0)
            {	FillList(list, lpi, 1);
            }
            }

            // CFolderList::SetAutoUpdate: registers the current folder for the shell's change notifications (WM_USER + 101), or ends that
            public static unsafe void SetAutoUpdate(CFolderList* list, bool enable)
            {	int* entry;
            // Any earlier registration is always ended first, so enabling twice never leaves two
            // registrations.
            if (list->m_shellNotifyID != 0)
            {	SHChangeNotifyDeregister((uint) list->m_shellNotifyID);
            list->m_shellNotifyID = 0;
            }
            // Registration needs a window to receive the notification message.
            if (!enable || (list->m_hWnd == 0))
            {	return;
            }
            entry = (int*) malloc(8);
            entry[0] = list->m_currentLFolderID;
            entry[1] = 0;
            // The single entry watches the current folder without subfolders (its second field is
            // 0), and changes arrive as message 0x465.
            list->m_shellNotifyID = (int) SHChangeNotifyRegister((HWND__*) list->m_hWnd, 3 /*SHCNRF_InterruptLevel | SHCNRF_ShellLevel*/,
            0x7FFFFFFF /*SHCNE_ALLEVENTS*/, 0x465, 1, entry);
            // The entry buffer is freed straight after registering.
            free(entry);
            }

            // CFolderList::SetCurrentPIDL: lists the folder of an absolute PIDL (0: the Desktop)
            public static unsafe void SetCurrentPIDL(CFolderList* list, int lpi)
            {
            FillList(list, ConcatPidls(null, (_ITEMIDLIST*) lpi), 1);
            }

            // CFolderList::GetItemFromName: the index of the item whose display name is name, or -1
            public static unsafe int GetItemFromName(CFolderList* list, ushort* name)
            {	int* lvfi;
            ATL.CString* str;
            int nItem;

            // LowString gives a temporary CString that is released with FreeString after the
            // search.
            str = LowString(name);
            lvfi = (int*) malloc(24);
            memset(lvfi, 0, 24);
            lvfi[0] = 2 /*LVFI_STRING*/;
            lvfi[1] = (int) GetStringPointer((ATL.CSimpleString*) str);
            // A start index of -1 searches from the first item. The control's -1 for no match is
            // returned as it is.
            nItem = SendMessageW(list->m_hWnd, 0x1053 /*LVM_FINDITEMW*/, 0xFFFFFFFF, (int) lvfi);
            free(lvfi);
            FreeString(str);
            return nItem;
            }

            // CFolderList::SortByColumn: sorts as a click on the column's header does (BeforeColumnSort may cancel), in the given order
            public static unsafe void SortByColumn(CFolderList* list, ushort* columnName, int columnIndex, int sortOrder)
            {	int* nm;
            int nCol;
            int result;

            nCol = FindColumn(list, columnName, columnIndex);
            // An unknown column, or a BeforeColumnSort handler that cancels, leaves the sort as it
            // was.
            if ((nCol < 0) || GetFileView(&list->m_thisPointerHolder).FireBeforeColumnSortInt(nCol))
            {	return;
            }
            list->m_sortColumnIndex = nCol;
            // The stored order is the opposite of the one asked for, because OnColumnClick turns
            // it. Descending is stored as 0 and becomes 1, which SetHeaderSortArrow draws as the
            // down arrow.
            list->m_sortDescending = (sortOrder == (int) GalleNia.FileViewControl.SortOrders.Descending) ? 0 : 1 /*the click turns it*/;
            nm = (int*) malloc(48);
            // The clicked column goes in at offset 16 of the notification buffer, where
            // OnColumnClick reads it.
            nm[4] = nCol;
            OnColumnClick(list, (tagNMHDR*) nm, &result);
            free(nm);
            }

            // CFolderList::AddCustomColumn: a column of the program's after BeforeColumnAdd (extended); its index, -1 when it was not added
            public static unsafe int AddCustomColumn(CFolderList* list, ushort* name, int justification, int width)
            {	CustomColInfo* col;
            int nCol;

            // With no window there are no columns, and BeforeColumnAdd (told that this column is
            // the program's) may cancel. Both cases return -1.
            if ((list->m_hWnd == 0) || GetFileView(&list->m_thisPointerHolder).FireBeforeColumnAddInt(name, true))
            {	return -1;
            }
            // The column info is temporary: InsertColumn copies it into m_columns, so it is
            // destroyed and freed here.
            col = ConstructCustomColInfo((CustomColInfo*) memset(malloc(40), 0, 40));
            // A shell column of -1 marks the column as the program's, so SetItemDetails leaves it
            // empty and DeleteCustomColumn may remove it.
            col->m_shellColumn = -1;
            AssignSimpleString((ATL.CSimpleString*) &col->m_name, name);
            nCol = InsertColumn(list, col, justification, width);
            DestroyCustomColInfo(col);
            free(col);
            return nCol;
            }

            // CFolderList::DeleteCustomColumn: removes a column of the program's; 0 when there is none of that name
            public static unsafe int DeleteCustomColumn(CFolderList* list, ushort* name)
            {	int nCol;

            nCol = FindColumn(list, name, -1);
            // Only columns of the program's, with a negative shell column, can be deleted.
            if ((nCol < 0) || (ArrayElementAt(&list->m_columns, nCol)->m_shellColumn >= 0))
            {	return 0;
            }
            DeleteColumn((CListCtrl*) list, nCol);
            ArrayRemoveAt(&list->m_columns, nCol, 1);
            // Keeps the sort column pointing at the same column. With the sort on 3, deleting 1
            // makes it 2, while deleting 3 itself resets it to 0.
            if (list->m_sortColumnIndex >= nCol)
            {	list->m_sortColumnIndex = (list->m_sortColumnIndex == nCol) ? 0 : list->m_sortColumnIndex - 1;
            }
            return 1;
            }

            // CFolderList::AddCustomItem: adds an item of the program's own (no PIDL) with a display name and an icon index at the end of the list
            public static unsafe int AddCustomItem(CFolderList* list, ushort* displayName, int iconIndex)
            {	LVITEMDATA* data;
            tagLVITEMW* lvi;
            ATL.CString* str;
            int nItem;

            // Both PIDL fields are zero, which marks an item of the program's with no shell object
            // behind it.
            data = ConstructItemData((LVITEMDATA*) @new(12));
            *(int*) data = 0;
            *(int*)((int) data + 4) = 0;
            str = LowString(displayName);
            lvi = ItemStruct(GetItemCount((CListCtrl*) list), 7 /*LVIF_TEXT | LVIF_IMAGE | LVIF_PARAM*/, 0);
            CheckBoxState(list, lvi);
            *(int*)((int) lvi + 20) = (int) GetStringPointer((ATL.CSimpleString*) str);
            *(int*)((int) lvi + 28) = iconIndex;
            *(int*)((int) lvi + 32) = (int) data;
            nItem = InsertItem((CListCtrl*) list, lvi);
            free(lvi);
            FreeString(str);
            return nItem;
            }

            // CFolderList::CreateNewFolder: makes "New Folder" (else "New Folder (n)") in the current folder; with editNow its name is edited at once
            public static unsafe bool CreateNewFolder(CFolderList* list, int editNow)
            {	int nItem;
            int n;

            // Tries "New Folder" first, then "New Folder (2)" and so on up to 999. Any failure,
            // not only an existing name, moves on to the next name.
            for (n = 1; n < 1000; n++)
            {	fixed (char* name = (n == 1) ? "New Folder" : "New Folder (" + n + ")")
            {	if (CreateNewFolderFromName(list, (ushort*) name))
            {	if (editNow != 0)
            {	nItem = GetItemFromName(list, (ushort*) name);
            // The new item is scrolled into view before its label edit starts.
            EnsureVisible((CListCtrl*) list, nItem, 0);
            SendMessageW(list->m_hWnd, 0x1076 /*LVM_EDITLABELW*/, (uint) nItem, 0);
            }
            return true;
            }
            }
            }
            return false;
            }

            // CFolderList::CreateNewFolderFromName: makes the folder in the current folder; false when it cannot (a name that exists)
            public static unsafe bool CreateNewFolderFromName(CFolderList* list, ushort* name)
            {	ushort* path;
            bool made;

            path = (ushort*) malloc(1040);
            // The 1040-byte buffer holds 520 characters. A combined length below 518 leaves room
            // for a separator and the terminating zero; a 500-character path and a 17-character
            // name fit.
            made = (SHGetPathFromIDListW((_ITEMIDLIST*) list->m_currentLFolderID, path) != 0) && (wcslen(path) + wcslen(name) < 518);
            if (made)
            {	fixed (char* slash = (path[wcslen(path) - 1] == '/') ? "" : "/")
            {	wcscat(wcscat(path, (ushort*) slash), name);
            }
            // CreateDirectoryW fails on a name that already exists, which is what moves
            // CreateNewFolder on to its next name.
            made = Kernel32.CreateDirectoryW(path, null) != 0;
            }
            if (made)
            {	Shell32.SHChangeNotify(8 /*SHCNE_MKDIR*/, 5 /*SHCNF_PATHW*/, path, null);
            // The SHCNE_MKDIR notice updates a list registered for notifications. Without a
            // registration the list refreshes itself.
            if (list->m_shellNotifyID == 0)
            {	RefreshView(list);
            }
            }
            free(path);
            return made;
            }

            // CFolderList::GetColumnName: null when there is no such column
            public static unsafe ushort* GetColumnName(CFolderList* list, ushort* columnName, int columnIndex)
            {	int nCol;

            nCol = FindColumn(list, columnName, columnIndex);
            // The pointer refers to the column's string data and stays valid until that name
            // changes.
            return (nCol < 0) ? null : (ushort*) *(int*) &ArrayElementAt(&list->m_columns, nCol)->m_name;
            }

            // CFolderList::SetColumnName: the column's name and header text
            public static unsafe void SetColumnName(CFolderList* list, ushort* columnName, int columnIndex, ushort* newName)
            {	int nCol;
            ATL.CString* name;

            nCol = FindColumn(list, columnName, columnIndex);
            if (nCol >= 0)
            {	name = &ArrayElementAt(&list->m_columns, nCol)->m_name;
            AssignSimpleString((ATL.CSimpleString*) name, newName);
            // The column is addressed by index with a null name, and the text pointer goes in
            // field 3 (pszText) of LVCOLUMNW.
            ColumnField(list, null, nCol, 0x1060 /*LVM_SETCOLUMNW*/, 4 /*LVCF_TEXT*/, 3, *(int*) name);
            }
            }

            // CFolderList::GetColumnTextJustification
            public static unsafe int GetColumnTextJustification(CFolderList* list, ushort* columnName, int columnIndex)
            {
            // The format is field 1, and the mask keeps its justification bits.
            return ColumnField(list, columnName, columnIndex, 0x105F /*LVM_GETCOLUMNW*/, 1 /*LVCF_FMT*/, 1, 0) & 3 /*LVCFMT_JUSTIFYMASK*/;
            }

            // CFolderList::SetColumnTextJustification
            public static unsafe void SetColumnTextJustification(CFolderList* list, ushort* columnName, int columnIndex, int justification)
            {
            ColumnField(list, columnName, columnIndex, 0x1060 /*LVM_SETCOLUMNW*/, 1 /*LVCF_FMT*/, 1, justification);
            }

            // CFolderList::GetColumnWidth: -1 when there is no such column
            public static unsafe int GetColumnWidth(CFolderList* list, ushort* columnName, int columnIndex)
            {
            // ColumnField returns the width from field 2, or -1 for an unknown column.
            return ColumnField(list, columnName, columnIndex, 0x105F /*LVM_GETCOLUMNW*/, 2 /*LVCF_WIDTH*/, 2, -1);
            }

            // CFolderList::SetColumnWidth
            public static unsafe void SetColumnWidth(CFolderList* list, ushort* columnName, int columnIndex, int width)
            {
            ColumnField(list, columnName, columnIndex, 0x1060 /*LVM_SETCOLUMNW*/, 2 /*LVCF_WIDTH*/, 2, width);
            }

            // CFolderList::CreateFramedThumbnail (from an icon): the icon's thumbnail in a frame
            public static unsafe HBITMAP__* CreateFramedThumbnail(CFolderList* list, HICON__* hIcon)
            {	HBITMAP__* hbmIcon;
            HBITMAP__* hbmFramed;

            hbmIcon = CreateThumbnailFromIcon(list, hIcon);
            // The icon-only bitmap is a step towards the framed one and is deleted once it has
            // been copied.
            hbmFramed = CreateFramedThumbnail(list, hbmIcon);
            DeleteObject(hbmIcon);
            return hbmFramed;
            }

            // CFolderList::CreateFramedThumbnail (from a bitmap): a new thumbnail with the bitmap at its centre (cut to fit) in a frame
            public static unsafe HBITMAP__* CreateFramedThumbnail(CFolderList* list, HBITMAP__* hBitmap)
            {	HDC__* hdc;
            HDC__* hdcSource;
            void* hOld;
            void* hOldSource;
            int* bm;
            int cx;
            int cy;

            hdc = ThumbnailDC(list, 1, &hOld);
            hdcSource = Gdi32.CreateCompatibleDC(hdc);
            hOldSource = Gdi32.SelectObject(hdcSource, hBitmap);
            bm = (int*) malloc(24);
            Gdi32.GetObjectW(hBitmap, 24, bm);
            // The bitmap is cut to the 1-pixel frame's inside. A 200 by 150 bitmap in a 96 by 96
            // thumbnail gives 94 by 94, drawn at (1,1) from source point (53,28).
            cx = (bm[1] < list->m_thumbnailCX - 2) ? bm[1] : list->m_thumbnailCX - 2;
            cy = (bm[2] < list->m_thumbnailCY - 2) ? bm[2] : list->m_thumbnailCY - 2;
            // Both rectangles are centred, so a bitmap smaller than the thumbnail sits in the
            // middle with background around it.
            Gdi32.BitBlt(hdc, (list->m_thumbnailCX - cx) / 2, (list->m_thumbnailCY - cy) / 2, cx, cy, hdcSource, (bm[1] - cx) / 2, (bm[2] - cy) / 2, 0xCC0020 /*SRCCOPY*/);
            free(bm);
            Gdi32.SelectObject(hdcSource, hOldSource);
            Gdi32.DeleteDC(hdcSource);
            // EndThumbnail takes the bitmap out of the frame DC and deletes that DC.
            return EndThumbnail(hdc, hOld);
            }

            // CFolderList::SetCheckBoxBitmaps: the check boxes (state image 1 unchecked, 2 checked) from a strip of boxes checkBoxWidth wide on crTransparent
            // (checked, then unchecked, each normal, focused, hover), else those shown or the system's; none while they are hidden
            public static unsafe void SetCheckBoxBitmaps(CFolderList* list, HBITMAP__* hBitmap, int checkBoxWidth, uint crTransparent)
            {	_IMAGELIST* himl;
            HICON__* hChecked;
            HICON__* hUnchecked;
            int nItem;

            if (list->m_hWnd == 0)
            {	return;
            }
            himl = null;
            if (list->m_showItemCheckBoxes)
            {	if (hBitmap != null)
            {	himl = Comctl32.ImageList_Create(checkBoxWidth, checkBoxWidth, 0x21 /*ILC_COLOR32 | ILC_MASK*/, 6, 0);
            ImageList_AddMasked((int) himl, hBitmap, crTransparent);
            hChecked = ImageList_GetIcon(himl, 0, 0);
            // Images 0 and 3 are the normal checked and unchecked boxes.
            hUnchecked = ImageList_GetIcon(himl, 3, 0);
            // State image index 1 uses image 0 and index 2 uses image 1, so unchecked goes first
            // and checked second.
            ImageList_ReplaceIcon((int) himl, 0, hUnchecked);
            ImageList_ReplaceIcon((int) himl, 1, hChecked);
            DestroyIcon(hChecked);
            DestroyIcon(hUnchecked);
            }
            else if (SendMessageW(list->m_hWnd, 0x1002 /*LVM_GETIMAGELIST*/, 2 /*LVSIL_STATE*/, 0) != 0)
            {	return;
            }
            else
            {	hBitmap = User32.LoadBitmapW(null, (ushort*) 32759 /*OBM_CHECKBOXES*/);
            // Without a strip, an existing state image list is kept (by the return above).
            // Otherwise the system's check box bitmap is loaded as 13 by 13 images.
            himl = Comctl32.ImageList_Create(13, 13, 0x21, 4, 0);
            ImageList_Add((int) himl, hBitmap, 0);
            DeleteObject(hBitmap);
            }
            // Items without a state image (bits 0xF000 all zero) get state index 1 (0x1000), so
            // they show an unchecked box.
            for (nItem = GetItemCount((CListCtrl*) list) - 1; nItem >= 0; nItem--)
            {	if (GetItemState((CListCtrl*) list, nItem, 0xF000) == 0)
            {	SetItemState((CListCtrl*) list, nItem, 0x1000, 0xF000);
            }
            }
            }
            // The old state image list returned by LVM_SETIMAGELIST is destroyed. A null himl,
            // while boxes are hidden, removes the check boxes.
            Comctl32.ImageList_Destroy((_IMAGELIST*) SendMessageW(list->m_hWnd, 0x1003 /*LVM_SETIMAGELIST*/, 2 /*LVSIL_STATE*/, (int) himl));
            }

            // CFolderList::InitThumbnailImageList: the standard images 0-2 of the new thumbnail image list, the framed thumbnails of the
            // system image list's first three icons; the thumbnails of other icons are made as items need them (GetThumbnailIndex)
            public static unsafe void InitThumbnailImageList(CFolderList* list)
            {	int nIcon;

            // The cache is cleared, because its indexes belong to the previous thumbnail image
            // list.
            MapPtrToPtrRemoveAll(&list->m_thumbnailMap);
            // The first three thumbnails get indexes 0 to 2, which is why GetThumbnailIndex
            // returns icons below 3 unchanged.
            for (nIcon = 0; nIcon < 3; nIcon++)
            {	AddThumbnail(list, nIcon);
            }
            }

            // CFolderList::CreateThumbnailFromIcon: a thumbnail in the list's background colour with the icon (at most 32 x 32) at its centre
            public static unsafe HBITMAP__* CreateThumbnailFromIcon(CFolderList* list, HICON__* hIcon)
            {	HDC__* hdc;
            void* hOld;
            int size;

            hdc = ThumbnailDC(list, 0, &hOld);
            // The icon is the smaller of the thumbnail's sides, capped at 32: a 96 by 64 thumbnail
            // draws 32, and a 24 by 24 thumbnail draws 24 at (0,0).
            size = (list->m_thumbnailCX < list->m_thumbnailCY) ? list->m_thumbnailCX : list->m_thumbnailCY;
            size = (size < 32) ? size : 32;
            // DI_NORMAL draws the icon with its mask, so the background colour shows around it.
            Gdi32.DrawIconEx(hdc, (list->m_thumbnailCX - size) / 2, (list->m_thumbnailCY - size) / 2, hIcon, size, size, 0, null, 3 /*DI_NORMAL*/);
            return EndThumbnail(hdc, hOld);
            }

            // a memory DC holding a new thumbnail-sized bitmap filled with the list's background colour, inside a frame when bFrame
            public static unsafe HDC__* ThumbnailDC(CFolderList* list, int bFrame, void** phOld)
            {	HDC__* hdcScreen;
            HDC__* hdc;
            int* rc;

            // The screen DC is needed only to make a compatible DC and bitmap, so it is released
            // at once.
            hdcScreen = User32.GetDC(null);
            hdc = Gdi32.CreateCompatibleDC(hdcScreen);
            *phOld = Gdi32.SelectObject(hdc, Gdi32.CreateCompatibleBitmap(hdcScreen, list->m_thumbnailCX, list->m_thumbnailCY));
            User32.ReleaseDC(null, hdcScreen);
            rc = (int*) malloc(16);
            rc[0] = rc[1] = 0;
            rc[2] = list->m_thumbnailCX;
            rc[3] = list->m_thumbnailCY;
            // With a frame, the whole rectangle is filled with the shadow colour and then the
            // inside is refilled, leaving a 1-pixel border.
            FillSolidRect(hdc, (bFrame != 0) ? GetSysColor(16 /*COLOR_3DSHADOW*/) : list->m_backColor, (tagRECT*) rc);
            // For a 96-pixel thumbnail the inner rectangle runs from 1 to 95.
            if (bFrame != 0)
            {	rc[0] = rc[1] = 1;
            rc[2] = list->m_thumbnailCX - 1;
            rc[3] = list->m_thumbnailCY - 1;
            FillSolidRect(hdc, list->m_backColor, (tagRECT*) rc);
            }
            free(rc);
            return hdc;
            }

            // the thumbnail drawn in the DC of ThumbnailDC, taken out of it; the DC is deleted
            public static unsafe HBITMAP__* EndThumbnail(HDC__* hdc, void* hOld)
            {	HBITMAP__* hbm;

            // Selecting the old object back releases the bitmap from the DC, so it can be returned
            // and used elsewhere.
            hbm = (HBITMAP__*) Gdi32.SelectObject(hdc, hOld);
            Gdi32.DeleteDC(hdc);
            return hbm;
            }

            // adds the framed thumbnail of a system icon to the thumbnail image list; its index
            public static unsafe int AddThumbnail(CFolderList* list, int nIcon)
            {	HICON__* hIcon;
            HBITMAP__* hbm;

            // Thumbnails are made from the large system image list. The icon handle is destroyed
            // once the framed bitmap exists.
            hIcon = ImageList_GetIcon(list->m_normalImageList._hImageList, nIcon, 0);
            hbm = CreateFramedThumbnail(list, hIcon);
            // The image list keeps its own copy of the bitmap, so the bitmap is deleted after
            // being added.
            list->m_lastThumbnailIndex = ImageList_Add(list->m_thumbnailImageList._hImageList, hbm, null);
            DeleteObject(hbm);
            DestroyIcon(hIcon);
            return list->m_lastThumbnailIndex;
            }

            // CFolderList::GetThumbnailIndex: the thumbnail of a system icon: a standard image, else the one made for it since the view showed thumbnails
            public static unsafe int GetThumbnailIndex(CFolderList* list, int nIcon)
            {	int nThumbnail;

            // Icons 0 to 2 already have thumbnails at the same indexes, from
            // InitThumbnailImageList.
            if (nIcon < 3)
            {	return nIcon;
            }
            // The map caches one thumbnail per system icon index, so each thumbnail is made once
            // until the list is rebuilt.
            if (MapPtrToPtrLookup(&list->m_thumbnailMap, (void*) nIcon, (void**) &nThumbnail) == 0)
            {	nThumbnail = AddThumbnail(list, nIcon);
            *(int*) MapPtrToPtrIndex(&list->m_thumbnailMap, (void*) nIcon) = nThumbnail;
            }
            return nThumbnail;
            }

            // CFolderList::GetColumnDisplayIndex: the column's place from the left; -1 when there is no such column
            public static unsafe int GetColumnDisplayIndex(CFolderList* list, ushort* columnName, int columnIndex)
            {
            return ColumnField(list, columnName, columnIndex, 0x105F /*LVM_GETCOLUMNW*/, 0x20 /*LVCF_ORDER*/, 7, -1);
            }

            // CFolderList::SetColumnDisplayIndex: moves the column to that place from the left; 0 when there is no such column
            public static unsafe int SetColumnDisplayIndex(CFolderList* list, ushort* columnName, int columnIndex, int displayIndex)
            {
            return (ColumnField(list, columnName, columnIndex, 0x1060 /*LVM_SETCOLUMNW*/, 0x20 /*LVCF_ORDER*/, 7, displayIndex) < 0) ? 0 : 1;
            }

            // CFolderList::FindColumn: the column of that name, or of that index when the name is empty; -1 when there is none
            public static unsafe int FindColumn(CFolderList* list, ushort* name, int index)
            {	int nCol;
            int nCount;

            nCount = *(int*)((int) list + 364);
            // A non-empty name wins over the index. An unknown name gives -1 even when the index
            // is valid.
            if ((name != null) && (*name != 0))
            {	for (nCol = 0; nCol < nCount; nCol++)
            {	if (wcscmp(name, (ushort*) *(int*) &ArrayElementAt(&list->m_columns, nCol)->m_name) == 0)
            {	return nCol;
            }
            }
            // No column has that name.
            return -1;
            }
            // With no name, the index counts only when it lies inside the column count.
            return ((index >= 0) && (index < nCount)) ? index : -1;
            }

            // gets (LVM_GETCOLUMNW) or sets (LVM_SETCOLUMNW) the int at nField of a column's LVCOLUMNW; its value, -1 when there is no such column
            public static unsafe int ColumnField(CFolderList* list, ushort* name, int index, uint msg, int mask, int nField, int value)
            {	int* lvc;
            int nCol;

            nCol = FindColumn(list, name, index);
            lvc = (int*) malloc(32);
            memset(lvc, 0, 32);
            // Only the masked field is read or written. For a set, it carries the new value in.
            lvc[0] = mask;
            lvc[nField] = value;
            // An unknown column or a failed message gives -1. Otherwise the field is returned,
            // which for a get is the control's value and for a set is the value written.
            value = ((nCol >= 0) && (SendMessageW((HWND__*) list->m_hWnd, msg, (uint) nCol, (int) lvc) != 0)) ? lvc[nField] : -1;
            free(lvc);
            return value;
            }

            // CFolderList::InitColumns: the shell's columns (the Desktop's GetDetailsOf), each after BeforeColumnAdd, with their SCIDs (MapColumnToSCID)
            public static unsafe void InitColumns(CFolderList* list)
            {	IShellFolder* psf;
            CustomColInfo* col;
            byte* sd;
            int nCol;

            // Earlier columns are dropped from m_columns before the shell's columns are added.
            ArraySetSize(&list->m_columns, 0, -1);
            SHGetDesktopFolder(&psf);
            sd = (byte*) malloc(272);
            col = ConstructCustomColInfo((CustomColInfo*) memset(malloc(40), 0, 40));
            // Columns are read until GetDetailsOf fails. The details give the format at 0, the
            // width in characters at 4 and the title pointer at 12, and the width becomes pixels
            // at 6 per character, so 20 characters give 120 pixels.
            for (nCol = 0; Shell32.ShellFolder_GetDetailsOf(psf, null, (uint) nCol, sd) == 0; nCol++)
            {	if (!GetFileView(&list->m_thisPointerHolder).FireBeforeColumnAddInt((ushort*) *(int*)(sd + 12), false))
            {	Shell32.ShellFolder_MapColumnToSCID(psf, (uint) nCol, (__MIDL___MIDL_itf_shobjidl_0196_0002*) col);
            // A BeforeColumnAdd handler that returns true skips the column. For an added column,
            // MapColumnToSCID has filled the start of col, and the shell column number is kept for
            // SetItemDetails.
            col->m_shellColumn = nCol;
            AssignSimpleString((ATL.CSimpleString*) &col->m_name, (ushort*) *(int*)(sd + 12));
            // InsertColumn copies col into m_columns, so the same buffer is reused for each
            // column.
            InsertColumn(list, col, *(int*) sd, *(int*)(sd + 4) * 6);
            }
            // The title is freed whether or not the column was added.
            free((void*) *(int*)(sd + 12));
            }
            DestroyCustomColInfo(col);
            free(col);
            free(sd);
            Shell32.ShellFolder_Release(psf);
            }

            // CFolderList::InsertColumn: adds the column to m_columns and at their end to the list; its index
            public static unsafe int InsertColumn(CFolderList* list, CustomColInfo* col, int fmt, int cx)
            {	int* lvc;
            int nCol;

            // ArrayAdd returns the new element's index. Columns are only ever appended, so it
            // matches the list column's index.
            nCol = ArrayAdd(&list->m_columns, col);
            lvc = (int*) malloc(32);
            memset(lvc, 0, 32);
            lvc[0] = 0xF /*LVCF_FMT | LVCF_WIDTH | LVCF_TEXT | LVCF_SUBITEM*/;
            lvc[1] = fmt;
            lvc[2] = cx;
            // The header text points into the copy stored in m_columns, and the subitem is the
            // same index.
            lvc[3] = *(int*) &ArrayElementAt(&list->m_columns, nCol)->m_name;
            lvc[5] = nCol;
            SendMessageW((HWND__*) list->m_hWnd, 0x1061 /*LVM_INSERTCOLUMNW*/, (uint) nCol, (int) lvc);
            free(lvc);
            return nCol;
            }

            // CFolderList::SetItemDetails: the item's texts in the shell's columns after the first (GetDetailsOf)
            public static unsafe void SetItemDetails(CFolderList* list, IShellFolder* psf, _ITEMIDLIST* lpiItem, int nItem)
            {	tagLVITEMW* lvi;
            byte* sd;
            int nCol;
            int nShellCol;

            lvi = (tagLVITEMW*) malloc(60);
            sd = (byte*) malloc(272);
            // Column 0 already holds the display name from insertion, so filling starts at column
            // 1.
            for (nCol = 1; nCol < *(int*)((int) list + 364); nCol++)
            {	nShellCol = ArrayElementAt(&list->m_columns, nCol)->m_shellColumn;
            // Columns of the program's (shell column -1) are left empty. The text from
            // GetDetailsOf is freed after the control copies it.
            if ((nShellCol >= 0) && (Shell32.ShellFolder_GetDetailsOf(psf, lpiItem, (uint) nShellCol, sd) == 0))
            {	memset(lvi, 0, 60);
            *(int*)((int) lvi + 8) = nCol;
            *(int*)((int) lvi + 20) = *(int*)(sd + 12);
            SendMessageW((HWND__*) list->m_hWnd, 0x1074 /*LVM_SETITEMTEXTW*/, (uint) nItem, (int) lvi);
            free((void*) *(int*)(sd + 12));
            }
            }
            free(sd);
            free(lvi);
            }

            // CFolderList::GroupItems: with EnableGroupView (not in list view) each item is in the group of its text in the sort column
            // (of a name, its first letter); the groups are in alphabetical order
            public static unsafe void GroupItems(CFolderList* list)
            {	StringArray* groups;
            tagLVITEMW* lvi;
            int* group;
            ushort* text;
            int nItem;
            int nGroup;
            int nPos;
            int nOrder;

            // Group view is off in the List view style or when it is not enabled.
            list->m_groupViewShown = ((list->m_enableGroupView != 0) && (list->m_viewStyle != (int) GalleNia.FileViewControl.ViewStyles.List)) ? 1 : 0;
            // All groups are removed first and rebuilt from the current items each time.
            SendMessageW((HWND__*) list->m_hWnd, 0x10A0 /*LVM_REMOVEALLGROUPS*/, 0, 0);
            SendMessageW((HWND__*) list->m_hWnd, 0x109D /*LVM_ENABLEGROUPVIEW*/, (uint) list->m_groupViewShown, 0);
            if (list->m_groupViewShown == 0)
            {	return;
            }
            // A zeroed local array of CStrings holds the group names, and its index is the group
            // ID.
            groups = (StringArray*) memset(malloc(20), 0, 20);
            lvi = (tagLVITEMW*) malloc(60);
            group = (int*) malloc(40);
            text = (ushort*) malloc(520);
            for (nItem = 0; nItem < GetItemCount((CListCtrl*) list); nItem++)
            {	memset(lvi, 0, 60);
            *(int*)((int) lvi + 8) = list->m_sortColumnIndex;
            *(int*)((int) lvi + 20) = (int) text;
            *(int*)((int) lvi + 24) = 260;
            SendMessageW((HWND__*) list->m_hWnd, 0x1073 /*LVM_GETITEMTEXTW*/, (uint) nItem, (int) lvi);
            // When sorting by shell column 0 (the name), or by an index past the columns, only the
            // first character is kept, in upper case: "report.txt" gives "R".
            if ((list->m_sortColumnIndex >= *(int*)((int) list + 364)) || (ArrayElementAt(&list->m_columns, list->m_sortColumnIndex)->m_shellColumn == 0))
            {	text[1] = 0;
            CharUpperBuffW(text, 1);
            }
            // The loop looks for an existing group and counts the names that sort before the text.
            nPos = 0;
            for (nGroup = 0; nGroup < *(int*)((int) groups + 8); nGroup++)
            {	nOrder = wcscmp((ushort*) *(int*)(*(int*)((int) groups + 4) + nGroup * 4), text);
            if (nOrder == 0)
            {	break;
            }
            // nPos ends as the insert position that keeps the groups alphabetical. With groups "B"
            // and "D" and the text "C", nPos is 1 and the new group's ID is 2.
            nPos = nPos + ((nOrder < 0) ? 1 : 0);
            }
            // No group matched, so nGroup equals the count, and a new group with that ID is added.
            if (nGroup == *(int*)((int) groups + 8))
            {	ArraySetSize(groups, nGroup + 1, -1);
            AssignSimpleString((ATL.CSimpleString*) (*(int*)((int) groups + 4) + nGroup * 4), text);
            memset(group, 0, 40);
            group[0] = 40;
            group[1] = 0x11 /*LVGF_HEADER | LVGF_GROUPID*/;
            group[2] = *(int*)(*(int*)((int) groups + 4) + nGroup * 4);
            // The group ID (offset 24) is its index in the array, not its position in the view.
            group[6] = nGroup;
            // LVM_INSERTGROUP puts the new group at nPos among the groups already shown.
            SendMessageW((HWND__*) list->m_hWnd, 0x1091 /*LVM_INSERTGROUP*/, (uint) nPos, (int) group);
            }
            memset(lvi, 0, 60);
            *(int*) lvi = 0x100 /*LVIF_GROUPID*/;
            *(int*)((int) lvi + 4) = nItem;
            *(int*)((int) lvi + 40) = nGroup;
            SendMessageW((HWND__*) list->m_hWnd, 0x104C /*LVM_SETITEMW*/, 0, (int) lvi);
            }
            // Resizing to zero releases each group name before the array's memory is freed.
            ArraySetSize(groups, 0, -1);
            free(text);
            free(group);
            free(lvi);
            free(groups);
            }
}
