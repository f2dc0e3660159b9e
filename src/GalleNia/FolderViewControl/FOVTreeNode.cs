namespace GalleNia.FolderViewControl
{
using System;

/// <summary>
/// The values are the relation numbers AddCustomNode takes: 0 first through 4 child.
/// </summary>
public enum NodeAddRelationTypes
{
	First = 0,
	Last = 1,
	Next = 2,
	Previous = 3,
	Child = 4
}

public class FOVTreeNode
{
	internal FolderView view;
	internal unsafe _TREEITEM * item;
	internal unsafe CTreeNode * node;

	internal unsafe FOVTreeNode(FolderView view,_TREEITEM * item)
	{
		this.view=view;
		this.item=item;
		// Each wrapper owns a native CTreeNode that the finalizer destroys; the tree item itself
		// is not removed.
		node=Module.ConstructTreeNode((CTreeNode *)Module.@new((uint)sizeof(CTreeNode)),view.tree,item);
	}

	internal unsafe FOVTreeNode(FolderView view,int ID) : this(view,(_TREEITEM *)ID)
	{
	}

	//The node of an item, or null
	internal unsafe FOVTreeNode Wrap(_TREEITEM * other)
	{
		// Null at the ends, so Parent, GetSibling and GetChild give null when there is no such
		// node.
		return other==null?null:new FOVTreeNode(view,other);
	}

	//The node's ID, which FolderView.GetNodeFromID takes
	public unsafe int ID
	{
		get
		{
			return Module.NodeGetID(node);
		}
	}

	public unsafe string DisplayName
	{
		get
		{
			// The CString lives in a 4-byte block; it is released and the block freed after the
			// text is copied.
			ATL.CString * text=Module.NodeGetText(node,(ATL.CString *)Module.malloc(4));
			string ret=new string((char *)Module.GetStringPointer((ATL.CSimpleString *)text));
			Module.ReleaseString(text);
			Module.free(text);
			return(ret);
		}
	}

	//The file system path (null for none), or with parsingName the shell's parsing name, which virtual folders have too
	public unsafe string GetPath(bool parsingName)
	{
		// 1040 bytes hold 520 UTF-16 characters.
		ushort * path=(ushort *)Module.malloc(1040);
		string ret=Module.NodeGetPath(node,path,parsingName)?new string((char *)path):null;
		Module.free(path);
		return(ret);
	}

	//The fully qualified PIDL of the node's folder (0 for a custom node)
	public unsafe PIDL PIDL
	{
		get
		{
			return new PIDL(Module.NodeGetPidl(node));
		}
	}

	public unsafe FOVTreeNode Parent
	{
		get
		{
			return Wrap(Module.NodeGetParent(node));
		}
	}

	//The next (or previous) node among the siblings
	public unsafe FOVTreeNode GetSibling(bool next)
	{
		return Wrap(Module.NodeGetSibling(node,next));
	}

	//The child with the display name, the first child for null
	public unsafe FOVTreeNode GetChild(string displayName)
	{
		// A null name passes a null pointer, which gives the first child; FreeCoTaskMem does
		// nothing with IntPtr.Zero.
		System.IntPtr name=displayName==null?System.IntPtr.Zero:System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(displayName);
		FOVTreeNode ret=Wrap(Module.NodeGetChild(node,(ushort *)name.ToPointer()));
		System.Runtime.InteropServices.Marshal.FreeCoTaskMem(name);
		return(ret);
	}

	public unsafe bool IsExpanded
	{
		get
		{
			return Module.NodeIsExpanded(node);
		}
	}

	//Expands (or collapses) the node
	public unsafe void Expand(bool expand)
	{
		Module.NodeExpand(node,expand);
	}

	public unsafe bool IsSelected
	{
		get
		{
			return Module.NodeIsSelected(node);
		}
	}

	public unsafe bool Select()
	{
		// TVGN_CARET makes this node the tree's selection.
		return Module.NodeSelect(node,(int)CTreeView.TVGN_CARET);
	}

	public unsafe bool IsChecked
	{
		get
		{
			return Module.NodeIsChecked(node);
		}
	}

	public unsafe bool SetCheck(bool check)
	{
		return Module.NodeSetCheck(node,check?0:1);
	}

	public unsafe bool IsBold
	{
		get
		{
			return Module.NodeIsBold(node);
		}
	}

	public unsafe void SetBold(bool bold)
	{
		Module.NodeSetBold(node,bold);
	}

	//Starts editing the node's name, or ends the editing and keeps the name typed
	public unsafe bool EditLabel(bool edit)
	{
		return Module.NodeEditLabel(node,edit)!=0;
	}

	public unsafe void EnsureVisible()
	{
		Module.NodeEnsureVisible(node);
	}

	//Index of the node's icon in the FolderView imagelist
	public unsafe int ImageIndex
	{
		get
		{
			return Module.NodeGetImage(node);
		}
	}

	public unsafe int SelectedImageIndex
	{
		get
		{
			return Module.NodeGetSelectedImage(node);
		}
	}

	public unsafe void SetImages(int imageIndex,int selectedImageIndex)
	{
		Module.NodeSetImages(node,imageIndex,selectedImageIndex);
	}

	//Shows an overlay icon (the index FolderView.SetOverlayIcon returns, 0 for none) on the node's icon
	public unsafe void SetOverlayIcon(int overlayIndex)
	{
		Module.NodeSetOverlayIcon(node,overlayIndex);
	}

	//The node's state bits (TVIS_ flags) within mask
	public unsafe int GetState(int mask)
	{
		return Module.NodeGetState(node,mask);
	}

	unsafe ~FOVTreeNode()
	{
		if(node!=null)
		{
			// Only the native wrapper goes; the node stays in the tree.
			Module.DestroyTreeNode(node);
			Module.delete(node);
		}
	}
}
}
