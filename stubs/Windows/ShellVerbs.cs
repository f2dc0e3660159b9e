// Stand-in for the shell's context menus (IContextMenu), its folders' drop targets (IDropTarget) and its file operations over System.IO: the verbs Open, Cut, Copy, Paste, Delete, Rename, New Folder, Open With.
// An IContextMenu* or IDropTarget* (GetUIObjectOf) is a block in Crt memory: reference count at +0, the number of the items it stands for at +4.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public struct IContextMenu { }

public static unsafe partial class Shell32
{
	public static readonly _GUID* IID_IContextMenu = NewGuid("000214E4-0000-0000-C000-000000000046"), IID_IDropTarget = NewGuid("00000122-0000-0000-C000-000000000046");
	// the verbs at their command offsets (GCS_VERBW), their menu texts, help texts (GCS_HELPTEXTW) and the attributes they need of the items
	static readonly string[] verbs = { "open", "cut", "copy", "paste", "delete", "rename", "newfolder", "openas" };
	static readonly string[] verbTexts = { "&Open", "Cu&t", "&Copy", "&Paste", "&Delete", "Rena&me", "New &Folder", "Open Wit&h..." };
	static readonly string[] verbHelp =
	{
		"Opens the selected item.", "Removes the selected items and copies them onto the Clipboard.", "Copies the selected items to the Clipboard.",
		"Inserts the items you have copied or cut into the selected folder.", "Deletes the selected items.", "Renames the selected item.", "Creates a new, empty folder in the selected folder.",
		"Chooses the program that opens the selected file."
	};
	static readonly uint[] verbNeeds = { 0, CANMOVE, CANCOPY, FOLDER | FILESYSTEM, CANDELETE, CANRENAME, FOLDER | FILESYSTEM, STREAM };
	static readonly Dictionary<int, List<List<string>>> uiObjects = new Dictionary<int, List<List<string>>>();
	static int lastUIObject;

	static _GUID* NewGuid(string text)
	{
		byte* p = (byte*)Crt.malloc(16);
		Marshal.Copy(new Guid(text).ToByteArray(), 0, (IntPtr)p, 16);
		return (_GUID*)p;
	}

	static List<List<string>> ItemsOf(void* obj)
	{
		return uiObjects[((int*)obj)[1]];
	}

	// IShellFolder::GetUIObjectOf: the IContextMenu of items of the folder, or the IDropTarget of one of its folders
	public static int ShellFolder_GetUIObjectOf(IShellFolder* sf, HWND__* hwndOwner, uint cidl, _ITEMIDLIST** apidl, _GUID* riid, uint* rgfReserved, void** ppv)
	{
		*ppv = null;
		if (*(Guid*)riid != *(Guid*)IID_IContextMenu && *(Guid*)riid != *(Guid*)IID_IDropTarget)
			return unchecked((int)0x80004002);
		var items = new List<List<string>>();
		for (uint i = 0; i < cidl; i++)
			if (PathOf(Child(sf, apidl[i])) != null)
				items.Add(Child(sf, apidl[i]));
		if (items.Count == 0 || items.Count != cidl)
			return E_FAIL;
		int* obj = (int*)Crt.malloc(8);
		obj[0] = 1;
		uiObjects[obj[1] = ++lastUIObject] = items;
		*ppv = obj;
		return 0;
	}

	// IShellFolder::CreateViewObject: the IContextMenu or IDropTarget of the folder itself (its background)
	public static int ShellFolder_CreateViewObject(IShellFolder* sf, HWND__* hwndOwner, _GUID* riid, void** ppv)
	{
		ushort empty = 0;
		var self = (_ITEMIDLIST*)&empty;
		return ShellFolder_GetUIObjectOf(sf, hwndOwner, 1, &self, riid, null, ppv);
	}

	// IContextMenu::Release, IDropTarget::Release
	public static uint UIObject_Release(void* obj)
	{
		int count = --((int*)obj)[0];
		if (count == 0)
		{
			uiObjects.Remove(((int*)obj)[1]);
			Crt.free(obj);
		}
		return (uint)count;
	}

