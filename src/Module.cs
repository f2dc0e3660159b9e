using System;
using System.Runtime.InteropServices;

partial class Module {
    /// <summary>
    /// Each extern below has no managed body. The Unmanaged and PreserveSig options mark the
    /// implementation as native code whose return value, an HRESULT or BOOL included, comes back
    /// unchanged rather than being turned into an exception. SuppressUnmanagedCodeSecurity drops
    /// the runtime's unmanaged-code permission check on every call. Pointer parameters are native
    /// objects owned by the caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
            System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute]
        public static extern unsafe void DataSourceCacheGlobalData(
            COleDataSource* p0, 
            ushort p1, 
            void* p2, 
            tagFORMATETC* p3);


            /// <summary>
            /// GlobalUnlock undoes one GlobalLock (31) on the same handle. In the Win32 global
            /// memory API a handle filled for a clipboard or OLE medium is first locked, then
            /// written through the returned pointer, and then unlocked before it is handed on.
            /// GlobalFree (51) releases the handle only when nothing else has taken ownership of
            /// it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GlobalUnlock(
                void* p0);

            /// <summary>
            /// Forwarders like this one have a body that passes the arguments straight to a managed
            /// class, Crt here, and returns its result. memcpy requires source and destination not
            /// to overlap. ArraySetSize uses it to copy into a fresh block, while ArrayRemoveAt
            /// uses memmove (457) because it shifts elements within one block.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void* memcpy(
                void* p0, 
                void* p1, 
                uint p2)
            { return Crt.memcpy(p0, p1, p2); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* GlobalLock(
                void* p0);

            /// <summary>
            /// GlobalAlloc takes allocation flags and a byte size and returns a handle, typed void*
            /// here. GlobalLock turns that handle into a usable pointer, and GlobalSize (84)
            /// reports how many bytes it holds.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* GlobalAlloc(
                uint p0, 
                uint p1);

            /// <summary>
            /// strlen counts bytes up to the first zero byte of a narrow string, whereas wcslen
            /// (138) counts 16-bit units.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint strlen(
                sbyte* p0)
            { return Crt.strlen(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* GlobalFree(
                void* p0);

            /// <summary>
            /// ReleaseStgMedium frees whatever a STGMEDIUM holds, so a medium that a data-object
            /// call has filled is released through it once its contents have been read.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void ReleaseStgMedium(
                tagSTGMEDIUM* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int _AfxCopyStgMedium(
                ushort p0, 
                tagSTGMEDIUM* p1, 
                tagSTGMEDIUM* p2);

            /// <summary>
            /// DataObjectGetData and DataObjectIsDataAvailable (91) take the clipboard format as a
            /// ushort. A registered format number fits in that width, because Win32 hands out
            /// registered formats in the range 0xC000 to 0xFFFF.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DataObjectGetData(
                COleDataObject* p0, 
                ushort p1, 
                tagSTGMEDIUM* p2, 
                tagFORMATETC* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint GlobalSize(
                void* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DataObjectIsDataAvailable(
                COleDataObject* p0, 
                ushort p1, 
                tagFORMATETC* p2);

            /// <summary>
            /// DragQueryFileW follows the shell rule for its index argument. An index of 0xFFFFFFFF
            /// returns the number of dropped files. A null buffer returns the length of one name in
            /// characters, not counting the terminator. A buffer of p3 characters receives the name
            /// itself.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint DragQueryFileW(
                HDROP__* p0, 
                uint p1, 
                ushort* p2, 
                uint p3);

            /// <summary>
            /// The Construct* externs marked SpecialName take the object's storage as their first
            /// argument and return a pointer of the same type, the convention that
            /// ConstructListItem and ConstructString follow in the shown code. The Destroy*
            /// externs, this one included, end an object made that way on the same storage.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroySharedFile(
                CSharedFile* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyArchive(
                CArchive* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* SharedFileDetach(
                CSharedFile* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void ArchiveClose(
                CArchive* p0);

            /// <summary>
            /// wcslen counts 16-bit code units before the terminator, so byte sizes need a factor
            /// of two plus one unit for the zero. SetBkImage reserves 2 * (wcslen + 1) bytes for
            /// this reason, which is 22 bytes for a 10-unit URL.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint wcslen(
                ushort* p0)
            { return Crt.wcslen(p0); }

            /// <summary>
            /// ArchiveWrite takes its byte count as a uint. The SerializeElements overloads split
            /// their element runs so that no single call passes more than 2147483647 bytes.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void ArchiveWrite(
                CArchive* p0, 
                void* p1, 
                uint p2);

            /// <summary>
            /// ConstructArchive places a CArchive in caller memory over a CFile. ArraySerialize
            /// reads bit 0 of the int at byte 24 of such an archive: the bit is set when loading
            /// and clear when storing.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CArchive* ConstructArchive(
                CArchive* p0, 
                CFile* p1, 
                uint p2, 
                int p3, 
                void* p4);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CSharedFile* ConstructSharedFile(
                CSharedFile* p0, 
                uint p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DataSourceSetClipboard(
                COleDataSource* p0);

            /// <summary>
            /// DeleteObject frees a GDI object handle such as a bitmap, pen or font. The object
            /// must not be selected into any device context at that moment.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int DeleteObject(
                void* p0)
            { return Gdi32.DeleteObject(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DataSourceCacheData(
                COleDataSource* p0, 
                ushort p1, 
                tagSTGMEDIUM* p2, 
                tagFORMATETC* p3);

            /// <summary>
            /// SHGetDesktopFolder stores an IShellFolder for the root of the shell namespace and
            /// holds one reference on it for the caller. That is why ListViewCompareProc releases
            /// the folder after each comparison.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SHGetDesktopFolder(
                IShellFolder** p0)
            { return Shell32.SHGetDesktopFolder(p0); }

            /// <summary>
            /// AfxThrowOleException and AfxThrowMemoryException (208) are the two targets of
            /// ThrowHResult: the out-of-memory HRESULT goes to the second, and any other code goes
            /// to the first.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern void AfxThrowOleException(
                int p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern void AfxThrowMemoryException();

            /// <summary>
            /// SizeofResource, LoadResource (229), LockResource (222) and FindResourceW (255) form
            /// the Win32 resource path. A resource is found by name and type, loaded to get a
            /// handle, and locked to get a pointer to its bytes, and its size can be asked for.
            /// GetStringResourceImage starts that path for string tables.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint SizeofResource(
                HINSTANCE__* p0, 
                HRSRC__* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* LockResource(
                void* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* LoadResource(
                HINSTANCE__* p0, 
                HRSRC__* p1);

            /// <summary>
            /// A CListItem owns nothing: ConstructListItem fills it with a list pointer and a row
            /// index only, so ending one has no work to do.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void DestroyListItem(
                CListItem* item)
            { }

            /// <summary>
            /// Reads the row index that ConstructListItem stored at byte 4. Every ListItem accessor
            /// below reaches its row through this value.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ListItemGetIndex(
                CListItem* item)
            { return *(System.Int32*)((System.Int32) item + 4); }

            /// <summary>
            /// Lays out a CListItem as two 32-bit words: the CFolderList pointer at byte 0, which
            /// the accessors cast to CListCtrl or CFolderList as needed, and the row index at byte
            /// 4. The index is copied, not tracked, so after rows are inserted or deleted above it
            /// the item names whichever row now sits at that position. Storing a pointer as Int32
            /// requires a 32-bit process.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe CListItem* ConstructListItem(
                CListItem* item, 
                CFolderList* list, 
                int nItem)
            { *(System.Int32*)((System.Int32) item) = (System.Int32) list; *(System.Int32*)((System.Int32) item + 4) = nItem; return item; }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HRSRC__* FindResourceW(
                HINSTANCE__* p0, 
                ushort* p1, 
                ushort* p2);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ListItemGetIconIndex(
                CListItem* item)
            {	tagLVITEMW* lvi;
            int nImage;
            // ItemStruct builds an item record with mask 2 for this row. The record is read after
            // the GetItem message and then passed to free, as every ItemStruct record in this
            // class is. In the 32-bit LVITEMW layout, byte 28 is iImage, the image-list index that
            // the control fills in.
            lvi = ItemStruct(ListItemGetIndex(item), 2, 0);
            // The list pointer at byte 0 of the item is cast to CListCtrl, and GetItem sends
            // message 4171 to the window handle stored at byte 28 of that control.
            GetItem((CListCtrl*) *(System.Int32*) item, lvi);
            nImage = *(System.Int32*)((System.Int32) lvi + 28);
            // The icon index was copied into nImage before this free, so the record is not read
            // after it is released.
            free(lvi);
            return nImage;
            }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetIconIndex(
                CListItem* item, 
                int iconIndex)
            {	tagLVITEMW* lvi;
            // Uses the same mask-2 record as ListItemGetIconIndex and sets iImage at byte 28.
            lvi = ItemStruct(ListItemGetIndex(item), 2, 0);
            *(System.Int32*)((System.Int32) lvi + 28) = iconIndex;
            // SetItem (message 4172) stores the record. The record is freed after the message
            // returns, when the control no longer reads it.
            SetItem((CListCtrl*) *(System.Int32*) item, lvi);
            free(lvi);
            }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ListItemGetAttributes(
                CListItem* item, 
                int mask)
            {	_SHFILEINFOW* sfi;
            int attribs;
            // SHGFI_ATTR_SPECIFIED makes the shell treat the attribute word passed in as the set
            // of attributes to query, so only the bits in mask are asked for. Byte 8 of
            // SHFILEINFOW is dwAttributes, which holds the answer.
            sfi = ItemFileInfo(item, 0x800 /*SHGFI_ATTRIBUTES*/ | 0x20000 /*SHGFI_ATTR_SPECIFIED*/, (uint) mask);
            attribs = *(System.Int32*)((System.Int32) sfi + 8);
            free(sfi);
            return attribs;
            }

            /// <summary>
            /// State bit 2 is the selection bit that ListItemSetSelected writes. GetItemState with
            /// mask 2 returns 2 for a selected row and 0 otherwise, so any nonzero result means
            /// selected.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool ListItemGetSelected(
                CListItem* item)
            { return GetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), 2) != 0; }

            /// <summary>
            /// Passes state 2 or 0 with mask 2, so only the selection bit changes. The bits written
            /// by the other ListItem setters in the same state word keep their values.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetSelected(
                CListItem* item, 
                bool selected)
            { SetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), selected ? 2u : 0u, 2); }

            /// <summary>
            /// The overlay index occupies bits 8 to 11 of the item state. Masking with 0xF00 and
            /// shifting right by 8 recovers it: a state of 0x0302 gives 3.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ListItemGetOverlayIndex(
                CListItem* item)
            { return (int) (GetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), 0xF00) >> 8); }

            /// <summary>
            /// Shifts the index into bits 8 to 11 and passes mask 0xF00, so no other state bits
            /// change; index 3 becomes 0x300. Bits of a larger index that fall outside the mask are
            /// not applied, because the state message only alters bits named in the mask.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetOverlayIndex(
                CListItem* item, 
                int overlayIndex)
            { SetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), (uint) overlayIndex << 8, 0xF00); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetColumnText(
                CListItem* item, 
                ushort* columnName, 
                int columnIndex, 
                ushort* text)
            {	tagLVITEMW* lvi;
            ATL.CString* str;
            // LowString wraps text in a CString that FreeString releases at the end. The record
            // will point into that string's buffer, so the string must outlive the SendMessageW
            // call.
            str = LowString(text);
            // Mask 1 asks for text. The third argument, FindColumn's answer for the column name
            // and index, becomes the subitem, so the record targets the text of one column of this
            // row.
            lvi = ItemStruct(ListItemGetIndex(item), 1, FindColumn((CFolderList*) *(System.Int32*) item, columnName, columnIndex));
            *(System.Int32*)((System.Int32) lvi + 20) = (System.Int32) GetStringPointer((ATL.CSimpleString*) str);
            // Byte 20 of the record, pszText, was just pointed at the CString's buffer. Message
            // 4212, with the row index as wParam, carries the record to the window handle at byte
            // 28 of the list object.
            SendMessageW((HWND__*) *(System.Int32*)(*(System.Int32*) item + 28), 4212, (uint) ListItemGetIndex(item), (int) lvi);
            // The record and then the string are released only after SendMessageW returns, because
            // the control reads the text during the call.
            free(lvi);
            FreeString(str);
            }

            /// <summary>
            /// Looks up the per-row data record. Byte 4 of that record holds the item's ID list
            /// pointer, which ListItemGetPath and ListViewCompareProc also read at that offset. A
            /// missing record gives 0 instead of a pointer.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ListItemGetPIDL(
                CListItem* item)
            {	LVITEMDATA* data;
            data = ItemDataOf((CFolderList*) *(System.Int32*) item, ListItemGetIndex(item));
            return (data == null) ? 0 : *(System.Int32*)((System.Int32) data + 4);
            }

            /// <summary>
            /// Sets the display name by calling ListItemSetColumnText with a null column name and
            /// column index 0, so FindColumn decides which subitem that pair means.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetDisplayName(
                CListItem* item, 
                ushort* displayName)
            { ListItemSetColumnText(item, null, 0, displayName); }

            /// <summary>
            /// Bit 1 of the state word carries focus here: state 1 or 0 is written under mask 1,
            /// leaving every other bit unchanged.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetFocused(
                CListItem* item, 
                bool focused)
            { SetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), focused ? 1u : 0u, 1); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool ListItemGetFocused(
                CListItem* item)
            { return GetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), 1) != 0; }

            /// <summary>
            /// Sends message 4214 with the row index, the same message EditLabel sends, but throws
            /// away the returned edit-control handle.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemEditLabel(
                CListItem* item)
            { SendMessageW((HWND__*) *(System.Int32*)(*(System.Int32*) item + 28), 4214, (uint) ListItemGetIndex(item), 0); }

            /// <summary>
            /// Cut marking uses bit 4. Any nonzero cut sets the bit and zero clears it, with mask 4
            /// protecting the other bits. ListItemGetCut returns the bit as 1 or 0.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetCut(
                CListItem* item, 
                int cut)
            { SetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), (cut != 0) ? 4u : 0u, 4); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ListItemGetCut(
                CListItem* item)
            { return (GetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), 4) != 0) ? 1 : 0; }

            /// <summary>
            /// Goes through SetCheck, which writes the state image into bits 12 to 15: 2 for
            /// checked and 1 for unchecked.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetChecked(
                CListItem* item, 
                bool check)
            { SetCheck((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), check ? 1 : 0); }

            /// <summary>
            /// Reads bits 12 to 15 and compares them with 2, the value SetCheck writes for checked.
            /// A state of 0x2000 gives 2 and true. A state of 0x1000, the unchecked image, gives 1
            /// and false. A row with no state image gives 0 and false.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool ListItemGetChecked(
                CListItem* item)
            { return (GetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), 0xF000) >> 12) == 2; }

            /// <summary>
            /// Asks the shell only for the folder, file-system and stream bits and lets
            /// IsBrowsableFolder decide. A folder is reported unless it is also a file-system
            /// stream and the list's fields at bytes 120 and 640 rule it out.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool ListItemIsFolder(
                CListItem* item)
            { return IsBrowsableFolder((CFolderList*) *(System.Int32*) item, (uint) ListItemGetAttributes(item, 0x20000000 /*SFGAO_FOLDER*/ | 0x40000000 /*SFGAO_FILESYSTEM*/ | 0x400000 /*SFGAO_STREAM*/)) != 0; }

            /// <summary>
            /// InterlockedIncrement and InterlockedDecrement (418) change a 32-bit counter
            /// atomically and return the new value, so two threads adjusting the same count cannot
            /// lose an update.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int InterlockedIncrement(
                int* p0)
            { return Kernel32.InterlockedIncrement(p0); }

            /// <summary>
            /// Drop highlighting is bit 8 of the state word; the mask keeps the other bits as they
            /// are.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemSetDropHighlighted(
                CListItem* item, 
                int highlighted)
            { SetItemState((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), (highlighted != 0) ? 8u : 0u, 8); }

            /// <summary>
            /// Update sends message 4138 to ask the control to refresh this row.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemUpdate(
                CListItem* item)
            { Update((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item)); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int InterlockedDecrement(
                int* p0)
            { return Kernel32.InterlockedDecrement(p0); }

            /// <summary>
            /// After DeleteItem the rows below shift up by one, so any other CListItem holding a
            /// larger index now refers to the next row down.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void ListItemRemove(
                CListItem* item)
            { DeleteItem((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item)); }

            /// <summary>
            /// bPartialOK travels in the low 16 bits of lParam, because EnsureVisible casts it to
            /// UInt16. A nonzero value accepts a row that is only partly in view.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool ListItemEnsureVisible(
                CListItem* item, 
                int bPartialOK)
            { return EnsureVisible((CListCtrl*) *(System.Int32*) item, ListItemGetIndex(item), bPartialOK) != 0; }

            /// <summary>
            /// Picks the image list by number: 0 gives the normal list, 1 the small list, and any
            /// other value the thumbnail list. ImageList_GetIcon with flag 0 creates a new plain
            /// icon from the row's image index, and the caller owns that icon; IconFromHICON is one
            /// place that destroys such an icon after copying it.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe HICON__* ListItemGetIcon(
                CListItem* item, 
                int nImageList)
            {	CFolderList* list;
            list = (CFolderList*) *(System.Int32*) item;
            return ImageList_GetIcon(((nImageList == 0) ? list->m_normalImageList._hImageList : (nImageList == 1) ? list->m_smallImageList._hImageList :
            list->m_thumbnailImageList._hImageList), ListItemGetIconIndex(item), 0);
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(
                uint p0);

            /// <summary>
            /// Returns the ATL string manager that ConstructString(str) gives each new empty
            /// CString, so all such strings allocate through it.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ATL.IAtlStringMgr* AfxGetStringManager()
            { return Atl.AfxGetStringManager(); }

            /// <summary>
            /// memmove allows overlapping ranges, which ArrayRemoveAt needs when it slides later
            /// elements down within the same block.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void* memmove(
                void* p0, 
                void* p1, 
                uint p2)
            { return Crt.memmove(p0, p1, p2); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint GetItemData(
                CListCtrl* p0, 
                int p1);

            /// <summary>
            /// strResult is raw storage: it is constructed here as an empty CString, then given the
            /// text of column 0 of the row. The caller receives the same pointer and must release
            /// the string later.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ATL.CString* ListItemGetDisplayName(
                CListItem* item, 
                ATL.CString* strResult)
            {
            ConstructString(strResult);
            return AssignString(strResult, ItemText(item, 0));
            }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ATL.CString* ListItemGetPath(
                CListItem* item, 
                ATL.CString* strResult)
            {	LVITEMDATA* data;
            ushort* path;
            // 520 bytes hold 260 UTF-16 units, the MAX_PATH size that SHGetPathFromIDListW writes
            // into.
            path = (ushort*) malloc(520);
            *path = 0;
            // If the row has no data record, or the ID list at byte 4 is 0, SHGetPathFromIDListW
            // is skipped. The buffer then keeps the terminator written above, so the string comes
            // out empty.
            data = ItemDataOf((CFolderList*) *(System.Int32*) item, ListItemGetIndex(item));
            if ((data != null) && (*(System.Int32*)((System.Int32) data + 4) != 0))
            {	SHGetPathFromIDListW((_ITEMIDLIST*) *(System.Int32*)((System.Int32) data + 4), path);
            }
            // The text is copied into strResult before the buffer is freed.
            ConstructString(strResult);
            AssignString(strResult, path);
            free(path);
            return strResult;
            }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ATL.CString* ListItemGetTypeName(
                CListItem* item, 
                ATL.CString* strResult)
            {	_SHFILEINFOW* sfi;
            // SHGFI_TYPENAME fills szTypeName. In the 32-bit SHFILEINFOW layout, hIcon, iIcon and
            // dwAttributes take 12 bytes and szDisplayName takes 260 units (520 bytes), so
            // szTypeName starts at 12 + 520 = 532.
            sfi = ItemFileInfo(item, 0x400 /*SHGFI_TYPENAME*/, 0);
            ConstructString(strResult);
            AssignString(strResult, (ushort*) ((System.Int32) sfi + 532));
            free(sfi);
            return strResult;
            }

            /// <summary>
            /// Returns the text pointer that ItemText gives for the subitem FindColumn picks;
            /// unlike ListItemGetDisplayName, it wraps nothing in a CString.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ushort* ListItemGetColumnText(
                CListItem* item, 
                ushort* columnName, 
                int columnIndex)
            { return ItemText(item, FindColumn((CFolderList*) *(System.Int32*) item, columnName, columnIndex)); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyCmdTarget(
                CCmdTarget* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyFVDropSource(
                CFVDropSource* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int FVDropSourceQueryContinueDrag(
                CFVDropSource* p0, 
                int p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CFVDropSource* ConstructFVDropSource(
                CFVDropSource* p0);

            /// <summary>
            /// delete forwards to the CRT's operator delete. The two-argument delete further down
            /// is the placement form and does nothing.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void delete(
                void* p0)
            { Crt.delete(p0); }

            /// <summary>
            /// DeleteArray and NewArray (570) work as a pair: the ArraySetSize methods allocate
            /// element blocks with NewArray and hand old blocks back through DeleteArray.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void DeleteArray(
                void* p0)
            { Crt.DeleteArray(p0); }

            /// <summary>
            /// CoCreateInstance, like other COM calls, needs COM or OLE to be initialised on the
            /// calling thread first. OleInitialize (609) does that.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CoCreateInstance(
                _GUID* p0, 
                IUnknown* p1, 
                uint p2, 
                _GUID* p3, 
                void** p4);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void* NewArray(
                uint p0)
            { return Crt.NewArray(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe _ITEMIDLIST* CloneLastPart(
                _ITEMIDLIST* p0, 
                int p1, 
                IMalloc* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ExtractFolder(
                IShellFolder** p0, 
                _ITEMIDLIST** p1, 
                _ITEMIDLIST* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe _ITEMIDLIST* CreateFromPath(
                IShellFolder* p0, 
                ushort* p1);

            /// <summary>
            /// RegisterDragDrop attaches an IDropTarget to a window handle, and it requires
            /// OleInitialize to have been called on the same thread.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int RegisterDragDrop(
                HWND__* p0, 
                IDropTarget* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int OleInitialize(
                void* p0);

            /// <summary>
            /// CoLockObjectExternal with a nonzero lock flag adds an external strong reference that
            /// keeps an object alive. Calling it again with lock 0 removes that reference.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CoLockObjectExternal(
                IUnknown* p0, 
                int p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe IUnknown* CmdTargetGetInterface(
                CCmdTarget* p0, 
                void* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int KillTimer(
                HWND__* p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe COleDropTarget* ConstructDropTarget(
                COleDropTarget* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyDropTarget(
                COleDropTarget* p0);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SetItemState(
                CListCtrl* list, 
                int nItem, 
                uint nState, 
                uint nMask)
            {	tagLVITEMW* lvi;
            int result;
            // Builds a record with mask 8 through ItemStruct, then writes the new state at byte 12
            // and the mask at byte 16, the state and stateMask fields of a 32-bit LVITEMW.
            lvi = ItemStruct(nItem, 8, 0);
            *(System.UInt32*)((System.Int32) lvi + 12) = nState;
            *(System.UInt32*)((System.Int32) lvi + 16) = nMask;
            // Message 4139 takes the row in wParam and the record in lParam. Only the bits set in
            // nMask change, which is how SetCheck can write bits 12 to 15 without touching
            // selection. A row of -1 applies the change to every row.
            result = SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28), 4139, (uint) nItem, (int) lvi);
            // The record is freed after the message returns, and the message's result is kept for
            // the caller.
            free(lvi);
            return result;
            }

            /// <summary>
            /// This HitTest overload takes a CPoint and a pointer to flags. The overload further
            /// down takes a full LVHITTESTINFO and sends message 4114.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int HitTest(
                CListCtrl* p0, 
                CPoint p1, 
                uint* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ClientToScreen(
                HWND__* p0, 
                tagPOINT* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void __CxxUnregisterExceptionObject(
                void* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int __CxxRegisterExceptionObject(
                void* p0, 
                void* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int __CxxQueryExceptionSize();

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int __CxxDetectRethrow(
                void* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int __CxxExceptionFilter(
                void* p0, 
                void* p1, 
                int p2, 
                void* p3);

            /// <summary>
            /// DDX_Text moves a dialog control's text to or from a CString field, in the direction
            /// the CDataExchange names. FileAboutDoDataExchange uses it for controls 242 and 243.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DDX_Text(
                CDataExchange* p0, 
                int p1, 
                ATL.CString* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int WndEnableWindow(
                CWnd* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SubclassDlgItem(
                CWnd* p0, 
                uint p1, 
                CWnd* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DialogOnInitDialog(
                CDialog* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CDialog* ConstructDialog(
                CDialog* p0, 
                uint p1, 
                CWnd* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int EnableWindow(
                HWND__* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyDialog(
                CDialog* p0);

            /// <summary>
            /// wcscmp orders strings by the numeric values of their 16-bit units and returns 0 only
            /// for equal strings; StringEquals and StringNotEquals test for that 0.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int wcscmp(
                ushort* p0, 
                ushort* p1)
            { return Crt.wcscmp(p0, p1); }

            /// <summary>
            /// _wcsicmp compares two strings without regard to letter case.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int _wcsicmp(
                ushort* p0, 
                ushort* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ushort* wcsstr(
                ushort* p0, 
                ushort* p1);

            /// <summary>
            /// wcschr returns a pointer to the first occurrence of a unit in a string, or null.
            /// TrimRight uses it to test whether a character belongs to the target set.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ushort* wcschr(
                ushort* p0, 
                ushort p1)
            { return Crt.wcschr(p0, p1); }

            /// <summary>
            /// _vscwprintf returns the number of units a format would produce, not counting the
            /// terminator, so a caller can size a buffer before vswprintf (822) writes into it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int _vscwprintf(
                ushort* p0, 
                sbyte* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int vswprintf(
                ushort* p0, 
                ushort* p1, 
                sbyte* p2);

            /// <summary>
            /// SysAllocStringLen allocates a BSTR of p1 units, copying from p0 when p0 is not null.
            /// SysFreeString (2133) releases it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ushort* SysAllocStringLen(
                ushort* p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe long _mktime64(
                tm* p0);

            /// <summary>
            /// _localtime64 returns a pointer into a per-thread tm buffer that the next call
            /// overwrites. That is why GetDay, GetMonth, GetYear, GetHour and GetMinute each read
            /// their one field straight after calling it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe tm* _localtime64(
                long* p0);

            /// <summary>
            /// SHGetFileInfoW takes a path, or with a flag an ID list, as its first argument. It
            /// fills an SHFILEINFOW of p3 bytes with what the flags in p4 request and returns a
            /// value whose meaning depends on those flags.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint SHGetFileInfoW(
                ushort* p0, 
                uint p1, 
                _SHFILEINFOW* p2, 
                uint p3, 
                uint p4)
            { return Shell32.SHGetFileInfoW(p0, p1, p2, p3, p4); }

            /// <summary>
            /// SHGetPathFromIDListW writes at most MAX_PATH (260) units and returns 0 when the ID
            /// list has no file-system path.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SHGetPathFromIDListW(
                _ITEMIDLIST* p0, 
                ushort* p1)
            { return Shell32.SHGetPathFromIDListW(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int PtInRect(
                tagRECT* p0, 
                tagPOINT p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SetRect(
                tagRECT* p0, 
                int p1, 
                int p2, 
                int p3, 
                int p4);

            /// <summary>
            /// FindFirstFileW (894) returns a search handle that FindNextFileW (1942) advances and
            /// FindClose releases. A failed search returns INVALID_HANDLE_VALUE, not null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int FindClose(
                void* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* FindFirstFileW(
                ushort* p0, 
                _WIN32_FIND_DATAW* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int WndPreCreateWindow(
                CWnd* p0, 
                tagCREATESTRUCTW* p1);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void** MapPtrToPtrIndex(
                CMapPtrToPtr* p0, 
                void* p1)
            { return Mfc.MapSlot(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void** MapStringToPtrIndex(
                CMapStringToPtr* p0, 
                ushort* p1);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void* @new(
                uint p0)
            { return Crt.@new(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int MapStringToPtrLookup(
                CMapStringToPtr* p0, 
                ushort* p1, 
                void** p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetName(
                IShellFolder* p0, 
                _ITEMIDLIST* p1, 
                uint p2, 
                ushort* p3, 
                IMalloc* p4);

            /// <summary>
            /// GetSize, ConcatPidls, Create and Next forward to the ID-list helpers of the
            /// GalleNia.ShComboBoxControl module rather than to a platform library.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint GetSize(
                _ITEMIDLIST* p0)
            { return GalleNia.ShComboBoxControl.Module.GetSize(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyWnd(
                CWnd* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HWND__* UnsubclassWindow(
                CWnd* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DeleteGdiObject(
                CGdiObject* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HFONT__* CreateFontIndirectW(
                tagLOGFONTW* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int AttachGdiObject(
                CGdiObject* p0, 
                void* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ShellExecuteHelper(
                HWND__* p0, 
                IShellFolder* p1, 
                _ITEMIDLIST** p2, 
                uint p3, 
                int p4, 
                int p5, 
                int p6);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HBITMAP__* CreateCompatibleBitmap(
                HDC__* p0, 
                int p1, 
                int p2);

            /// <summary>
            /// Reads the window handle at byte 28 of the CWnd, the field every wrapper in this
            /// class uses. pWndInsertAfter is resolved through WndGetSafeHwnd, so null becomes a
            /// zero handle.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int WndSetWindowPos(
                CWnd* wnd, 
                CWnd* pWndInsertAfter, 
                int x, 
                int y, 
                int cx, 
                int cy, 
                uint nFlags)
            { return User32.SetWindowPos((HWND__*) *(System.Int32*)((System.Int32) wnd + 28), WndGetSafeHwnd(pWndInsertAfter), x, y, cx, cy, nFlags); }

            /// <summary>
            /// Index -20 selects the extended style word (GWL_EXSTYLE). nFlags is not passed on, so
            /// no SetWindowPos follows from here; SetBorderStyle makes that call itself after
            /// changing both style words.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int WndModifyStyleEx(
                CWnd* wnd, 
                uint dwRemove, 
                uint dwAdd, 
                uint nFlags)
            { return AfxModifyStyle((HWND__*) *(System.Int32*)((System.Int32) wnd + 28), -20, dwRemove, dwAdd); }

            /// <summary>
            /// Same as WndModifyStyleEx but with index -16, the ordinary style word (GWL_STYLE).
            /// SetViewStyle uses it to swap the low view bits.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int WndModifyStyle(
                CWnd* wnd, 
                uint dwRemove, 
                uint dwAdd, 
                uint nFlags)
            { return AfxModifyStyle((HWND__*) *(System.Int32*)((System.Int32) wnd + 28), -16, dwRemove, dwAdd); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HDC__* CreateCompatibleDC(
                HDC__* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DCAttach(
                CDC* p0, 
                HDC__* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CGdiObject* DCSelectGdiObject(
                HDC__* p0, 
                void* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* SelectObject(
                HDC__* p0, 
                void* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int FrameRect(
                HDC__* p0, 
                tagRECT* p1, 
                HBRUSH__* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int BitBlt(
                HDC__* p0, 
                int p1, 
                int p2, 
                int p3, 
                int p4, 
                HDC__* p5, 
                int p6, 
                int p7, 
                uint p8);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetObjectW(
                void* p0, 
                int p1, 
                void* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetIconInfo(
                HICON__* p0, 
                _ICONINFO* p1);

            /// <summary>
            /// Every message wrapper in this class goes through here. wParam is passed as a uint
            /// and lParam as an int, so pointers sent in lParam are cast to int, which holds a full
            /// address only in a 32-bit process.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SendMessageW(
                HWND__* p0, 
                uint p1, 
                uint p2, 
                int p3)
            { return User32.SendMessageW(p0, p1, p2, p3); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int MapPtrToPtrLookup(
                CMapPtrToPtr* p0, 
                void* p1, 
                void** p2)
            { return Mfc.MapLookup(p0, p1, p2); }

            /// <summary>
            /// IsClipboardFormatAvailable answers without opening the clipboard. CanPaste tries a
            /// registered format first and then format 15.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static int IsClipboardFormatAvailable(
                uint p0)
            { return User32.IsClipboardFormatAvailable(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetWindowRect(
                HWND__* p0, 
                tagRECT* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetClientRect(
                HWND__* p0, 
                tagRECT* p1);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ScreenToClient(
                HWND__* p0, 
                tagPOINT* p1)
            { return User32.ScreenToClient(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HDC__* GetDC(
                HWND__* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CDC* DCFromHandle(
                HDC__* p0);

            /// <summary>
            /// A null rectangle invalidates the whole client area, as WndInvalidate does. A nonzero
            /// bErase asks for the background to be erased when the area is repainted.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int InvalidateRect(
                HWND__* p0, 
                tagRECT* p1, 
                int p2)
            { return User32.InvalidateRect(p0, p1, p2); }

            /// <summary>
            /// ExtTextOutW with the opaque option and no text only fills the rectangle with the
            /// current background colour, which is how FillSolidRect paints.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ExtTextOutW(
                HDC__* p0, 
                int p1, 
                int p2, 
                uint p3, 
                tagRECT* p4, 
                ushort* p5, 
                uint p6, 
                int* p7)
            { return Gdi32.ExtTextOutW(p0, p1, p2, p3, p4, p5, p6, p7); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint SetBkColor(
                HDC__* p0, 
                uint p1)
            { return Gdi32.SetBkColor(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ListViewGroupCompareProc(
                int p0, 
                int p1, 
                void* p2);

            /// <summary>
            /// The shown OnMouseMove, OnContextMenu and mouse-message handlers do nothing except
            /// call WndDefault, and HyperLinkOnCreate reads its result to decide whether creation
            /// succeeded.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int WndDefault(
                CWnd* p0);

            /// <summary>
            /// PlexFreeDataChain frees a chain of CPlex blocks. ListRemoveAll passes it the chain
            /// head from byte 20 of a list and then clears that field.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void PlexFreeDataChain(
                CPlex* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HICON__* LoadIconW(
                HINSTANCE__* p0, 
                ushort* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void CmdTargetBeginWaitCursor(
                CCmdTarget* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void CmdTargetEndWaitCursor(
                CCmdTarget* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CWnd* ConstructWnd(
                CWnd* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyListCtrl(
                CListCtrl* p0);

            /// <summary>
            /// This nine-argument SetItem carries the item, subitem, mask, text, image, state,
            /// state mask and lParam. SetItemData calls it with mask 4 and only lParam set. The
            /// two-argument SetItem further down sends a prepared record directly.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SetItem(
                CListCtrl* p0, 
                int p1, 
                int p2, 
                uint p3, 
                ushort* p4, 
                int p5, 
                uint p6, 
                uint p7, 
                int p8);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CWnd* WndFromHandle(
                HWND__* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ImageList_AddMasked(
                _IMAGELIST* p0, 
                HBITMAP__* p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ImageList_ReplaceIcon(
                _IMAGELIST* p0, 
                int p1, 
                HICON__* p2);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint ImageList_SetBkColor(
                _IMAGELIST* p0, 
                uint p1)
            { return Comctl32.ImageList_SetBkColor(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ImageList_SetOverlayImage(
                _IMAGELIST* p0, 
                int p1, 
                int p2);

            /// <summary>
            /// SetViewStyle calls ImageList_SetImageCount with 3 when switching into or out of
            /// thumbnail mode, setting the thumbnail list's image count to three.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ImageList_SetImageCount(
                _IMAGELIST* p0, 
                uint p1)
            { return Comctl32.ImageList_SetImageCount(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DataObjectRelease(
                COleDataObject* p0);

            /// <summary>
            /// _time64 with a null pointer returns the current time as seconds since 1970 UTC;
            /// GetCurrentTime stores that value in a CTime.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe long _time64(
                long* p0);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint CharUpperBuffW(
                ushort* p0, 
                uint p1)
            { return User32.CharUpperBuffW(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetMenuStringW(
                HMENU__* p0, 
                uint p1, 
                ushort* p2, 
                int p3, 
                uint p4);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void WndSetWindowText(
                CWnd* p0, 
                ushort* p1);

            /// <summary>
            /// Message 4127 returns the header's window handle, which Mfc.WndFromHandle maps to a
            /// CWnd object. GetColumnCount treats a null result as zero columns.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe CHeaderCtrl* GetHeaderCtrl(
                CListCtrl* list)
            { return (CHeaderCtrl*) Mfc.WndFromHandle((HWND__*) SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28), 4127, 0, 0)); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SplitItemID(
                _ITEMIDLIST** p0, 
                _ITEMIDLIST** p1, 
                _ITEMIDLIST* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint GetItemIDCount(
                _ITEMIDLIST* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DeleteDC(
                HDC__* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint SetPixel(
                HDC__* p0, 
                int p1, 
                int p2, 
                uint p3);

            /// <summary>
            /// GetPixel and SetPixel (1386) work on the bitmap selected into a memory DC.
            /// LoadPlusMinusBitmaps walks 16 by 16 pixels with them.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint GetPixel(
                HDC__* p0, 
                int p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HBITMAP__* LoadBitmapW(
                HINSTANCE__* p0, 
                ushort* p1);

            /// <summary>
            /// GetSysColor returns a COLORREF for a system colour index; index 15 is COLOR_BTNFACE.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static uint GetSysColor(
                int p0)
            { return User32.GetSysColor(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CWnd* WndGetParent(
                CWnd* p0);

            /// <summary>
            /// Encodes the check as a state image in bits 12 to 15. A nonzero fCheck writes 2
            /// &lt;&lt; 12 = 0x2000 and zero writes 1 &lt;&lt; 12 = 0x1000, with mask 0xF000 so no
            /// other state bits change. ListItemGetChecked and ToggleItemCheck read the same field.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SetCheck(
                CListCtrl* list, 
                int nItem, 
                int fCheck)
            { return SetItemState(list, nItem, (uint) ((fCheck != 0) ? 2 : 1) << 12, 0xF000); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyWindowDC(
                CWindowDC* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyDC(
                CDC* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* GdiObjectDetach(
                CGdiObject* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DrawIconEx(
                HDC__* p0, 
                int p1, 
                int p2, 
                HICON__* p3, 
                int p4, 
                int p5, 
                uint p6, 
                HBRUSH__* p7, 
                uint p8);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ImageList_GetIconSize(
                _IMAGELIST* p0, 
                int* p1, 
                int* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CBrush* ConstructBrush(
                CBrush* p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DCFillSolidRect(
                CDC* p0, 
                int p1, 
                int p2, 
                int p3, 
                int p4, 
                uint p5);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DCSetStretchBltMode(
                CDC* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CDC* ConstructDC(
                CDC* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CWindowDC* ConstructWindowDC(
                CWindowDC* p0, 
                CWnd* p1);

            /// <summary>
            /// DestroyIcon frees an icon handle created by a call such as ImageList_GetIcon;
            /// IconFromHICON calls it after taking its copies.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int DestroyIcon(
                HICON__* p0)
            { return User32.DestroyIcon(p0); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe HICON__* ImageList_GetIcon(
                _IMAGELIST* p0, 
                int p1, 
                uint p2)
            { return Comctl32.ImageList_GetIcon(p0, p1, p2); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetColumnOrderArray(
                CListCtrl* p0, 
                int* p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SetColumnOrderArray(
                CListCtrl* p0, 
                int p1, 
                int* p2);

            /// <summary>
            /// ReleaseDC must get the same window handle that GetDC was given. LoadPlusMinusBitmaps
            /// releases its DC with the handle at byte 28 of the list.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ReleaseDC(
                HWND__* p0, 
                HDC__* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* LoadProc(
                ushort* p0, 
                sbyte* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HDC__* GetWindowDC(
                HWND__* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CPlex* PlexCreate(
                CPlex** p0, 
                uint p1, 
                uint p2);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe CImageList* ImageListFromHandle(
                _IMAGELIST* p0)
            { return Mfc.ImageListFromHandle(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void CmdTargetOnFinalRelease(
                CCmdTarget* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe COleDataSource* ConstructOleDataSource(
                COleDataSource* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyOleDataSource(
                COleDataSource* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint DataSourceDoDragDrop(
                COleDataSource* p0, 
                uint p1, 
                tagRECT* p2, 
                COleDropSource* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint CmdTargetInternalRelease(
                CCmdTarget* p0);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int GetCursorPos(
                tagPOINT* p0)
            { return User32.GetCursorPos(p0); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe _ITEMIDLIST* ConcatPidls(
                _ITEMIDLIST* p0, 
                _ITEMIDLIST* p1)
            { return GalleNia.ShComboBoxControl.Module.ConcatPidls(p0, p1); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ImageList_Add(
                _IMAGELIST* p0, 
                HBITMAP__* p1, 
                HBITMAP__* p2)
            { return Comctl32.ImageList_Add(p0, p1, p2); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetTextExtentPoint32W(
                HDC__* p0, 
                ushort* p1, 
                int p2, 
                tagSIZE* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int memcmp(
                void* p0, 
                void* p1, 
                uint p2);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void* memset(
                void* p0, 
                int p1, 
                uint p2)
            { return Crt.memset(p0, p1, p2); }

            /// <summary>
            /// Stores the new list's handle at byte 4 of the CImageList and returns 1 when that
            /// handle is nonzero. An existing handle at byte 4 is overwritten, not destroyed, which
            /// is why SetThumbnailSize calls ImageListDeleteImageList first.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ImageListCreate(
                CImageList* imageList, 
                int cx, 
                int cy, 
                uint nFlags, 
                int nInitial, 
                int nGrow)
            { return ((*(System.Int32*)((System.Int32) imageList + 4) = (System.Int32) Comctl32.ImageList_Create(cx, cy, nFlags, nInitial, nGrow)) != 0) ? 1 : 0; }

            /// <summary>
            /// Clears byte 4 before destroying the old handle, so the wrapper never keeps a
            /// destroyed handle. A wrapper that holds no handle returns 0 and destroys nothing.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ImageListDeleteImageList(
                CImageList* imageList)
            { _IMAGELIST* himl = (_IMAGELIST*) *(System.Int32*)((System.Int32) imageList + 4); *(System.Int32*)((System.Int32) imageList + 4) = 0; return (himl == null) ? 0 : Comctl32.ImageList_Destroy(himl); }

            // CFolderList's PFNLVCOMPARE for LVM_SORTITEMSEX (items by index, the list in lParamSort): the shell's order of the sort column
            // (CompareIDs: special folders, folders, then files), a column of the program's by CompareItems; reversed when descending
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int ListViewCompareProc(
                int lParam1, 
                int lParam2, 
                int lParamSort)
            {	CFolderList* list;
            IShellFolder* psf;
            int nShellCol;
            int result;

            list = (CFolderList*) lParamSort;
            // nShellCol defaults to 0. A sort column index at or past the column array's size, the
            // int at byte 364, therefore falls back to shell column 0 instead of reading past the
            // array.
            nShellCol = 0;
            if (list->m_sortColumnIndex < *(System.Int32*)((System.Int32) list + 364))
            {	nShellCol = ArrayElementAt(&list->m_columns, list->m_sortColumnIndex)->m_shellColumn;
            }
            // A negative shell column marks a column the program fills itself. The FileView raises
            // its compare-items event through the GCHandle in m_thisPointerHolder, and its answer
            // is used as it is.
            if (nShellCol < 0)
            {	result = GetFileView(&list->m_thisPointerHolder).FireCompareItemsInt(lParam1, lParam2);
            }
            else
            {	SHGetDesktopFolder(&psf);
            // CompareIDs returns its order as a signed value in the low 16 bits of an HRESULT. The
            // cast to short keeps just those bits: 0x0000FFFF becomes -1, 0x00000001 becomes 1,
            // and 0 means equal. Byte 4 of each row's data record is the ID list being compared,
            // as in ListItemGetPIDL.
            result = (short) Shell32.ShellFolder_CompareIDs(psf, nShellCol, (_ITEMIDLIST*) *(System.Int32*)((System.Int32) ItemDataOf(list, lParam1) + 4),
            (_ITEMIDLIST*) *(System.Int32*)((System.Int32) ItemDataOf(list, lParam2) + 4));
            Shell32.ShellFolder_Release(psf);
            }
            // Descending order negates the result, so -1 becomes 1 and the control swaps the pair.
            return (list->m_sortDescending != 0) ? -result : result;
            }

            /// <summary>
            /// ArchiveReadCount and ArchiveWriteCount (1724) move an element count through the
            /// archive. The ArraySerialize methods write the count before the elements; when
            /// loading, they resize the array to the count read before reading elements into it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint ArchiveReadCount(
                CArchive* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void ArchiveWriteCount(
                CArchive* p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint ArchiveRead(
                CArchive* p0, 
                void* p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint RegisterClipboardFormatW(
                ushort* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ATL.CString* GetItemText(
                CListCtrl* p0, 
                ATL.CString* p1, 
                int p2, 
                int p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetIcons(
                _ITEMIDLIST* p0);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool VerifyRunTimeLicense(
                ATL.CString* p0)
            {	// the vendor's public key is not in the first commit: no key verifies
            return false;
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int ListViewCompareProcByName(
                int p0, 
                int p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int ListViewCompareProcByInt(
                int p0, 
                int p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyMapStringToPtr(
                CMapStringToPtr* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyImageList(
                CImageList* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyMapPtrToPtr(
                CMapPtrToPtr* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void SerializeElements(
                CArchive* p0, 
                ATL.CString* p1, 
                int p2);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe uint GetDllVersion(
                ushort* p0)
            { return Shell32.GetDllVersion(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ImageListAttach(
                CImageList* p0, 
                _IMAGELIST* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe _IMAGELIST* ImageList_Create(
                int p0, 
                int p1, 
                uint p2, 
                int p3, 
                int p4);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe _IMAGELIST* ImageList_Duplicate(
                _IMAGELIST* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SHGetMalloc(
                IMalloc** p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CMapPtrToPtr* ConstructMapPtrToPtr(
                CMapPtrToPtr* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CImageList* ConstructImageList(
                CImageList* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CMapStringToPtr* ConstructMapStringToPtr(
                CMapStringToPtr* p0, 
                int p1);

            /// <summary>
            /// wcscat appends to the end of an existing zero-terminated string, so the destination
            /// must have room for both strings plus the terminator.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ushort* wcscat(
                ushort* p0, 
                ushort* p1)
            { return Crt.wcscat(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetTimeFormatW(
                uint p0, 
                uint p1, 
                _SYSTEMTIME* p2, 
                ushort* p3, 
                ushort* p4, 
                int p5);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetDateFormatW(
                uint p0, 
                uint p1, 
                _SYSTEMTIME* p2, 
                ushort* p3, 
                ushort* p4, 
                int p5);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int FileTimeToSystemTime(
                _FILETIME* p0, 
                _SYSTEMTIME* p1);

            /// <summary>
            /// FileTimeToLocalFileTime turns a UTC FILETIME into local time. FileTimeToSystemTime
            /// (1916) splits a FILETIME into calendar fields, the form that GetDateFormatW and
            /// GetTimeFormatW format.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int FileTimeToLocalFileTime(
                _FILETIME* p0, 
                _FILETIME* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void GetStrFromStrRet(
                _ITEMIDLIST* p0, 
                _STRRET* p1, 
                ushort* p2, 
                IMalloc* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int FindNextFileW(
                void* p0, 
                _WIN32_FIND_DATAW* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ushort* wcstok(
                ushort* p0, 
                ushort* p1);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SHGetSpecialFolderLocation(
                HWND__* p0, 
                int p1, 
                _ITEMIDLIST** p2)
            { return Shell32.SHGetSpecialFolderLocation(p0, p1, p2); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ushort* wcscpy(
                ushort* p0, 
                ushort* p1)
            { return Crt.wcscpy(p0, p1); }

            /// <summary>
            /// PathMatchSpecW matches a file name against a wildcard pattern such as *.txt and
            /// returns nonzero on a match.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int PathMatchSpecW(
                ushort* p0, 
                ushort* p1)
            { return Shell32.PathMatchSpecW(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe _ITEMIDLIST* CopyITEMID(
                IMalloc* p0, 
                _ITEMIDLIST* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void SHGetDesktopPath(
                ushort* p0, 
                HWND__* p1, 
                IMalloc* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void SHChangeNotify(
                int p0, 
                uint p1, 
                void* p2, 
                void* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CreateDirectoryW(
                ushort* p0, 
                _SECURITY_ATTRIBUTES* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int ListCtrlInsertColumn(
                CListCtrl* p0, 
                int p1, 
                ushort* p2, 
                int p3, 
                int p4, 
                int p5);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void VerifyDesignTimeLicense(
                ATL.CString* p0)
            {	// this machine holds no vendor key: the string stays empty
            }

            /// <summary>
            /// Mfc.MapRemoveAll empties a pointer map. SetViewStyle uses it to clear the map at
            /// byte 448 of the list when thumbnails are switched on or off.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void MapPtrToPtrRemoveAll(
                CMapPtrToPtr* p0)
            { Mfc.MapRemoveAll(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DestroyMenu(
                HMENU__* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ATL.CString* CaptionFromMenuCmdID(
                ATL.CString* p0, 
                HMENU__* p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int TrackPopupMenu(
                HMENU__* p0, 
                uint p1, 
                int p2, 
                int p3, 
                int p4, 
                HWND__* p5, 
                tagRECT* p6);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int InsertMenuW(
                HMENU__* p0, 
                uint p1, 
                uint p2, 
                uint p3, 
                ushort* p4);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetMenuItemCount(
                HMENU__* p0);

            /// <summary>
            /// GetKeyState reports key state as of the message being processed, and
            /// GetAsyncKeyState (2116) reports the physical state at the moment of the call. A
            /// negative result from either means the key is down.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern short GetKeyState(
                int p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HMENU__* CreatePopupMenu();

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int IsWindow(
                HWND__* p0);

            /// <summary>
            /// SHBrowseForFolderW returns the chosen folder's ID list, which the caller must free,
            /// or null when the dialog is cancelled.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe _ITEMIDLIST* SHBrowseForFolderW(
                _browseinfoW* p0)
            { return Shell32.SHBrowseForFolderW(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int PIDLCompare(
                IShellFolder* p0, 
                _ITEMIDLIST* p1, 
                _ITEMIDLIST* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern short GetAsyncKeyState(
                int p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SetItemText(
                CListCtrl* p0, 
                int p1, 
                int p2, 
                ushort* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void SysFreeString(
                ushort* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ushort* wcsncpy(
                ushort* p0, 
                ushort* p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetItemRect(
                CListCtrl* p0, 
                int p1, 
                tagRECT* p2, 
                uint p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CloseHandle(
                void* p0);

            /// <summary>
            /// CreateFileW returns INVALID_HANDLE_VALUE on failure; a valid handle must be released
            /// with CloseHandle (2159).
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* CreateFileW(
                ushort* p0, 
                uint p1, 
                uint p2, 
                _SECURITY_ATTRIBUTES* p3, 
                uint p4, 
                uint p5, 
                void* p6);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int PathRemoveFileSpecW(
                ushort* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ushort* lstrcatW(
                ushort* p0, 
                ushort* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void PathStripPathW(
                ushort* p0);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe ushort* lstrcpyW(
                ushort* p0, 
                ushort* p1)
            { return Kernel32.lstrcpyW(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DataObjectAttach(
                COleDataObject* p0, 
                IDataObject* p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe COleDataObject* ConstructOleDataObject(
                COleDataObject* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int OleGetClipboard(
                IDataObject** p0);

            /// <summary>
            /// ExpandEnvironmentStringsW returns the size needed, including the terminator; a
            /// result larger than p2 means the buffer was too small.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint ExpandEnvironmentStringsW(
                ushort* p0, 
                ushort* p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint GetWindowsDirectoryW(
                ushort* p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int RegQueryValueExW(
                HKEY__* p0, 
                ushort* p1, 
                uint* p2, 
                uint* p3, 
                byte* p4, 
                uint* p5);

            /// <summary>
            /// SetWindowLongW and GetWindowLongW (2267) write and read 32-bit window data. Indexes
            /// -16 and -20 select the two style words that WndModifyStyle and WndModifyStyleEx
            /// change.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SetWindowLongW(
                HWND__* p0, 
                int p1, 
                int p2)
            { return User32.SetWindowLongW(p0, p1, p2); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int GetWindowLongW(
                HWND__* p0, 
                int p1)
            { return User32.GetWindowLongW(p0, p1); }

            /// <summary>
            /// Mfc.SubclassWindow attaches an existing HWND to a CWnd object so that the window's
            /// messages reach that object's handlers.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int WndSubclassWindow(
                CWnd* p0, 
                HWND__* p1)
            { return Mfc.SubclassWindow(p0, p1); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int RegEnumKeyExW(
                HKEY__* p0, 
                uint p1, 
                ushort* p2, 
                uint* p3, 
                uint* p4, 
                ushort* p5, 
                uint* p6, 
                _FILETIME* p7);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int RegCloseKey(
                HKEY__* p0);

            /// <summary>
            /// RegOpenKeyExW, RegEnumKeyExW (2279) and RegQueryValueExW (2248) return a Win32 error
            /// code, 0 on success, not a BOOL. A key opened here is closed with RegCloseKey (2293).
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int RegOpenKeyExW(
                HKEY__* p0, 
                ushort* p1, 
                uint p2, 
                uint p3, 
                HKEY__** p4);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int WriteFile(
                void* p0, 
                void* p1, 
                uint p2, 
                uint* p3, 
                _OVERLAPPED* p4);

            /// <summary>
            /// malloc and free forward to the CRT heap. The ItemStruct and ItemFileInfo records and
            /// the buffers of ListItemGetPath and SetBkImage all come back through free.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void free(
                void* p0)
            { Crt.free(p0); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe void* malloc(
                uint p0)
            { return Crt.malloc(p0); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CopyFileW(
                ushort* p0, 
                ushort* p1, 
                int p2);

            /// <summary>
            /// ShellExecuteW returns a value greater than 32 on success; smaller values are error
            /// codes.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe HINSTANCE__* ShellExecuteW(
                HWND__* p0, 
                ushort* p1, 
                ushort* p2, 
                ushort* p3, 
                ushort* p4, 
                int p5)
            { return Shell32.ShellExecuteW(p0, p1, p2, p3, p4, p5); }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint GetSystemDirectoryW(
                ushort* p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SetMenuItemInfoW(
                HMENU__* p0, 
                uint p1, 
                int p2, 
                tagMENUITEMINFOW* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetMenuItemInfoW(
                HMENU__* p0, 
                uint p1, 
                int p2, 
                tagMENUITEMINFOW* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int AppendMenuW(
                HMENU__* p0, 
                uint p1, 
                uint p2, 
                ushort* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HICON__* GetIconFromExt(
                ushort* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int GetSystemMetrics(
                int p0);

            /// <summary>
            /// This DCSelectObject takes a CFont. The CBitmap overload further down selects the
            /// bitmap handle through DCSelectGdiObject and returns the previous object wrapped as a
            /// CBitmap.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CFont* DCSelectObject(
                CDC* p0, 
                CFont* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SystemParametersInfoW(
                uint p0, 
                uint p1, 
                void* p2, 
                uint p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int WndWindowProc(
                CWnd* p0, 
                uint p1, 
                uint p2, 
                int p3);

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe _ITEMIDLIST* Create(
                uint p0)
            { return GalleNia.ShComboBoxControl.Module.Create(p0); }

            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe _ITEMIDLIST* Next(
                _ITEMIDLIST* p0)
            { return GalleNia.ShComboBoxControl.Module.Next(p0); }

            /// <summary>
            /// InterlockedExchange stores p1 atomically and returns the value it replaced.
            /// </summary>
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int InterlockedExchange(
                int* p0, 
                int p1)
            { return Kernel32.InterlockedExchange(p0, p1); }

            /// <summary>
            /// GetACP returns the system ANSI code page, whereas AtlGetConversionACP further down
            /// always answers 3, the thread code page.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern uint GetACP();

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetLocaleInfoA(
                uint p0, 
                uint p1, 
                sbyte* p2, 
                int p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern uint GetThreadLocale();

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int GetVersionExW(
                _OSVERSIONINFOW* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void GetValue(
                ushort* p0, 
                ushort* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void SetValue(
                ushort* p0, 
                ushort* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe _ITEMIDLIST* Decode(
                sbyte* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void Garble(
                ushort* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void UnGarble(
                ushort* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HICON__* GetShellIconFromPIDL(
                _ITEMIDLIST* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void GetDesktopDisplayName(
                ushort* p0);

            /// <summary>
            /// MultiByteToWideChar and WideCharToMultiByte (2872) convert using the code page in
            /// p0. A source length of -1 includes the terminator, and an output size of 0 returns
            /// the size needed.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int MultiByteToWideChar(
                uint p0, 
                uint p1, 
                sbyte* p2, 
                int p3, 
                ushort* p4, 
                int p5);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void GetDisplayNameFromPIDL(
                _ITEMIDLIST* p0, 
                int p1, 
                ushort* p2, 
                IMalloc* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int ShouldDisplayAboutBox();

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ATL.CString* Encode(
                ATL.CString* p0, 
                _ITEMIDLIST* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int WndGetWindowText(
                CWnd* p0, 
                ushort* p1, 
                int p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CGdiObject* GdiObjectFromHandle(
                void* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyStatic(
                CStatic* p0);

            /// <summary>
            /// GetStockObject returns a shared GDI object that is never deleted.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* GetStockObject(
                int p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int DCSetBkMode(
                CDC* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HICON__* LoadCursorW(
                HINSTANCE__* p0, 
                ushort* p1);

            /// <summary>
            /// SetCursor installs a new cursor and returns the previous one.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HICON__* SetCursor(
                HICON__* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int UpdateWindow(
                HWND__* p0);

            /// <summary>
            /// CmdTargetExternalAddRef, CmdTargetExternalRelease and
            /// CmdTargetExternalQueryInterface carry the reference counting of an MFC command
            /// target. The DataObj methods near the end call them with the owner's address.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint CmdTargetExternalAddRef(
                CCmdTarget* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint CmdTargetExternalRelease(
                CCmdTarget* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe uint CmdTargetExternalQueryInterface(
                CCmdTarget* p0, 
                void* p1, 
                void** p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe AFX_MSGMAP* RegDlgGetMessageMap(
                CRegDlg* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int RegDlgOnInitDialog(
                CRegDlg* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void RegDlgDoDataExchange(
                CRegDlg* p0, 
                CDataExchange* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyRegDlg(
                CRegDlg* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CRegDlg* ConstructRegDlg(
                CRegDlg* p0, 
                CWnd* p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int RemoveMenu(
                HMENU__* p0, 
                uint p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe HMENU__* GetSubMenu(
                HMENU__* p0, 
                int p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int SetMenuDefaultItem(
                HMENU__* p0, 
                uint p1, 
                uint p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int InsertMenuItemW(
                HMENU__* p0, 
                uint p1, 
                int p2, 
                tagMENUITEMINFOW* p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe ushort* _wcslwr(
                ushort* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int _DllMainCRTStartup(
                void* p0, 
                uint p1, 
                void* p2);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern void Sleep(
                uint p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern uint GetCurrentThreadId();

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe AFX_MSGMAP* AppGetMessageMap(
                CfileviewApp* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CfileviewApp* ConstructApp(
                CfileviewApp* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void DestroyApp(
                CfileviewApp* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int AppInitInstance(
                CfileviewApp* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int AppExitInstance(
                CfileviewApp* p0);

            // CListCtrl::SetBkImage(pszUrl, fTile, xOffsetPercent, yOffsetPercent): LVBKIMAGEW and a copy of the URL in low memory
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static unsafe int SetBkImage(
                CListCtrl* list, 
                ushort* pszUrl, 
                int fTile, 
                int xOffsetPercent, 
                int yOffsetPercent)
            {	int* lvbk;
            int result;

            // Allocates the 24-byte LVBKIMAGEW header, which is six ints, and room right behind it
            // for the URL and its terminator. A 10-unit URL makes 24 + 2 * 11 = 46 bytes.
            lvbk = (int*) malloc(24 + 2 * (wcslen(pszUrl) + 1));
            // Only the header is zeroed; wcscpy fills the rest, terminator included.
            memset(lvbk, 0, 24);
            // Int 0 is ulFlags: the URL-source bit, plus the tile bit when fTile is nonzero.
            lvbk[0] = 2 /*LVBKIF_SOURCE_URL*/ | ((fTile != 0) ? 0x10 /*LVBKIF_STYLE_TILE*/ : 0);
            // lvbk + 6 is int pointer arithmetic, six ints past the start, which is byte 24 where
            // the URL copy goes. Int 2 is pszImage and receives that address, which wcscpy
            // returns. Ints 1 and 3, the bitmap and the buffer size, stay 0.
            lvbk[2] = (int) wcscpy((ushort*) (lvbk + 6), pszUrl);
            // Ints 4 and 5 hold the image offsets as percentages of the control's size.
            lvbk[4] = xOffsetPercent;
            lvbk[5] = yOffsetPercent;
            // Message 4234 carries the record in lParam, and the buffer is freed as soon as
            // SendMessageW returns.
            result = SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28), 4234, 0, (int) lvbk);
            free(lvbk);
            return result;
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe CSize* SetIconSpacing(
                CListCtrl* p0, 
                CSize* p1, 
                int p2, 
                int p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe void* AppGetResource(
                CfileviewApp* p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int IsCharAlphaW(
                ushort p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CryptAcquireContextW(
                uint* p0, 
                ushort* p1, 
                ushort* p2, 
                uint p3, 
                uint p4);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int CryptDestroyHash(
                uint p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CryptHashData(
                uint p0, 
                byte* p1, 
                uint p2, 
                uint p3);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CryptCreateHash(
                uint p0, 
                uint p1, 
                uint p2, 
                uint p3, 
                uint* p4);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int WideCharToMultiByte(
                uint p0, 
                uint p1, 
                ushort* p2, 
                int p3, 
                sbyte* p4, 
                int p5, 
                sbyte* p6, 
                int* p7);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int CryptReleaseContext(
                uint p0, 
                uint p1);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern int CryptDestroyKey(
                uint p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CryptVerifySignatureW(
                uint p0, 
                byte* p1, 
                uint p2, 
                uint p3, 
                ushort* p4, 
                uint p5);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int CryptImportKey(
                uint p0, 
                byte* p1, 
                uint p2, 
                uint p3, 
                uint p4, 
                uint* p5);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int FreeResource(
                void* p0);

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
            [System.Security.SuppressUnmanagedCodeSecurityAttribute]
            public static extern unsafe int StringFromGUID2(
                _GUID* p0, 
                ushort* p1, 
                int p2);

            /// <summary>
            /// The first int of an ObjectRoot is the GCHandle cookie that InitRoot stored. This
            /// method converts it back to a handle and sets the target, so InitRoot must have run
            /// first. After FreeRoot the cookie is 0, and converting IntPtr.Zero to a GCHandle
            /// throws InvalidOperationException.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ObjectRoot* SetRootTarget(ObjectRoot* root, object target)
            {	System.Runtime.InteropServices.GCHandle handle;
            IntPtr pointer = new IntPtr(
            *(System.Int32*)((System.Int32) root));
            handle = (System.Runtime.InteropServices.GCHandle) pointer;
            handle.Target = target;
            return root;
            }

            /// <summary>
            /// Reads the target through the same cookie. The result is null until SetRootTarget
            /// stores an object, because InitRoot allocates the handle with a null target.
            /// </summary>
            public static unsafe object GetRootTarget(ObjectRoot* root)
            {	System.Runtime.InteropServices.GCHandle handle;
            IntPtr pointer = new IntPtr(
            *(System.Int32*)((System.Int32) root));
            handle = (System.Runtime.InteropServices.GCHandle) pointer;
            return handle.Target;
            }

            /// <summary>
            /// Returns a writable buffer of at least nLength units. The CStringData header sits 16
            /// bytes before the characters, with the data length at byte 4, the allocated length at
            /// byte 8 and the reference count at byte 12.
            /// </summary>
            public static unsafe ushort* PrepareWrite(ATL.CSimpleString* str, int nLength)
            {	ATL.CStringData* psd;
            psd = (ATL.CStringData*) (*(System.Int32*)((System.Int32) str) - 16);
            // 1 - nRefs is negative when the data is shared (nRefs above 1), and nAlloc - nLength
            // is negative when the buffer is too small. OR-ing the two gives a negative int if
            // either is, so one test covers both cases. nRefs 1, alloc 10 and length 20 give 0 |
            // -10 < 0, which calls PrepareWrite2; nRefs 2, alloc 50 and length 5 give -1 | 45 < 0
            // as well. A locked string has nRefs -1, so 1 - nRefs = 2 and it is never forked here.
            if (((1 - *(System.Int32*)((System.Int32) psd + 12)) |
            (*(System.Int32*)((System.Int32) psd + 8) - nLength)) < 0)
            {	PrepareWrite2(str, nLength);
            }
            // The character pointer is read again because PrepareWrite2 may have moved the buffer.
            return (ushort*) *(System.Int32*)((System.Int32) str);
            }

            public static unsafe void PrepareWrite2(ATL.CSimpleString* str, int nLength)
            {	int nNewLength;
            ATL.CStringData* pOldData;
            int nLen;
            int nAllocLength;

            pOldData = (ATL.CStringData*) (*(System.Int32*)((System.Int32) str) - 16);
            nLen = *(System.Int32*)((System.Int32) pOldData + 4);
            // The requested size is raised to the current length, so growing or forking never cuts
            // off existing characters.
            if (nLen > nLength)
            {
            nLength = nLen;
            }
            // A reference count of 1 or less means the data is unshared or locked and can be grown
            // in place. A shared buffer goes to Fork, which gives this string its own buffer of
            // nLength units.
            if (*(System.Int32*)((System.Int32) pOldData + 12) <= 1)
            {	nAllocLength = *(System.Int32*)((System.Int32) pOldData + 8);
            if (nAllocLength < nLength)
            {
            nNewLength = nAllocLength;
            // Growth step: buffers above 1024 units grow by 1024, smaller ones double, and the
            // result is raised to the request if it is still short. Allocated 100 and asked for
            // 150 gives 200; 2000 asked for 2100 gives 3024; 10 asked for 50 gives 20, which is
            // then raised to 50.
            if (nNewLength > 1024)
            {
            nNewLength = nNewLength + 1024;
            }
            else
            {
            nNewLength = nNewLength << 1;
            }
            if (nNewLength < nLength)
            {
            nNewLength = nLength;
            }
            Reallocate(str, nNewLength);
            }
            // A buffer that is already large enough is left unchanged.
            return;
            }
            Fork(str, nLength);
            }

            /// <summary>
            /// -2147024882 is 0x8007000E, E_OUTOFMEMORY, the one code that ThrowHResult turns into
            /// a memory exception.
            /// </summary>
            public static void ThrowOutOfMemory()
            {
            ThrowHResult(-(2147024882));
            }

            /// <summary>
            /// Out of memory becomes AfxThrowMemoryException, and every other HRESULT becomes an
            /// OLE exception carrying the code. The returns after the throws are reached only if
            /// those calls come back.
            /// </summary>
            public static void ThrowHResult(int hr)
            {	if (hr == -2147024882)
            {
            AfxThrowMemoryException();
            return;
            }
            else
            {
            AfxThrowOleException(hr);
            return;
            }
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CString* ConstructString(ATL.CString* str, ATL.CString* strSrc)
            {
            // Copy construction: str ends up pointing 16 bytes past the header that CloneData
            // returns for strSrc's data. Either way, str must later be released with ReleaseString
            // or DestroySimpleString.
            ConstructSimpleString((ATL.CSimpleString*) str, (ATL.CSimpleString*) strSrc);
            return str;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ATL.CSimpleString* strSrc)
            {	ATL.CStringData* pSrcData;
            // Steps back 16 bytes from the source's character pointer to reach its CStringData
            // header.
            pSrcData = (ATL.CStringData*) (*(System.Int32*)((System.Int32) strSrc) - 16);
            *(System.Int32*)((System.Int32) str) =
            ((System.Int32) CloneData(pSrcData) + 16);
            return str;
            }

            /// <summary>
            /// Releases the reference this string holds on its header; ReleaseString (3108) does
            /// the same for a CString.
            /// </summary>
            public static unsafe void DestroySimpleString(ATL.CSimpleString* str)
            {
            ReleaseData((ATL.CStringData*) (*(System.Int32*)((System.Int32) str) - 16));
            }

            /// <summary>
            /// Treats pv as a string resource ID when its high 16 bits are zero, the
            /// MAKEINTRESOURCE convention. 0x00000065 loads string 101, while a real pointer such
            /// as 0x00401000 is left to the caller as text and false is returned. The result is
            /// true whenever an ID was seen, whether or not LoadString found the string.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool CheckImplicitLoad(ATL.CString* str, void* pv)
            {	bool result;
            result = false;
            if (pv != null)
            {	if (((System.Int32) pv & -65536) == 0)
            {
            LoadString(str, (uint) (System.UInt16) (System.Int32) pv);
            result = true;
            }
            }
            return result;
            }

            /// <summary>
            /// Finds the module that holds string nID and loads from it. A result of 0 means no
            /// module has the string, and str is left as it was.
            /// </summary>
            public static unsafe int LoadString(ATL.CString* str, uint nID)
            {	HINSTANCE__* hInstResource;
            hInstResource = AfxFindStringResourceHandle(nID);
            if (hInstResource == null)
            {
            return 0;
            }
            return LoadString(str, hInstResource, nID);
            }

            public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance,
            uint id)
            {	HRSRC__* hrsrc;
            // String resources live in blocks of 16 under type 6 (RT_STRING), named by block
            // number (id >> 4) + 1. Id 101 is in block 7 as entry 101 & 15 = 5. The block number
            // is passed as an integer resource name.
            hrsrc = FindResourceW(hInstance, (ushort*) (System.UInt16) ((id >> 4) + 1),
            (ushort*) 6);
            // A missing block returns null without calling the three-argument overload.
            if (hrsrc == null)
            {
            return null;
            }
            return GetStringResourceImage(hInstance, hrsrc, id);
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CString* AssignString(ATL.CString* str, ushort* pszSrc)
            {
            AssignSimpleString((ATL.CSimpleString*) str, pszSrc);
            return str;
            }

            /// <summary>
            /// Copies a zero-terminated string into str through SetString with its length. A null
            /// pszSrc counts as length 0 and leaves str empty.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CSimpleString* AssignSimpleString(ATL.CSimpleString* str, ushort* pszSrc)
            {
            SetString(str, pszSrc, StringLength(pszSrc));
            return str;
            }

            /// <summary>
            /// Null counts as length 0; otherwise wcslen gives the length in 16-bit units.
            /// </summary>
            public static unsafe int StringLength(ushort* psz)
            {	if (psz == null)
            {
            return 0;
            }
            return (int) wcslen(psz);
            }

            /// <summary>
            /// A CSimpleString's only field is the character pointer at byte 0; its header lies 16
            /// bytes before that pointer.
            /// </summary>
            public static unsafe ushort* GetStringPointer(ATL.CSimpleString* str)
            {
            return (ushort*) *(System.Int32*)((System.Int32) str);
            }

            /// <summary>
            /// The array and list cleanup methods call this on each CString element.
            /// </summary>
            public static unsafe void ReleaseString(ATL.CString* str)
            {
            ReleaseData((ATL.CStringData*) (*(System.Int32*)((System.Int32) str) - 16));
            }

            /// <summary>
            /// A COleDropSource is destroyed as its CCmdTarget base.
            /// </summary>
            public static unsafe void DestroyOleDropSource(COleDropSource* source)
            {
            DestroyCmdTarget((CCmdTarget*) source);
            }

            /// <summary>
            /// Serializes nothing, so objects whose serializer is this one write and read no data.
            /// </summary>
            public static unsafe void ObjectSerialize(CObject* obj, CArchive* ar)
            {
            }

            /// <summary>
            /// Works like GetRootTarget but casts the target to FileView: a null target gives null,
            /// and a target of another type throws InvalidCastException. OnItemChanging,
            /// OnItemChanged and ToggleItemCheck reach the view through the FileViewRoot at byte 80
            /// of the list.
            /// </summary>
            public static unsafe GalleNia.FileViewControl.FileView GetFileView(FileViewRoot* root)
            {	System.Runtime.InteropServices.GCHandle handle;
            IntPtr pointer = new IntPtr(
            *(System.Int32*)((System.Int32) root));
            handle = (System.Runtime.InteropServices.GCHandle) pointer;
            return (GalleNia.FileViewControl.FileView) handle.Target;
            }

            /// <summary>
            /// Exchanges controls 242 and 243 with the CString fields at bytes 464 and 468 of the
            /// dialog, in whichever direction pDX names.
            /// </summary>
            public static unsafe void FileAboutDoDataExchange(CFileAbout* dialog, CDataExchange* pDX)
            {
            DDX_Text(pDX, 242, (ATL.CString*) ((System.Int32) dialog + 464));
            DDX_Text(pDX, 243, (ATL.CString*) ((System.Int32) dialog + 468));
            }

            /// <summary>
            /// EnableWnd and DisableWnd pass 1 or 0 for the handle at byte 28. EnableWindow returns
            /// whether the window was disabled before, which both methods discard.
            /// </summary>
            public static unsafe void EnableWnd(CWnd* wnd)
            {
            EnableWindow((HWND__*) *(System.Int32*)((System.Int32) wnd + 28), 1);
            }

            public static unsafe void DisableWnd(CWnd* wnd)
            {
            EnableWindow((HWND__*) *(System.Int32*)((System.Int32) wnd + 28), 0);
            }

            /// <summary>
            /// Exchanges no data.
            /// </summary>
            public static unsafe void WndDoDataExchange(CWnd* wnd, CDataExchange* pDX)
            {
            }

            public static unsafe void DestroyDataSource(COleDataSourceEx* source)
            {
            DestroyOleDataSource((COleDataSource*) source);
            }

            public static unsafe int IsBrowsableFolder(CFolderList* list, uint attribs)
            {	int result;
            // Without bit 0x20000000, the folder bit in ListItemIsFolder's mask, the item is not a
            // folder and the answer is 0.
            if ((attribs & 536870912) == 0)
            {
            result = 0;
            }
            else
            {
            // A folder is rejected only when it also has the stream bit 0x400000 and the
            // file-system bit 0x40000000 and the int at byte 120 of the list is at least 393216;
            // in that case the int at byte 640 decides, with nonzero giving 1. Any other folder
            // gets 1 from the line below the nested ifs. So the folder bit alone gives 1, while
            // folder, stream and file system together, with byte 120 at 393216 and byte 640 at 0,
            // give 0.
            if ((attribs & 4194304) != 0)
            if ((attribs & 1073741824) != 0)
            if (*(System.Int32*)((System.Int32) list + 120) >= 393216)
            {	if (*(System.Int32*)((System.Int32) list + 640) == 0)
            {
            result = 0;
            }
            else
            {
            result = 1;
            }
            return result;
            }
            result = 1;
            }
            return result;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe LVITEMDATA* ConstructItemData(LVITEMDATA* data)
            {
            // The data record's GCHandle root lies at byte 8. InitRoot allocates it here and
            // DestroyItemData frees it, so each constructed record needs exactly one
            // DestroyItemData.
            InitRoot((ObjectRoot*) ((System.Int32) data + 8));
            return data;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe CustomColInfo* ConstructCustomColInfo(CustomColInfo* col)
            {
            // CustomColInfo records are 40 bytes with a CString at byte 24, constructed empty here
            // and released by DestroyCustomColInfo. The array methods step by 40 for the same
            // reason.
            ConstructString((ATL.CString*) ((System.Int32) col + 24));
            return col;
            }

            public static unsafe void DestroyCustomColInfo(CustomColInfo* col)
            {
            ReleaseString((ATL.CString*) ((System.Int32) col + 24));
            }

            public static unsafe void ShowStartingFolder(CFolderList* list)
            {	_ITEMIDLIST* lpiFolder;
            int lpiStarting;
            // Byte 336 holds the starting ID list, and byte 188 holds a flag that is set after the
            // first fill. The starting list is used only while the flag is 0; once the list has
            // been shown, or when there is no starting list, the ID list at byte 340 is shown
            // instead.
            lpiStarting = *(System.Int32*)((System.Int32) list + 336);
            if (((uint) lpiStarting != 0) &&
            (*(System.SByte*)((System.Int32) list + 188) == 0))
            {
            // ConcatPidls is called with a null first argument and the chosen ID list second, and
            // its result is what FillList receives.
            lpiFolder = ConcatPidls(null, (_ITEMIDLIST*) lpiStarting);
            }
            else
            {
            lpiFolder = ConcatPidls(null, (_ITEMIDLIST*) *(System.Int32*)((System.Int32) list
            + 340));
            }
            // The flag at byte 188 is set after FillList, so a later call goes to the list at byte
            // 340.
            FillList(list, lpiFolder, 1);
            *(System.SByte*)((System.Int32) list + 188) = 1;
            }

            public static unsafe void DestroyItemData(LVITEMDATA* data)
            {
            FreeRoot((ObjectRoot*) ((System.Int32) data + 8));
            }

            public static unsafe void ResetToDesktop(CFolderList* list)
            {
            SetCurrentPIDL(list, 0);
            return;
            }

            public static unsafe void OnItemChanging(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {
            // pNMHDR points to an NMLISTVIEW: after the 12-byte header come iItem at byte 12,
            // iSubItem at 16, uNewState at 20, uOldState at 24 and uChanged at 28. A change that
            // does not include state bit 8 leaves *pResult as it was.
            if ((*(System.Int32*)((System.Int32) pNMHDR + 28) & 8) == 0)
            {
            return;
            }
            // XOR of the old and new state marks the bits that change, and bit 2 is selection.
            // When it flips, the FileView's before-selection-change event runs with the row from
            // byte 12. A true answer sets *pResult to 1, which tells the list view to refuse the
            // change.
            if (((*(System.Int32*)((System.Int32) pNMHDR + 24) ^
            *(System.Int32*)((System.Int32) pNMHDR + 20)) & 2) != 0)
            {	*pResult =
            ((GetFileView((FileViewRoot* )((System.Int32) list + 80)).
            FireBeforeSelectionChangeInt(*(System.Int32*)((System.Int32)
            pNMHDR + 12))) ? 1 : 0);
            }
            return;
            }

            public static unsafe int PreCreateWindow(CFolderList* list, tagCREATESTRUCTW* cs)
            {
            // Passes the creation structure to the base CWnd unchanged.
            return WndPreCreateWindow((CWnd*) list, cs);
            }

            public static unsafe void OnColumnClick(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {
            // Byte 16 of the NMLISTVIEW is the clicked column; byte 148 of the list holds the
            // current sort column and byte 144 the descending flag. Clicking the sorted column
            // flips the flag, and clicking another column resets it to 0. Clicking a new column
            // twice leaves the flag at 0 and then 1.
            if (*(System.Int32*)((System.Int32) pNMHDR + 16) ==
            *(System.Int32*)((System.Int32) list + 148))
            {	*(System.Int32*)((System.Int32) list + 144) =
            ((*(System.Int32*)((System.Int32) list + 144) == 0 ? 1 : 0));
            }
            else
            {
            *(System.Int32*)((System.Int32) list + 144) = 0;
            }
            *(System.Int32*)((System.Int32) list + 148) =
            (*(System.Int32*)((System.Int32) pNMHDR + 16));
            // Copies the CString at byte 24 of the clicked column's 40-byte entry in the column
            // array at byte 360 into the string at byte 704 of the list.
            AssignSimpleString((ATL.CSimpleString*) ((System.Int32) list + 704),
            (ATL.CSimpleString*) (*(System.Int32*)((System.Int32) list + 360) +
            *(System.Int32*)((System.Int32) pNMHDR + 16) * 40 + 24));
            // When the int at byte 696 is set, the whole view is refreshed; otherwise the header
            // arrow is moved and the existing rows are re-sorted in place. *pResult is always 0.
            if (*(System.Int32*)((System.Int32) list + 696) != 0)
            {	RefreshView(list);
            }
            else
            {	SetHeaderSortArrow(list);
            SortItems(list);
            }
            *pResult = 0;
            }

            public static unsafe void ToggleItemCheck(CFolderList* list, int item)
            {	int nCheckState;
            // Message 4140 with mask 0xF000 reads the state image. Shifting right by 12 gives 0
            // for none, 1 for unchecked and 2 for checked, matching SetCheck.
            nCheckState = (int) ((uint) SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list +
            28), 4140, (System.UInt32) item,
            61440) >> 12);
            // When the row has a check image and the FileView's item-checking event answers false,
            // the check is set the other way: 2 becomes 1 << 12, and 1 becomes 2 << 12. Rows
            // without a state image, and a true answer, leave the state unchanged.
            if ((nCheckState != 0) &&
            !GetFileView((FileViewRoot* )((System.Int32) list + 80)).FireItemCheckingInt(item))
            {	if (nCheckState == 2)
            {
            SetItemState((CListCtrl*) list, item, 1u << 12, 61440);
            }
            else
            {
            SetItemState((CListCtrl*) list, item, 2u << 12, 61440);
            }
            }
            return;
            }

            public static unsafe void OnItemChanged(CFolderList* list, tagNMHDR* pNMHDR, int* pResult)
            {
            // Uses the same state-change test as OnItemChanging, but the FileView's
            // after-selection-change event is only informed, and *pResult is always set to 0.
            if ((*(System.Int32*)((System.Int32) pNMHDR + 28) & 8) !=
            0)
            {	if (((*(System.Int32*)((System.Int32) pNMHDR + 24) ^
            *(System.Int32*)((System.Int32) pNMHDR + 20)) & 2) != 0)
            {
            GetFileView((FileViewRoot* )((System.Int32) list + 80)).
            FireAfterSelectionChangeInt(*(System.Int32*)((System.Int32)
            pNMHDR + 12));
            }
            }
            *pResult = 0;
            return;
            }

            public static unsafe void LoadPlusMinusBitmaps(CFolderList* list)
            {	int x;
            HDC__* dcMem;
            HDC__* dcWnd;
            int y;
            HBITMAP__* hbSaved;
            uint crReplace;
            HBITMAP__* hbPlus;
            HBITMAP__* hbMinus;

            // Pixels with COLORREF 255, which is pure red because COLORREF keeps red in the low
            // byte, are replaced by this system colour, index 15.
            crReplace = GetSysColor(15);
            // Bitmap 213 is loaded from the instance handle at byte 8 of the module state. It is
            // then selected into a memory DC compatible with the list's window DC, so GetPixel and
            // SetPixel change its bits.
            hbPlus = LoadBitmapW((HINSTANCE__*) *(System.Int32*)((System.Int32)
            AfxGetModuleState() + 8), (ushort*) 213);
            dcWnd = DCGetSafeHdc(WndGetDC((CWnd*) list));
            dcMem = CreateCompatibleDC(dcWnd);
            hbSaved = (HBITMAP__*) SelectObject(dcMem, hbPlus);
            x = 0;
            // x and y each run from 0 through 15, 256 pixels in all, so only a 16 by 16 area of
            // each bitmap is recoloured.
            do {	y = 0;
            do {	if (GetPixel(dcMem, x, y) == 255)
            {	SetPixel(dcMem, x, y, crReplace);
            }
            y = y + 1;
            }
            while (y <= 15);
            x = x + 1;
            }
            while (x <= 15);
            *(System.Int32*)((System.Int32) list + 92) =
            (int) SelectObject(dcMem, hbSaved);
            // Putting hbSaved back selected out the edited plus bitmap, which was stored at byte
            // 92. The same exchange after the minus pass stores bitmap 214 at byte 96.
            hbMinus = LoadBitmapW((HINSTANCE__*) *(System.Int32*)((System.Int32)
            AfxGetModuleState() + 8), (ushort*) 214);
            // Selecting hbMinus returns the original bitmap that hbSaved put back, and that return
            // value is discarded.
            SelectObject(dcMem, hbMinus);
            x = 0;
            do {	y = 0;
            do {	if (GetPixel(dcMem, x, y) == 255)
            {	SetPixel(dcMem, x, y, crReplace);
            }
            y = y + 1;
            }
            while (y <= 15);
            x = x + 1;
            }
            while (x <= 15);
            *(System.Int32*)((System.Int32) list + 96) =
            (int) SelectObject(dcMem, hbSaved);
            // The memory DC is deleted only after both bitmaps have been selected out. The window
            // DC is released with the same window handle that GetDC received.
            DeleteDC(dcMem);
            ReleaseDC((HWND__*) *(System.Int32*)((System.Int32) list + 28), dcWnd);
            return;
            }

            public static unsafe void SetViewStyle(CFolderList* list, int style)
            {	int nAdd;
            int nRemove;
            int nOldStyle;
            int nViewStyle;

            // Byte 328 holds the current style; asking for the same style does nothing.
            nOldStyle = *(System.Int32*)((System.Int32) list + 328);
            if (nOldStyle != style)
            {	if (*(System.Int32*)((System.Int32) list + 28) != 0)
            {	if (style != 4)
            {	nViewStyle = style;
            }
            else
            {	nViewStyle = 0;
            }
            // Style 4 is shown with window view bits 0, and any other style uses its own low two
            // bits. WndModifyStyle removes mask 3 and adds the new bits: style 1 removes 3 and
            // adds 1, and style 4 removes 3 and adds 0.
            WndModifyStyle((CWnd*) list, 3, (uint) (nViewStyle & 3), 0);
            // When the int at byte 700 is at least 393216, style bit 256 is cleared for style 2
            // and set for every other style.
            if ((uint) *(System.Int32*)((System.Int32) list + 700) >=
            393216)
            {	if (style == 2)
            {	nRemove = 256;
            }
            else
            {	nRemove = 0;
            }
            if (style != 2)
            {	nAdd = 256;
            }
            else
            {	nAdd = 0;
            }
            WndModifyStyle((CWnd*) list, (uint) nRemove, (uint) nAdd, 0);
            }
            *(System.Int32*)((System.Int32) list + 148) = 0;
            *(System.Int32*)((System.Int32) list + 144) = 0;
            *(System.Int32*)((System.Int32) list + 328) = style;
            // Entering or leaving style 4 swaps the image lists and sets the thumbnail list, whose
            // handle sits at byte 444, to three images. It also stores 2 at byte 708 and empties
            // the map at byte 448 before the view is refreshed.
            if ((nOldStyle == 4) || (style == 4))
            {	SetImageLists(list);
            ImageList_SetImageCount(
            (_IMAGELIST*) *(System.Int32*)((System.Int32) list + 444), 3);
            *(System.Int32*)((System.Int32) list + 708) = 2;
            MapPtrToPtrRemoveAll((CMapPtrToPtr* )((System.Int32) list + 448));
            }
            // A style change has already reset the sort column and direction at bytes 148 and 144
            // to 0 before this refresh. Without a window (byte 28 zero), only the style at byte
            // 328 is stored, for use once the window exists.
            RefreshView(list);
            }
            *(System.Int32*)((System.Int32) list + 328) = style;
            }
            return;
            }

            public static unsafe int GetColumnCount(CFolderList* list)
            {	CHeaderCtrl* pHeader;
            int result;
            // Only style 1 reports columns: every other style, and a missing header, give 0.
            if (*(System.Int32*)((System.Int32) list + 328) != 1)
            {	result = 0;
            return result;
            }
            pHeader = GetHeaderCtrl((CListCtrl*) list);
            if (pHeader == null)
            {	result = 0;
            return result;
            }
            return HeaderCtrlGetItemCount(pHeader);
            }

            public static unsafe void CheckItems(CFolderList* list, int checkType)
            {	int nItemCount;
            int nIndex;

            // Does nothing unless the byte at 308 is nonzero. checkType 1 checks every row, and
            // any other value unchecks every row, each through SetCheck.
            if (*(System.SByte*)((System.Int32) list + 308) == 0)
            {	return;
            }
            nItemCount = GetItemCount((CListCtrl*) list);
            if (checkType == 1)
            {	nIndex = 0;
            if (0 < nItemCount)
            {	do {	SetCheck((CListCtrl*) list, nIndex, 1);
            nIndex = nIndex + 1;
            }
            while (nIndex < nItemCount);
            }
            }
            else
            {	nIndex = 0;
            if (0 < nItemCount)
            {	do {	SetCheck((CListCtrl*) list, nIndex, 0);
            nIndex = nIndex + 1;
            }
            while (nIndex < nItemCount);
            }
            }
            return;
            }

            /// <summary>
            /// Stores the value at byte 152 even when there is no window. With a window, value 1
            /// sets style bit 0x800000 and any other value clears it; value 2 sets extended bit 512
            /// and any other value clears it; so 0 clears both. The SetWindowPos call with zero
            /// position and size and flags 567 (0x237) follows so the frame is recomputed with the
            /// new styles.
            /// </summary>
            public static unsafe void SetBorderStyle(CFolderList* list, short nNewValue)
            {
            *(System.Int16*)((System.Int32) list + 152) = nNewValue;
            if (*(System.Int32*)((System.Int32) list + 28) != 0)
            {	WndModifyStyle((CWnd*) list, (uint) (nNewValue == 1 ? 0 : 8388608),
            (uint) (nNewValue != 1 ? 0 : 8388608), 0);
            WndModifyStyleEx((CWnd*) list, (uint) (nNewValue == 2 ? 0 : 512), (uint) (nNewValue != 2 ? 0 : 512), 0);
            WndSetWindowPos((CWnd*) list, null, 0, 0, 0, 0, 567);
            }
            return;
            }

            /// <summary>
            /// Stores the new value at byte 88. The header arrow is redrawn only when the value
            /// changed, the view is style 1 and the window exists.
            /// </summary>
            public static unsafe void SetHeaderSortArrowImageStyle(CFolderList* list, int nNewValue)
            {	if (*(System.Int32*)((System.Int32) list + 88) !=
            nNewValue)
            {	*(System.Int32*)((System.Int32) list + 88) =
            nNewValue;
            if ((*(System.Int32*)((System.Int32) list + 328) == 1) &&
            (*(System.Int32*)((System.Int32) list + 28) != 0))
            {
            SetHeaderSortArrow(list);
            }
            }
            return;
            }

            public static unsafe int GetNextSelected(CFolderList* list)
            {	__POSITION** pos;
            int result;
            // The selection cursor is kept at byte 112 of the list as a POSITION holding row + 1;
            // a value of 0 means the walk has finished, which gives -1.
            pos = (__POSITION* *)
            ((System.Int32) list + 112);
            if (*(System.Int32*)((System.Int32) pos) == 0)
            {	result = -1;
            return result;
            }
            return GetNextSelectedItem((CListCtrl*) list, pos);
            }

            public static unsafe int GetFirstSelected(CFolderList* list)
            {	__POSITION* pos;
            __POSITION** pSelectionPos;

            // Starts a new walk: the position of the first selected row is stored at byte 112 and
            // that row is returned, or -1 when nothing is selected. GetNextSelected then continues
            // from the stored position.
            pos = GetFirstSelectedItemPosition((CListCtrl*) list);
            pSelectionPos = (__POSITION* *)
            ((System.Int32) list + 112);
            *(System.Int32*)((System.Int32) pSelectionPos) = (System.Int32) pos;
            if (pos == null)
            {	return -1;
            }
            return GetNextSelectedItem((CListCtrl*) list, pSelectionPos);
            }

            public static unsafe void SetImageLists(CFolderList* list)
            {
            // Thumbnail style 4 uses the list at byte 440 as the normal image list. The other
            // styles use the list at byte 476 as the small list (type 1) and the one at byte 484
            // as the normal list (type 0).
            if (*(System.Int32*)((System.Int32) list + 328) == 4)
            {	SetImageList((CListCtrl*) list, (CImageList* )
            ((System.Int32) list + 440), 0);
            }
            else
            {	SetImageList((CListCtrl*) list, (CImageList* )
            ((System.Int32) list + 476), 1);
            SetImageList((CListCtrl*) list, (CImageList* ) ((System.Int32) list + 484),
            0);
            }
            return;
            }

            public static unsafe uint FindColumnBySCID(CFolderList* list,
            __MIDL___MIDL_itf_shobjidl_0196_0002* scid)
            {	int nOffset;
            int nIndex;
            int nCount;

            // Compares the first 20 bytes of each 40-byte column entry, the GUID and property ID
            // of an SHCOLUMNID, with scid and returns the first matching index. 0 is returned when
            // nothing matches.
            nCount = *(System.Int32*)((System.Int32) list + 364);
            nIndex = 0;
            if (0 < nCount)
            {	nOffset = 0;
            do {	if (memcmp(
            (void*) (*(System.Int32*)((System.Int32) list + 360)
            + nOffset), scid, 20) == 0)
            {	return (uint) nIndex;
            }
            nIndex = nIndex + 1;
            nOffset = nOffset + 40;
            }
            while (nIndex < nCount);
            }
            return 0;
            }

            public static unsafe void SetEnableGroupView(CFolderList* list, int enable)
            {	if (*(System.Int32*)((System.Int32) list + 692) !=
            enable)
            {	*(System.Int32*)((System.Int32) list + 692) = enable;
            if (*(System.Int32*)((System.Int32) list + 28) != 0)
            {	RefreshView(list);
            }
            }
            return;
            }

            public static unsafe int CanPaste(CFolderList* list)
            {	int result;
            // Pasting is possible when the format number stored at byte 192 is on the clipboard,
            // or failing that, format 15 (CF_HDROP, a list of dropped files).
            if (IsClipboardFormatAvailable(
            (uint) *(System.Int32*)((System.Int32) list + 192)) == 0)
            {	if (IsClipboardFormatAvailable(15) == 0)
            {	result = 0;
            }
            else
            {
            result = 1;
            }
            return result;
            }
            result = 1;
            return result;
            }

            public static unsafe void SetThumbnailSize(CFolderList* list, int cx, int cy)
            {
            *(System.Int32*)((System.Int32) list + 712) = cx;
            *(System.Int32*)((System.Int32) list + 716) = cy;
            // The size was stored at bytes 712 and 716 first, so a call made before the window
            // exists still takes effect later. With a window, the thumbnail list at byte 440 is
            // destroyed and recreated at that size with flags 25 and growth 5. It is then given
            // the background colour at byte 100 and refilled by InitThumbnailImageList.
            if (*(System.Int32*)((System.Int32) list + 28) != 0)
            {	CImageList* il;
            il = (CImageList* ) ((System.Int32) list + 440);
            ImageListDeleteImageList(il);
            ImageListCreate(il, *(System.Int32*)((System.Int32) list + 712),
            *(System.Int32*)((System.Int32) list + 716), 25, 0, 5);
            ImageList_SetBkColor((_IMAGELIST*) *(System.Int32*)((System.Int32) list +
            444), (uint) *(System.Int32*)((System.Int32) list + 100));
            InitThumbnailImageList(list);
            }
            return;
            }

            public static unsafe void FillSolidRect(HDC__* hdc, uint clr,
            tagRECT* lpRect)
            {
            // SetBkColor followed by ExtTextOutW with option 2 (ETO_OPAQUE), no text and length 0
            // fills lpRect with clr. The DC's background colour stays clr afterwards.
            SetBkColor(hdc, clr);
            ExtTextOutW(hdc, 0, 0, 2, lpRect, null, 0, null);
            }

            public static unsafe ATL.CString* TrimRight(ATL.CString* str, ushort* pszTargets)
            {	ushort* psz;
            ushort* pchLast;

            // A null or empty target set leaves the string unchanged.
            if (((int) pszTargets == 0) || (*pszTargets == 0))
            {	return str;
            }
            psz = (ushort*) *(System.Int32*)((System.Int32) str);
            pchLast = null;
            // pchLast marks the start of the current run of target characters, and any other
            // character resets it, so after the walk it points at the first unit of the trailing
            // run or is null. For "ab  c  " with target " ", it ends at index 5 and the string is
            // cut to 5 units.
            if (*psz != 0)
            {	do {	if (wcschr(pszTargets, *psz) != null)
            {	if (pchLast == null)
            {	pchLast = psz;
            }
            }
            else
            {	pchLast = null;
            }
            psz = (ushort* )((System.Int32) psz + 2);
            }
            while (*psz != 0);
            // The byte distance from the start of the buffer, shifted right by one, is the number
            // of units kept; the shift binds after the subtraction.
            if ((int) pchLast != 0)
            {	Truncate((ATL.CSimpleString*) str,
            (System.Int32) pchLast - *(System.Int32*)((System.Int32) str) >> 1);
            }
            }
            return str;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool StringEquals(ATL.CString* str1, ushort* psz2)
            {
            // StringEquals and StringNotEquals compare the characters with wcscmp, which is
            // case-sensitive.
            return wcscmp((ushort*) *(System.Int32*)((System.Int32) str1), psz2) == 0;
            }

            [return: System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.U1)]
            public static unsafe bool StringNotEquals(ATL.CString* str1, ushort* psz2)
            {
            return wcscmp((ushort*) *(System.Int32*)((System.Int32) str1), psz2) != 0;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ObjectRoot* InitRoot(ObjectRoot* root)
            {	IntPtr cookie;
            System.Runtime.InteropServices.GCHandle gch;

            // Allocates a normal GCHandle with a null target and stores its cookie as the root's
            // first int. The handle keeps any target set later alive until FreeRoot frees it, and
            // the Int32 store requires a 32-bit process.
            gch = System.Runtime.InteropServices.GCHandle.Alloc(null);
            cookie = (IntPtr) gch;
            *(System.Int32*)((System.Int32) root) = cookie.ToInt32();
            return root;
            }

            public static unsafe void FreeRoot(ObjectRoot* root)
            {	System.Runtime.InteropServices.GCHandle handle;
            IntPtr pointer;

            // Frees the handle and zeroes the cookie; a second call would try to convert 0 back
            // into a GCHandle and throw.
            pointer = new IntPtr(*(System.Int32*)((System.Int32) root));
            handle = (System.Runtime.InteropServices.GCHandle) pointer;
            handle.Free();
            *(System.Int32*)((System.Int32) root) = 0;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe FileViewRoot* InitViewRoot(FileViewRoot* root)
            {	IntPtr cookie;
            System.Runtime.InteropServices.GCHandle gch;

            // InitViewRoot, FreeViewRoot and SetFileView repeat the ObjectRoot scheme for
            // FileViewRoot, and GetFileView reads the target back.
            gch = System.Runtime.InteropServices.GCHandle.Alloc(null);
            cookie = (IntPtr) gch;
            *(System.Int32*)((System.Int32) root) = cookie.ToInt32();
            return root;
            }

            public static unsafe void FreeViewRoot(FileViewRoot* root)
            {	System.Runtime.InteropServices.GCHandle handle;
            IntPtr pointer;

            pointer = new IntPtr(*(System.Int32*)((System.Int32) root));
            handle = (System.Runtime.InteropServices.GCHandle) pointer;
            handle.Free();
            *(System.Int32*)((System.Int32) root) = 0;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe FileViewRoot* SetFileView(FileViewRoot* root, GalleNia.FileViewControl.FileView view)
            {	System.Runtime.InteropServices.GCHandle handle;
            IntPtr pointer = new IntPtr(
            *(System.Int32*)((System.Int32) root));
            handle = (System.Runtime.InteropServices.GCHandle) pointer;
            handle.Target = view;
            return root;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CString* ConstructString(ATL.CString* str, ATL.IAtlStringMgr* pStringMgr)
            {
            // The overloads that take a string manager build the CString from that manager, either
            // empty or from pch with nLength units.
            ConstructSimpleString((ATL.CSimpleString*) str, pStringMgr);
            return str;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CString* ConstructString(ATL.CString* str, ushort* pch, int nLength,
            ATL.IAtlStringMgr* pStringMgr)
            {
            ConstructSimpleString((ATL.CSimpleString*) str, pch, nLength, pStringMgr);
            return str;
            }

            public static unsafe ATL.CSimpleString* AppendSimpleString(ATL.CSimpleString* str, ushort* pszSrc)
            {
            // Appends pszSrc using its length from StringLength, so a null source appends nothing.
            Append(str, pszSrc, StringLength(pszSrc));
            return str;
            }

            public static unsafe void ArraySetAtGrow(CustomColInfoArray* array, int nIndex, CustomColInfo* newElement)
            {
            // Grows the array to nIndex + 1 elements when needed, constructing the new ones empty,
            // then assigns the element at nIndex. Setting index 7 in an array of 5 constructs
            // elements 5 to 7 and assigns element 7.
            if (nIndex >= *(System.Int32*)((System.Int32) array + 8))
            {	ArraySetSize(array, nIndex + 1, -1);
            }
            AssignCustomColInfo((CustomColInfo*) (nIndex * 40 + *(System.Int32*)((System.Int32) array + 4)),
            newElement);
            }

            public static unsafe int ArrayAdd(CustomColInfoArray* array, CustomColInfo* newElement)
            {	int nIndex;
            // Appends at the current size, the int at byte 8, and returns that index.
            nIndex = *(System.Int32*)((System.Int32) array + 8);
            ArraySetAtGrow(array, nIndex, newElement);
            return nIndex;
            }

            public static unsafe CustomColInfo* ArrayElementAt(CustomColInfoArray* array, int nIndex)
            {
            // An element's address is the data block at byte 4 plus 40 bytes per index. Nothing
            // checks nIndex, so the caller must keep it within 0 to size - 1.
            return (CustomColInfo*) (nIndex * 40 + *(System.Int32*)((System.Int32) array + 4));
            }

            public static unsafe void ArrayRemoveAt(CustomColInfoArray* array, int nIndex, int nCount)
            {	int nMoveCount;
            uint nDestroyCount;
            int nOffset;
            int pData;

            // Destroys nCount elements starting at nIndex, slides the elements after them down
            // with memmove and lowers the size; the capacity is unchanged. Removing 2 at index 1
            // from 5 destroys elements 1 and 2, moves 3 and 4 into their place (nMoveCount = 5 - 1
            // - 2 = 2) and leaves size 3.
            nMoveCount = *(System.Int32*)((System.Int32) array + 8) - nIndex -
            nCount;
            if (0 < nCount)
            {	nOffset = nIndex * 40;
            nDestroyCount = (uint) nCount;
            do {	DestroyCustomColInfo((CustomColInfo*) (nOffset + *(System.Int32*)((System.Int32) array + 4)));
            nOffset = nOffset + 40;
            nDestroyCount = nDestroyCount - 1;
            }
            while (nDestroyCount > 0);
            }
            if (nMoveCount != 0)
            {	pData = *(System.Int32*)((System.Int32) array + 4);
            memmove((void*) (nIndex * 40 + pData),
            (void*) ((nIndex + nCount) * 40 + pData), (uint) (nMoveCount * 40));
            }
            *(System.Int32*)((System.Int32) array + 8) =
            *(System.Int32*)((System.Int32) array + 8) - nCount;
            }

            public static unsafe void ArraySerialize(CustomColInfoArray* array, CArchive* ar)
            {	uint nCount;

            // Bit 0 of the int at byte 24 of the archive is clear when storing: the size is
            // written, followed by the element bytes. When loading, the count is read first and
            // the array is resized to it, so the element bytes land in constructed storage of the
            // right length.
            if ((~*(System.Int32*)((System.Int32) ar + 24) &
            1) != 0)
            {	ArchiveWriteCount(ar,
            (uint) *(System.Int32*)((System.Int32) array + 8));
            }
            else
            {	nCount = ArchiveReadCount(ar);
            ArraySetSize(array, (int) nCount, -1);
            }
            SerializeElements(ar,
            (CustomColInfo*) *(System.Int32*)((System.Int32) array + 4),
            *(System.Int32*)((System.Int32) array + 8));
            }

            public static unsafe void ArraySerialize(ShellNewItemArray* array, CArchive* ar)
            {	uint nCount;

            // Same count-then-elements scheme as the CustomColInfo version, for 28-byte
            // ShellNewItem elements.
            if ((~*(System.Int32*)((System.Int32) ar + 24) &
            1) != 0)
            {	ArchiveWriteCount(ar,
            (uint) *(System.Int32*)((System.Int32) array + 8));
            }
            else
            {	nCount = ArchiveReadCount(ar);
            ArraySetSize(array, (int) nCount, -1);
            }
            SerializeElements(ar,
            (ShellNewItem*) *(System.Int32*)((System.Int32) array + 4),
            *(System.Int32*)((System.Int32) array + 8));
            }

            public static unsafe void ListRemoveAll(StringList* list)
            {	StringList.CNode* pNode;

            // Walks the nodes from the head at byte 4, following the next pointer at byte 0 of
            // each, and releases the CString at byte 8 of every node. Then the ints at bytes 4, 8,
            // 12 and 16 are cleared, and the block chain at byte 20 is freed and zeroed, leaving
            // the list empty and owning no blocks.
            pNode = (StringList.CNode*)
            *(System.Int32*)((System.Int32) list + 4);
            while (pNode != null)
            {	ReleaseString((ATL.CString*) ((System.Int32) pNode + 8));
            pNode = (StringList.CNode*) *(System.Int32*)((System.Int32) pNode);
            }
            *(System.Int32*)((System.Int32) list + 12) = 0;
            *(System.Int32*)((System.Int32) list + 16) = 0;
            *(System.Int32*)((System.Int32) list + 8) = 0;
            *(System.Int32*)((System.Int32) list + 4) = 0;
            PlexFreeDataChain((CPlex*) *(System.Int32*)((System.Int32) list + 20));
            *(System.Int32*)((System.Int32) list + 20) = 0;
            }

            public static unsafe void ListRemoveAll(ValueList* list)
            {	ValueList.CNode* pNode;

            pNode = (ValueList.CNode*)
            *(System.Int32*)((System.Int32) list + 4);
            while (pNode != null)
            {	pNode = (ValueList.CNode*) *(System.Int32*)((System.Int32) pNode);
            }
            *(System.Int32*)((System.Int32) list + 12) = 0;
            *(System.Int32*)((System.Int32) list + 16) = 0;
            *(System.Int32*)((System.Int32) list + 8) = 0;
            *(System.Int32*)((System.Int32) list + 4) = 0;
            // As in the StringList version, the ints at bytes 4 through 16 are cleared, and the
            // block chain at byte 20 is freed and zeroed.
            PlexFreeDataChain((CPlex*) *(System.Int32*)((System.Int32) list + 20));
            *(System.Int32*)((System.Int32) list + 20) = 0;
            }

            /// <summary>
            /// An array keeps its data block at byte 4, its size at byte 8, its capacity at byte 12
            /// and its growth step at byte 16. Passing nGrowBy as -1 keeps the stored step.
            /// </summary>
            public static unsafe void ArraySetSize(CustomColInfoArray* array, int nNewSize, int nGrowBy)
            {	CustomColInfo* pNewData;
            int nMaxSize;
            int nSize;
            int nDestroyOffset;
            int nIndex;
            uint nAllocSize;
            int nOffset;
            int nGrowByNow;
            int nNewMax;
            CustomColInfo* pElement;
            bool bConstructed;

            if (nGrowBy != -1)
            {
            *(System.Int32*)((System.Int32) array + 16) = nGrowBy;
            }
            // A new size of 0 destroys every element, frees the block and sets size and capacity
            // to zero.
            if (nNewSize == 0)
            {
            if (*(System.Int32*)((System.Int32) array + 4) != 0)
            {	nIndex = 0;
            if (0 < *(System.Int32*)((System.Int32) array + 8))
            {	nOffset = 0;
            do {	DestroyCustomColInfo((CustomColInfo*)
            (nOffset +
            *(System.Int32*)((System.Int32) array + 4)));
            nIndex = nIndex + 1;
            nOffset = (nOffset + 40);
            }
            while (nIndex < *(System.Int32*)((System.Int32) array + 8));
            }
            DeleteArray((void*) *(System.Int32*)((System.Int32) array + 4));
            *(System.Int32*)((System.Int32) array + 4) = 0;
            }
            *(System.Int32*)((System.Int32) array + 12) = 0;
            *(System.Int32*)((System.Int32) array + 8) = 0;
            }
            else
            {	if (*(System.Int32*)((System.Int32) array + 4) == 0)
            {	nGrowByNow = *(System.Int32*)((System.Int32) array + 16);
            // First allocation: the capacity is the larger of nNewSize and the growth step. The
            // whole block is zeroed, and only the first nNewSize elements are constructed. With
            // step 10 and size 3, ten slots are allocated and three are constructed.
            if (nNewSize > nGrowByNow)
            {	nAllocSize = (uint) nNewSize;
            }
            else
            {	nAllocSize = (uint) nGrowByNow;
            }
            pNewData = (CustomColInfo*) NewArray(nAllocSize * 40);
            *(System.Int32*)((System.Int32) array + 4) = (int) pNewData;
            memset(pNewData, 0, nAllocSize * 40);
            nIndex = 0;
            if (0 < nNewSize)
            {	do {	pElement = (CustomColInfo*) (nIndex * 40 +
            *(System.Int32*)((System.Int32) array + 4));
            // The try/finally pairs each construction with the placement delete, which does
            // nothing. If a constructor throws, the element stays zeroed and the exception
            // continues to the caller.
            bConstructed = false;
            try
            {	if (pElement != null)
            {	ConstructCustomColInfo(pElement);
            }
            bConstructed = true;
            }
            finally
            {	if (!bConstructed)
            {	delete(pElement, (void*) (*(System.Int32*)((System.Int32) array + 4) +
            nIndex * 40));
            }
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize);
            }
            *(System.Int32*)((System.Int32) array + 8) = nNewSize;
            *(System.Int32*)((System.Int32) array + 12) = (System.Int32) nAllocSize;
            }
            else
            {	nMaxSize = *(System.Int32*)((System.Int32) array + 12);
            // Within capacity, elements between the old and new size are zeroed and constructed,
            // or the surplus elements are destroyed; the block itself stays in place.
            if (nNewSize <= nMaxSize)
            {	nSize = *(System.Int32*)((System.Int32) array + 8);
            if (nNewSize > nSize)
            {	memset((void*) (nSize * 40 + *(System.Int32*)((System.Int32) array + 4)), 0,
            (uint) ((nNewSize - nSize) * 40));
            nIndex = 0;
            if (0 < nNewSize - *(System.Int32*)((System.Int32) array
            + 8))
            {	do {	pElement = (CustomColInfo*) ((nIndex +
            *(System.Int32*)((System.Int32) array + 8)) * 40 +
            *(System.Int32*)((System.Int32) array + 4));
            bConstructed = false;
            try
            {	if (pElement != null)
            {	ConstructCustomColInfo(pElement);
            }
            bConstructed = true;
            }
            finally
            {	if (!bConstructed)
            {	delete(pElement, (void*) (*(System.Int32*)((System.Int32) array + 4) +
            *(System.Int32*)((System.Int32) array + 8) * 40 + nIndex * 40));
            }
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize - *(System.Int32*)((System.Int32)
            array + 8));
            }
            }
            else if (nSize > nNewSize)
            {	nIndex = 0;
            if (0 < nSize - nNewSize)
            {	nDestroyOffset = nNewSize * 40;
            do {	DestroyCustomColInfo((CustomColInfo*)
            (nDestroyOffset +
            *(System.Int32*)((System.Int32) array + 4)));
            nIndex = nIndex + 1;
            nDestroyOffset = (nDestroyOffset + 40);
            }
            while (nIndex < *(System.Int32*)((System.Int32) array + 8) -
            nNewSize);
            }
            }
            *(System.Int32*)((System.Int32) array + 8) =
            nNewSize;
            }
            else
            {	nGrowBy = *(System.Int32*)((System.Int32) array + 16);
            // Past capacity with a step of 0, the step becomes size / 8, at least 4 and at most
            // 1024. Size 20 gives 2, raised to 4; size 40 gives 5; size 10000 gives 1250, cut to
            // 1024.
            if (nGrowBy == 0)
            {	nGrowBy = *(System.Int32*)((System.Int32) array + 8) / 8;
            if (nGrowBy < 4)
            {	nGrowBy = 4;
            }
            else if (nGrowBy > 1024)
            {	nGrowBy = 1024;
            }
            }
            // The new capacity is the old one plus the step, or nNewSize if that is larger.
            // Capacity 40 with step 5 gives 45 when asked for 41, and 60 when asked for 60.
            nNewMax = nGrowBy + nMaxSize;
            if (nNewMax < nNewSize)
            {	nNewMax = nNewSize;
            }
            pNewData = (CustomColInfo* ) NewArray((uint) (nNewMax * 40));
            // Existing elements are moved by a byte copy into the new block, so the old block is
            // freed without destroying them; only the added tail is zeroed and constructed.
            memcpy(pNewData, (void*) *(System.Int32*)((System.Int32)
            array + 4),
            (uint) (*(System.Int32*)((System.Int32) array + 8) * 40));
            nSize = *(System.Int32*)((System.Int32) array + 8);
            memset((void*) (nSize * 40 + (System.Int32) pNewData), 0,
            (uint) ((nNewSize - nSize) * 40));
            nIndex = 0;
            if (0 < (nNewSize - *(System.Int32*)((System.Int32) array + 8)))
            {	do {	pElement = (CustomColInfo*) ((nIndex +
            *(System.Int32*)((System.Int32) array + 8)) * 40 +
            (System.Int32) pNewData);
            bConstructed = false;
            try
            {	if (pElement != null)
            {	ConstructCustomColInfo(pElement);
            }
            bConstructed = true;
            }
            finally
            {	if (!bConstructed)
            {	delete(pElement, (void*) ((System.Int32) pNewData +
            *(System.Int32*)((System.Int32) array + 8) * 40 + nIndex * 40));
            }
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize - *(System.Int32*)((System.Int32) array + 8));
            }
            DeleteArray((void*) *(System.Int32*)((System.Int32) array + 4));
            *(System.Int32*)((System.Int32) array + 4) =
            (System.Int32) pNewData;
            *(System.Int32*)((System.Int32) array + 8) = nNewSize;
            *(System.Int32*)((System.Int32) array + 12) = nNewMax;
            }
            }
            }
            return;
            }

            public static unsafe void SerializeElements(CArchive* ar, CustomColInfo* pElements,
            int nCount)
            {	uint nRemaining;
            uint nChunk;
            uint nBytes;
            CustomColInfo* pCurrent;

            // Elements are written or read as raw bytes, 40 per element, in chunks of at most
            // 53687091 elements. A full chunk is 53687091 * 40 = 2147483640 bytes, which stays
            // below 2^31. Three elements go in a single 120-byte call.
            nRemaining = (uint) nCount;
            pCurrent = pElements;
            // Bit 0 of the archive's int at byte 24 being clear means storing, as in
            // ArraySerialize.
            if ((~*(System.Int32*)((System.Int32) ar + 24) & 1) != 0)
            {	if ((uint) nCount > 0)
            {	do {	if (nRemaining < 53687091)
            {	nChunk = nRemaining;
            }
            else
            {	nChunk = 53687091;
            }
            nBytes = nChunk * 40;
            ArchiveWrite(ar, pCurrent, nBytes);
            nRemaining = nRemaining - nChunk;
            // The pointer advances by the number of bytes just moved.
            pCurrent = (CustomColInfo*) ((System.Int32) nBytes + (System.Int32) pCurrent);
            }
            while (nRemaining > 0);
            }
            }
            else
            {	if ((uint) nCount > 0)
            {	do {	if (nRemaining < 53687091)
            {	nChunk = nRemaining;
            }
            else
            {	nChunk = 53687091;
            }
            nBytes = nChunk * 40;
            ArchiveRead(ar, pCurrent, nBytes);
            nRemaining = nRemaining - nChunk;
            pCurrent = (CustomColInfo*) ((System.Int32) nBytes + (System.Int32) pCurrent);
            }
            while (nRemaining > 0);
            }
            }
            return;
            }

            public static unsafe void ArraySetSize(ShellNewItemArray* array, int nNewSize, int nGrowBy)
            {	ShellNewItem* pNewData;
            int nMaxSize;
            int nSize;
            int nDestroyOffset;
            int nIndex;
            uint nAllocSize;
            int nOffset;
            int nGrowByNow;
            int nNewMax;
            ShellNewItem* pElement;
            bool bConstructed;

            // Same rules as the CustomColInfo ArraySetSize, applied to 28-byte ShellNewItem
            // elements that ConstructShellNewItem builds and DestroyShellNewItem ends.
            if (nGrowBy != -1)
            {
            *(System.Int32*)((System.Int32) array + 16) = nGrowBy;
            }
            if (nNewSize == 0)
            {
            if (*(System.Int32*)((System.Int32) array + 4) != 0)
            {	nIndex = 0;
            if (0 < *(System.Int32*)((System.Int32) array + 8))
            {	nOffset = 0;
            do {	DestroyShellNewItem((ShellNewItem*)
            (nOffset +
            *(System.Int32*)((System.Int32) array + 4)));
            nIndex = nIndex + 1;
            nOffset = (nOffset + 28);
            }
            while (nIndex < *(System.Int32*)((System.Int32) array + 8));
            }
            DeleteArray((void*) *(System.Int32*)((System.Int32) array + 4));
            *(System.Int32*)((System.Int32) array + 4) = 0;
            }
            *(System.Int32*)((System.Int32) array + 12) = 0;
            *(System.Int32*)((System.Int32) array + 8) = 0;
            }
            else
            {	if (*(System.Int32*)((System.Int32) array + 4) == 0)
            {	nGrowByNow = *(System.Int32*)((System.Int32) array + 16);
            if (nNewSize > nGrowByNow)
            {	nAllocSize = (uint) nNewSize;
            }
            else
            {	nAllocSize = (uint) nGrowByNow;
            }
            pNewData = (ShellNewItem*) NewArray(nAllocSize * 28);
            *(System.Int32*)((System.Int32) array + 4) = (int) pNewData;
            memset(pNewData, 0, nAllocSize * 28);
            nIndex = 0;
            if (0 < nNewSize)
            {	do {	pElement = (ShellNewItem*) (nIndex * 28 +
            *(System.Int32*)((System.Int32) array + 4));
            bConstructed = false;
            try
            {	if (pElement != null)
            {	ConstructShellNewItem(pElement);
            }
            bConstructed = true;
            }
            finally
            {	if (!bConstructed)
            {	delete(pElement, (void*) (*(System.Int32*)((System.Int32) array + 4) +
            nIndex * 28));
            }
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize);
            }
            *(System.Int32*)((System.Int32) array + 8) = nNewSize;
            *(System.Int32*)((System.Int32) array + 12) = (System.Int32) nAllocSize;
            }
            else
            {	nMaxSize = *(System.Int32*)((System.Int32) array + 12);
            if (nNewSize <= nMaxSize)
            {	nSize = *(System.Int32*)((System.Int32) array + 8);
            if (nNewSize > nSize)
            {	memset((void*) (nSize * 28 + *(System.Int32*)((System.Int32) array + 4)), 0,
            (uint) ((nNewSize - nSize) * 28));
            nIndex = 0;
            if (0 < nNewSize - *(System.Int32*)((System.Int32) array
            + 8))
            {	do {	pElement = (ShellNewItem*) ((nIndex +
            *(System.Int32*)((System.Int32) array + 8)) * 28 +
            *(System.Int32*)((System.Int32) array + 4));
            bConstructed = false;
            try
            {	if (pElement != null)
            {	ConstructShellNewItem(pElement);
            }
            bConstructed = true;
            }
            finally
            {	if (!bConstructed)
            {	delete(pElement, (void*) (*(System.Int32*)((System.Int32) array + 4) +
            *(System.Int32*)((System.Int32) array + 8) * 28 + nIndex * 28));
            }
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize - *(System.Int32*)((System.Int32)
            array + 8));
            }
            }
            else if (nSize > nNewSize)
            {	nIndex = 0;
            if (0 < nSize - nNewSize)
            {	nDestroyOffset = nNewSize * 28;
            do {	DestroyShellNewItem((ShellNewItem*)
            (nDestroyOffset +
            *(System.Int32*)((System.Int32) array + 4)));
            nIndex = nIndex + 1;
            nDestroyOffset = (nDestroyOffset + 28);
            }
            while (nIndex < *(System.Int32*)((System.Int32) array + 8) -
            nNewSize);
            }
            }
            *(System.Int32*)((System.Int32) array + 8) =
            nNewSize;
            }
            else
            {	nGrowBy = *(System.Int32*)((System.Int32) array + 16);
            // The default step is again size / 8, clamped to 4 through 1024: size 100 gives 12.
            if (nGrowBy == 0)
            {	nGrowBy = *(System.Int32*)((System.Int32) array + 8) / 8;
            if (nGrowBy < 4)
            {	nGrowBy = 4;
            }
            else if (nGrowBy > 1024)
            {	nGrowBy = 1024;
            }
            }
            nNewMax = nGrowBy + nMaxSize;
            if (nNewMax < nNewSize)
            {	nNewMax = nNewSize;
            }
            pNewData = (ShellNewItem* ) NewArray((uint) (nNewMax * 28));
            memcpy(pNewData, (void*) *(System.Int32*)((System.Int32)
            array + 4),
            (uint) (*(System.Int32*)((System.Int32) array + 8) * 28));
            nSize = *(System.Int32*)((System.Int32) array + 8);
            memset((void*) (nSize * 28 + (System.Int32) pNewData), 0,
            (uint) ((nNewSize - nSize) * 28));
            nIndex = 0;
            if (0 < (nNewSize - *(System.Int32*)((System.Int32) array + 8)))
            {	do {	pElement = (ShellNewItem*) ((nIndex +
            *(System.Int32*)((System.Int32) array + 8)) * 28 +
            (System.Int32) pNewData);
            bConstructed = false;
            try
            {	if (pElement != null)
            {	ConstructShellNewItem(pElement);
            }
            bConstructed = true;
            }
            finally
            {	if (!bConstructed)
            {	delete(pElement, (void*) ((System.Int32) pNewData +
            *(System.Int32*)((System.Int32) array + 8) * 28 + nIndex * 28));
            }
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize - *(System.Int32*)((System.Int32) array + 8));
            }
            DeleteArray((void*) *(System.Int32*)((System.Int32) array + 4));
            *(System.Int32*)((System.Int32) array + 4) =
            (System.Int32) pNewData;
            *(System.Int32*)((System.Int32) array + 8) = nNewSize;
            *(System.Int32*)((System.Int32) array + 12) = nNewMax;
            }
            }
            }
            return;
            }

            public static unsafe void SerializeElements(CArchive* ar, ShellNewItem* pElements,
            int nCount)
            {	uint nRemaining;
            uint nChunk;
            uint nBytes;
            ShellNewItem* pCurrent;

            // Chunks of at most 76695844 elements keep each transfer at most 76695844 * 28 =
            // 2147483632 bytes, below 2^31.
            nRemaining = (uint) nCount;
            pCurrent = pElements;
            if ((~*(System.Int32*)((System.Int32) ar + 24) & 1) != 0)
            {	if ((uint) nCount > 0)
            {	do {	if (nRemaining < 76695844)
            {	nChunk = nRemaining;
            }
            else
            {	nChunk = 76695844;
            }
            nBytes = nChunk * 28;
            ArchiveWrite(ar, pCurrent, nBytes);
            nRemaining = nRemaining - nChunk;
            pCurrent = (ShellNewItem*) ((System.Int32) nBytes + (System.Int32) pCurrent);
            }
            while (nRemaining > 0);
            }
            }
            else
            {	if ((uint) nCount > 0)
            {	do {	if (nRemaining < 76695844)
            {	nChunk = nRemaining;
            }
            else
            {	nChunk = 76695844;
            }
            nBytes = nChunk * 28;
            ArchiveRead(ar, pCurrent, nBytes);
            nRemaining = nRemaining - nChunk;
            pCurrent = (ShellNewItem*) ((System.Int32) nBytes + (System.Int32) pCurrent);
            }
            while (nRemaining > 0);
            }
            }
            return;
            }

            public static unsafe void SerializeElements(CArchive* ar, uint* pElements, int nCount)
            {	uint nRemaining;
            uint nChunk;
            uint nBytes;
            uint* pCurrent;

            // uint elements move 4 bytes each, in chunks of at most 536870911 elements, which is
            // 2147483644 bytes.
            nRemaining = (uint) nCount;
            pCurrent = pElements;
            if ((~*(System.Int32*)((System.Int32) ar + 24) & 1) != 0)
            {	if ((uint) nCount > 0)
            {	do {	if (nRemaining < 536870911)
            {	nChunk = nRemaining;
            }
            else
            {	nChunk = 536870911;
            }
            ArchiveWrite(ar, pCurrent, nChunk * 4);
            nRemaining = nRemaining - nChunk;
            pCurrent = (uint* ) ((System.Int32) (nChunk * 4) + (System.Int32) pCurrent);
            }
            while (nRemaining > 0);
            }
            }
            else
            {	if ((uint) nCount > 0)
            {	do {	if (nRemaining < 536870911)
            {	nChunk = nRemaining;
            }
            else
            {	nChunk = 536870911;
            }
            nBytes = nChunk * 4;
            ArchiveRead(ar, pCurrent, nBytes);
            nRemaining = nRemaining - nChunk;
            pCurrent = (uint* ) ((System.Int32) nBytes + (System.Int32) pCurrent);
            }
            while (nRemaining > 0);
            }
            }
            return;
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ShellNewItem* AssignShellNewItem(ShellNewItem* item, ShellNewItem* src)
            {
            // Copies a ShellNewItem field by field: the CStrings at bytes 0, 4, 8, 16, 20 and 24
            // through string assignment, and the int at byte 12 directly. This gives the 28-byte
            // element size the array uses.
            AssignSimpleString((ATL.CSimpleString*) item, (ATL.CSimpleString*) src);
            AssignSimpleString((ATL.CSimpleString*) ((System.Int32) item + 4),
            (ATL.CSimpleString*) ((System.Int32) src + 4));
            AssignSimpleString((ATL.CSimpleString*) ((System.Int32) item + 8),
            (ATL.CSimpleString*) ((System.Int32) src + 8));
            *(System.Int32*)((System.Int32) item + 12) =
            *(System.Int32*)((System.Int32) src + 12);
            AssignSimpleString((ATL.CSimpleString*) ((System.Int32) item + 16),
            (ATL.CSimpleString*) ((System.Int32) src + 16));
            AssignSimpleString((ATL.CSimpleString*) ((System.Int32) item + 20),
            (ATL.CSimpleString*) ((System.Int32) src + 20));
            AssignSimpleString((ATL.CSimpleString*) ((System.Int32) item + 24),
            (ATL.CSimpleString*) ((System.Int32) src + 24));
            return item;
            }

            /// <summary>
            /// Placement delete: the memory belongs to the array block, so there is nothing to
            /// free. The ArraySetSize loops call it when an element constructor does not complete.
            /// </summary>
            public static unsafe void delete(void* pMem, void* pPlace)
            {	return;
            }

            public static unsafe int SafeStringLength(ushort* psz)
            {	int result;
            // Same rule as StringLength: null counts as 0.
            result = (int) (psz == null ? 0 : wcslen(psz));
            return result;
            }

            public static unsafe long GetTotalDays(ATL.CTimeSpan* span)
            {
            // A CTimeSpan is a 64-bit count of seconds, and dividing by 86400 seconds per day
            // truncates toward zero. 93784 seconds give 1 day, and -93784 seconds give -1.
            return (*(System.Int64*)((System.Int32) span) /
            86400);
            }

            public static unsafe int GetDay(ATL.CTime* time)
            {	tm* ptmTemp;

            // tm_mday at byte 12 of struct tm runs from 1 to 31, so no adjustment is needed.
            ptmTemp = _localtime64((long*) time);
            return *(System.Int32*)((System.Int32) ptmTemp + 12);
            }

            public static unsafe int GetMonth(ATL.CTime* time)
            {	tm* ptmTemp;

            ptmTemp = _localtime64((long*) time);
            // tm_mon at byte 16 counts months from 0, hence the + 1.
            return *(System.Int32*)((System.Int32) ptmTemp + 16) + 1;
            }

            public static unsafe int GetYear(ATL.CTime* time)
            {	tm* ptmTemp;

            ptmTemp = _localtime64((long*) time);
            // tm_year at byte 20 counts years from 1900.
            return *(System.Int32*)((System.Int32) ptmTemp + 20) + 1900;
            }

            /// <summary>
            /// Builds the seconds count in 64-bit arithmetic so that large day counts do not
            /// overflow. 1 day, 2 hours, 3 minutes and 4 seconds give ((1 * 24 + 2) * 60 + 3) * 60
            /// + 4 = 93784.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CTimeSpan* InitTimeSpan(ATL.CTimeSpan* span, int lDays, int nHours,
            int nMins, int nSecs)
            {
            *(System.Int64*)((System.Int32) span) =
            (((System.Int64) lDays * 24 + nHours) * 60 + nMins) *
            60 + nSecs;
            return span;
            }

            /// <summary>
            /// Stores _time64(null), the current time in seconds since 1970 UTC, as the CTime's
            /// single 64-bit field.
            /// </summary>
            public static unsafe ATL.CTime* GetCurrentTime(ATL.CTime* time)
            {
            *(System.Int64*)((System.Int32) time) = _time64(null);
            return time;
            }

            public static unsafe void DestroyOleDataObject(COleDataObject* dataObject)
            {
            // Ending a COleDataObject releases the data object it holds.
            DataObjectRelease(dataObject);
            }

            public static unsafe int DeleteColumn(CListCtrl* list, int nCol)
            {
            // Message 4124 removes column nCol.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4124, (System.UInt32) nCol, 0);
            }

            public static unsafe int ImageListAdd(CImageList* imageList, CBitmap* pbmImage, uint crMask)
            {
            // Adds a bitmap with crMask as the transparent colour, taking both the list and bitmap
            // handles from byte 4 of their wrappers.
            return ImageList_AddMasked(
            (_IMAGELIST*) *(System.Int32*)((System.Int32) imageList + 4),
            (HBITMAP__* ) GdiObjectGetSafeHandle((CGdiObject* ) pbmImage), crMask);
            }

            public static unsafe void* GdiObjectGetSafeHandle(CGdiObject* obj)
            {	int handle;

            // A CGdiObject keeps its handle at byte 4, and a null wrapper gives a zero handle.
            // DCGetSafeHdc, ImageListGetSafeHandle, GetFontHandle and WndGetSafeHwnd apply the
            // same rule at their own offsets.
            if (obj == null)
            {	handle = 0;
            }
            else
            {	handle = *(System.Int32*)((System.Int32) obj + 4);
            }
            return (void*) handle;
            }

            public static unsafe void WndOnContextMenu(CWnd* wnd, CWnd* pWnd, CPoint pos)
            {
            WndDefault(wnd);
            }

            public static unsafe int DCBitBlt(CDC* dc, int x, int y, int nWidth, int nHeight, CDC* pSrcDC,
            int xSrc, int ySrc, uint dwRop)
            {
            // The destination DC's handle is read at byte 4 directly, so dc must not be null; only
            // the source DC goes through DCGetSafeHdc.
            return BitBlt((HDC__*) *(System.Int32*)((System.Int32) dc + 4), x, y,
            nWidth, nHeight,
            DCGetSafeHdc(pSrcDC), xSrc, ySrc, dwRop);
            }

            public static unsafe HDC__* DCOperatorHdc(CDC* dc)
            {	int hdc;

            if (dc == null)
            {	hdc = 0;
            }
            else
            {	hdc = *(System.Int32*)((System.Int32) dc + 4);
            }
            return (HDC__*) hdc;
            }

            /// <summary>
            /// Message 4096 returns the list's background COLORREF.
            /// </summary>
            public static unsafe uint GetBkColor(CListCtrl* list)
            {
            return (System.UInt32) SendMessageW(
            (HWND__*) *(System.Int32*)((System.Int32) list + 28), 4096, 0, 0);
            }

            public static unsafe CBitmap* DCSelectObject(CDC* dc, CBitmap* pBitmap)
            {
            // Selects the bitmap's handle, or 0 for a null wrapper, into the DC held at byte 4,
            // and returns whatever DCSelectGdiObject maps the previous object to.
            return (CBitmap* ) DCSelectGdiObject((HDC__*) *(System.Int32*)((System.Int32) dc + 4),
            GdiObjectGetSafeHandle((CGdiObject* ) pBitmap));
            }

            public static unsafe int DCCreateCompatibleDC(CDC* dc, CDC* pDC)
            {
            // A null pDC gives a zero handle, and CreateCompatibleDC(0) makes a memory DC
            // compatible with the screen; DCAttach then stores that handle in dc.
            return DCAttach(dc, CreateCompatibleDC(DCGetSafeHdc(pDC)));
            }

            public static unsafe int BitmapCreateCompatibleBitmap(CBitmap* bitmap, CDC* pDC, int nWidth, int nHeight)
            {
            // Creates a bitmap compatible with pDC's handle at byte 4 and attaches it to the
            // CBitmap wrapper.
            return AttachGdiObject((CGdiObject*) bitmap,
            CreateCompatibleBitmap((HDC__*) *(System.Int32*)((System.Int32)
            pDC + 4), nWidth, nHeight));
            }

            public static unsafe CImageList* SetImageList(CListCtrl* list, CImageList* pImageList,
            int nImageListType)
            {
            // Message 4099 installs the list given by nImageListType (0 for normal, 1 for small)
            // and returns the previous one, mapped to a CImageList wrapper.
            return ImageListFromHandle((_IMAGELIST*)
            SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4099, (System.UInt32) nImageListType, (int) ImageListGetSafeHandle(pImageList)));
            }

            public static unsafe _IMAGELIST* ImageListGetSafeHandle(CImageList* imageList)
            {	int himl;

            if (imageList == null)
            {	himl = 0;
            }
            else
            {	himl =
            *(System.Int32*)((System.Int32) imageList + 4);
            }
            return (_IMAGELIST*) himl;
            }

            /// <summary>
            /// SetTextBkColor, SetTextColor and ListCtrlSetBkColor send messages 4134, 4132 and
            /// 4097 with the COLORREF in lParam.
            /// </summary>
            public static unsafe int SetTextBkColor(CListCtrl* list, uint cr)
            {
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4134, 0, (int) cr);
            }

            public static unsafe int SetTextColor(CListCtrl* list, uint cr)
            {
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4132, 0, (int) cr);
            }

            public static unsafe int ListCtrlSetBkColor(CListCtrl* list, uint cr)
            {
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4097, 0, (int) cr);
            }

            public static unsafe CDC* WndGetDC(CWnd* wnd)
            {
            // The handle GetDC returns must later go to ReleaseDC together with the same window
            // handle.
            return DCFromHandle(GetDC((HWND__*) *(System.Int32*)((System.Int32) wnd + 28)));
            }

            public static unsafe HDC__* DCGetSafeHdc(CDC* dc)
            {	int hdc;

            if (dc == null)
            {	hdc = 0;
            }
            else
            {	hdc = *(System.Int32*)((System.Int32) dc + 4);
            }
            return (HDC__*) hdc;
            }

            public static unsafe int HeaderCtrlGetItemCount(CHeaderCtrl* header)
            {
            // Message 4608 returns the header's item count.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) header + 28),
            4608, 0, 0);
            }

            public static unsafe void WndOnMouseMessage(CWnd* wnd, uint nFlags, CPoint point)
            {
            WndDefault(wnd);
            }

            public static unsafe int DeleteItem(CListCtrl* list, int nItem)
            {
            // Message 4104 deletes the row, and the rows after it move up by one.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4104, (System.UInt32) nItem, 0);
            }

            public static unsafe int RectPtInRect(CRect* rect, tagPOINT point)
            {
            return PtInRect((tagRECT*) rect, point);
            }

            public static unsafe int HeaderCtrlGetItem(CHeaderCtrl* header, int nPos, _HD_ITEMW* pHeaderItem)
            {
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) header + 28),
            4619, (System.UInt32) nPos, (int) pHeaderItem);
            }

            public static unsafe CEdit* GetEditControl(CListCtrl* list)
            {
            // Message 4120 returns the label edit control's window, or 0 when no label is being
            // edited, and WndFromHandle maps it to an object.
            return (CEdit* )
            WndFromHandle((HWND__*) SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28), 4120,
            0, 0));
            }

            public static unsafe int SetItemData(CListCtrl* list, int nItem, uint dwData)
            {
            // Mask 4 tells SetItem that only lParam is set, so the row's other fields stay
            // untouched.
            return SetItem(list, nItem, 0, 4u, null, 0, 0u, 0u, (int) dwData);
            }

            public static unsafe uint GetItemState(CListCtrl* list, int nItem, uint nMask)
            {
            // Message 4140 returns the row's state bits limited to nMask.
            return (System.UInt32) SendMessageW(
            (HWND__*) *(System.Int32*)((System.Int32) list + 28), 4140,
            (System.UInt32) nItem, (int) nMask);
            }

            public static unsafe uint GetSelectedCount(CListCtrl* list)
            {
            return (System.UInt32) SendMessageW(
            (HWND__*) *(System.Int32*)((System.Int32) list + 28), 4146, 0, 0);
            }

            public static unsafe CEdit* EditLabel(CListCtrl* list, int nItem)
            {
            // Starts editing the row's label and maps the returned edit-control handle to an
            // object.
            return (CEdit* )
            WndFromHandle((HWND__*) SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28), 4214,
            (System.UInt32) nItem, 0));
            }

            public static unsafe int GetNextSelectedItem(CListCtrl* list, __POSITION** pos)
            {	uint nOldPos;
            // A POSITION here is row + 1, with 0 meaning the end. The stored position minus one is
            // returned, and the next selected row after it is looked up and stored plus one.
            // Position 3 returns row 2; if row 5 is the next selected row, the position becomes 6,
            // and if there is none the search gives -1 and the position becomes 0.
            nOldPos = (System.UInt32) (*(System.Int32*)((System.Int32) pos) - 1);
            *(System.Int32*)((System.Int32) pos) =
            GetNextItem(list, (int) nOldPos, 2) + 1;
            return (int) nOldPos;
            }

            public static unsafe int GetNextItem(CListCtrl* list, int nItem, int nFlags)
            {
            // Flags go in lParam truncated to 16 bits. Flag 2 asks for the next selected row after
            // nItem, and -1 as nItem starts the search before the first row.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4108, (System.UInt32) nItem, (System.UInt16) nFlags);
            }

            public static unsafe __POSITION* GetFirstSelectedItemPosition(CListCtrl* list)
            {
            // A selected first row 0 gives position 1, and no selection gives -1 + 1 = 0.
            return (__POSITION*) (GetNextItem(list, -1, 2) + 1);
            }

            public static unsafe int HitTest(CListCtrl* list, tagLVHITTESTINFO* pHitTestInfo)
            {
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4114, 0, (int) pHitTestInfo);
            }

            public static unsafe int InsertItem(CListCtrl* list, tagLVITEMW* pItem)
            {
            // Message 4173 inserts the record and returns the new row's index, or -1 on failure.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4173, 0, (int) pItem);
            }

            public static unsafe void WndInvalidate(CWnd* wnd, int bErase)
            {
            InvalidateRect((HWND__*) *(System.Int32*)((System.Int32) wnd + 28), null,
            bErase);
            }

            public static unsafe int GetItemCount(CListCtrl* list)
            {
            // Message 4100 returns the row count; CheckItems loops up to it.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4100, 0, 0);
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CString* AssignString(ATL.CString* str, ATL.CString* strSrc)
            {
            AssignSimpleString((ATL.CSimpleString*) str, (ATL.CSimpleString*) strSrc);
            return str;
            }

            public static unsafe int DeleteAllItems(CListCtrl* list)
            {
            // Message 4105 removes every row.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4105, 0, 0);
            }

            public static unsafe void DestroyWaitCursor(CWaitCursor* cursor)
            {
            // ConstructWaitCursor and DestroyWaitCursor call Begin and End on the object at byte 4
            // of the module state, so the two stay paired only if each CWaitCursor that is
            // constructed is destroyed once.
            CmdTargetEndWaitCursor((CCmdTarget*) *(System.Int32*)((System.Int32) AfxGetModuleState() + 4));
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe CWaitCursor* ConstructWaitCursor(CWaitCursor* cursor)
            {
            CmdTargetBeginWaitCursor((CCmdTarget*) *(System.Int32*)((System.Int32) AfxGetModuleState() + 4)
            );
            return cursor;
            }

            public static unsafe HICON__* LoadAppIcon(CWinApp* app, uint nIDResource)
            {
            // The icon is loaded from the instance handle at byte 12 of the module state, with the
            // ID passed as an integer resource name; app is not read.
            return LoadIconW((HINSTANCE__*) *(System.Int32*)((System.Int32)
            AfxGetModuleState() + 12),
            (ushort*) (System.UInt16) nIDResource);
            }

            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            public static unsafe ATL.CString* ConstructString(ATL.CString* str)
            {
            // A default CString starts empty and allocates through the global string manager.
            ConstructSimpleString((ATL.CSimpleString*) str, AfxGetStringManager());
            return str;
            }

            public static unsafe void FreeMemory(void* p)
            {
            delete(p);
            }

            public static unsafe System.Drawing.Icon IconFromHICON(HICON__* hIcon)
            {	System.Drawing.Icon icon;
            System.Drawing.Icon rtnVal;

            // Returns the second clone and disposes the first, then destroys hIcon. The handle is
            // therefore invalid when the method returns, and the caller must not use or destroy it
            // again.
            icon =
            (System.Drawing.Icon) Gdi32.IconOf(hIcon).Clone();
            rtnVal = (System.Drawing.Icon) icon.Clone();
            icon.Dispose();
            DestroyIcon(hIcon);
            return rtnVal;
            }

            public static unsafe int GetHour(ATL.CTime* time)
            {	tm* ptmTemp;

            // tm_hour is read at byte 8 here, and GetMinute reads tm_min at byte 4.
            ptmTemp = _localtime64((long*) time);
            return *(System.Int32*)((System.Int32) ptmTemp + 8);
            }

            public static unsafe int GetMinute(ATL.CTime* time)
            {	tm* ptmTemp;

            ptmTemp = _localtime64((long*) time);
            return *(System.Int32*)((System.Int32) ptmTemp + 4);
            }

            public static uint AtlGetConversionACP()
            {
            // 3 is CP_THREAD_ACP, so ATL conversions use the calling thread's ANSI code page
            // instead of the system one.
            return 3;
            }

            public static unsafe void HyperLinkOnMouseMove(CHyperLink* link, uint nFlags, CPoint point)
            {
            // Loads cursor 209 from the module's resources and sets it on every mouse move, then
            // lets the default procedure handle the message.
            SetCursor(
            LoadCursorW((HINSTANCE__*) *(System.Int32*)((System.Int32) AfxGetModuleState() +
            8),
            (ushort*) 209));
            WndOnMouseMove((CWnd*) link, nFlags, point);
            }

            public static unsafe int HyperLinkOnCreate(CHyperLink* link, tagCREATESTRUCTW* lpCreateStruct)
            {	int result;
            // Maps the default result to the OnCreate convention: -1 stays -1, and anything else
            // gives ~(-1) = 0.
            result = -1;
            if (WndDefault((CWnd*) link) != -1)
            {	result = ~result;
            }
            return result;
            }

            public static unsafe void WndOnMouseMove(CWnd* wnd, uint nFlags, CPoint point)
            {
            WndDefault(wnd);
            }

            public static unsafe CFont* WndGetFont(CWnd* wnd)
            {
            // Message 49 (WM_GETFONT) returns the window's font handle, or 0 for the system font,
            // and GdiObjectFromHandle maps it to an object.
            return (CFont* )
            GdiObjectFromHandle((void*) SendMessageW((HWND__*) *(System.Int32*)((System.Int32) wnd + 28), 49,
            0, 0));
            }

            public static unsafe HFONT__* GetFontHandle(CFont* font)
            {	int handle;

            if (font == null)
            {	handle = 0;
            }
            else
            {	handle = *(System.Int32*)((System.Int32) font + 4);
            }
            return (HFONT__*) handle;
            }

            public static unsafe int Update(CListCtrl* list, int nItem)
            {
            // Message 4138 redraws the row.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4138, (System.UInt32) nItem, 0);
            }

            public static unsafe void WndUpdateWindow(CWnd* wnd)
            {
            UpdateWindow((HWND__*) *(System.Int32*)((System.Int32) wnd + 28));
            }

            public static unsafe int SetItem(CListCtrl* list, tagLVITEMW* pItem)
            {
            // Message 4172 stores a prepared record. GetItem's message 4171 fills a record,
            // returning only the fields its mask names.
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4172, 0, (int) pItem);
            }

            public static unsafe int GetItem(CListCtrl* list, tagLVITEMW* pItem)
            {
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4171, 0, (int) pItem);
            }

            public static unsafe int EnsureVisible(CListCtrl* list, int nItem, int bPartialOK)
            {
            return SendMessageW((HWND__*) *(System.Int32*)((System.Int32) list + 28),
            4115, (System.UInt32) nItem, (System.UInt16) bPartialOK);
            }

            public static unsafe uint DataObjAddRef(COleDataSourceEx.XDataObj* dataObj)
            {
            // XDataObj is a nested interface object placed 48 bytes into its owner, so subtracting
            // 48 gives the owning CCmdTarget, whose reference count and interface map answer the
            // call. DataObjRelease and DataObjQueryInterface use the same offset.
            return CmdTargetExternalAddRef((CCmdTarget* )
            ((System.Int32) dataObj - 48));
            }

            public static unsafe uint DataObjRelease(COleDataSourceEx.XDataObj* dataObj)
            {
            return CmdTargetExternalRelease((CCmdTarget* )
            ((System.Int32) dataObj - 48));
            }

            public static unsafe int DataObjQueryInterface(COleDataSourceEx.XDataObj* dataObj, _GUID* iid,
            void** ppvObj)
            {
            return (System.Int32) CmdTargetExternalQueryInterface((CCmdTarget* )
            ((System.Int32) dataObj - 48), iid, ppvObj);
            }

            public static unsafe void ShellLinkSetPath(CShellLink* link, ushort* path)
            {
            *(System.Int32*)((System.Int32) link + 12) = 0;
            AssignSimpleString((ATL.CSimpleString*) ((System.Int32) link + 52), path);
            *(System.Int32*)((System.Int32) link + 16) = 1;
            return;
            }

            public static unsafe HWND__* WndGetSafeHwnd(CWnd* wnd)
            {	int hWnd;

            // The HWND field at byte 28 is read only for a non-null CWnd.
            if (wnd == null)
            {	hWnd = 0;
            }
            else
            {	hWnd = *(System.Int32*)((System.Int32) wnd + 28);
            }
            return (HWND__*) hWnd;
            }

            public static unsafe int AlphabeticalCategorizerQueryInterface(CAlphabeticalCategorizer* categorizer, _GUID* riid, void** ppv)
            {
            return 0;
            }

            public static unsafe uint AlphabeticalCategorizerAddRef(CAlphabeticalCategorizer* categorizer)
            {
            return 0;
            }

            public static unsafe uint AlphabeticalCategorizerRelease(CAlphabeticalCategorizer* categorizer)
            {
            // Release frees the object on every call, whatever AddRef returned, so each
            // categorizer must be released exactly once.
            delete((void*) categorizer);
            return 0;
            }

            public static unsafe int AlphabeticalCategorizerCompareCategory(CAlphabeticalCategorizer* categorizer, int csfFlags, uint dwCategoryId1,
            uint dwCategoryId2)
            {
            // The difference of the two IDs is truncated to 16 bits and returned unsigned. IDs 5
            // and 3 give 2, IDs 3 and 5 give 0xFFFE = 65534, and equal IDs give 0.
            return (System.UInt16) (dwCategoryId1 - dwCategoryId2);
            }

            public static unsafe int StrCategorizerQueryInterface(CStrCategorizer* categorizer, _GUID* riid, void** ppv)
            {
            return 0;
            }

            public static unsafe uint StrCategorizerAddRef(CStrCategorizer* categorizer)
            {
            return 0;
            }

            public static unsafe uint StrCategorizerRelease(CStrCategorizer* categorizer)
            {
            // Release destroys and frees a non-null categorizer on every call.
            if (categorizer != null)
            {	DestroyStrCategorizer(categorizer);
            delete((void*) categorizer);
            }
            return 0;
            }

            /// <summary>
            /// StringArray elements are 4-byte CStrings: construction makes them empty and
            /// destruction releases their data. The growth rules are the same as in the other
            /// ArraySetSize methods, but there is no try/finally around each construction.
            /// </summary>
            public static unsafe void ArraySetSize(StringArray* array, int nNewSize, int nGrowBy)
            {	ATL.CString* pNewData;
            int nMaxSize;
            int nSize;
            int nDestroyOffset;
            int nIndex;
            uint nAllocSize;
            int nOffset;
            int nGrowByNow;
            int nNewMax;
            ATL.CString* pElement;

            if (nGrowBy != -1)
            {
            *(System.Int32*)((System.Int32) array + 16) = nGrowBy;
            }
            if (nNewSize == 0)
            {
            if (*(System.Int32*)((System.Int32) array + 4) != 0)
            {	nIndex = 0;
            if (0 < *(System.Int32*)((System.Int32) array + 8))
            {	nOffset = 0;
            do {	ReleaseString((ATL.CString*)
            (nOffset +
            *(System.Int32*)((System.Int32) array + 4)));
            nIndex = nIndex + 1;
            nOffset = (nOffset + 4);
            }
            while (nIndex < *(System.Int32*)((System.Int32) array + 8));
            }
            DeleteArray((void*) *(System.Int32*)((System.Int32) array + 4));
            *(System.Int32*)((System.Int32) array + 4) = 0;
            }
            *(System.Int32*)((System.Int32) array + 12) = 0;
            *(System.Int32*)((System.Int32) array + 8) = 0;
            }
            else
            {	if (*(System.Int32*)((System.Int32) array + 4) == 0)
            {	nGrowByNow = *(System.Int32*)((System.Int32) array + 16);
            if (nNewSize > nGrowByNow)
            {	nAllocSize = (uint) nNewSize;
            }
            else
            {	nAllocSize = (uint) nGrowByNow;
            }
            pNewData = (ATL.CString*) NewArray(nAllocSize * 4);
            *(System.Int32*)((System.Int32) array + 4) = (int) pNewData;
            memset(pNewData, 0, nAllocSize * 4);
            nIndex = 0;
            if (0 < nNewSize)
            {	do {	pElement = (ATL.CString*) (nIndex * 4 +
            *(System.Int32*)((System.Int32) array + 4));
            if (pElement != null)
            {	ConstructString(pElement);
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize);
            }
            *(System.Int32*)((System.Int32) array + 8) = nNewSize;
            *(System.Int32*)((System.Int32) array + 12) = (System.Int32) nAllocSize;
            }
            else
            {	nMaxSize = *(System.Int32*)((System.Int32) array + 12);
            if (nNewSize <= nMaxSize)
            {	nSize = *(System.Int32*)((System.Int32) array + 8);
            if (nNewSize > nSize)
            {	memset((void*) (nSize * 4 + *(System.Int32*)((System.Int32) array + 4)), 0,
            (uint) (nNewSize - nSize << 2));
            nIndex = 0;
            if (0 < nNewSize - *(System.Int32*)((System.Int32) array +
            8))
            {	do {	pElement = (ATL.CString*) ((nIndex +
            *(System.Int32*)((System.Int32) array + 8)) * 4 +
            *(System.Int32*)((System.Int32) array + 4));
            if (pElement != null)
            {	ConstructString(pElement);
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize - *(System.Int32*)((System.Int32) array +
            8));
            }
            }
            else if (nSize > nNewSize)
            {	nIndex = 0;
            if (0 < nSize - nNewSize)
            {	nDestroyOffset = nNewSize << 2;
            do {	ReleaseString((ATL.CString*)
            (nDestroyOffset +
            *(System.Int32*)((System.Int32) array + 4)));
            nIndex = nIndex + 1;
            nDestroyOffset = (nDestroyOffset + 4);
            }
            while (nIndex <
            *(System.Int32*)((System.Int32) array + 8) - nNewSize);
            }
            }
            *(System.Int32*)((System.Int32) array + 8) =
            nNewSize;
            }
            else
            {	nGrowBy = *(System.Int32*)((System.Int32) array + 16);
            // The default step is again size / 8, clamped to 4 through 1024, and byte sizes use <<
            // 2 for the four-byte elements.
            if (nGrowBy == 0)
            {	nGrowBy = *(System.Int32*)((System.Int32) array + 8) / 8;
            if (nGrowBy < 4)
            {	nGrowBy = 4;
            }
            else if (nGrowBy > 1024)
            {	nGrowBy = 1024;
            }
            }
            nNewMax = nGrowBy + nMaxSize;
            if (nNewMax < nNewSize)
            {	nNewMax = nNewSize;
            }
            pNewData = (ATL.CString* ) NewArray((uint) (nNewMax << 2));
            memcpy(pNewData, (void*) *(System.Int32*)((System.Int32)
            array + 4),
            (uint) (*(System.Int32*)((System.Int32) array + 8) << 2));
            nSize = *(System.Int32*)((System.Int32) array + 8);
            memset((void*) (nSize * 4 + (System.Int32) pNewData), 0, (uint) (nNewSize - nSize << 2));
            nIndex = 0;
            if (0 < (nNewSize - *(System.Int32*)((System.Int32) array + 8)))
            {	do {	pElement = (ATL.CString*) ((nIndex +
            *(System.Int32*)((System.Int32) array + 8)) * 4 +
            (System.Int32) pNewData);
            if (pElement != null)
            {	ConstructString(pElement);
            }
            nIndex = nIndex + 1;
            }
            while (nIndex < nNewSize - *(System.Int32*)((System.Int32) array + 8));
            }
            DeleteArray((void*) *(System.Int32*)((System.Int32) array + 4));
            *(System.Int32*)((System.Int32) array + 4) =
            (System.Int32) pNewData;
            *(System.Int32*)((System.Int32) array + 8) = nNewSize;
            *(System.Int32*)((System.Int32) array + 12) = nNewMax;
            }
            }
            }
            return;
            }

            public static unsafe void ArraySetAtGrow(StringArray* array, int nIndex, ATL.CString* newElement)
            {
            if (nIndex >= *(System.Int32*)((System.Int32) array + 8))
            {	ArraySetSize(array, nIndex + 1, -1);
            }
            // Assigns through AssignSimpleString, so the element takes newElement's data as
            // CString assignment does.
            AssignSimpleString((ATL.CSimpleString*) (nIndex * 4 + *(System.Int32*)((System.Int32) array + 4)),
            (ATL.CSimpleString*) newElement);
            }

            public static unsafe void ArraySerialize(StringArray* array, CArchive* ar)
            {	uint nCount;

            // Writes or reads the count, then passes the elements to the SerializeElements
            // overload for CString.
            if ((~*(System.Int32*)((System.Int32) ar + 24) &
            1) != 0)
            {	ArchiveWriteCount(ar,
            (uint) *(System.Int32*)((System.Int32) array + 8));
            }
            else
            {	nCount = ArchiveReadCount(ar);
            ArraySetSize(array, (int) nCount, -1);
            }
            SerializeElements(ar,
            (ATL.CString*) *(System.Int32*)((System.Int32) array + 4),
            *(System.Int32*)((System.Int32) array + 8));
            }
            public static int DecodeBase64Char(uint ch)
            {	int result;
            // Maps one Base64 character to its 6-bit value. 'A' to 'Z' (65 to 90) become 0 to 25,
            // 'a' to 'z' (97 to 122) become 26 to 51 by subtracting 71, and '0' to '9' (48 to 57)
            // become 52 to 61 by adding 4. '+' (43) becomes 62 and '/' (47) becomes 63. Anything
            // else, '=' padding included, gives -1.
            if ((ch >= 65) && (ch <= 90))
            return (int) ch - 65;
            if ((ch >= 97) && (ch <= 122))
            return (int) ch - 71;
            if ((ch >= 48) && (ch <= 57))
            return (int) ch + 4;
            if (ch == 43)
            {	result = 62;
            return result;
            }
            if (ch == 47)
            {	result = 63;
            return result;
            }

            result = -1;
            return result;
            }

            // *pnDestLen: the size of pbDest in, the decoded length out; 0 when it does not fit (pbDest then holds what did)
            public static unsafe int Base64Decode(sbyte* szSrc, int nSrcLen, byte* pbDest,
            int* pnDestLen)
            {	uint y;
            int nCapacity;
            int nBits;
            uint nCharCount;
            int dwCh;
            int nDestLen;
            sbyte* Srcs;
            int c;
            int nChars;

            // A null source, destination or length pointer returns 0 without writing *pnDestLen.
            if ((int) szSrc == 0)
            {	return 0;
            }
            if (((int) pbDest == 0) || ((int) pnDestLen == 0))
            {	return 0;
            }
            nDestLen = 0;
            nCapacity = *pnDestLen;
            // Srcs marks the end of the input. Exactly nSrcLen bytes are read, with no stop at a
            // zero byte.
            Srcs = (sbyte* ) ((System.Int32) szSrc + nSrcLen);
            if (szSrc < Srcs)
            {	do {	y = 0;
            nBits = 0;
            nChars = 0;
            while (szSrc < Srcs)
            {
            dwCh = DecodeBase64Char((uint) *szSrc);
            szSrc = (sbyte* ) ((System.Int32) szSrc + 1);
            if (dwCh == -1)
            {	nChars = nChars - 1;
            }
            else
            {	y = (uint) dwCh | (y << 6);
            nBits = nBits + 6;
            }
            nChars = nChars + 1;
            if (nChars >= 4)
            {	break;
            }
            }
            // Left-aligns the collected bits in a 24-bit group. Four characters give 24 bits and a
            // shift of 0, three give 18 bits and a shift of 6, and two give 12 bits and a shift of
            // 12. Then nBits / 8 whole bytes follow, so 3, 2 or 1; a lone character gives 6 bits
            // and no byte.
            y = y << (24 - nBits);
            c = nBits / 8;
            if (0 < c)
            {	nCharCount = (uint) c;
            nDestLen = c + nDestLen;
            // nDestLen was raised by the whole group first, so nDestLen - nCharCount is the index
            // of the byte being produced. Bytes at or past the capacity are counted but not
            // stored. With capacity 4 and two full groups, the second group's bytes have indexes
            // 3, 4 and 5, only index 3 is written, and the length reported at the end is 6.
            do {	if (nDestLen - (int) nCharCount < nCapacity)
            {	*pbDest = (byte) (y >> 16);
            pbDest = (byte* ) ((System.Int32) pbDest + 1);
            }
            nCharCount = nCharCount - 1;
            y = y << 8;
            }
            while (nCharCount > 0);
            }
            }
            while (szSrc < Srcs);
            }
            *pnDestLen = nDestLen;
            return (nDestLen <= nCapacity) ? 1 : 0;
            }
}
