// Stand-in for shell32 and shlwapi over this machine's file system: PIDLs, special folders, SHGetFileInfo, ShellExecute, folder dialog, Path* helpers, DllGetVersion (comctl32's too).
// A PIDL is an ITEMIDLIST in Crt memory: one SHITEMID per segment (ushort cb + UTF-16 name, NUL-ended), then a 0 ushort.
// The empty PIDL is the Desktop (SHELL_DESKTOP, else $HOME/Desktop, else $HOME); segment "Computer" is / ; a segment "::Name" is an empty virtual folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

public static unsafe partial class Shell32
{
	// HIMAGELIST of the system image lists (SHGetFileInfoW with SHGFI_SYSICONINDEX); Comctl32 serves them, holding the icons IconFile..IconDrive.
	public const int SystemImageListSmall = 0x7E01, SystemImageListLarge = 0x7E02;
	// Indices of the system icons in the system image lists.
	public const int IconFile = 0, IconFolder = 1, IconFolderOpen = 2, IconDrive = 3;
	// HICON that SHGFI_ICON hands out for system icon i: SystemIconHandle + 2 * i, + 1 for the small one.
	public const int SystemIconHandle = 0x7E10;
	const string ComputerName = "Computer";
	const int E_FAIL = unchecked((int)0x80004005), E_INVALIDARG = unchecked((int)0x80070057), E_FILENOTFOUND = unchecked((int)0x80070002);