	// IContextMenu::QueryContextMenu: the verbs at idCmdFirst + their offsets from indexMenu on, grayed where the items lack what one needs; Rename only with CMF_CANRENAME, Open With only for files
	public static int ContextMenu_QueryContextMenu(IContextMenu* cm, HMENU__* hmenu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags)
	{
		List<List<string>> items = ItemsOf(cm);
		uint attributes = 0xFFFFFFFF;
		foreach (List<string> item in items)
			attributes &= Describe(item, 0).Attr;
		for (uint i = 0; i < verbs.Length && idCmdFirst + i <= idCmdLast; i++)
		{
			if (i == 5 && (uFlags & 0x10) == 0 || i == 7 && (attributes & STREAM) == 0)
				continue;
			if (i == 1 || i == 4 || i >= 6)
				User32.InsertMenuW(hmenu, indexMenu++, 0xC00, 0, null);
			bool enabled = (attributes & verbNeeds[i]) == verbNeeds[i] && (i < 3 || i == 4 || items.Count == 1) && (i != 3 || Ole32.Clipboard?.GetDataPresent(DataFormats.FileDrop) == true);
			fixed (char* text = verbTexts[i])
				User32.InsertMenuW(hmenu, indexMenu++, enabled ? 0x400u : 0x401u, idCmdFirst + i, (ushort*)text);
		}
		return verbs.Length;
	}

	// IContextMenu::GetCommandString: GCS_VERBW (4) or GCS_HELPTEXTW (5) of a command offset
	public static int ContextMenu_GetCommandString(IContextMenu* cm, uint idCmd, uint uType, uint* pReserved, sbyte* pszName, uint cchMax)
	{
		if (idCmd >= verbs.Length || (uType & ~1u) != 4)
			return E_INVALIDARG;
		Put(uType == 4 ? verbs[idCmd] : verbHelp[idCmd], (ushort*)pszName, (int)cchMax);
		return 0;
	}

	// IContextMenu::InvokeCommand: CMINVOKECOMMANDINFO fMask +4 (CMIC_MASK_FLAG_NO_UI 0x400: no confirmation), hwnd +8, lpVerb +12 (a command offset, or an ANSI verb).
	// Rename is left to the host, which edits the name.
	public static int ContextMenu_InvokeCommand(IContextMenu* cm, void* pici)
	{
		byte* info = (byte*)pici;
		int verb = *(int*)(info + 12);
		verb = (uint)verb < 0x10000 ? verb : Array.IndexOf(verbs, new string((sbyte*)verb));
		var hwnd = (HWND__*)*(int*)(info + 8);
		List<List<string>> items = ItemsOf(cm);
		var paths = items.ConvertAll(PathOf).ToArray();
		var clip = Ole32.Clipboard?.GetData(DataFormats.FileDrop) as string[];
		switch (verb)
		{
			case 0:
				foreach (string path in paths)
					fixed (char* file = path)
						ShellExecuteW(hwnd, null, (ushort*)file, null, null, 1);
				return 0;
			case 1:
			case 2:
				var data = new DataObject(DataFormats.FileDrop, paths);
				data.SetData("Preferred DropEffect", new MemoryStream(BitConverter.GetBytes(verb == 1 ? 2 : 5)));
				Ole32.Clipboard = data;
				return 0;
			case 3:
				bool move = (Ole32.Clipboard?.GetData("Preferred DropEffect") as MemoryStream)?.ToArray()[0] == 2;
				if (clip == null)
					return E_FAIL;
				Transfer(clip, paths[0], move);
				if (move)
					Ole32.Clipboard = null;
				return 0;
			case 4:
				string question = "Are you sure you want to delete " + (paths.Length == 1 ? "'" + Path.GetFileName(paths[0]) + "'" : "these " + paths.Length + " items") + "?";
				fixed (char* text = question, caption = "Confirm Delete")
					if ((*(uint*)(info + 4) & 0x400) == 0 && User32.MessageBoxW(hwnd, (ushort*)text, (ushort*)caption, 0x34) != 6)
						return unchecked((int)0x80004004);
				for (int i = 0; i < paths.Length; i++)
				{
					bool folder = Directory.Exists(paths[i]);
					try
					{
						if (folder)
							Directory.Delete(paths[i], true);
						else
							File.Delete(paths[i]);
					}
					catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
					{
						continue;
					}
					Notify(folder ? 0x10 : 0x4, items[i], null);
				}
				return 0;
			case 6:
				string name = "New Folder";
				for (int n = 2; File.Exists(Path.Combine(paths[0], name)) || Directory.Exists(Path.Combine(paths[0], name)); n++)
					name = "New Folder (" + n + ")";
				Directory.CreateDirectory(Path.Combine(paths[0], name));
				Notify(0x8, SegmentsOf(Path.Combine(paths[0], name)), null);
				return 0;
			case 7:
				fixed (char* file = paths[0], openAs = "openas")
					return (long)ShellExecuteW(hwnd, (ushort*)openAs, (ushort*)file, null, null, 1) > 32 ? 0 : E_FAIL;
		}
		return E_FAIL;
	}

