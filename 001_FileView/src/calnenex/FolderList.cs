// CFolderList's members (and its helpers') that FileView.cs and BATCH2 call and the first commit does not hold.
using System;

partial class Module {
            // CFolderList::CFolderList: the defaults that FileView's properties name, for shell32 and comctl32 6.0 (the stand-ins' versions)
            public static unsafe CFolderList* ConstructFolderList(CFolderList* b)
            {
            st(&b->m_thisPointerHolder);
            lo((ATL.g*) &b->m_filePattern);
            lo((ATL.g*) &b->m_sortColumnName);
            fixed (char* pattern = "*.*")
            {	lw((ATL.j*) &b->m_filePattern, (ushort*) pattern);
            }
            b->m_headerArrowImageStyle = 1;
            b->m_backColor = GetSysColor(5);
            b->m_foreColor = GetSysColor(8);
            b->m_shellVersion = 393216;
            b->m_comctlVersion = 393216;
            b->m_controlBorderStyle = 2;
            b->m_dragDropSetting = 7;
            b->m_allowExecution = b->m_allowEntering = b->m_allowMultipleSelection = b->m_itemContextMenus = true;
            b->m_showSpecialFolders = b->m_showHiddenItems = b->m_showFolders = b->m_autoUpdate = true;
            b->m_doDefaultKeyHandling = b->m_allowRenaming = b->m_showInfoTips = b->m_allowDragDrop = true;
            b->m_allowBackgroundMenu = b->m_showUIDialogs = true;
            return b;
            }

            // CFolderList::~CFolderList
            public static unsafe void DestructFolderList(CFolderList* b)
            {
            pz(b, false);
            Mfc.SetWindowProcedure((CWnd*) b, null);
            free((void*) b->m_currentLFolderID);
            uc(&b->m_columns, 0, -1);
            lz((ATL.g*) &b->m_filePattern);
            lz((ATL.g*) &b->m_sortColumnName);
            su(&b->m_thisPointerHolder);
            }

            // CFolderList::GetItemData: the item's LVITEMDATA
            public static unsafe LVITEMDATA* ItemDataOf(CFolderList* b, int nItem)
            {	tagLVITEMW* lvi;
            LVITEMDATA* data;

            lvi = (tagLVITEMW*) malloc(60);
            memset(lvi, 0, 60);
            *(int*) lvi = 4 /*LVIF_PARAM*/;
            *(int*)((int) lvi + 4) = nItem;
            xo((CListCtrl*) b, lvi);
            data = (LVITEMDATA*) *(int*)((int) lvi + 32);
            free(lvi);
            return data;
            }

