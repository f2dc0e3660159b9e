/*
 * Event-argument classes that FolderView passes to its handlers. Each wraps a tree node and
 * sometimes extra data. All values are set in the constructor and exposed through getters only.
 * The classes that derive from CancelEventArgs let a handler set Cancel, and the Fire methods in
 * FolderView return that flag to their caller. ToolboxItem(false) keeps each class out of the
 * designer toolbox.
 */
namespace GalleNia.FolderViewControl
{
using System;
using System.ComponentModel;
	
/// <summary>
/// Argument type for the vetoable node events (BeforeSelect, BeforeExpand, BeforeCollapse,
/// BeforeCheck, NodeRightClick); the caller reads the inherited Cancel after the handlers run.
/// </summary>
[ToolboxItem(false)]
public class FolderViewCancelEventArgs : CancelEventArgs
{
	/// <summary>
	/// The wrapper built around the native item by the Fire method; it is never replaced after
	/// construction.
	/// </summary>
	private FOVTreeNode  node;
	public FOVTreeNode Node
	{
		get
		{
			return(node);
		}
	}
	public FolderViewCancelEventArgs(FOVTreeNode  node)
	{
	    this.node = node;
	}
}

[ToolboxItem(false)]
public class FolderViewContextMenuHintEventArgs : EventArgs
{
    private string hint;
    
    /// <summary>
    /// Holds the string converted from the native hint pointer; it is null when that pointer was
    /// null.
    /// </summary>
    public string Hint
    {
    	get
    	{
    		return(hint);
    	}
    }
    
    public FolderViewContextMenuHintEventArgs(string hIn)
    {
    	hint=hIn;
    }
}

[ToolboxItem(false)]
public class FolderViewCustomContextMenuItemSelectEventArgs : EventArgs
{
    private int  index;
    
    public int Index
    {
    	get
    	{
    		return(index);
    	}
    }
    
    public FolderViewCustomContextMenuItemSelectEventArgs(int ind)
    {
    	index = ind;
    }
}

/// <summary>
/// Carries the states exactly as given; this class does not interpret the numbers or check that
/// they differ.
/// </summary>
[ToolboxItem(false)]
public class FolderViewNodeCheckChangedEventArgs : EventArgs
{
    private FOVTreeNode node;
    private int        oldState;
    private int        newState;
    
    public FOVTreeNode Node
    {
    	get
    	{
    		return node;
    	}
    }

    public int OldState
    {
    	get
    	{
    		return oldState;
    	}
    }

    public int NewState
    {
    	get
    	{
    		return newState;
    	}
    }   

    public FolderViewNodeCheckChangedEventArgs(FOVTreeNode  node, int oldState, int newState)
    {
        this.node     = node;
        this.oldState = oldState;
        this.newState = newState;
    }
}

/// <summary>
/// Carries two separate flags: WasCancelled reports what the native edit produced, while CancelEdit
/// is the handler's answer and aliases the inherited Cancel.
/// </summary>
[ToolboxItem(false)]
public class FolderViewNodeLabelEditEventArgs : CancelEventArgs
{
	private FOVTreeNode  node;
	private string       label;
	private bool         cancelled;

    public FOVTreeNode Node
    {
    	get
    	{
    		return(node);
    	}
    }
    
    public string Label
    {
    	get
    	{
    		return(label);
    	}
    }
    
    /// <summary>
    /// Set only by the three-argument constructor; FireAfterLabelEdit passes true when the native
    /// label pointer was null, and then Label is the empty string.
    /// </summary>
    public bool WasCancelled
    {
    	get
    	{
    		return(cancelled);
    	}
    }

    /// <summary>
    /// Reads and writes base.Cancel, so setting either CancelEdit or Cancel has the same effect on
    /// the value FolderView returns.
    /// </summary>
    public bool CancelEdit
    {
    	get
    	{
    		return(Cancel);
    	}
    	set
    	{
    		Cancel = value;
    	}
    }
    
	public FolderViewNodeLabelEditEventArgs(FOVTreeNode  node, string label, bool cancelled) : base()
	{
	    this.label     = label;
	    this.node      = node;
	    this.cancelled = cancelled;
	}

	/// <summary>
	/// Used by FireBeforeLabelEdit with an empty label; cancelled keeps its default of false.
	/// </summary>
	public FolderViewNodeLabelEditEventArgs(FOVTreeNode  node, string label) : base()
	{
	    this.label     = label;
	    this.node      = node;
	}
}

[ToolboxItem(false)]
public class FolderViewQueryNodeInfoEventArgs : EventArgs
{
	private FOVTreeNode  node;
	private uint         mask;
	
	public FOVTreeNode Node
	{
		get
		{
			return(node);
		}
	}
	
	public uint Mask
	{
		get
		{
			return(mask);
		}
	}	

	/// <summary>
	/// The constructor parameter name differs from the property: the value passed as setFlag comes
	/// back as Mask.
	/// </summary>
	public FolderViewQueryNodeInfoEventArgs(FOVTreeNode  node, uint setFlag)
	{
		this.node = node;
		this.mask = setFlag;
	}
}

[ToolboxItem(false)]
public class FolderViewNodeRightClickEventArgs : EventArgs
{
 	private FOVTreeNode  node;
 
 	public FOVTreeNode Node
 	{
 		get
 		{
 			return(node);
 		}
 	}

	public FolderViewNodeRightClickEventArgs(FOVTreeNode  node)
	{
		this.node = node;
	}
}

[ToolboxItem(false)]
public class FolderViewEventArgs : EventArgs
{
 	private FOVTreeNode  node;
 
 	public FOVTreeNode Node
 	{
 		get
 		{
 			return(node);
 		}
 	}

	public FolderViewEventArgs(FOVTreeNode  node)
	{
		this.node = node;
	}
}

}
