/*
 * Raises two FolderView events, building fresh arguments for each call.
 */
namespace GalleNia.FolderViewControl
{
public partial class FolderView
{
	/// <summary>
	/// Returns true when a handler set Cancel.
	/// </summary>
	internal bool
	FireBeforeShellCommandExecute()
	{
		BeforeShellCommandExecuteEventArgs e=new BeforeShellCommandExecuteEventArgs();
		raise_BeforeShellCommandExecute(this,e);
		return e.Cancel;
	}

	internal void
	FireCustomContextMenuItemSelect(int index)
	{
		FolderViewCustomContextMenuItemSelectEventArgs e=new FolderViewCustomContextMenuItemSelectEventArgs(index);
		raise_CustomContextMenuItemSelect(this,e);
	}
}
}
