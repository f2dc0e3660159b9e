/*
 * Managed holders for native objects that event arguments hand out: a shell menu with its
 * enclosing menu wrapper, and a tree with its OLE data source and data object.
 */
namespace GalleNia.FolderViewControl
{
using System;

public class ShellContextMenu
{
	internal unsafe HMENU__ * menu;
	internal ShellContextMenu parent;
	/// <summary>
	/// The constructor leaves this null.
	/// </summary>
	internal unsafe CFolderTree * tree;

	internal unsafe ShellContextMenu(HMENU__ * menu,ShellContextMenu parent)
	{
		this.menu=menu;
		this.parent=parent;
	}
}

public class FOVDataObject
{
	internal unsafe CFolderTree * tree;
	internal unsafe COleDataSource * source;
	internal unsafe COleDataObject * dataObject;

	internal unsafe FOVDataObject(CFolderTree * tree,COleDataSource * source,COleDataObject * dataObject)
	{
		this.tree=tree;
		this.source=source;
		this.dataObject=dataObject;
	}
}
}
