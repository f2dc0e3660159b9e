// Stand-in for ATL/MFC's CString data manager (CAfxStringMgr, IAtlStringMgr): CStringData blocks in the low memory of Crt,
// one manager object there with its shared nil string right after it: [+0 manager][+4 CStringData nil][+20 L"\0"].
using System.Threading;
using ATL;

public static unsafe partial class Atl
{
	static readonly object sync = new object();
	static IAtlStringMgr* manager;

	// AfxGetStringManager: the process's one string manager
	public static IAtlStringMgr* AfxGetStringManager()
	{
		lock (sync)
		{
			if (manager == null)
			{
				IAtlStringMgr* m = (IAtlStringMgr*)Crt.@new(4 + 16 + 4);
				CStringData* nil = (CStringData*)((byte*)m + 4);
				nil->pStringMgr = (int)m;
				nil->nRefs = 2;
				manager = m;
			}
			return manager;
		}
	}

	// IAtlStringMgr::Allocate: room for nChars characters and the terminator, rounded up to 8 as ATL does
	public static CStringData* Allocate(IAtlStringMgr* mgr, int nChars, int nCharSize)
	{
		if (nChars < 0)
			return null;
		nChars = (nChars + 1 + 7) & ~7;
		CStringData* data = (CStringData*)Crt.malloc((uint)(16 + nChars * nCharSize));
		if (data == null)
			return null;
		data->pStringMgr = (int)mgr;
		data->nRefs = 1;
		data->nAllocLength = nChars - 1;
		data->nDataLength = 0;
		return data;
	}

	// IAtlStringMgr::Free
	public static void Free(IAtlStringMgr* mgr, CStringData* data)
	{
		if (data != GetNil(mgr))
			Crt.free(data);
	}

	// IAtlStringMgr::Reallocate: keeps the characters, refs and length
	public static CStringData* Reallocate(IAtlStringMgr* mgr, CStringData* data, int nChars, int nCharSize)
	{
		if (nChars < 0)
			return null;
		nChars = (nChars + 1 + 7) & ~7;
		CStringData* newData = (CStringData*)Crt.realloc(data, (uint)(16 + nChars * nCharSize));
		if (newData == null)
			return null;
		newData->nAllocLength = nChars - 1;
		return newData;
	}

	// IAtlStringMgr::GetNilString: the shared empty string, one reference more
	public static CStringData* GetNilString(IAtlStringMgr* mgr)
	{
		CStringData* nil = GetNil(mgr);
		Interlocked.Increment(ref nil->nRefs);
		return nil;
	}

	// IAtlStringMgr::Clone: the manager is shared by all threads
	public static IAtlStringMgr* Clone(IAtlStringMgr* mgr)
	{
		return mgr;
	}

	static CStringData* GetNil(IAtlStringMgr* mgr)
	{
		return (CStringData*)((byte*)mgr + 4);
	}
}
