namespace GalleNia
{
	// The border of a control.
	public enum BorderStyles
	{
		None = 0,
		FixedSingle = 1,
		Fixed3D = 2
	}
	// The state of a user-defined context menu item (the menu flags of AppendMenu).
	public enum MenuItemStates
	{
		/// <summary>
		/// These are the MF_ values AppendMenu takes: MF_ENABLED, MF_GRAYED, MF_DISABLED and
		/// MF_CHECKED.
		/// </summary>
		Enabled = 0x0000,
		Grayed = 0x0001,
		Disabled = 0x0002,
		Checked = 0x0008
	}
	// The special folders of the shell (their CSIDL values).
	public enum SpecialFolders
	{
		Desktop = 0x0000,
		Internet = 0x0001,
		Programs = 0x0002,
		ControlPanel = 0x0003,
		Printers = 0x0004,
		Personal = 0x0005,
		Favorites = 0x0006,
		Startup = 0x0007,
		Recent = 0x0008,
		SendTo = 0x0009,
		RecycleBin = 0x000a,
		StartMenu = 0x000b,
		/// <summary>
		/// There is no member for 0x000c or 0x000f, and 0x001d and 0x001e are skipped below.
		/// </summary>
		MyMusic = 0x000d,
		MyVideo = 0x000e,
		DesktopDirectory = 0x0010,
		Drives = 0x0011,
		Network = 0x0012,
		NetHood = 0x0013,
		Fonts = 0x0014,
		Templates = 0x0015,
		CommonStartMenu = 0x0016,
		CommonPrograms = 0x0017,
		CommonStartup = 0x0018,
		CommonDesktopDirectory = 0x0019,
		AppData = 0x001a,
		PrintHood = 0x001b,
		LocalAppData = 0x001c,
		CommonFavorites = 0x001f,
		InternetCache = 0x0020,
		Cookies = 0x0021,
		History = 0x0022,
		CommonAppData = 0x0023,
		Windows = 0x0024,
		System = 0x0025,
		ProgramFiles = 0x0026,
		MyPictures = 0x0027,
		Profile = 0x0028
	}
}
