namespace GalleNia.FolderViewControl
{
using System;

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
		node=Module.sp((CTreeNode *)Module.@new((uint)sizeof(CTreeNode)),view.tree,item);
	}

	internal unsafe FOVTreeNode(FolderView view,int ID) : this(view,(_TREEITEM *)ID)
	{
	}

	unsafe ~FOVTreeNode()
	{
		if(node!=null)
		{
			Module.sn(node);
			Module.delete(node);
		}
	}
}
}
