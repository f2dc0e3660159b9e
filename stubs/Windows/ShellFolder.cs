// Stand-in for the shell namespace's IShellFolder(2) and IEnumIDList over the file system.
// An IShellFolder* is a block in Crt memory: reference count at +0, the folder's absolute PIDL at +4; an IEnumIDList* is a block holding the next index at +0.
using System;
using System.Collections.Generic;
using System.IO;

// the handle ShellFolder_EnumObjects gives out
public struct IEnumIDList { }

public static unsafe partial class Shell32
{
	const uint CANCOPY = 0x1, CANMOVE = 0x2, CANLINK = 0x4, STORAGE = 0x8, CANRENAME = 0x10, CANDELETE = 0x20, HASPROPSHEET = 0x40, DROPTARGET = 0x100;
	const uint LINK = 0x10000, READONLY = 0x40000, HIDDEN = 0x80000, STREAM = 0x400000, STORAGEANCESTOR = 0x800000;
	const uint FILESYSANCESTOR = 0x10000000, FOLDER = 0x20000000, FILESYSTEM = 0x40000000, HASSUBFOLDER = 0x80000000;
	const uint SHCONTF_FOLDERS = 0x20, SHCONTF_NONFOLDERS = 0x40, SHCONTF_INCLUDEHIDDEN = 0x80;
	static readonly Dictionary<long, List<string>> enumerations = new Dictionary<long, List<string>>();
	static readonly string[] columnNames = { "Name", "Size", "Type", "Date Modified" };
	static readonly int[] columnFormats = { 0, 1, 0, 0 }, columnWidths = { 30, 10, 20, 20 }, columnPids = { 10, 12, 4, 14 };
	static readonly byte[] fmtidStorage = new Guid("B725F130-47EF-101A-A5F1-02608C9EEBAC").ToByteArray();
	public static readonly _GUID* IID_IShellFolder = NewGuid("000214E6-0000-0000-C000-000000000046");

	struct Item
	{
		public uint Attr;
		public string Type;
		public int Icon;
		public long Size;
		public DateTime Time;
	}

	static IShellFolder* NewFolder(_ITEMIDLIST* pidl)
	{
		int* folder = (int*)Crt.malloc(8);
		folder[0] = 1;
		folder[1] = (int)pidl;
		return (IShellFolder*)folder;
	}

	// the folder's own absolute PIDL (not a copy)
	public static _ITEMIDLIST* FolderPidl(IShellFolder* sf)
	{
		return (_ITEMIDLIST*)((int*)sf)[1];
	}

	static List<string> Child(IShellFolder* sf, _ITEMIDLIST* pidl)
	{
		List<string> segments = Segments(FolderPidl(sf));
		segments.AddRange(Segments(pidl));
		return segments;
	}

	// an item described from its name alone
	static Item Describe(string name, bool folder)
	{
		var item = new Item { Attr = FILESYSTEM | CANCOPY | CANMOVE | CANLINK | CANRENAME | CANDELETE | HASPROPSHEET, Icon = folder ? IconFolder : IconFile };
		string extension = Path.GetExtension(name);
		if (folder)
		{
			item.Attr |= FOLDER | FILESYSANCESTOR | STORAGE | STORAGEANCESTOR | DROPTARGET;
			item.Type = "File Folder";
		}
		else if (extension.Equals(".zip", StringComparison.OrdinalIgnoreCase))
		{
			item.Attr |= STREAM | FOLDER | DROPTARGET;
			item.Type = "Compressed (zipped) Folder";
		}
		else
		{
			item.Attr |= STREAM;
			item.Type = extension.Length > 1 ? extension.Substring(1).ToUpperInvariant() + " File" : "File";
		}
		if (name.StartsWith("."))
			item.Attr |= HIDDEN;
		return item;
	}

	// an item of the namespace, from the file system; Attr is 0 when it does not exist
	static Item Describe(List<string> segments, uint mask)
	{
		var item = new Item { Type = "System Folder", Icon = IconFolder };
		if (segments.Count == 0)
			item.Attr = FOLDER | HASSUBFOLDER | FILESYSTEM | FILESYSANCESTOR | STORAGE | STORAGEANCESTOR | DROPTARGET;
		else if (segments[0].StartsWith("::"))
			item.Attr = segments.Count == 1 ? FOLDER | CANLINK : 0;
		else if (segments.Count == 1 && segments[0] == ComputerName)
		{
			item.Attr = FOLDER | HASSUBFOLDER | FILESYSANCESTOR | DROPTARGET | CANLINK | HASPROPSHEET;
			item.Icon = IconDrive;
		}
		else
		{
			string path = PathOf(segments);
			bool folder = Directory.Exists(path);
			FileSystemInfo info = folder ? new DirectoryInfo(path) : (FileSystemInfo)new FileInfo(path);
			if (!info.Exists)
				return new Item();
			item = Describe(info.Name, folder);
			item.Attr |= ((info.Attributes & FileAttributes.Hidden) != 0 ? HIDDEN : 0) | ((info.Attributes & FileAttributes.ReadOnly) != 0 ? READONLY : 0) | ((info.Attributes & FileAttributes.ReparsePoint) != 0 ? LINK : 0);
			if (folder && (mask & HASSUBFOLDER) != 0 && HasSubfolder(path))
				item.Attr |= HASSUBFOLDER;
			item.Size = folder ? 0 : ((FileInfo)info).Length;
			item.Time = info.LastWriteTime;
		}
		return item;
	}

