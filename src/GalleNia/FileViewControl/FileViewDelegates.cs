/*
 * Every FileView event handler has the same shape: the sender, then an args object that names what
 * the event concerns, such as an item, a column, a menu or drag data. Handlers whose args derive
 * from CancelEventArgs can stop the action by setting Cancel. Handlers whose args have a settable
 * property, such as Comparison, InfoTip, Effects, Effect or DoDefaultShellDropAction, use it to
 * hand a value back to FileView.
 */
using System;
namespace GalleNia.FileViewControl
{
public delegate void AfterFillEventHandler(object sender, EventArgs e);
public delegate void AfterItemAddEventHandler(object sender, FileViewEventArgs e);
public delegate void AfterSelectionChangeEventHandler(object sender, FileViewEventArgs e);
public delegate void BackgroundRightClickEventHandler(object sender, BackgroundClickedEventArgs e);
public delegate void BeforeColumnAddEventHandler(object sender, ColumnAddEventArgs e);
public delegate void BeforeColumnSortEventHandler(object sender, ColumnSortEventArgs e);
public delegate void BeforeFillEventHandler(object sender, EventArgs e);
public delegate void BeforeItemDeleteEventHandler(object sender, FileViewEventArgs e);
/// <summary>
/// Unlike AfterSelectionChange, this handler gets cancellable args.
/// </summary>
public delegate void BeforeSelectionChangeEventHandler(object sender, FileViewCancelEventArgs e);
public delegate void BeforeLabelEditEventHandler(object sender, ItemLabelEditEventArgs e);
public delegate void CustomContextMenuItemSelectEventHandler(object sender, CustomContextMenuItemSelectEventArgs e);
/// <summary>
/// This handler shares ItemLabelEditEventArgs with BeforeLabelEdit, where WasCancelled reports a
/// cancelled edit and CancelEdit reads and writes Cancel.
/// </summary>
public delegate void AfterLabelEditEventHandler(object sender, ItemLabelEditEventArgs e);
public delegate void ItemCheckingEventHandler(object sender, FileViewCancelEventArgs e);
public delegate void ItemClickEventHandler(object sender, FileViewEventArgs e);
public delegate void ItemDblClickEventHandler(object sender, FileViewCancelEventArgs e);
public delegate void ItemRightClickEventHandler(object sender, FileViewCancelEventArgs e);
/// <summary>
/// The handler orders Item1 against Item2 by setting Comparison to a negative, zero or positive
/// value.
/// </summary>
public delegate void CompareItemsEventHandler(object sender, CompareItemsEventArgs e);
public delegate void ContextMenuHintEventHandler(object sender, ContextMenuHintEventArgs e);
public delegate void CurrentFolderChangedEventHandler(object sender, EventArgs e);
/// <summary>
/// BeforeShellCommandExecuteEventArgs adds nothing to CancelEventArgs, so Cancel is its only
/// content.
/// </summary>
public delegate void BeforeShellCommandExecuteHandler(object sender, BeforeShellCommandExecuteEventArgs e);
public delegate void GetInfoTipEventHandler(object sender, GetInfoTipEventArgs e);
public delegate void FileViewDragStartEventHandler(object sender, FileViewDragStartEventArgs e);
public delegate void FileViewDragOverEventHandler(object sender, FileViewDragOverEventArgs e);
/// <summary>
/// The args' constructor sets DoDefaultShellDropAction to true, so the handler must clear it to
/// stop the default drop.
/// </summary>
public delegate void FileViewDragDropEventHandler(object sender, FileViewDragDropEventArgs e);
public delegate void PopupContextMenuEventHandler(object sender, PopupContextMenuEventArgs e);
public delegate void HeaderRightClickEventHandler(object sender, HeaderRightClickEventArgs e);
}
