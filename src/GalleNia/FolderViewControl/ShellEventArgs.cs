/*
 * Argument classes for FolderView's info-tip, context-menu, shell-command and drag-and-drop
 * events; ToolboxItem(false) keeps them out of the designer toolbox. The constructor sets each
 * value once. Handlers answer back only through InfoTip, Effects, Effect and
 * DoDefaultShellDropAction, plus Cancel on the CancelEventArgs classes.
 */
namespace GalleNia.FolderViewControl
{
using System;
using System.ComponentModel;
using System.Windows.Forms;

[ToolboxItem(false)]
public class GetInfoTipEventArgs : EventArgs
{
	private FOVTreeNode node;
	private string infoTip;

	public FOVTreeNode Node
	{
		get
		{
			return(node);
		}
	}

	/// <summary>
	/// Starts as the constructor's value, and a handler may overwrite it.
	/// </summary>
	public string InfoTip
	{
		get
		{
			return(infoTip);
		}
		set
		{
			infoTip=value;
		}
	}

	public GetInfoTipEventArgs(FOVTreeNode node,string infoTip)
	{
		this.node=node;
		this.infoTip=infoTip;
	}
}

[ToolboxItem(false)]
public class PopupContextMenuEventArgs : CancelEventArgs
{
	private ShellContextMenu menu;
	private FOVTreeNode node;

	public ShellContextMenu ContextMenu
	{
		get
		{
			return(menu);
		}
	}

	public FOVTreeNode Node
	{
		get
		{
			return(node);
		}
	}

	public PopupContextMenuEventArgs(ShellContextMenu menu,FOVTreeNode node)
	{
		this.menu=menu;
		this.node=node;
	}
}

/// <summary>
/// Carries only Cancel, which FireBeforeShellCommandExecute returns.
/// </summary>
[ToolboxItem(false)]
public class BeforeShellCommandExecuteEventArgs : CancelEventArgs
{
}

[ToolboxItem(false)]
public class FolderViewDragStartEventArgs : CancelEventArgs
{
	private FOVDataObject data;
	private DragDropEffects effects;
	private int keyState;
	private FOVTreeNode node;

	public FOVDataObject Data
	{
		get
		{
			return(data);
		}
	}

	/// <summary>
	/// Starts as the constructor's value and may be changed by handlers.
	/// </summary>
	public DragDropEffects Effects
	{
		get
		{
			return(effects);
		}
		set
		{
			effects=value;
		}
	}

	public int KeyState
	{
		get
		{
			return(keyState);
		}
	}

	public FOVTreeNode Node
	{
		get
		{
			return(node);
		}
	}

	public FolderViewDragStartEventArgs(FOVDataObject data,DragDropEffects effects,int keyState,FOVTreeNode node)
	{
		this.data=data;
		this.effects=effects;
		this.keyState=keyState;
		this.node=node;
	}
}

[ToolboxItem(false)]
public class FolderViewDragOverEventArgs : EventArgs
{
	private FOVDataObject data;
	private DragDropEffects effects;
	private int keyState;
	private int x;
	private int y;
	private FOVTreeNode node;

	public FOVDataObject Data
	{
		get
		{
			return(data);
		}
	}

	public DragDropEffects Effects
	{
		get
		{
			return(effects);
		}
		set
		{
			effects=value;
		}
	}

	public int KeyState
	{
		get
		{
			return(keyState);
		}
	}

	public int X
	{
		get
		{
			return(x);
		}
	}

	public int Y
	{
		get
		{
			return(y);
		}
	}

	public FOVTreeNode Node
	{
		get
		{
			return(node);
		}
	}

	public FolderViewDragOverEventArgs(FOVDataObject data,DragDropEffects effects,int keyState,int x,int y,FOVTreeNode node)
	{
		this.data=data;
		this.effects=effects;
		this.keyState=keyState;
		this.x=x;
		this.y=y;
		this.node=node;
	}
}

[ToolboxItem(false)]
public class FolderViewDragDropEventArgs : EventArgs
{
	private FOVDataObject data;
	private DragDropEffects effect;
	private int keyState;
	private int x;
	private int y;
	private FOVTreeNode node;
	/// <summary>
	/// Starts true and is not a constructor parameter, so only a handler can turn it off.
	/// </summary>
	private bool doDefaultShellDropAction=true;

	public FOVDataObject Data
	{
		get
		{
			return(data);
		}
	}

	/// <summary>
	/// This class uses the singular Effect, unlike Effects on the drag-start and drag-over
	/// arguments.
	/// </summary>
	public DragDropEffects Effect
	{
		get
		{
			return(effect);
		}
		set
		{
			effect=value;
		}
	}

	public int KeyState
	{
		get
		{
			return(keyState);
		}
	}

	public int X
	{
		get
		{
			return(x);
		}
	}

	public int Y
	{
		get
		{
			return(y);
		}
	}

	public FOVTreeNode Node
	{
		get
		{
			return(node);
		}
	}

	public bool DoDefaultShellDropAction
	{
		get
		{
			return(doDefaultShellDropAction);
		}
		set
		{
			doDefaultShellDropAction=value;
		}
	}

	public FolderViewDragDropEventArgs(FOVDataObject data,DragDropEffects effect,int keyState,int x,int y,FOVTreeNode node)
	{
		this.data=data;
		this.effect=effect;
		this.keyState=keyState;
		this.x=x;
		this.y=y;
		this.node=node;
	}
}
}