	static bool HasSubfolder(string path)
	{
		try
		{
			foreach (string sub in Directory.EnumerateDirectories(path))
				return true;
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
		}
		return false;
	}

	static string DisplayName(List<string> segments, uint flags)
	{
		bool path = (flags & 0x8000) != 0 && (flags & 1) == 0;
		if (segments.Count == 0)
			return path ? DesktopPath : "Desktop";
		string last = segments[segments.Count - 1];
		if (segments[0].StartsWith("::"))
			return (flags & 0x8000) != 0 ? last : last.Substring(2);
		if (segments.Count == 1 && segments[0] == ComputerName)
			return path ? "/" : ComputerName;
		return path ? PathOf(segments) : last;
	}

	static int Result(int order)
	{
		return order < 0 ? 0xFFFF : order > 0 ? 1 : 0;
	}

	public static uint ShellFolder_AddRef(IShellFolder* sf)
	{
		return (uint)++((int*)sf)[0];
	}

	public static uint ShellFolder_Release(IShellFolder* sf)
	{
		int count = --((int*)sf)[0];
		if (count == 0)
		{
			Crt.free(FolderPidl(sf));
			Crt.free(sf);
		}
		return (uint)count;
	}

	public static int ShellFolder_ParseDisplayName(IShellFolder* sf, HWND__* hwnd, void* pbc, ushort* pszDisplayName, uint* pchEaten, _ITEMIDLIST** ppidl, uint* pdwAttributes)
	{
		*ppidl = null;
		string name = new string((char*)pszDisplayName);
		List<string> folder = Segments(FolderPidl(sf)), segments;
		string folderPath = PathOf(folder);
		if (name.StartsWith("::") || name.StartsWith("/"))
			segments = SegmentsOf(name, folder);
		else if (name == "~" || name.StartsWith("~/"))
			segments = SegmentsOf(Home + name.Substring(1), folder);
		else if (folder.Count == 0 && name == ComputerName && !File.Exists(Path.Combine(folderPath, name)) && !Directory.Exists(Path.Combine(folderPath, name)))
			segments = new List<string> { ComputerName };
		else if (folderPath != null && name.Length > 0)
			segments = SegmentsOf(Path.Combine(folderPath, name), folder);
		else
			return E_INVALIDARG;
		Item item = Describe(segments, pdwAttributes != null ? *pdwAttributes : 0);
		if (item.Attr == 0)
			return E_FILENOTFOUND;
		for (int i = 0; i < folder.Count; i++)
			if (i >= segments.Count || segments[i] != folder[i])
				return E_INVALIDARG;
		*ppidl = Build(segments, folder.Count);
		if (pchEaten != null)
			*pchEaten = (uint)name.Length;
		if (pdwAttributes != null)
			*pdwAttributes &= item.Attr;
		return 0;
	}

