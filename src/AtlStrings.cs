/*
 * Implements reference-counted wide strings over raw memory, plus a lookup in string-table
 * resources. A string object is a single pointer to its characters, and a CStringData header with
 * the length, allocated size, reference count and string manager sits 16 bytes before them.
 * Assignment and cloning share one header by counting a reference when the string managers match
 * and the data is not locked (negative nRefs). Otherwise they copy the characters. ReleaseData
 * frees a header through its manager once the count falls to zero or below. Writers get a buffer
 * from PrepareWrite, copy characters into it, then store the new length and a terminating zero.
 */
using System;

partial class Module {
            // CSimpleStringT::SetString(pszSrc, nLength)
            public static unsafe void SetString(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
            {	ATL.CStringData* pOldData;
            long nOffset;
            int nOldLength;
            ushort* pszBuffer;

            // The header is found by stepping 16 bytes back from the character pointer that the
            // string object holds.
            pOldData = (ATL.CStringData*) (*(System.Int32*) str - 16);
            // An empty request does nothing to a string that is already empty.
            if (nLength == 0)
            {	if (pOldData->nDataLength == 0)
            {	return;
            }
            // A locked buffer (negative count) is kept and emptied in place. Any other buffer
            // loses this reference, and the string then points at the manager's shared nil string.
            if (pOldData->nRefs < 0)
            {	pOldData->nDataLength = 0;
            *(ushort*) *(System.Int32*) str = 0;
            return;
            }
            ReleaseData(pOldData);
            *(System.Int32*) str = (System.Int32) Atl.GetNilString((ATL.IAtlStringMgr*) pOldData->pStringMgr) + 16;
            return;
            }
            // A null source is rejected only when characters are asked for, because a zero length
            // returned above.
            if (pszSrc == null)
            {	ThrowHResult(-2147024809);
            }
            nOldLength = pOldData->nDataLength;
            // The offset is counted in characters from the current buffer. The unsigned comparison
            // below turns a negative offset into a huge value, so only a source that starts inside
            // the old characters counts as overlapping.
            nOffset = pszSrc - (ushort*) *(System.Int32*) str;
            // PrepareWrite may hand back a different buffer, so an overlapping source is read
            // through pszBuffer plus the offset rather than through pszSrc. For example, with
            // "abcdef", a source at offset 2 and nLength 3, the result is "cde".
            pszBuffer = PrepareWrite(str, nLength);
            // memmove is used here because source and destination can overlap inside one buffer.
            if ((ulong) nOffset <= (ulong) nOldLength)
            {	memmove(pszBuffer, pszBuffer + nOffset, (uint) nLength * 2);
            }
            else
            {	memcpy(pszBuffer, pszSrc, (uint) nLength * 2);
            }
            ((ATL.CStringData*) (*(System.Int32*) str - 16))->nDataLength = nLength;
            // The length is stored in the header that the string points at after PrepareWrite, and
            // the zero is written after the last character.
            pszBuffer[nLength] = 0;
            }

            // CSimpleStringT::Fork
            public static unsafe void Fork(ATL.CSimpleString* str, int nLength)
            {	ATL.CStringData* pOldData;
            ATL.CStringData* pNewData;
            int nOldLength;
            int nCharsToCopy;

            pOldData = (ATL.CStringData*) (*(System.Int32*) str - 16);
            nOldLength = pOldData->nDataLength;
            // The new header comes from a clone of the old manager and has room for nLength
            // characters.
            pNewData = Atl.Allocate(Atl.Clone((ATL.IAtlStringMgr*) pOldData->pStringMgr), nLength, 2);
            if (pNewData == null)
            {	ThrowOutOfMemory();
            }
            // Copies the shorter of the old and requested lengths plus one. With an old length of
            // 5 and an nLength of 3, four characters are copied.
            nCharsToCopy = (nOldLength < nLength ? nOldLength : nLength) + 1;
            memcpy(pNewData + 1, pOldData + 1, (uint) nCharsToCopy * 2);
            pNewData->nDataLength = nOldLength;
            // The old data is released only after its characters have been copied out of it.
            ReleaseData(pOldData);
            *(System.Int32*) str = (System.Int32) pNewData + 16;
            }

            // CSimpleStringT::Reallocate
            public static unsafe void Reallocate(ATL.CSimpleString* str, int nLength)
            {	ATL.CStringData* pOldData;
            ATL.CStringData* pNewData;

            pOldData = (ATL.CStringData*) (*(System.Int32*) str - 16);
            if ((pOldData->nAllocLength >= nLength) || (nLength <= 0))
            {	ThrowOutOfMemory();
            return;
            }
            // The manager may move the block, so the string pointer is taken from the result.
            pNewData = Atl.Reallocate((ATL.IAtlStringMgr*) pOldData->pStringMgr, pOldData, nLength, 2);
            if (pNewData == null)
            {	ThrowOutOfMemory();
            }
            *(System.Int32*) str = (System.Int32) pNewData + 16;
            }

            // CSimpleStringT::CloneData
            public static unsafe ATL.CStringData* CloneData(ATL.CStringData* pData)
            {	ATL.CStringData* pNewData;
            ATL.IAtlStringMgr* pNewStringMgr;

            // The clone decides below whether this header can be shared or must be copied.
            pNewStringMgr = Atl.Clone((ATL.IAtlStringMgr*) pData->pStringMgr);
            // Sharing needs an unlocked header whose manager is unchanged by cloning. The same
            // header is then returned with one more reference.
            if ((pData->nRefs >= 0) && ((System.Int32) pNewStringMgr == pData->pStringMgr))
            {	pNewData = pData;
            InterlockedIncrement(&pNewData->nRefs);
            return pNewData;
            }
            // Otherwise the new allocation receives the characters. The copy below includes the
            // terminating zero (length + 1).
            pNewData = Atl.Allocate(pNewStringMgr, pData->nDataLength, 2);
            if (pNewData == null)
            {	ThrowOutOfMemory();
            }
            pNewData->nDataLength = pData->nDataLength;
            memcpy(pNewData + 1, pData + 1, (uint) (pData->nDataLength + 1) * 2);
            return pNewData;
            }

            // CStringData::Release
            public static unsafe void ReleaseData(ATL.CStringData* data)
            {
            // The decrement is atomic because shared headers may be released from several places.
            // The block goes back to the manager that allocated it.
            if (InterlockedDecrement(&data->nRefs) <= 0)
            {	Atl.Free((ATL.IAtlStringMgr*) data->pStringMgr, data);
            }
            }

            // CSimpleStringT::CSimpleStringT(IAtlStringMgr*)
            public static unsafe ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ATL.IAtlStringMgr* pStringMgr)
            {
            *(System.Int32*) str = (System.Int32) Atl.GetNilString(pStringMgr) + 16;
            return str;
            }