            // _AfxModifyStyle: CWnd::ModifyStyle (nStyleOffset GWL_STYLE) and ModifyStyleEx (GWL_EXSTYLE)
            public static unsafe int AfxModifyStyle(HWND__* hWnd, int nStyleOffset, uint dwRemove, uint dwAdd)
            {	uint dwStyle;
            uint dwNewStyle;

            dwStyle = (uint) GetWindowLongW(hWnd, nStyleOffset);
            dwNewStyle = (dwStyle & ~dwRemove) | dwAdd;
            if (dwStyle == dwNewStyle)
            {	return 0;
            }
            SetWindowLongW(hWnd, nStyleOffset, (int) dwNewStyle);
            return 1;
            }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint SHChangeNotifyRegister(HWND__* p0, int p1, int p2, uint p3, int p4, void* p5)
            { return Shell32.SHChangeNotifyRegister(p0, p1, p2, p3, p4, p5); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SHChangeNotifyDeregister(uint p0)
            { return Shell32.SHChangeNotifyDeregister(p0); }

            // CFolderList::FillList: lists the folder of the absolute PIDL lpi (null: the Desktop), which it takes over; bUpdateCurrent makes it the current folder
            public static unsafe void nj(CFolderList* b, _ITEMIDLIST* lpi, int bUpdateCurrent)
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

            if (lpi == null)
            {	lpi = Create(2);
            }
            SHGetDesktopFolder(&psf);
            psfFolder = psf;
            if ((*(ushort*) lpi != 0) &&
            (Shell32.ShellFolder_BindToObject(psf, lpi, null, null, (void**) &psfFolder) != 0))
            {	Shell32.ShellFolder_Release(psf);
            free(lpi);
            return;
            }
            if (psfFolder != psf)
            {	Shell32.ShellFolder_Release(psf);
            }
            if (b->m_hWnd == 0)
            {	Shell32.ShellFolder_Release(psfFolder);
            if (bUpdateCurrent == 0)
            {	free(lpi);
            return;
            }
            free((void*) b->m_currentLFolderID);
            b->m_currentLFolderID = (int) lpi;
            b->m_startingFolderShown = true;
            return;
            }
            view = mp(&b->m_thisPointerHolder);
            view.FireBeforeFillInt();
            wl((CListCtrl*) b);
            if (bUpdateCurrent != 0)
            {	free((void*) b->m_currentLFolderID);
            b->m_currentLFolderID = (int) lpi;
            if (b->m_shellNotifyID != 0)
            {	pz(b, true);
            }
            }
            pszPattern = ly((ATL.j*) &b->m_filePattern);
            lvi = (tagLVITEMW*) malloc(60);
            str = (_STRRET*) malloc(264);
            sfi = (_SHFILEINFOW*) malloc(692);
            Shell32.ShellFolder_EnumObjects(psfFolder, (HWND__*) b->m_hWnd,
            (uint) (0x20 /*SHCONTF_FOLDERS*/ | 0x40 /*SHCONTF_NONFOLDERS*/ | (b->m_showHiddenItems ? 0x80 /*SHCONTF_INCLUDEHIDDEN*/ : 0)), &penum);
            while ((Shell32.EnumIDList_Next(penum, 1, &lpiItem, &fetched) == 0) && (fetched == 1))
            {	attribs = 0x20000000 /*SFGAO_FOLDER*/ | 0x40000000 /*SFGAO_FILESYSTEM*/ | 0x400000 /*SFGAO_STREAM*/;
            Shell32.ShellFolder_GetAttributesOf(psfFolder, 1, &lpiItem, &attribs);
            bFolder = ni(b, attribs);
            Shell32.ShellFolder_GetDisplayNameOf(psfFolder, lpiItem, 0, str);
            if (((bFolder != 0) && !b->m_showFolders) ||
            (((attribs & 0x40000000) == 0) && !b->m_showSpecialFolders) ||
            ((bFolder == 0) && (*pszPattern != 0) && (PathMatchSpecW((ushort*) *(int*)((int) str + 4), pszPattern) == 0)))
            {	free((void*) *(int*)((int) str + 4));
            free(lpiItem);
            continue;
            }
            data = nl((LVITEMDATA*) @new(12));
            *(int*) data = (int) lpiItem;
            *(int*)((int) data + 4) = (int) ConcatPidls(lpi, lpiItem);
            SHGetFileInfoW((ushort*) *(int*)((int) data + 4), 0, sfi, 692, 0x4000 /*SHGFI_SYSICONINDEX*/ | 0x8 /*SHGFI_PIDL*/ | 0x1 /*SHGFI_SMALLICON*/);
            memset(lvi, 0, 60);
            *(int*) lvi = 7 /*LVIF_TEXT | LVIF_IMAGE | LVIF_PARAM*/;
            CheckBoxState(b, lvi);
            *(int*)((int) lvi + 4) = wj((CListCtrl*) b);
            *(int*)((int) lvi + 20) = *(int*)((int) str + 4);
            *(int*)((int) lvi + 28) = *(int*)((int) sfi + 4);
            *(int*)((int) lvi + 32) = (int) data;
            view.FireAfterItemAddInt(wh((CListCtrl*) b, lvi));
            free((void*) *(int*)((int) str + 4));
            }
            Shell32.EnumIDList_Release(penum);
            Shell32.ShellFolder_Release(psfFolder);
            free(sfi);
            free(str);
            free(lvi);
            if (bUpdateCurrent == 0)
            {	free(lpi);
            }
            view.FireAfterFillInt();
            if (bUpdateCurrent != 0)
            {	view.FireCurrentFolderChangedInt();
            }
            }

            // CustomColInfo::operator=
            public static unsafe CustomColInfo* no(CustomColInfo* b, CustomColInfo* c)
            {
            throw new NotImplementedException();
            }

            // ShellNewItem::ShellNewItem
            public static unsafe ShellNewItem* nw(ShellNewItem* b)
            {
            throw new NotImplementedException();
            }

            // ShellNewItem::~ShellNewItem
            public static unsafe void nx(ShellNewItem* b)
            {
            throw new NotImplementedException();
            }

            // CFolderList::GoUp: lists the parent of the current folder; the Desktop has none
            public static unsafe void ny(CFolderList* b)
            {	_ITEMIDLIST* lpiParent;
            _ITEMIDLIST* lpiLast;

            if ((b->m_currentLFolderID == 0) || (*(ushort*) b->m_currentLFolderID == 0))
            {	return;
            }
            lpiParent = ConcatPidls(null, (_ITEMIDLIST*) b->m_currentLFolderID);
            lpiLast = lpiParent;
            while (*(ushort*) Next(lpiLast) != 0)
            {	lpiLast = Next(lpiLast);
            }
            *(ushort*) lpiLast = 0;
            nj(b, lpiParent, 1);
            }

