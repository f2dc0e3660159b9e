/*
 * Delegate types for each public FolderView event, grouped by their argument type. Notifications
 * after the fact take FolderViewEventArgs, vetoable actions take FolderViewCancelEventArgs, and
 * the label, hint, menu, infotip and drag events each have their own argument class. Every
 * signature follows the standard sender-and-arguments pattern, so handlers can be wired like any
 * other WinForms event.
 */
namespace GalleNia.FolderViewControl
{
/// <summary>
/// These six notify after the fact, and their argument carries only the node.
/// </summary>
public delegate void AfterCheckHandler(object sender, FolderViewEventArgs e);
public delegate void AfterExpandHandler(object sender, FolderViewEventArgs e);
public delegate void AfterCollapseHandler(object sender, FolderViewEventArgs e);
public delegate void NodeAddHandler(object sender, FolderViewEventArgs e);
public delegate void NodeDeleteHandler(object sender, FolderViewEventArgs e);
public delegate void AfterSelectHandler(object sender, FolderViewEventArgs e);
public delegate void ContextMenuHintHandler(object sender, FolderViewContextMenuHintEventArgs e);
public delegate void CustomContextMenuItemSelectHandler(object sender, FolderViewCustomContextMenuItemSelectEventArgs e);
/// <summary>
/// These five use the cancelable argument, and FolderView returns Cancel from the matching Fire
/// method.
/// </summary>
public delegate void NodeRightClickHandler(object sender, FolderViewCancelEventArgs e);
public delegate void BeforeSelectHandler(object sender, FolderViewCancelEventArgs e);
public delegate void BeforeExpandHandler(object sender, FolderViewCancelEventArgs e);
public delegate void BeforeCollapseHandler(object sender, FolderViewCancelEventArgs e);
public delegate void BeforeCheckHandler(object sender, FolderViewCancelEventArgs e);
/// <summary>
/// Both label-edit events share one argument class; the handler's answer goes through CancelEdit.
/// </summary>
public delegate void BeforeLabelEditHandler(object sender, FolderViewNodeLabelEditEventArgs e);
public delegate void AfterLabelEditHandler(object sender, FolderViewNodeLabelEditEventArgs e);
public delegate void BeforeShellCommandExecuteHandler(object sender, BeforeShellCommandExecuteEventArgs e);
public delegate void GetInfoTipEventHandler(object sender, GetInfoTipEventArgs e);
public delegate void FolderViewDragStartEventHandler(object sender, FolderViewDragStartEventArgs e);
public delegate void FolderViewDragOverEventHandler(object sender, FolderViewDragOverEventArgs e);
public delegate void FolderViewDragDropEventHandler(object sender, FolderViewDragDropEventArgs e);
public delegate void PopupContextMenuEventHandler(object sender, PopupContextMenuEventArgs e);
}