            // CSimpleStringT::CSimpleStringT(pchSrc, nLength, pStringMgr)
            public static unsafe ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ushort* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
            {	ATL.CStringData* pData;

            // A null pointer with a zero length is allowed and gives an empty string.
            if ((pch == null) && (nLength != 0))
            {	ThrowHResult(-2147024809);
            }
            // The allocation is requested even for zero characters, so the string always owns a
            // header from pStringMgr.
            pData = Atl.Allocate(pStringMgr, nLength, 2);
            if (pData == null)
            {	ThrowOutOfMemory();
            }
            *(System.Int32*) str = (System.Int32) pData + 16;
            // The terminator is written at index nLength before the characters are copied in front
            // of it.
            pData->nDataLength = nLength;
            ((ushort*) (pData + 1))[nLength] = 0;
            memcpy(pData + 1, pch, (uint) nLength * 2);
            return str;
            }

            // CSimpleStringT::operator=(const CSimpleStringT&)
            public static unsafe ATL.CSimpleString* AssignSimpleString(ATL.CSimpleString* str, ATL.CSimpleString* strSrc)
            {	ATL.CStringData* pSrcData;
            ATL.CStringData* pOldData;

            // The headers of both strings are compared, so assigning a string to itself or to a
            // string sharing its data changes nothing.
            pSrcData = (ATL.CStringData*) (*(System.Int32*) strSrc - 16);
            pOldData = (ATL.CStringData*) (*(System.Int32*) str - 16);
            // Locked data or differing managers force a character copy through SetString.
            // Otherwise the source header is shared and the old one is released.
            if (pSrcData != pOldData)
            {	if ((pOldData->nRefs < 0) || (pSrcData->pStringMgr != pOldData->pStringMgr))
            {	SetString(str, (ushort*) *(System.Int32*) strSrc, pSrcData->nDataLength);
            }
            else
            {	pSrcData = CloneData(pSrcData);
            // Releasing after CloneData keeps the data alive when both strings held the same
            // header.
            ReleaseData(pOldData);
            *(System.Int32*) str = (System.Int32) pSrcData + 16;
            }
            }
            return str;
            }