            // CFolderList::RefreshView: lists the current folder again
            public static unsafe void nz(CFolderList* b)
            {
            if (b->m_hWnd != 0)
            {	nj(b, ConcatPidls(null, (_ITEMIDLIST*) b->m_currentLFolderID), 0);
            }
            }

            // CFolderList::SelectCurrentFolder: the folder dialog (the new style when flag is set) chooses the folder to list
            public static unsafe void oc(CFolderList* b, bool flag)
            {	_browseinfoW* bi;
            _ITEMIDLIST* lpi;

            bi = (_browseinfoW*) malloc(32);
            memset(bi, 0, 32);
            *(int*) bi = b->m_hWnd;
            *(int*)((int) bi + 16) = 1 /*BIF_RETURNONLYFSDIRS*/ | (flag ? 0x40 /*BIF_NEWDIALOGSTYLE*/ : 0);
            lpi = SHBrowseForFolderW(bi);
            free(bi);
            if (lpi != null)
            {	nj(b, lpi, 1);
            }
            }

            // CFolderList::SetHeaderSortArrow
            public static unsafe void pn(CFolderList* b)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SortItems
            public static unsafe void pp(CFolderList* b)
            {
            throw new NotImplementedException();
            }

            // CFolderList::Init: subclasses the control's window, sets its styles, colours and image lists, and lists the starting folder
            public static unsafe void pq(CFolderList* b, HWND__* hWnd)
            {	_ITEMIDLIST* lpiDesktop;
            _SHFILEINFOW* sfi;
            int nView;

            Mfc.SetWindowProcedure((CWnd*) b, folderListProc);
            if (aee((CWnd*) b, hWnd) == 0)
            {	return;
            }
            nView = (b->m_viewStyle == 4) ? 0 : b->m_viewStyle;
            acb((CWnd*) b, 0x10F, (uint) (nView | 0x40 /*LVS_SHAREIMAGELISTS*/ | (b->m_allowMultipleSelection ? 0 : 0x4 /*LVS_SINGLESEL*/) |
            ((b->m_hideSelection != 0) ? 0 : 0x8 /*LVS_SHOWSELALWAYS*/) | ((nView == 2) ? 0 : 0x100 /*LVS_AUTOARRANGE*/)), 0);
            SendMessageW(hWnd, 0x1036 /*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 0x579, (b->m_showGGridlines ? 0x1 : 0) |
            (b->m_allowTrackItemSelection ? 0x8 : 0) | ((b->m_allowHeaderDragDrop != 0) ? 0x10 : 0) | (b->m_showItemFullRowSelect ? 0x20 : 0) |
            (b->m_showHotTrackUnderline ? 0x40 : 0) | (b->m_useFlatScrollbar ? 0x100 : 0) | (b->m_showInfoTips ? 0x400 : 0));
            if (b->m_showItemCheckBoxes)
            {	rj(b, null, 0, 0);
            }
            vm((CListCtrl*) b, b->m_backColor);
            vk((CListCtrl*) b, b->m_backColor);
            vl((CListCtrl*) b, b->m_foreColor);
            lpiDesktop = Create(2);
            sfi = (_SHFILEINFOW*) malloc(692);
            b->m_smallImageList.ImageList = (int) SHGetFileInfoW((ushort*) lpiDesktop, 0, sfi, 692, 0x4000 | 0x8 | 0x1);
            b->m_normalImageList.ImageList = (int) SHGetFileInfoW((ushort*) lpiDesktop, 0, sfi, 692, 0x4000 | 0x8);
            free(sfi);
            free(lpiDesktop);
            SendMessageW(hWnd, 0x1003 /*LVM_SETIMAGELIST*/, 1 /*LVSIL_SMALL*/, b->m_smallImageList.ImageList);
            SendMessageW(hWnd, 0x1003 /*LVM_SETIMAGELIST*/, 0 /*LVSIL_NORMAL*/, b->m_normalImageList.ImageList);
            np(b);
            }

            // CFolderList::ExecuteCmdForAllSelected
            public static unsafe void ps(CFolderList* b, int cmd)
            {
            throw new NotImplementedException();
            }

