// Stand-in for shell change notifications: SHChangeNotify, SHChangeNotifyRegister/Deregister; file system changes through FileSystemWatcher.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

public static unsafe partial class Shell32
{
	static readonly Dictionary<uint, Registration> registrations = new Dictionary<uint, Registration>();
	static readonly HashSet<string> knownFolders = new HashSet<string>();
	static uint lastRegistration;

	class Registration
	{
		public int Window;
		public uint Message;
		public int Events;
		public readonly List<KeyValuePair<List<string>, bool>> Entries = new List<KeyValuePair<List<string>, bool>>();
		public readonly List<FileSystemWatcher> Watchers = new List<FileSystemWatcher>();
	}

	static bool Within(string item, string folder, bool recursive)
	{
		if (item == folder || item != "/" && Path.GetDirectoryName(item) == folder)
			return true;
		return recursive && item.StartsWith(folder == "/" ? "/" : folder + "/");
	}

	static string Key(List<string> segments)
	{
		return PathOf(segments) ?? string.Join("/", segments);
	}

	// pshcne: cEntries SHChangeNotifyEntry (pidl +0, fRecursive +4); fSources 1 (SHCNRF_InterruptLevel) also watches the file system
	public static uint SHChangeNotifyRegister(HWND__* hwnd, int fSources, int fEvents, uint wMsg, int cEntries, void* pshcne)
	{
		var registration = new Registration { Window = (int)hwnd, Message = wMsg, Events = fEvents };
		for (int i = 0; i < cEntries; i++)
		{
			int* entry = (int*)pshcne + 2 * i;
			List<string> segments = Segments((_ITEMIDLIST*)entry[0]);
			registration.Entries.Add(new KeyValuePair<List<string>, bool>(segments, entry[1] != 0));
			string path = PathOf(segments);
			if ((fSources & 1) == 0 || path == null || !Directory.Exists(path))
				continue;
			var watcher = new FileSystemWatcher(path) { IncludeSubdirectories = entry[1] != 0 && path != "/", NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.Attributes };
			watcher.Created += (o, e) => Post(registration, Directory.Exists(e.FullPath) ? 0x8 : 0x2, SegmentsOf(e.FullPath), null);
			watcher.Deleted += (o, e) => Post(registration, Forget(e.FullPath) ? 0x10 : 0x4, SegmentsOf(e.FullPath), null);
			watcher.Changed += (o, e) => Post(registration, Directory.Exists(e.FullPath) ? 0x1000 : 0x2000, SegmentsOf(e.FullPath), null);
			watcher.Renamed += (o, e) => Post(registration, Directory.Exists(e.FullPath) ? 0x20000 : 0x1, SegmentsOf(e.OldFullPath), SegmentsOf(e.FullPath));
			watcher.EnableRaisingEvents = true;
			registration.Watchers.Add(watcher);
		}
		lock (registrations)
		{
			registrations[++lastRegistration] = registration;
			return lastRegistration;
		}
	}

	public static int SHChangeNotifyDeregister(uint ulID)
	{
		Registration registration;
		lock (registrations)
		{
			if (!registrations.TryGetValue(ulID, out registration))
				return 0;
			registrations.Remove(ulID);
		}
		foreach (FileSystemWatcher watcher in registration.Watchers)
			watcher.Dispose();
		return 1;
	}

	static bool Forget(string path)
	{
		lock (knownFolders)
			return knownFolders.Remove(path);
	}

	// uFlags: SHCNF_IDLIST 0 (absolute PIDLs), SHCNF_PATHA 1, SHCNF_PATHW 5
	public static void SHChangeNotify(int p0, uint p1, void* p2, void* p3)
	{
		// The flag bits above the low byte, such as SHCNF_FLUSH, are dropped here: each notice
		// that goes out reaches its window through SendMessageW before this returns, whereas
		// Windows delivers it later unless it is flushed.
		Notify(p0, NotifiedItem(p1 & 0xFF, p2), NotifiedItem(p1 & 0xFF, p3));
	}

	static List<string> NotifiedItem(uint type, void* item)
	{
		if (item == null)
			return null;
		// The other SHCNF_ types, SHCNF_DWORD and the printer name forms, give a null item in this
		// stub, whereas Windows passes their data on.
		return type == 0 ? Segments((_ITEMIDLIST*)item) : type == 5 ? SegmentsOf(new string((char*)item)) : type == 1 ? SegmentsOf(new string((sbyte*)item)) : null;
	}

	static void Notify(int eventId, List<string> item1, List<string> item2)
	{
		var targets = new List<Registration>();
		lock (registrations)
			foreach (Registration registration in registrations.Values)
				if ((registration.Events & eventId) != 0 && (item1 == null && item2 == null || registration.Entries.Exists(e => item1 != null && Within(Key(item1), Key(e.Key), e.Value) || item2 != null && Within(Key(item2), Key(e.Key), e.Value))))
					targets.Add(registration);
		foreach (Registration registration in targets)
			Post(registration, eventId, item1, item2);
	}

	// Sends the registered message to the registered window, as Windows does: on the window's thread, wParam points to {pidl1, pidl2} (alive until it returns), lParam is the SHCNE_ event.
	static void Post(Registration registration, int eventId, List<string> item1, List<string> item2)
	{
		Control window = Control.FromHandle((IntPtr)registration.Window);
		if ((registration.Events & eventId) == 0 || window == null || !window.IsHandleCreated)
			return;
		int* items = (int*)Crt.malloc(8);
		items[0] = item1 == null ? 0 : (int)Build(item1);
		items[1] = item2 == null ? 0 : (int)Build(item2);
		int hWnd = registration.Window, pidls = (int)items;
		try
		{
			window.Invoke((Action)(() => User32.SendMessageW((HWND__*)hWnd, registration.Message, (uint)pidls, eventId)));
		}
		catch (Exception e) when (e is ObjectDisposedException || e is InvalidOperationException)
		{
		}
		finally
		{
			Crt.free((void*)items[0]);
			Crt.free((void*)items[1]);
			Crt.free(items);
		}
	}
}