            // CStringT::LoadStringW(hInstance, nID)
            public static unsafe int LoadString(ATL.CString* str, HINSTANCE__* hInstance, uint nID)
            {	ATL.ATLSTRINGRESOURCEIMAGE* pImage;
            ushort* pszBuffer;
            int nLength;

            // When the string is not found, 0 is returned and str keeps its old contents.
            pImage = GetStringResourceImage(hInstance, nID);
            if (pImage == null)
            {	return 0;
            }
            // The resource entry is a length followed by that many UTF-16 characters without a
            // terminator, so one is added below.
            nLength = pImage->nLength;
            pszBuffer = PrepareWrite((ATL.CSimpleString*) str, nLength);
            memcpy(pszBuffer, pImage + 1, (uint) nLength * 2);
            ((ATL.CStringData*) (*(System.Int32*) str - 16))->nDataLength = nLength;
            pszBuffer[nLength] = 0;
            return 1;
            }

            // AtlGetStringResourceImage(hInstance, hResource, id)
            public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
            {	void* hGlobal;
            ATL.ATLSTRINGRESOURCEIMAGE* pImage;
            ATL.ATLSTRINGRESOURCEIMAGE* pImageEnd;
            uint iIndex;

            hGlobal = LoadResource(hInstance, hResource);
            if (hGlobal == null)
            {	return null;
            }
            pImage = (ATL.ATLSTRINGRESOURCEIMAGE*) LockResource(hGlobal);
            if (pImage == null)
            {	return null;
            }
            pImageEnd = (ATL.ATLSTRINGRESOURCEIMAGE*) ((byte*) pImage + SizeofResource(hInstance, hResource));
            // String tables group IDs in blocks of 16, and id & 15 is the entry within its block.
            // For id 35 the index is 3, so three entries are skipped.
            iIndex = id & 15;
            // Each entry takes 2 bytes for its length plus 2 bytes per character. The end pointer
            // stops the walk at the resource's size.
            while ((iIndex > 0) && (pImage < pImageEnd))
            {	pImage = (ATL.ATLSTRINGRESOURCEIMAGE*) ((byte*) pImage + 2 + pImage->nLength * 2);
            iIndex = iIndex - 1;
            }
            // Running past the end and finding an entry of length zero both mean there is no such
            // string.
            if ((pImage >= pImageEnd) || (pImage->nLength == 0))
            {	return null;
            }
            return pImage;
            }

            // CSimpleStringT::Truncate
            public static unsafe void Truncate(ATL.CSimpleString* str, int nNewLength)
            {	ushort* pszBuffer;

            // Truncate relies on PrepareWrite for a writable buffer of nNewLength characters and
            // then cuts the string there.
            pszBuffer = PrepareWrite(str, nNewLength);
            ((ATL.CStringData*) (*(System.Int32*) str - 16))->nDataLength = nNewLength;
            pszBuffer[nNewLength] = 0;
            }

            // CSimpleStringT::Append(pszSrc, nLength)
            public static unsafe void Append(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
            {	long nOffset;
            int nOldLength;
            int nNewLength;
            ushort* pszBuffer;

            // The source's offset from the current buffer is taken before PrepareWrite can move
            // the characters.
            nOffset = pszSrc - (ushort*) *(System.Int32*) str;
            nOldLength = ((ATL.CStringData*) (*(System.Int32*) str - 16))->nDataLength;
            nNewLength = nOldLength + nLength;
            // nNewLength is the old length plus the appended length.
            pszBuffer = PrepareWrite(str, nNewLength);
            // A source inside the old characters is rebased onto the new buffer. For example,
            // "abc" appended to itself has offset 0, the copy reads from the new buffer, and the
            // result is "abcabc".
            if ((ulong) nOffset <= (ulong) nOldLength)
            {	pszSrc = pszBuffer + nOffset;
            }
            // memmove handles a source that overlaps the destination.
            memmove(pszBuffer + nOldLength, pszSrc, (uint) nLength * 2);
            ((ATL.CStringData*) (*(System.Int32*) str - 16))->nDataLength = nNewLength;
            pszBuffer[nNewLength] = 0;
            }

            // CStrCategorizer::~CStrCategorizer: its CArray<CString> of category names (cf at +4)
            public static unsafe void DestroyStrCategorizer(CStrCategorizer* categorizer)
            {
            // Resizing the name array to zero releases each of its CStrings.
            ArraySetSize((StringArray*) ((byte*) categorizer + 4), 0, -1);
            }
}