            // CFolderList::ExecuteCmdForFolder
            public static unsafe void pu(CFolderList* b, int cmd)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetCurrentFolder: lists the folder of a path
            public static unsafe void px(CFolderList* b, ushort* path)
            {	IShellFolder* psf;
            _ITEMIDLIST* lpi;

            SHGetDesktopFolder(&psf);
            if (Shell32.ShellFolder_ParseDisplayName(psf, (HWND__*) b->m_hWnd, null, path, null, &lpi, null) == 0)
            {	nj(b, lpi, 1);
            }
            Shell32.ShellFolder_Release(psf);
            }

            // CFolderList::SetToSpecialFolder: lists a special folder (CSIDL)
            public static unsafe void py(CFolderList* b, int csidl)
            {	_ITEMIDLIST* lpi;
            if (SHGetSpecialFolderLocation((HWND__*) b->m_hWnd, csidl, &lpi) == 0)
            {	nj(b, lpi, 1);
            }
            }

            // CFolderList::SetAutoUpdate: registers the current folder for the shell's change notifications (WM_USER + 101), or ends that
            public static unsafe void pz(CFolderList* b, bool enable)
            {	int* entry;
            if (b->m_shellNotifyID != 0)
            {	SHChangeNotifyDeregister((uint) b->m_shellNotifyID);
            b->m_shellNotifyID = 0;
            }
            if (!enable || (b->m_hWnd == 0))
            {	return;
            }
            if (!listeningToShell)
            {	Shell32.Changed += ShellChanged;
            listeningToShell = true;
            }
            entry = (int*) malloc(8);
            entry[0] = b->m_currentLFolderID;
            entry[1] = 0;
            b->m_shellNotifyID = (int) SHChangeNotifyRegister((HWND__*) b->m_hWnd, 3 /*SHCNRF_InterruptLevel | SHCNRF_ShellLevel*/,
            0x7FFFFFFF /*SHCNE_ALLEVENTS*/, 0x465, 1, entry);
            free(entry);
            }

            // CFolderList::SetCurrentPIDL: lists the folder of an absolute PIDL (0: the Desktop)
            public static unsafe void qa(CFolderList* b, int lpi)
            {
            nj(b, ConcatPidls(null, (_ITEMIDLIST*) lpi), 1);
            }

            // CFolderList::GetItemFromName: the index of the item whose display name is name, or -1
            public static unsafe int qb(CFolderList* b, ushort* name)
            {	int* lvfi;
            ATL.g* str;
            int nItem;

            str = LowString(name);
            lvfi = (int*) malloc(24);
            memset(lvfi, 0, 24);
            lvfi[0] = 2 /*LVFI_STRING*/;
            lvfi[1] = (int) ly((ATL.j*) str);
            nItem = SendMessageW(b->m_hWnd, 0x1053 /*LVM_FINDITEMW*/, 0xFFFFFFFF, (int) lvfi);
            free(lvfi);
            FreeString(str);
            return nItem;
            }

            // CFolderList::SortByColumn
            public static unsafe void qc(CFolderList* b, ushort* columnName, int columnIndex, int sortOrder)
            {
            throw new NotImplementedException();
            }

            // CFolderList::AddCustomColumn
            public static unsafe int qi(CFolderList* b, ushort* name, int justification, int width)
            {
            throw new NotImplementedException();
            }

            // CFolderList::DeleteCustomColumn
            public static unsafe int qj(CFolderList* b, ushort* name)
            {
            throw new NotImplementedException();
            }

            // CFolderList::AddCustomContextMenuItem
            public static unsafe int qk(CFolderList* b, ushort* text, int state)
            {
            throw new NotImplementedException();
            }

            // CFolderList::AddCustomItem: adds an item of the program's own (no PIDL) with a display name and an icon index at the end of the list
            public static unsafe int ql(CFolderList* b, ushort* displayName, int iconIndex)
            {	LVITEMDATA* data;
            tagLVITEMW* lvi;
            ATL.g* str;
            int nItem;

            data = nl((LVITEMDATA*) @new(12));
            *(int*) data = 0;
            *(int*)((int) data + 4) = 0;
            str = LowString(displayName);
            lvi = ItemStruct(wj((CListCtrl*) b), 7 /*LVIF_TEXT | LVIF_IMAGE | LVIF_PARAM*/, 0);
            CheckBoxState(b, lvi);
            *(int*)((int) lvi + 20) = (int) ly((ATL.j*) str);
            *(int*)((int) lvi + 28) = iconIndex;
            *(int*)((int) lvi + 32) = (int) data;
            nItem = wh((CListCtrl*) b, lvi);
            free(lvi);
            FreeString(str);
            return nItem;
            }

            // CFolderList::CreateNewFolder
            public static unsafe bool qo(CFolderList* b, int editNow)
            {
            throw new NotImplementedException();
            }