	// S_FALSE and no enumerator for a virtual folder, which has no children
	public static int ShellFolder_EnumObjects(IShellFolder* sf, HWND__* hwnd, uint grfFlags, IEnumIDList** ppenumIDList)
	{
		List<string> folder = Segments(FolderPidl(sf));
		var names = new List<string>();
		string path = PathOf(folder);
		if (path != null && Directory.Exists(path))
		{
			try
			{
				foreach (string entry in Directory.GetFileSystemEntries(path))
				{
					string name = Path.GetFileName(entry);
					folder.Add(name);
					Item item = Describe(folder, 0);
					folder.RemoveAt(folder.Count - 1);
					bool isFolder = (item.Attr & FOLDER) != 0, zip = isFolder && (item.Attr & STREAM) != 0;
					if (item.Attr == 0 || (item.Attr & HIDDEN) != 0 && (grfFlags & SHCONTF_INCLUDEHIDDEN) == 0)
						continue;
					if ((grfFlags & (zip ? SHCONTF_FOLDERS | SHCONTF_NONFOLDERS : isFolder ? SHCONTF_FOLDERS : SHCONTF_NONFOLDERS)) == 0)
						continue;
					if (isFolder && !zip)
						lock (knownFolders)
							knownFolders.Add(entry);
					names.Add(name);
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
			}
		}
		names.Sort(StringComparer.OrdinalIgnoreCase);
		if (folder.Count == 0 && (grfFlags & SHCONTF_FOLDERS) != 0)
			names.Insert(0, ComputerName);
		if (path == null)
		{
			*ppenumIDList = null;
			return 1;
		}
		int* enumeration = (int*)Crt.malloc(4);
		lock (enumerations)
			enumerations[(long)enumeration] = names;
		*ppenumIDList = (IEnumIDList*)enumeration;
		return 0;
	}

	public static int EnumIDList_Next(IEnumIDList* e, uint celt, _ITEMIDLIST** rgelt, uint* pceltFetched)
	{
		List<string> names;
		lock (enumerations)
			names = enumerations[(long)e];
		int* next = (int*)e;
		uint fetched = 0;
		for (; fetched < celt && *next < names.Count; fetched++)
			rgelt[fetched] = Build(new[] { names[(*next)++] });
		if (pceltFetched != null)
			*pceltFetched = fetched;
		return fetched == celt ? 0 : 1;
	}

	/// <summary>
	/// Release here frees the enumerator at once, whatever references are held, and always returns
	/// 0, unlike a COM IEnumIDList, whose Release lowers a reference count and frees the object
	/// only when that count reaches zero.
	/// </summary>
	public static uint EnumIDList_Release(IEnumIDList* e)
	{
		lock (enumerations)
			enumerations.Remove((long)e);
		Crt.free(e);
		return 0;
	}

	// the IShellFolder (riid IID_IShellFolder) of a folder below this one
	public static int ShellFolder_BindToObject(IShellFolder* sf, _ITEMIDLIST* pidl, void* pbc, _GUID* riid, void** ppv)
	{
		List<string> segments = Child(sf, pidl);
		*ppv = null;
		// Only IID_IShellFolder can be bound here; any other riid gives E_NOINTERFACE
		// (0x80004002), unlike Windows folders, which also bind items to further interfaces such
		// as IStream for a file.
		if (riid == null || *(Guid*)riid != *(Guid*)IID_IShellFolder)
			return unchecked((int)0x80004002);
		if ((Describe(segments, 0).Attr & FOLDER) == 0)
			return E_INVALIDARG;
		*ppv = NewFolder(Build(segments));
		return 0;
	}

	// HRESULT whose code is 0xFFFF, 0 or 1: special folders first, then folders, then by column (0 name, 1 size, 2 type, 3 date), then by name
	public static int ShellFolder_CompareIDs(IShellFolder* sf, int lParam, _ITEMIDLIST* pidl1, _ITEMIDLIST* pidl2)
	{
		List<string> a = Segments(pidl1), b = Segments(pidl2), folder = Segments(FolderPidl(sf));
		for (int i = 0; ; i++)
		{
			if (i == a.Count || i == b.Count)
				return Result(a.Count - b.Count);
			if (a[i] == b[i])
				continue;
			var pathA = new List<string>(folder);
			pathA.AddRange(a.GetRange(0, i + 1));
			var pathB = new List<string>(folder);
			pathB.AddRange(b.GetRange(0, i + 1));
			Item x = Describe(pathA, 0), y = Describe(pathB, 0);
			int order = Rank(y) - Rank(x);
			switch (lParam & 0xFFFF)
			{
				case 1: order = order != 0 ? order : x.Size.CompareTo(y.Size); break;
				case 2: order = order != 0 ? order : string.Compare(x.Type, y.Type, StringComparison.OrdinalIgnoreCase); break;
				case 3: order = order != 0 ? order : x.Time.CompareTo(y.Time); break;
			}
			if (order == 0)
				order = string.Compare(a[i], b[i], StringComparison.OrdinalIgnoreCase);
			return Result(order != 0 ? order : string.CompareOrdinal(a[i], b[i]));
		}
	}

	static int Rank(Item item)
	{
		return (item.Attr & FILESYSTEM) == 0 ? 2 : (item.Attr & (FOLDER | STREAM)) == FOLDER ? 1 : 0;
	}

	// cidl 0 asks for the folder itself
	public static int ShellFolder_GetAttributesOf(IShellFolder* sf, uint cidl, _ITEMIDLIST** apidl, uint* rgfInOut)
	{
		uint attributes = cidl == 0 ? Describe(Segments(FolderPidl(sf)), *rgfInOut).Attr : 0xFFFFFFFF;
		for (uint i = 0; i < cidl; i++)
			attributes &= Describe(Child(sf, apidl[i]), *rgfInOut).Attr;
		*rgfInOut &= attributes;
		return 0;
	}

	// SHGDN_NORMAL 0, INFOLDER 1, FORPARSING 0x8000 (the full path); the STRRET is STRRET_WSTR with a Crt.malloc string
	public static int ShellFolder_GetDisplayNameOf(IShellFolder* sf, _ITEMIDLIST* pidl, uint uFlags, _STRRET* pName)
	{
		List<string> segments = Child(sf, pidl);
		*(int*)pName = 0;
		*(int*)((byte*)pName + 4) = (int)NewString(DisplayName(segments, uFlags));
		return 0;
	}

	// with a window, a failure is told in a message box
	public static int ShellFolder_SetNameOf(IShellFolder* sf, HWND__* hwnd, _ITEMIDLIST* pidl, ushort* pszName, uint uFlags, _ITEMIDLIST** ppidlOut)
	{
		int hr = SetNameOf(sf, pidl, pszName, ppidlOut);
		if (hr >= 0 || hwnd == null)
			return hr;
		string name = new string((char*)pszName), text = "Cannot rename " + DisplayName(Child(sf, pidl), 0) + ": " + (hr == unchecked((int)0x800700B7) ? "an item named " + name + " is already there." : "the name " + name + " cannot be given.");
		fixed (char* message = text, caption = "Error Renaming File or Folder")
			User32.MessageBoxW(hwnd, (ushort*)message, (ushort*)caption, 0x10);
		return hr;
	}

	static int SetNameOf(IShellFolder* sf, _ITEMIDLIST* pidl, ushort* pszName, _ITEMIDLIST** ppidlOut)
	{
		if (ppidlOut != null)
			*ppidlOut = null;
		List<string> segments = Child(sf, pidl);
		string name = new string((char*)pszName), from = PathOf(segments);
		if (from == null || segments.Count == 0 || segments.Count == 1 && segments[0] == ComputerName)
			return E_FAIL;
		if (name.Length == 0 || name.Contains("/") || name == "." || name == "..")
			return E_INVALIDARG;
		string to = Path.Combine(Path.GetDirectoryName(from), name);
		bool folder = Directory.Exists(from);
		if (to != from)
		{
			if (File.Exists(to) || Directory.Exists(to))
				return unchecked((int)0x800700B7);
			try
			{
				if (folder)
					Directory.Move(from, to);
				else
					File.Move(from, to);
			}
			catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
			{
				return E_FILENOTFOUND;
			}
			catch (UnauthorizedAccessException)
			{
				return unchecked((int)0x80070005);
			}
			catch (IOException)
			{
				return E_FAIL;
			}
			var renamed = new List<string>(segments);
			renamed[renamed.Count - 1] = name;
			Notify(folder ? 0x20000 : 0x1, segments, renamed);
		}
		if (ppidlOut != null)
			*ppidlOut = Build(new[] { name });
		return 0;
	}

	// IShellFolder2/IShellDetails::GetDetailsOf: SHELLDETAILS (fmt +0, cxChar +4, STRRET +8) of column 0 name, 1 size, 2 type, 3 date modified; pidl null gives the header
	public static int ShellFolder_GetDetailsOf(IShellFolder* sf, _ITEMIDLIST* pidl, uint iColumn, void* psd)
	{
		if (iColumn >= columnNames.Length)
			return E_FAIL;
		string text = columnNames[iColumn];
		if (pidl != null)
		{
			List<string> segments = Child(sf, pidl);
			Item item = Describe(segments, 0);
			text = iColumn == 0 ? DisplayName(segments, 0) : iColumn == 2 ? item.Type : iColumn == 3 ? ((item.Attr & FILESYSTEM) != 0 ? item.Time.ToString("g") : "") : (item.Attr & STREAM) != 0 ? ((item.Size + 1023) / 1024).ToString("N0") + " KB" : "";
		}
		byte* details = (byte*)psd;
		*(int*)details = columnFormats[iColumn];
		*(int*)(details + 4) = columnWidths[iColumn];
		*(int*)(details + 8) = 0;
		*(int*)(details + 12) = (int)NewString(text);
		return 0;
	}

	// IShellFolder2::MapColumnToSCID: FMTID_Storage and the column's PID_STG_ property
	public static int ShellFolder_MapColumnToSCID(IShellFolder* sf, uint iColumn, __MIDL___MIDL_itf_shobjidl_0196_0002* pscid)
	{
		if (iColumn >= columnNames.Length)
			return E_FAIL;
		for (int i = 0; i < 16; i++)
			((byte*)pscid)[i] = fmtidStorage[i];
		*(int*)((byte*)pscid + 16) = columnPids[iColumn];
		return 0;
	}
}
