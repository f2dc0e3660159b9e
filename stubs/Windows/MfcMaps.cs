// Stand-in for MFC's maps: CMapPtrToPtr (a map is known by its address; each value lives in a 4-byte Crt slot that operator[] hands out)
// and the temporary CImageList objects of CImageList::FromHandle.
using System.Collections.Generic;

public static unsafe partial class Mfc
{
	static readonly Dictionary<int, Dictionary<int, int>> maps = new Dictionary<int, Dictionary<int, int>>();
	static readonly Dictionary<int, int> imageLists = new Dictionary<int, int>();

	// CMapPtrToPtr::operator[]: the slot of the key's value, made (0) for a new key.
	public static void** MapSlot(CMapPtrToPtr* map, void* key)
	{
		Dictionary<int, int> slots;
		int slot;
		if (!maps.TryGetValue((int)map, out slots))
			maps[(int)map] = slots = new Dictionary<int, int>();
		if (!slots.TryGetValue((int)key, out slot))
		{
			slots[(int)key] = slot = (int)Crt.malloc(4);
			*(int*)slot = 0;
		}
		return (void**)slot;
	}

	// CMapPtrToPtr::Lookup: the key's value into the 4-byte rValue.
	public static int MapLookup(CMapPtrToPtr* map, void* key, void** rValue)
	{
		Dictionary<int, int> slots;
		int slot;
		if (!maps.TryGetValue((int)map, out slots) || !slots.TryGetValue((int)key, out slot))
			return 0;
		*(int*)rValue = *(int*)slot;
		return 1;
	}

	// CMapPtrToPtr::RemoveAll
	public static void MapRemoveAll(CMapPtrToPtr* map)
	{
		Dictionary<int, int> slots;
		if (!maps.TryGetValue((int)map, out slots))
			return;
		foreach (int slot in slots.Values)
			Crt.free((void*)slot);
		maps.Remove((int)map);
	}

	// CImageList::FromHandle: the CImageList (m_hImageList at +4) that stands for the handle.
	public static CImageList* ImageListFromHandle(_IMAGELIST* h)
	{
		int list;
		if (h == null)
			return null;
		if (!imageLists.TryGetValue((int)h, out list))
		{
			imageLists[(int)h] = list = (int)Crt.malloc(8);
			((int*)list)[1] = (int)h;
		}
		return (CImageList*)list;
	}
}