	static string Home
	{
		get { return Full(Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)); }
	}

	static string DesktopPath
	{
		get
		{
			string path = Environment.GetEnvironmentVariable("SHELL_DESKTOP");
			if (!string.IsNullOrEmpty(path))
				return Full(path);
			path = Path.Combine(Home, "Desktop");
			return Directory.Exists(path) ? path : Home;
		}
	}

	static string Full(string path)
	{
		path = Path.GetFullPath(path);
		return path.Length > 1 ? path.TrimEnd('/') : path;
	}

	static List<string> Segments(_ITEMIDLIST* pidl)
	{
		var segments = new List<string>();
		for (byte* p = (byte*)pidl; p != null && *(ushort*)p != 0; p += *(ushort*)p)
			segments.Add(new string((char*)(p + 2)));
		return segments;
	}

	static _ITEMIDLIST* Build(IList<string> segments, int start = 0)
	{
		uint size = 2;
		for (int i = start; i < segments.Count; i++)
			size += (uint)(4 + segments[i].Length * 2);
		byte* pidl = (byte*)Crt.malloc(size);
		byte* p = pidl;
		for (int i = start; i < segments.Count; i++)
		{
			*(ushort*)p = (ushort)(4 + segments[i].Length * 2);
			fixed (char* name = segments[i])
				Buffer.MemoryCopy(name, p + 2, segments[i].Length * 2, segments[i].Length * 2);
			p += *(ushort*)p;
		}
		return (_ITEMIDLIST*)pidl;
	}

	static string PathOf(List<string> segments)
	{
		if (segments.Count == 0)
			return DesktopPath;
		if (segments[0].StartsWith("::"))
			return null;
		if (segments[0] == ComputerName)
			return "/" + string.Join("/", segments.GetRange(1, segments.Count - 1));
		return Path.Combine(DesktopPath, string.Join("/", segments));
	}

	// segments of a file system path: below the folder `under` if it lies there, else below the Desktop, else below Computer
	static List<string> SegmentsOf(string path, List<string> under = null)
	{
		if (path.StartsWith("::"))
			return new List<string> { path };
		path = Full(path);
		string basePath = under == null ? null : PathOf(under);
		var segments = new List<string>();
		if (basePath != null && Within(path, basePath, true))
			segments.AddRange(under);
		else if (!Within(path, basePath = DesktopPath, true))
		{
			segments.Add(ComputerName);
			basePath = "";
		}
		segments.AddRange(path.Substring(basePath.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
		return segments;
	}

	// the path a PIDL names (the Desktop's folder for the empty PIDL, / for Computer), null for a virtual folder
	public static string PathFromPidl(_ITEMIDLIST* pidl)
	{
		return PathOf(Segments(pidl));
	}

	// a new absolute PIDL (Crt.malloc) for a path; "::Name" gives that virtual folder
	public static _ITEMIDLIST* PidlFromPath(string path)
	{
		return string.IsNullOrEmpty(path) ? null : Build(SegmentsOf(path));
	}

	internal static void Put(string text, ushort* buffer, int max)
	{
		int n = Math.Min(text.Length, max - 1);
		for (int i = 0; i < n; i++)
			buffer[i] = text[i];
		buffer[n] = 0;
	}

	static ushort* NewString(string text)
	{
		ushort* s = (ushort*)Crt.malloc((uint)(text.Length + 1) * 2);
		Put(text, s, text.Length + 1);
		return s;
	}

	public static int SHGetDesktopFolder(IShellFolder** p0)
	{
		*p0 = NewFolder(Build(new string[0]));
		return 0;
	}

	public static int SHGetSpecialFolderLocation(HWND__* p0, int p1, _ITEMIDLIST** p2)
	{
		string home = Home, path;
		switch (p1 & 0xFF)
		{
			case 0: path = DesktopPath; break;
			case 5: path = Directory.Exists(home + "/Documents") ? home + "/Documents" : home; break;
			case 13: path = Directory.Exists(home + "/Music") ? home + "/Music" : home; break;
			case 14: path = Directory.Exists(home + "/Videos") ? home + "/Videos" : home; break;
			case 16: path = DesktopPath; break;
			case 17: path = "/"; break;
			case 39: path = Directory.Exists(home + "/Pictures") ? home + "/Pictures" : home; break;
			case 40: path = home; break;
			case 1: path = "::Internet"; break;
			case 2: path = "::Programs"; break;
			case 3: path = "::Control Panel"; break;
			case 4: path = "::Printers"; break;
			case 6: path = "::Favorites"; break;
			case 8: path = "::Recent"; break;
			case 9: path = "::SendTo"; break;
			case 10: path = "::Recycle Bin"; break;
			case 11: path = "::Start Menu"; break;
			case 18: path = "::Network"; break;
			case 20: path = "::Fonts"; break;
			case 21: path = "::Templates"; break;
			default: *p2 = null; return E_INVALIDARG;
		}
		*p2 = (p1 & 0xFF) == 0 ? Build(new string[0]) : PidlFromPath(path);
		return 0;
	}

	public static int SHGetPathFromIDListW(_ITEMIDLIST* p0, ushort* p1)
	{
		string path = PathFromPidl(p0);
		Put(path ?? "", p1, 260);
		return path == null ? 0 : 1;
	}

	// GetDllVersion, which both parts declare: DllGetVersion of shell32.dll or comctl32.dll as major << 16 | minor
	public static uint GetDllVersion(ushort* p0)
	{
		int* dvi = stackalloc int[5];
		dvi[0] = 20;
		DllGetVersion(dvi);
		return (uint)(dvi[1] << 16 | dvi[2]);
	}

	// shell32's and comctl32's DllGetVersion: the DLLVERSIONINFO (cbSize, major, minor, build, platform) of 6.0, the version this stand-in stands in for
	public static int DllGetVersion(int* p0)
	{
		p0[1] = 6;
		p0[2] = 0;
		p0[3] = 0;
		p0[4] = 2;	// DLLVER_PLATFORM_NT
		return 0;
	}

	public static uint SHGetFileInfoW(ushort* p0, uint p1, _SHFILEINFOW* p2, uint p3, uint p4)
	{
		const uint ICON = 0x100, DISPLAYNAME = 0x200, TYPENAME = 0x400, ATTRIBUTES = 0x800, SYSICONINDEX = 0x4000, ATTR_SPECIFIED = 0x20000;
		const uint SMALLICON = 1, OPENICON = 2, PIDL = 8, USEFILEATTRIBUTES = 0x10;
		byte* info = (byte*)p2;
		List<string> segments = (p4 & PIDL) != 0 ? Segments((_ITEMIDLIST*)p0) : SegmentsOf(new string((char*)p0));
		Item item;
		if ((p4 & USEFILEATTRIBUTES) != 0 && (p4 & PIDL) == 0)
			item = Describe(segments.Count > 0 ? segments[segments.Count - 1] : "", (p1 & 0x10) != 0);
		else
			item = Describe(segments, (p4 & ATTRIBUTES) == 0 ? 0 : (p4 & ATTR_SPECIFIED) != 0 ? *(uint*)(info + 8) : 0xFFFFFFFF);
		if (item.Attr == 0)
			return 0;
		int icon = (p4 & OPENICON) != 0 && item.Icon == IconFolder ? IconFolderOpen : item.Icon;
		if (info != null)
		{
			if ((p4 & ICON) != 0)
				*(int*)info = SystemIconHandle + 2 * icon + (int)(p4 & SMALLICON);
			if ((p4 & (ICON | SYSICONINDEX)) != 0)
				*(int*)(info + 4) = icon;
			if ((p4 & ATTRIBUTES) != 0)
				*(uint*)(info + 8) = (p4 & ATTR_SPECIFIED) != 0 ? *(uint*)(info + 8) & item.Attr : item.Attr;
			if ((p4 & DISPLAYNAME) != 0)
				Put(DisplayName(segments, 0), (ushort*)(info + 12), 260);
			if ((p4 & TYPENAME) != 0)
				Put(item.Type, (ushort*)(info + 532), 80);
		}
		if ((p4 & SYSICONINDEX) != 0)
			return (uint)((p4 & SMALLICON) != 0 ? SystemImageListSmall : SystemImageListLarge);
		return 1;
	}

	public static _ITEMIDLIST* SHBrowseForFolderW(_browseinfoW* p0)
	{
		byte* bi = (byte*)p0;
		using (var dialog = new FolderBrowserDialog())
		{
			if (*(int*)(bi + 12) != 0)
				dialog.Description = new string((char*)*(int*)(bi + 12));
			string root = *(int*)(bi + 4) != 0 ? PathFromPidl((_ITEMIDLIST*)*(int*)(bi + 4)) : null;
			if (root != null)
				dialog.SelectedPath = root;
			if (dialog.ShowDialog(Control.FromHandle((IntPtr)(*(int*)bi))) != DialogResult.OK || dialog.SelectedPath == "")
				return null;
			List<string> segments = SegmentsOf(dialog.SelectedPath);
			if (*(int*)(bi + 8) != 0)
				Put(DisplayName(segments, 0), (ushort*)*(int*)(bi + 8), 260);
			*(int*)(bi + 28) = Describe(segments, 0).Icon;
			return Build(segments);
		}
	}

	public static HINSTANCE__* ShellExecuteW(HWND__* p0, ushort* p1, ushort* p2, ushort* p3, ushort* p4, int p5)
	{
		string verb = p1 == null ? "" : new string((char*)p1).ToLowerInvariant();
		string file = p2 == null ? "" : new string((char*)p2);
		if (p4 != null && file.Length > 0 && !file.Contains("://"))
			file = Path.Combine(new string((char*)p4), file);
		if (!file.Contains("://") && !File.Exists(file) && !Directory.Exists(file))
			return (HINSTANCE__*)2;
		if (verb != "" && verb != "open" && verb != "explore" && verb != "edit" && verb != "openas")
			return (HINSTANCE__*)31;
		string opener = null;
		foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':'))
			if (dir.Length > 0 && File.Exists(Path.Combine(dir, "xdg-open")))
			{
				opener = Path.Combine(dir, "xdg-open");
				break;
			}
		if (verb == "openas")
			using (var dialog = new OpenFileDialog { Title = "Open With" })
				opener = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
		if (opener == null)
			return (HINSTANCE__*)31;
		try
		{
			Process.Start(new ProcessStartInfo(opener, "\"" + file.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"") { UseShellExecute = false })?.Dispose();
		}
		catch (Exception)
		{
			return (HINSTANCE__*)31;
		}
		return (HINSTANCE__*)42;
	}

	// HDROP: a pointer to a DROPFILES block (pFiles +0, fWide +16) in Crt memory
	// the file names of a DROPFILES block
	internal static List<string> DropFiles(HDROP__* p0)
	{
		byte* drop = (byte*)p0;
		var files = new List<string>();
		for (byte* f = drop + *(uint*)drop; *(int*)(drop + 16) != 0 ? *(char*)f != 0 : *f != 0; f += (files[files.Count - 1].Length + 1) * (*(int*)(drop + 16) != 0 ? 2 : 1))
			files.Add(*(int*)(drop + 16) != 0 ? new string((char*)f) : new string((sbyte*)f));
		return files;
	}

	public static int PathMatchSpecW(ushort* p0, ushort* p1)
	{
		string name = new string((char*)p0);
		foreach (string spec in new string((char*)p1).Split(';'))
			if (spec.Trim() == "*.*" || spec.Trim().Length > 0 && Match(name, 0, spec.Trim(), 0))
				return 1;
		return 0;
	}

	static bool Match(string name, int i, string pattern, int j)
	{
		for (; j < pattern.Length; i++, j++)
		{
			if (pattern[j] == '*')
			{
				for (int k = i; k <= name.Length; k++)
					if (Match(name, k, pattern, j + 1))
						return true;
				return false;
			}
			if (i >= name.Length || pattern[j] != '?' && char.ToUpperInvariant(pattern[j]) != char.ToUpperInvariant(name[i]))
				return false;
		}
		return i == name.Length;
	}

}
