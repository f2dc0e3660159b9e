// CFolderList's message map: the list view's notifications and the messages its members handle.
using System;

partial class Module {
            static readonly unsafe WindowProcedure folderListProc = FolderListProc;
            static bool listeningToShell;

            // CFolderList's message map (ON_NOTIFY_REFLECT and ON_MESSAGE entries)
            public static unsafe int FolderListProc(CWnd* wnd, uint message, uint wParam, int lParam)
            {	CFolderList* b;
            int result;

            b = (CFolderList*) wnd;
            result = 0;
            switch (message)
            {
            case 0x004E /*WM_NOTIFY*/:
            switch (*(int*)(lParam + 8))
            {
            case -3 /*NM_DBLCLK*/:
            OnDblClk(b, (tagNMHDR*) lParam, &result);
            return result;
            case -103 /*LVN_DELETEITEM*/:
            OnDeleteItem(b, (tagNMHDR*) lParam, &result);
            return result;
            }
            break;
            case 0x0002 /*WM_DESTROY*/:
            pz(b, false);
            break;
            case 0x0465 /*WM_USER + 101: a shell change in the current folder*/:
            nz(b);
            return 0;
            }
            return Mfc.WndDefault(wnd);
            }

            // CFolderList::OnDblClk: enters a folder (AllowDiveIntoFolders) or opens a file (AllowFileExecution)
            public static unsafe void OnDblClk(CFolderList* b, tagNMHDR* pNMHDR, int* pResult)
            {	LVITEMDATA* data;
            _SHFILEINFOW* sfi;
            ushort* path;
            int nItem;

            *pResult = 0;
            nItem = *(int*)((int) pNMHDR + 12);
            if ((nItem < 0) || mp(&b->m_thisPointerHolder).FireItemDblClickInt(nItem))
            {	return;
            }
            data = ItemDataOf(b, nItem);
            if ((data == null) || (*(int*)((int) data + 4) == 0))
            {	return;
            }
            sfi = (_SHFILEINFOW*) malloc(692);
            *(int*)((int) sfi + 8) = 0x20000000 /*SFGAO_FOLDER*/ | 0x40000000 /*SFGAO_FILESYSTEM*/ | 0x400000 /*SFGAO_STREAM*/;
            SHGetFileInfoW((ushort*) *(int*)((int) data + 4), 0, sfi, 692, 0x800 /*SHGFI_ATTRIBUTES*/ | 0x20000 /*SHGFI_ATTR_SPECIFIED*/ | 0x8 /*SHGFI_PIDL*/);
            if (ni(b, (uint) *(int*)((int) sfi + 8)) != 0)
            {	if (b->m_allowEntering)
            {	nj(b, ConcatPidls(null, (_ITEMIDLIST*) *(int*)((int) data + 4)), 1);
            }
            }
            else if (b->m_allowExecution)
            {	path = (ushort*) malloc(520);
            if (SHGetPathFromIDListW((_ITEMIDLIST*) *(int*)((int) data + 4), path) != 0)
            {	ShellExecuteW((HWND__*) b->m_hWnd, null, path, null, null, 1 /*SW_SHOWNORMAL*/);
            }
            free(path);
            }
            free(sfi);
            }

            // CFolderList::OnDeleteItem: frees the item's LVITEMDATA and its PIDLs
            public static unsafe void OnDeleteItem(CFolderList* b, tagNMHDR* pNMHDR, int* pResult)
            {	LVITEMDATA* data;
            data = (LVITEMDATA*) *(int*)((int) pNMHDR + 40);
            if (data != null)
            {	free((void*) *(int*) data);
            free((void*) *(int*)((int) data + 4));
            ns(data);
            delete(data);
            }
            *pResult = 0;
            }
}
