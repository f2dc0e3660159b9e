// Helpers of CListItem (which names an item of the list: the CFolderList at 0, the item's index at 4), of the items' check boxes, and CStrings in low memory.
using System;

partial class Module {
            /// <summary>
            /// There is one buffer for every list and item. A pointer from ItemText holds its text
            /// only until the next ItemText call.
            /// </summary>
            static unsafe ushort* itemText;

            // an LVITEMW in low memory for item nItem, its subitem subItem and the fields of mask; the caller frees it
            public static unsafe tagLVITEMW* ItemStruct(int nItem, uint mask, int subItem)
            {	tagLVITEMW* lvi;

            // A 60-byte LVITEMW. Offsets used in these files: mask 0, iItem 4, iSubItem 8, state
            // 12, stateMask 16, pszText 20, cchTextMax 24, iImage 28.
            lvi = (tagLVITEMW*) malloc(60);
            // Every field a caller does not set stays 0, because callers fill in only the fields
            // named in their mask.
            memset(lvi, 0, 60);
            *(uint*) lvi = mask;
            *(int*)((int) lvi + 4) = nItem;
            *(int*)((int) lvi + 8) = subItem;
            return lvi;
            }

            // the item's text in a column (subItem, -1: none), in a buffer the next call reuses
            public static unsafe ushort* ItemText(CListItem* item, int subItem)
            {	tagLVITEMW* lvi;

            // The buffer is allocated on the first call and kept. Its 2048 bytes hold 1024 UTF-16
            // units, the cchTextMax passed below.
            if (itemText == null)
            {	itemText = (ushort*) malloc(2048);
            }
            *itemText = 0;
            // A negative subitem sends no message and returns the empty string written just above.
            if (subItem >= 0)
            {	lvi = ItemStruct(ListItemGetIndex(item), 1 /*LVIF_TEXT*/, subItem);
            *(int*)((int) lvi + 20) = (int) itemText;
            *(int*)((int) lvi + 24) = 1024;
            SendMessageW((HWND__*) *(int*)(*(int*) item + 28), 0x1073 /*LVM_GETITEMTEXTW*/, (uint) ListItemGetIndex(item), (int) lvi);
            // The LVITEMW is freed only after SendMessageW returns, since the control reads
            // pszText and cchTextMax during the call.
            free(lvi);
            }
            return itemText;
            }

            // the item's SHFILEINFOW for flags, dwAttributes (at 8) preset to attribs; all zero for an item without a PIDL; the caller frees it
            public static unsafe _SHFILEINFOW* ItemFileInfo(CListItem* item, uint flags, uint attribs)
            {	LVITEMDATA* data;
            _SHFILEINFOW* sfi;

            // 692 bytes hold 12 bytes of hIcon, iIcon and dwAttributes, then a 260-unit display
            // name (520 bytes), then an 80-unit type name (160 bytes).
            sfi = (_SHFILEINFOW*) malloc(692);
            memset(sfi, 0, 692);
            *(uint*)((int) sfi + 8) = attribs;
            data = ItemDataOf((CFolderList*) *(int*) item, ListItemGetIndex(item));
            // Any failure zeroes all 692 bytes. Callers then read 0 attributes and empty names,
            // never a half-filled struct.
            if ((data == null) || (*(int*)((int) data + 4) == 0) ||
            (SHGetFileInfoW((ushort*) *(int*)((int) data + 4), 0, sfi, 692, flags | 0x8 /*SHGFI_PIDL*/) == 0))
            {	memset(sfi, 0, 692);
            }
            return sfi;
            }

            // an item to insert (its LVITEMW) gets an unchecked box while check boxes are shown
            public static unsafe void CheckBoxState(CFolderList* list, tagLVITEMW* lvi)
            {
            // Without check boxes the LVITEMW is left as it is, so the item is inserted with no
            // state image.
            if (list->m_showItemCheckBoxes)
            {	*(int*) lvi |= 8 /*LVIF_STATE*/;
            *(int*)((int) lvi + 12) = 0x1000 /*INDEXTOSTATEIMAGEMASK(1)*/;
            *(int*)((int) lvi + 16) = 0xF000 /*LVIS_STATEIMAGEMASK*/;
            }
            }

            // a CString in low memory holding text (which may lie anywhere); FreeString ends it
            public static unsafe ATL.CString* LowString(ushort* text)
            {	ATL.CString* str;

            // A CString is a single 4-byte pointer to its first character, so 4 bytes hold it.
            str = (ATL.CString*) malloc(4);
            ConstructString(str);
            AssignString(str, text);
            return str;
            }

            public static unsafe void FreeString(ATL.CString* str)
            {
            // The string's data is released before its 4 bytes are freed. The other order would
            // read the pointer from freed memory.
            ReleaseString(str);
            free(str);
            }
}
