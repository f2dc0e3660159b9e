// CFolderList's members (and its helpers') that FileView.cs and BATCH2 call and the first commit does not hold.
using System;

partial class Module {
            // CFolderList::FillList: lists the folder of the PIDL
            public static unsafe void nj(CFolderList* b, _ITEMIDLIST* lpi, int bUpdateCurrent)
            {
            throw new NotImplementedException();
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

            // CFolderList::GoUp
            public static unsafe void ny(CFolderList* b)
            {
            throw new NotImplementedException();
            }

            // CFolderList::RefreshView
            public static unsafe void nz(CFolderList* b)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SelectCurrentFolder (a folder dialog)
            public static unsafe void oc(CFolderList* b, bool flag)
            {
            throw new NotImplementedException();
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

            // CFolderList::Init: subclasses the control's window and lists the starting folder
            public static unsafe void pq(CFolderList* b, HWND__* hWnd)
            {
            throw new NotImplementedException();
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

            // CFolderList::SetCurrentFolder
            public static unsafe void px(CFolderList* b, ushort* path)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetToSpecialFolder
            public static unsafe void py(CFolderList* b, int csidl)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetAutoUpdate: starts or stops the shell change notifications
            public static unsafe void pz(CFolderList* b, bool enable)
            {
            throw new NotImplementedException();
            }

            // CFolderList::SetCurrentPIDL
            public static unsafe void qa(CFolderList* b, int lpi)
            {
            throw new NotImplementedException();
            }

            // CFolderList::GetItemFromName
            public static unsafe int qb(CFolderList* b, ushort* name)
            {
            throw new NotImplementedException();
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

            // CFolderList::AddCustomItem
            public static unsafe int ql(CFolderList* b, ushort* displayName, int iconIndex)
            {
            throw new NotImplementedException();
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

            // CFolderList::SetCheckBoxBitmaps
            public static unsafe void rj(CFolderList* b, HBITMAP__* hBitmap, int checkBoxWidth, uint crTransparent)
            {
            throw new NotImplementedException();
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