	// Copies or moves files and folders into a folder, as SHFileOperation does; one whose name is taken there, or a folder into itself, is left where it is
	static void Transfer(string[] files, string folder, bool move)
	{
		foreach (string from in files)
		{
			string to = Path.Combine(folder, Path.GetFileName(from));
			bool isFolder = Directory.Exists(from);
			if (File.Exists(to) || Directory.Exists(to) || Within(folder, Full(from), true))
				continue;
			try
			{
				if (move && isFolder)
					Directory.Move(from, to);
				else if (move)
					File.Move(from, to);
				else if (isFolder)
					CopyFolder(from, to);
				else
					File.Copy(from, to);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				continue;
			}
			Notify(move ? isFolder ? 0x20000 : 0x1 : isFolder ? 0x8 : 0x2, move ? SegmentsOf(from) : SegmentsOf(to), move ? SegmentsOf(to) : null);
		}
	}

	static void CopyFolder(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from))
			File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		foreach (string folder in Directory.GetDirectories(from))
			CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
	}

	// the effect a drop of the data on the folder takes: none unless it holds files from another folder; a move, with Ctrl (MK_CONTROL) a copy, as allowed
	static uint DropEffect(void* dt, IDataObject* data, uint keyState, uint allowed)
	{
		string folder = PathOf(ItemsOf(dt)[0]);
		var files = Ole32.DataOf(data)?.GetData(DataFormats.FileDrop) as string[];
		if (files == null || !Directory.Exists(folder) || Array.TrueForAll(files, f => Path.GetDirectoryName(Full(f)) == folder))
			return 0;
		uint effect = (keyState & 8) != 0 ? 1u : 2u;
		return (allowed & effect) != 0 ? effect : allowed & 1;
	}

	// IDropTarget::DragEnter: *pdwEffect, the effects allowed, becomes the one a drop takes
	public static int DropTarget_DragEnter(IDropTarget* dt, IDataObject* pDataObj, uint grfKeyState, tagPOINT pt, uint* pdwEffect)
	{
		*pdwEffect = DropEffect(dt, pDataObj, grfKeyState, *pdwEffect);
		return 0;
	}

	// IDropTarget::Drop: moves or copies the data's files into the folder
	public static int DropTarget_Drop(IDropTarget* dt, IDataObject* pDataObj, uint grfKeyState, tagPOINT pt, uint* pdwEffect)
	{
		*pdwEffect = DropEffect(dt, pDataObj, grfKeyState, *pdwEffect);
		if (*pdwEffect != 0)
			Transfer((string[])Ole32.DataOf(pDataObj).GetData(DataFormats.FileDrop), PathOf(ItemsOf(dt)[0]), *pdwEffect == 2);
		return 0;
	}
}
