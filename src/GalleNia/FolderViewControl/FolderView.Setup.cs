namespace GalleNia.FolderViewControl
{
using System.ComponentModel;

public partial class FolderView
{
	/// <summary>
	/// Validate throws when no licence is granted, so no native tree is allocated.
	/// </summary>
	public FolderView() : this(LicenseManager.Validate(typeof(FolderView), null))
	{
	}

	//Behind the licence gate: the native CFolderTree with the defaults the properties name
	internal unsafe FolderView(License license)
	{
		this.license = license;
		// The native block belongs to this control, and Dispose frees it.
		tree = (CFolderTree *)Module.@new((uint)sizeof(CFolderTree));
		Module.InitViewRoot(&tree->viewRoot);
		// The desktop IShellFolder is kept at +276.
		Module.SHGetDesktopFolder((IShellFolder **)((byte *)tree + 276));
		fixed (char * dll = "shell32.dll")
			*(int *)((byte *)tree + 88) = (int)Module.GetDllVersion((ushort *)dll);	//shell32's version: from 6.0 zip files are folders (AllowZipFolders)
		Module.SetShowInfoTips(tree, true);
		tree->bShowContextMenus = true;
		tree->bAllowDragDrop = true;
		tree->bDefaultKeyHandling = true;
		tree->crBackground = (int)Module.GetSysColor(5);
		tree->crForeground = (int)Module.GetSysColor(8);
		tree->indent = 19;
		tree->iSelectionDelay = 600;
		tree->bShowSpecialFolders = true;
		tree->bShowHiddenObjects = true;
		tree->bHasLines = true;
		tree->bHasButtons = true;
		tree->bAllowRenaming = true;
		tree->bShowUIDialogs = true;
		tree->bAutoUpdate = true;
		// The setter also builds queryAttributes when the flag changes. No handle exists yet, so
		// nothing is repopulated.
		QueryHasSubFolders = true;
		// CreateParams reads this field when the window is created.
		borderStyle = (int)BorderStyles.Fixed3D;
	}

	//Shows the folder of an absolute PIDL that a linked FileView or ShComboBox moved to: selects its node, opening the tree down to it,
	//without calling them back (the selected PIDL is already that folder, and the sync flag +116 holds the combo back)
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void SetPIDL(int pidl)
	{
		_TREEITEM* item = Module.FindPidl(tree, (_ITEMIDLIST*)pidl);
		// An absolute PIDL with no node leaves the selection and the stored PIDL untouched.
		if (item == null)
			return;
		Module.free(tree->selectedPidl);
		// The control keeps its own copy, and the caller's PIDL stays with the caller.
		tree->pSelectedPidl = (int)Module.ConcatPidls(null, (_ITEMIDLIST*)pidl, null);
		*((byte*)tree + 116) = 1;
		Module.SelectItem((CTreeCtrl*)tree, item);
		Module.EnsureVisible((CTreeCtrl*)tree, item);
		*((byte*)tree + 116) = 0;
	}

	protected override unsafe void Dispose(bool disposing)
	{
		// Shell notifications stop before the window is destroyed.
		if (tree != null)
			Module.listenToShellChanges(tree, false);
		base.Dispose(disposing);
		// The native tree is freed only after base.Dispose, because destroying the window still
		// runs its procedure on it. Nulling tree makes a second Dispose skip this.
		if (tree != null)
		{
			Module.DestroyFolderTree(tree);
			Module.FreeViewRoot(&tree->viewRoot);
			Module.delete(tree);
			tree = null;
		}
		if (license != null)
		{
			license.Dispose();
			license = null;
		}
	}
}
}