            // CFolderList::CreateNewFolderFromName
            public static unsafe bool qp(CFolderList* b, ushort* name)
            {
            throw new NotImplementedException();
            }

            // CFolderList::GetColumnName
            public static unsafe ushort* qq(CFolderList* b, ushort* columnName, int columnIndex)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetColumnName
            public static unsafe void qr(CFolderList* b, ushort* columnName, int columnIndex, ushort* newName)
            {
            throw new NotImplementedException();
            }

            // CFolderList::GetColumnTextJustification
            public static unsafe int qs(CFolderList* b, ushort* columnName, int columnIndex)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetColumnTextJustification
            public static unsafe void qt(CFolderList* b, ushort* columnName, int columnIndex, int justification)
            {
            throw new NotImplementedException();
            }

            // CFolderList::GetColumnWidth
            public static unsafe int qu(CFolderList* b, ushort* columnName, int columnIndex)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetColumnWidth
            public static unsafe void qv(CFolderList* b, ushort* columnName, int columnIndex, int width)
            {
            throw new NotImplementedException();
            }

            // CFolderList::CreateFramedThumbnail (from an icon)
            public static unsafe HBITMAP__* rd(CFolderList* b, HICON__* hIcon)
            {
            throw new NotImplementedException();
            }

            // CFolderList::CreateFramedThumbnail (from a bitmap)
            public static unsafe HBITMAP__* re(CFolderList* b, HBITMAP__* hBitmap)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetCheckBoxBitmaps: the check boxes (state image 1 unchecked, 2 checked) from a strip of boxes checkBoxWidth wide on crTransparent
            // (checked, then unchecked, each normal, focused, hover), else those shown or the system's; none while they are hidden
            public static unsafe void rj(CFolderList* b, HBITMAP__* hBitmap, int checkBoxWidth, uint crTransparent)
            {	_IMAGELIST* himl;
            HICON__* hChecked;
            HICON__* hUnchecked;
            int nItem;

            if (b->m_hWnd == 0)
            {	return;
            }
            himl = null;
            if (b->m_showItemCheckBoxes)
            {	if (hBitmap != null)
            {	himl = Comctl32.ImageList_Create(checkBoxWidth, checkBoxWidth, 0x21 /*ILC_COLOR32 | ILC_MASK*/, 6, 0);
            ImageList_AddMasked((int) himl, hBitmap, crTransparent);
            hChecked = Comctl32.ImageList_GetIcon(himl, 0, 0);
            hUnchecked = Comctl32.ImageList_GetIcon(himl, 3, 0);
            ImageList_ReplaceIcon((int) himl, 0, hUnchecked);
            ImageList_ReplaceIcon((int) himl, 1, hChecked);
            DestroyIcon(hChecked);
            DestroyIcon(hUnchecked);
            }
            else if (SendMessageW(b->m_hWnd, 0x1002 /*LVM_GETIMAGELIST*/, 2 /*LVSIL_STATE*/, 0) != 0)
            {	return;
            }
            else
            {	hBitmap = User32.LoadBitmapW(null, (ushort*) 32759 /*OBM_CHECKBOXES*/);
            himl = Comctl32.ImageList_Create(13, 13, 0x21, 4, 0);
            ImageList_Add((int) himl, hBitmap, 0);
            DeleteObject(hBitmap);
            }
            for (nItem = wj((CListCtrl*) b) - 1; nItem >= 0; nItem--)
            {	if (vw((CListCtrl*) b, nItem, 0xF000) == 0)
            {	abl((CListCtrl*) b, nItem, 0x1000, 0xF000);
            }
            }
            }
            Comctl32.ImageList_Destroy((_IMAGELIST*) SendMessageW(b->m_hWnd, 0x1003 /*LVM_SETIMAGELIST*/, 2 /*LVSIL_STATE*/, (int) himl));
            }

            // CFolderList::InitThumbnailImageList: puts the standard images into the new thumbnail image list
            public static unsafe void rz(CFolderList* b)
            {
            throw new NotImplementedException();
            }

            // CFolderList::CreateThumbnailFromIcon
            public static unsafe HBITMAP__* sa(CFolderList* b, HICON__* hIcon)
            {
            throw new NotImplementedException();
            }

            // CFolderList::GetColumnDisplayIndex
            public static unsafe int sd(CFolderList* b, ushort* columnName, int columnIndex)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetColumnDisplayIndex
            public static unsafe int se(CFolderList* b, ushort* columnName, int columnIndex, int displayIndex)
            {
            throw new NotImplementedException();
            }
}
