// Stand-in for comctl32's tree view (window class SysTreeView32): a WinForms TreeView inside the window holds the items
// (HTREEITEM = small integer), serves the TVM_ messages and sends what the user does as TVN_/NM_ notifications laid out as 32-bit Windows lays them out.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

sealed unsafe class TreeViewHost : WindowHost
{
	const uint TVIF_TEXT = 1, TVIF_IMAGE = 2, TVIF_PARAM = 4, TVIF_STATE = 8, TVIF_HANDLE = 0x10, TVIF_SELECTEDIMAGE = 0x20, TVIF_CHILDREN = 0x40;
	const uint TVIS_SELECTED = 2, TVIS_DROPHILITED = 8, TVIS_BOLD = 0x10, TVIS_EXPANDED = 0x20, TVIS_EXPANDEDONCE = 0x40, TVIS_OVERLAYMASK = 0xF00, TVIS_STATEIMAGEMASK = 0xF000;
	const int TVI_ROOT = unchecked((int)0xFFFF0000), TVI_FIRST = unchecked((int)0xFFFF0001), TVI_SORT = unchecked((int)0xFFFF0003), CALLBACK = -1;
	const int TVC_UNKNOWN = 0, TVC_BYMOUSE = 1, TVC_BYKEYBOARD = 2, TVE_COLLAPSE = 1, TVE_EXPAND = 2;
	const int NM_CLICK = -2, NM_DBLCLK = -3, NM_RETURN = -4, NM_RCLICK = -5, TVN_KEYDOWN = -412, TVN_GETINFOTIPW = -414;
	const int TVN_SELCHANGINGW = -450, TVN_SELCHANGEDW = -451, TVN_GETDISPINFOW = -452, TVN_ITEMEXPANDINGW = -454, TVN_ITEMEXPANDEDW = -455;
	const int TVN_BEGINDRAGW = -456, TVN_BEGINRDRAGW = -457, TVN_DELETEITEMW = -458, TVN_BEGINLABELEDITW = -459, TVN_ENDLABELEDITW = -460;
	const int TVS_DISABLEDRAGDROP = 0x10, TVS_CHECKBOXES = 0x100, TVS_SINGLEEXPAND = 0x400, TVS_INFOTIP = 0x800, TextChars = 1024;

	sealed class Tree : TreeView
	{
		internal TreeViewHost Host;

		protected override void WndProc(ref Message m)
		{
			if (Host == null)
				base.WndProc(ref m);
			else
				Host.Input(ref m, base.WndProc);
		}
	}

	// An item's native data; a node without one is the placeholder child that gives an item with cChildren = 1 its button.
	sealed class Item
	{
		public int Handle, Param, Children;
		public uint State;
	}

	readonly Tree tree;
	readonly Dictionary<int, TreeNode> items = new Dictionary<int, TreeNode>();
	int nextItem = 1, quiet, style, normalList, stateList, selectAction;
	uint bkColor = 0xFFFFFFFF, textColor = 0xFFFFFFFF;
	bool ownExpand, ownSelect;
	readonly HashSet<TreeNode> expanding = new HashSet<TreeNode>();
	TreeNode selected, dropHilite, editing;

	public TreeViewHost(Control outer) : this(outer, new Tree { BorderStyle = BorderStyle.None })
	{
	}

	TreeViewHost(Control outer, Tree tree) : base(outer, tree)
	{
		this.tree = tree;
		tree.Host = this;
		tree.BeforeSelect += (s, e) => e.Cancel = quiet == 0 && !ownSelect && NotifyTree(TVN_SELCHANGINGW, selectAction = Action(e.Action), tree.SelectedNode, e.Node) != 0;
		tree.AfterSelect += (s, e) => Selected(e);
		tree.BeforeExpand += (s, e) => Expanding(e, TVE_EXPAND);
		tree.BeforeCollapse += (s, e) => Expanding(e, TVE_COLLAPSE);
		tree.AfterExpand += (s, e) => Expanded(e.Node, TVE_EXPAND);
		tree.AfterCollapse += (s, e) => Expanded(e.Node, TVE_COLLAPSE);
		tree.AfterCheck += (s, e) => Checked(e.Node);
		tree.ItemDrag += (s, e) => Dragged(e);
		tree.NodeMouseHover += (s, e) => InfoTip(e.Node);
		tree.BeforeLabelEdit += (s, e) => BeginLabelEdit(e);
		tree.AfterLabelEdit += (s, e) => EndLabelEdit(e);
		tree.DrawNode += (s, e) => DrawOverlay(e);
	}

	static int Action(TreeViewAction action)
	{
		return action == TreeViewAction.ByMouse ? TVC_BYMOUSE : action == TreeViewAction.ByKeyboard ? TVC_BYKEYBOARD : TVC_UNKNOWN;
	}

	Item ItemOf(TreeNode node)
	{
		var item = node?.Tag as Item;
		return item != null && items.ContainsKey(item.Handle) ? item : null;
	}

	int HandleOf(TreeNode node)
	{
		return ItemOf(node)?.Handle ?? 0;
	}

	TreeNode Node(int hItem)
	{
		TreeNode node;
		return items.TryGetValue(hItem, out node) ? node : null;
	}

	static TreeNode First(TreeNodeCollection nodes)
	{
		return nodes.Count > 0 && nodes[0].Tag != null ? nodes[0] : null;
	}

	bool HasChildren(TreeNode node)
	{
		return First(node.Nodes) != null || ItemOf(node).Children != 0;
	}

	// Gives the node its placeholder child when it has cChildren but no children, and takes it away otherwise.
	void Sync(TreeNode node)
	{
		Item item = ItemOf(node);
		if (item == null)
			return;
		bool placeholder = node.Nodes.Count == 1 && node.Nodes[0].Tag == null;
		bool wanted = item.Children != 0 && (placeholder || node.Nodes.Count == 0);
		quiet++;
		if (wanted && !placeholder)
			node.Nodes.Add(new TreeNode());
		else if (!wanted && placeholder)
			node.Nodes.RemoveAt(0);
		quiet--;
	}

	uint State(TreeNode node)
	{
		Item item = ItemOf(node);
		if (item == null)
			return 0;
		return item.State & ~(TVIS_SELECTED | TVIS_EXPANDED | TVIS_DROPHILITED) | (node.IsSelected ? TVIS_SELECTED : 0) | (node.IsExpanded ? TVIS_EXPANDED : 0) | (node == dropHilite ? TVIS_DROPHILITED : 0);
	}

	void SetState(TreeNode node, Item item, uint state, uint mask)
	{
		// TVIS_CUT (4) and any other state bit that is not handled below is only stored here and
		// changes nothing on screen, whereas comctl32 draws a cut item's image dimmed.
		item.State = item.State & ~mask | state & mask;
		quiet++;
		if ((mask & TVIS_EXPANDED) != 0 && (state & TVIS_EXPANDED) != 0 != node.IsExpanded)
		{
			if ((state & TVIS_EXPANDED) != 0)
				node.Expand();
			else
				node.Collapse();
		}
		if ((mask & TVIS_BOLD) != 0)
			node.NodeFont = (state & TVIS_BOLD) != 0 ? new Font(tree.Font, FontStyle.Bold) : null;
		if ((mask & TVIS_DROPHILITED) != 0)
			Hilite((state & TVIS_DROPHILITED) != 0 ? node : dropHilite == node ? null : dropHilite);
		if ((mask & TVIS_STATEIMAGEMASK) != 0)
		{
			node.Checked = (state & TVIS_STATEIMAGEMASK) == 0x2000 || (state & TVIS_STATEIMAGEMASK) == 0x4000;
			node.StateImageIndex = stateList != 0 && (item.State & TVIS_STATEIMAGEMASK) != 0 ? (int)(item.State >> 12 & 0xF) : -1;
		}
		if ((mask & TVIS_OVERLAYMASK & state) != 0)
			tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
		quiet--;
	}

	void Hilite(TreeNode node)
	{
		if (dropHilite != null)
			dropHilite.BackColor = dropHilite.ForeColor = Color.Empty;
		dropHilite = node;
		if (node != null)
		{
			node.BackColor = SystemColors.Highlight;
			node.ForeColor = SystemColors.HighlightText;
		}
	}

	static string Text(int pszText)
	{
		return pszText == 0 || pszText == CALLBACK ? null : new string((char*)pszText);
	}

	static void Put(string text, int buffer, int chars)
	{
		if (buffer == 0 || buffer == CALLBACK || chars <= 0)
			return;
		int n = Math.Min(text.Length, chars - 1);
		for (int i = 0; i < n; i++)
			((char*)buffer)[i] = text[i];
		((char*)buffer)[n] = '\0';
	}

	// Applies a TVITEMW (mask +0, state +8, stateMask +12, pszText +16, iImage +24, iSelectedImage +28, cChildren +32, lParam +36); returns the mask of callback fields.
	uint Apply(TreeNode node, Item item, byte* p, bool callNow = true)
	{
		uint mask = *(uint*)p, callbacks = 0;
		if ((mask & TVIF_TEXT) != 0)
		{
			if (*(int*)(p + 16) == CALLBACK)
				callbacks |= TVIF_TEXT;
			else
				node.Text = Text(*(int*)(p + 16)) ?? "";
		}
		if ((mask & TVIF_IMAGE) != 0)
		{
			if (*(int*)(p + 24) == CALLBACK)
				callbacks |= TVIF_IMAGE;
			node.ImageIndex = Math.Max(*(int*)(p + 24), -1);
		}
		if ((mask & TVIF_SELECTEDIMAGE) != 0)
		{
			if (*(int*)(p + 28) == CALLBACK)
				callbacks |= TVIF_SELECTEDIMAGE;
			node.SelectedImageIndex = Math.Max(*(int*)(p + 28), -1);
		}
		if ((mask & TVIF_CHILDREN) != 0)
		{
			item.Children = *(int*)(p + 32);
			if (item.Children == CALLBACK)
				callbacks |= TVIF_CHILDREN;
		}
		if ((mask & TVIF_PARAM) != 0)
			item.Param = *(int*)(p + 36);
		if ((mask & TVIF_STATE) != 0)
			SetState(node, item, *(uint*)(p + 8), *(uint*)(p + 12));
		// Callback fields are asked for with TVN_GETDISPINFOW only when they are set, and the
		// answers are kept in the node, whereas comctl32 asks the parent again whenever it needs
		// to show or report them.
		if (callbacks != 0 && callNow)
			NotifyDisp(TVN_GETDISPINFOW, node, null, callbacks);
		Sync(node);
		return callbacks;
	}

	// Writes a TVITEMW of node (no text) at p.
	void WriteItem(byte* p, TreeNode node)
	{
		Item item = ItemOf(node);
		if (item == null)
			return;
		*(uint*)p = TVIF_HANDLE | TVIF_PARAM | TVIF_STATE | TVIF_IMAGE | TVIF_SELECTEDIMAGE | TVIF_CHILDREN;
		*(int*)(p + 4) = item.Handle;
		*(uint*)(p + 8) = State(node);
		*(uint*)(p + 12) = 0xFFFF;
		*(int*)(p + 24) = node.ImageIndex;
		*(int*)(p + 28) = node.SelectedImageIndex;
		*(int*)(p + 32) = HasChildren(node) ? 1 : 0;
		*(int*)(p + 36) = item.Param;
	}

	// NMTREEVIEWW: action +12, itemOld +16, itemNew +56, ptDrag +96.
	int NotifyTree(int code, int action, TreeNode oldNode, TreeNode newNode, Point drag = default(Point))
	{
		byte* nm = (byte*)Crt.malloc(104);
		*(int*)(nm + 12) = action;
		WriteItem(nm + 16, oldNode);
		WriteItem(nm + 56, newNode);
		*(int*)(nm + 96) = drag.X;
		*(int*)(nm + 100) = drag.Y;
		int result = Notify(nm, code);
		Crt.free(nm);
		return result;
	}

	// NMTVDISPINFOW: the item at +12 with text; for TVN_GETDISPINFOW asks for the fields in fetch and applies the answer.
	int NotifyDisp(int code, TreeNode node, string text, uint fetch = 0)
	{
		byte* nm = (byte*)Crt.malloc(52 + TextChars * 2);
		byte* p = nm + 12;
		WriteItem(p, node);
		if (fetch != 0)
			*(uint*)p = fetch | TVIF_HANDLE;
		if (text != null || (fetch & TVIF_TEXT) != 0)
		{
			*(uint*)p |= TVIF_TEXT;
			*(int*)(p + 16) = (int)(nm + 52);
			*(int*)(p + 20) = TextChars;
			Put(text ?? "", (int)(nm + 52), TextChars);
		}
		int result = Notify(nm, code);
		Item item = ItemOf(node);
		if (fetch != 0 && item != null)
		{
			if ((fetch & TVIF_TEXT) != 0)
				node.Text = Text(*(int*)(p + 16)) ?? "";
			if ((fetch & TVIF_IMAGE) != 0)
				node.ImageIndex = Math.Max(*(int*)(p + 24), -1);
			if ((fetch & TVIF_SELECTEDIMAGE) != 0)
				node.SelectedImageIndex = Math.Max(*(int*)(p + 28), -1);
			if ((fetch & TVIF_CHILDREN) != 0)
				item.Children = *(int*)(p + 32) != 0 ? 1 : 0;
		}
		Crt.free(nm);
		return result;
	}

	// TVM_INSERTITEMW: TVINSERTSTRUCTW hParent +0, hInsertAfter +4, item +8.
	int Insert(byte* p)
	{
		int hParent = *(int*)p, hAfter = *(int*)(p + 4);
		TreeNode parent = hParent == 0 || hParent == TVI_ROOT ? null : Node(hParent);
		if (parent == null && hParent != 0 && hParent != TVI_ROOT)
			return 0;
		TreeNodeCollection nodes = parent == null ? tree.Nodes : parent.Nodes;
		var item = new Item { Handle = nextItem++ };
		var node = new TreeNode { Tag = item, ImageIndex = 0, SelectedImageIndex = 0 };
		quiet++;
		if (nodes.Count == 1 && nodes[0].Tag == null)
			nodes.RemoveAt(0);
		int index = nodes.Count;
		TreeNode after = Node(hAfter);
		if (hAfter == TVI_FIRST)
			index = 0;
		else if (after != null && after.Parent == parent)
			index = after.Index + 1;
		items[item.Handle] = node;
		uint callbacks = Apply(node, item, p + 8, false);
		if (hAfter == TVI_SORT)
			for (index = 0; index < nodes.Count && string.Compare(nodes[index].Text, node.Text, StringComparison.CurrentCultureIgnoreCase) <= 0; index++)
			{
			}
		nodes.Insert(index, node);
		quiet--;
		if ((style & TVS_CHECKBOXES) != 0 && (item.State & TVIS_STATEIMAGEMASK) == 0)
			SetState(node, item, 0x1000, TVIS_STATEIMAGEMASK);
		if (callbacks != 0)
			NotifyDisp(TVN_GETDISPINFOW, node, null, callbacks);
		Sync(node);
		return item.Handle;
	}

	// Deletes an item with its children (TVN_DELETEITEMW for each); a selection inside moves to the next sibling, else the parent, else the previous sibling.
	void Delete(TreeNode node, bool all = false)
	{
		TreeNode parent = node.Parent, next = all ? null : node.NextNode ?? parent ?? node.PrevNode;
		bool inside = false;
		for (TreeNode n = tree.SelectedNode; n != null; n = n.Parent)
			inside |= n == node;
		if (inside && next != null)
			Select(next);
		Deleted(node);
		quiet++;
		node.Remove();
		if (inside && next == null)
			tree.SelectedNode = null;
		quiet--;
		if (ItemOf(parent) != null && First(parent.Nodes) == null)
			ItemOf(parent).Children = 0;
		if (node == dropHilite)
			dropHilite = null;
		if (inside)
			selected = tree.SelectedNode;
	}

	void Deleted(TreeNode node)
	{
		Item item = ItemOf(node);
		if (item == null)
			return;
		NotifyTree(TVN_DELETEITEMW, TVC_UNKNOWN, node, null);
		foreach (TreeNode child in node.Nodes.Cast<TreeNode>().ToList())
			Deleted(child);
		items.Remove(item.Handle);
	}

	int Expand(TreeNode node, uint code)
	{
		Item item = ItemOf(node);
		if (item == null)
			return 0;
		// TVE_EXPANDPARTIAL (0x4000) is not read here; only the low two bits and TVE_COLLAPSERESET
		// (0x8000) count.
		uint op = code & 3;
		if (op == 3)
			op = node.IsExpanded ? 1u : 2u;
		ownExpand = true;
		try
		{
			if (op == 2)
			{
				if (!HasChildren(node))
					return 0;
				node.Expand();
				return node.IsExpanded ? 1 : 0;
			}
			if (op != 1)
				return 0;
			node.Collapse();
			if ((code & 0x8000) != 0)
			{
				foreach (TreeNode child in node.Nodes.Cast<TreeNode>().ToList())
					if (child.Tag != null)
						Delete(child);
				item.State &= ~TVIS_EXPANDEDONCE;
				item.Children = 1;
				Sync(node);
			}
			return 1;
		}
		finally
		{
			ownExpand = false;
		}
	}

	// The user expands or collapses, or TVM_EXPAND expands an item for the first time: TVN_ITEMEXPANDINGW, then the placeholder child goes.
	void Expanding(TreeViewCancelEventArgs e, int action)
	{
		Item item = ItemOf(e.Node);
		if (quiet > 0 || item == null)
			return;
		bool notify = !ownExpand || action == TVE_EXPAND && (item.State & TVIS_EXPANDEDONCE) == 0;
		if (notify && NotifyTree(TVN_ITEMEXPANDINGW, action, null, e.Node) != 0)
		{
			e.Cancel = true;
			return;
		}
		if (notify)
			expanding.Add(e.Node);
		if (action == TVE_COLLAPSE)
			return;
		item.State |= TVIS_EXPANDEDONCE;
		if (First(e.Node.Nodes) == null)
		{
			expanding.Remove(e.Node);
			item.Children = 0;
			Sync(e.Node);
			e.Cancel = true;
		}
	}

	void Expanded(TreeNode node, int action)
	{
		if (expanding.Remove(node) && ItemOf(node) != null)
			NotifyTree(TVN_ITEMEXPANDEDW, action, null, node);
	}

	void Selected(TreeViewEventArgs e)
	{
		TreeNode old = selected;
		selected = e.Node;
		tree.Invalidate();	// Mono repaints only the labels of a selection, not their images (SelectedImageIndex)
		if (quiet > 0 || ownSelect)
			return;
		int action = e.Action != TreeViewAction.Unknown ? Action(e.Action) : selectAction;
		selectAction = TVC_UNKNOWN;
		NotifyTree(TVN_SELCHANGEDW, action, old, e.Node);
		// Before this, comctl32 sends TVN_SINGLEEXPAND, through which the parent can keep the old
		// item open or stop the expansion; this stub sends no such notification.
		if ((style & TVS_SINGLEEXPAND) != 0 && action != TVC_UNKNOWN && e.Node != null)
		{
			bool ancestor = false;
			for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
				ancestor |= parent == old;
			if (old != null && old.TreeView == tree && old.IsExpanded && !ancestor)
				old.Collapse();
			e.Node.Expand();
		}
	}

	int Select(TreeNode node)
	{
		TreeNode old = tree.SelectedNode;
		if (node == old)
			return 1;
		if (NotifyTree(TVN_SELCHANGINGW, TVC_UNKNOWN, old, node) != 0)
			return 0;
		ownSelect = ownExpand = true;
		tree.SelectedNode = node;
		node?.EnsureVisible();
		ownSelect = ownExpand = false;
		selected = tree.SelectedNode;
		NotifyTree(TVN_SELCHANGEDW, TVC_UNKNOWN, old, node);
		return 1;
	}

	// A click on the check box: the state image index moves on to the next one, as Windows does.
	void Checked(TreeNode node)
	{
		Item item = ItemOf(node);
		if (quiet > 0 || item == null)
			return;
		int last = Math.Max(2, Comctl32.ImageList_GetImageCount((_IMAGELIST*)stateList) - 1);
		uint index = (item.State >> 12 & 0xF) + 1;
		SetState(node, item, (index > last ? 1 : index) << 12, TVIS_STATEIMAGEMASK);
	}

	void Dragged(ItemDragEventArgs e)
	{
		if ((style & TVS_DISABLEDRAGDROP) != 0 || ItemOf(e.Item as TreeNode) == null)
			return;
		Point at = tree.PointToClient(User32.InputPosition ?? Control.MousePosition);
		NotifyTree(e.Button == MouseButtons.Right ? TVN_BEGINRDRAGW : TVN_BEGINDRAGW, TVC_UNKNOWN, null, (TreeNode)e.Item, at);
	}

	// NMTVGETINFOTIPW: pszText +12, cchTextMax +16, hItem +20, lParam +24.
	void InfoTip(TreeNode node)
	{
		Item item = ItemOf(node);
		if ((style & TVS_INFOTIP) == 0 || item == null)
			return;
		byte* nm = (byte*)Crt.malloc(28 + TextChars * 2);
		*(int*)(nm + 12) = (int)(nm + 28);
		*(int*)(nm + 16) = TextChars;
		*(int*)(nm + 20) = item.Handle;
		*(int*)(nm + 24) = item.Param;
		Notify(nm, TVN_GETINFOTIPW);
		string shown = node.ToolTipText;
		node.ToolTipText = Text(*(int*)(nm + 12)) ?? "";
		Crt.free(nm);
		// Mono's TreeView shows the node's tip before NodeMouseHover: the answer takes its place
		var tip = (ToolTip)typeof(TreeView).GetProperty("ToolTipWindow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree, null);
		if (node.ToolTipText == "")
			tip.Hide(tree);
		else if (node.ToolTipText != shown)
			typeof(ToolTip).GetMethod("Present", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tip, new object[] { tree, node.ToolTipText });
	}

	// Once a node has an overlay (TVIS_OVERLAYMASK), nodes are drawn by the tree on their background (Mono's is white) and then their overlay image over their image.
	void DrawOverlay(DrawTreeNodeEventArgs e)
	{
		e.DrawDefault = true;
		Color back = !e.Node.IsSelected ? (e.Node.BackColor.IsEmpty ? tree.BackColor : e.Node.BackColor) : tree.Focused ? SystemColors.Highlight : tree.HideSelection ? tree.BackColor : SystemColors.Control;
		using (var brush = new SolidBrush(back))
			e.Graphics.FillRectangle(brush, e.Node.Bounds);
		int overlay = (int)((ItemOf(e.Node)?.State ?? 0) >> 8 & 0xF), image = overlay == 0 ? -1 : Comctl32.OverlayImage((_IMAGELIST*)normalList, overlay);
		Size size = tree.ImageList?.ImageSize ?? Size.Empty;
		if (image >= 0 && image < tree.ImageList.Images.Count)
			tree.ImageList.Draw(e.Graphics, e.Node.Bounds.X - size.Width - 3, e.Node.Bounds.Y + (e.Node.Bounds.Height - size.Height) / 2, image);
	}

	void BeginLabelEdit(NodeLabelEditEventArgs e)
	{
		if (quiet > 0 || ItemOf(e.Node) == null)
			return;
		if (NotifyDisp(TVN_BEGINLABELEDITW, e.Node, e.Node.Text) != 0)
			e.CancelEdit = true;
		else
			editing = e.Node;
	}

	void EndLabelEdit(NodeLabelEditEventArgs e)
	{
		editing = null;
		if (ItemOf(e.Node) != null && NotifyDisp(TVN_ENDLABELEDITW, e.Node, e.Label) == 0 && e.Label != null)
			e.CancelEdit = true;
		tree.BeginInvoke((Action)(() => tree.LabelEdit = (style & 8) != 0));
	}

	void Sort(TreeNode parent, Comparison<TreeNode> compare)
	{
		TreeNodeCollection nodes = parent == null ? tree.Nodes : parent.Nodes;
		List<TreeNode> sorted = nodes.Cast<TreeNode>().Where(n => n.Tag != null).OrderBy(n => n, Comparer<TreeNode>.Create(compare)).ToList();
		TreeNode keep = tree.SelectedNode;
		quiet++;
		tree.BeginUpdate();
		foreach (TreeNode node in sorted)
			node.Remove();
		foreach (TreeNode node in sorted)
			nodes.Add(node);
		tree.SelectedNode = keep;
		tree.EndUpdate();
		quiet--;
	}

	static bool Shown(TreeNode node)
	{
		for (TreeNode parent = node?.Parent; parent != null; parent = parent.Parent)
			if (!parent.IsExpanded)
				return false;
		return node != null;
	}

	TreeNode Next(TreeNode node, uint code)
	{
		switch (code)
		{
		case 0: return First(tree.Nodes);
		case 1: return node?.NextNode;
		case 2: return node?.PrevNode;
		case 3: return node?.Parent;
		case 4: return node == null ? First(tree.Nodes) : First(node.Nodes);
		case 5: return tree.TopNode;
		case 6: return node?.NextVisibleNode;
		case 7: return node?.PrevVisibleNode;
		case 8: return dropHilite;
		case 9: return tree.SelectedNode;
		case 10:
			TreeNode last = tree.Nodes.Count > 0 ? tree.Nodes[tree.Nodes.Count - 1] : null;
			while (last != null && last.IsExpanded && First(last.Nodes) != null)
				last = last.Nodes[last.Nodes.Count - 1];
			return last;
		}
		return null;
	}

	public override void ApplyStyle(int value)
	{
		bool checkBoxes = (value & TVS_CHECKBOXES) != 0 && (style & TVS_CHECKBOXES) == 0;
		style = value;
		tree.ShowPlusMinus = (value & 1) != 0;
		tree.ShowLines = (value & 2) != 0;
		tree.ShowRootLines = (value & 4) != 0;
		tree.LabelEdit = (value & 8) != 0;
		tree.HideSelection = (value & 0x20) == 0;
		bool boxes = (value & TVS_CHECKBOXES) != 0 && stateList == 0;
		if (boxes != tree.CheckBoxes)
		{
			// Mono collapses and unchecks all nodes when the boxes go
			quiet++;
			List<TreeNode> open = items.Values.Where(n => n.IsExpanded).ToList();
			tree.CheckBoxes = boxes;
			open.ForEach(n => n.Expand());
			quiet--;
		}
		tree.HotTracking = (value & 0x200) != 0;
		// Without TVS_INFOTIP no tip shows here, whereas comctl32 shows a tip for a partly hidden
		// label unless TVS_NOTOOLTIPS (0x80) is set; TVS_NOTOOLTIPS, TVS_RTLREADING (0x40),
		// TVS_NONEVENHEIGHT (0x4000) and TVS_NOHSCROLL (0x8000) are not read.
		tree.ShowNodeToolTips = (value & TVS_INFOTIP) != 0;
		tree.FullRowSelect = (value & 0x1000) != 0;
		tree.Scrollable = (value & 0x2000) == 0;
		if (checkBoxes)
			foreach (TreeNode node in items.Values)
				if ((ItemOf(node).State & TVIS_STATEIMAGEMASK) == 0)
					SetState(node, ItemOf(node), 0x1000, TVIS_STATEIMAGEMASK);
	}

	protected override void SetRedraw(bool on)
	{
		if (on)
			tree.EndUpdate();
		else
			tree.BeginUpdate();
	}

	protected override void OnDestroy()
	{
		foreach (TreeNode node in tree.Nodes.Cast<TreeNode>().ToList())
			Delete(node, true);
	}

	internal override int DefaultInput(uint msg, ref Message m, MessageHandler basic)
	{
		int l = (int)(long)m.LParam;
		switch (msg)
		{
		case 0x0100:
			byte* nm = (byte*)Crt.malloc(20);
			*(ushort*)(nm + 12) = (ushort)(long)m.WParam;
			// Any nonzero answer to TVN_KEYDOWN drops the key here, arrow keys included; in
			// comctl32 the answer only keeps a character key out of the incremental search.
			int handled = Notify(nm, TVN_KEYDOWN);
			Crt.free(nm);
			if (handled != 0 || (long)m.WParam == 13 && Notify(NM_RETURN) != 0)
				return 0;
			break;
		case 0x0201:
			if (tree.HitTest((short)l, l >> 16).Location != TreeViewHitTestLocations.PlusMinus && Notify(NM_CLICK) != 0)
				return 0;
			break;
		case 0x0203:
			if (Notify(NM_DBLCLK) != 0)
				return 0;
			break;
		case 0x0205:
			if (Notify(NM_RCLICK) != 0)
			{
				WithoutContextMenu(ref m, basic);
				return 0;
			}
			break;
		}
		return base.DefaultInput(msg, ref m, basic);
	}

	protected override bool ServeClass(uint msg, uint wParam, int lParam, out int result)
	{
		result = 0;
		if (msg < 0x1100 || msg > 0x11FF)
			return false;
		TreeNode node;
		// Only the W forms are served: TVM_INSERTITEMA, TVM_GETITEMA and TVM_SETITEMA, and
		// messages such as TVM_SETINSERTMARK, TVM_SETTOOLTIPS and TVM_SETEXTENDEDSTYLE, reach no
		// case and give 0 with no effect, unlike comctl32, which serves them.
		switch (msg)
		{
		case 0x1101:
			if (lParam == 0 || lParam == TVI_ROOT)
				OnDestroy();
			else if ((node = Node(lParam)) != null)
				Delete(node);
			else
				return true;
			result = 1;
			break;
		case 0x1102:
			result = Expand(Node(lParam), wParam);
			break;
		case 0x1104:
			node = Node(*(int*)lParam);
			if (!Shown(node))
				break;
			Rectangle r = node.Bounds;
			result = 1;
			*(int*)lParam = wParam != 0 ? r.Left : 0;
			*((int*)lParam + 1) = r.Top;
			*((int*)lParam + 2) = wParam != 0 ? r.Right : tree.ClientSize.Width;
			*((int*)lParam + 3) = r.Bottom;
			break;
		case 0x1105:
			result = items.Count;
			break;
		case 0x1106:
			result = tree.Indent;
			break;
		case 0x1107:
			tree.Indent = (int)wParam;
			result = 1;
			break;
		case 0x1108:
			// With TVS_CHECKBOXES, comctl32 makes its own state image list and TVSIL_STATE returns
			// it; here the result stays 0 until TVM_SETIMAGELIST sets one, because the check boxes
			// are the WinForms TreeView's own.
			result = wParam == 2 ? stateList : wParam == 0 ? normalList : 0;
			break;
		case 0x1109:
			if (wParam == 0)
			{
				result = normalList;
				normalList = lParam;
				tree.ImageList = Comctl32.ImageListOf((_IMAGELIST*)lParam);
			}
			else if (wParam == 2)
			{
				result = stateList;
				stateList = lParam;
				tree.StateImageList = Comctl32.ImageListOf((_IMAGELIST*)lParam);
				ApplyStyle(style);
				foreach (TreeNode n in items.Values)
					SetState(n, ItemOf(n), ItemOf(n).State, TVIS_STATEIMAGEMASK);
			}
			break;
		case 0x110A:
			result = HandleOf(Next(Node(lParam), wParam & 0xF));
			break;
		case 0x110B:
			node = Node(lParam);
			if ((wParam & 0xF) == 9)
				result = Select(node);
			else if ((wParam & 0xF) == 8)
			{
				Hilite(node);
				result = 1;
			}
			else if ((wParam & 0xF) == 5 && node != null)
			{
				tree.TopNode = node;
				result = 1;
			}
			break;
		case 0x110F:
			result = EditBox();
			break;
		case 0x1110:
			result = tree.VisibleCount;
			break;
		case 0x1111:
			result = HitTest((int*)lParam);
			break;
		case 0x1113:
			node = Node(lParam);
			Sort(node, (a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase));
			result = 1;
			break;
		case 0x1114:
			if ((node = Node(lParam)) != null)
			{
				ownExpand = true;
				node.EnsureVisible();
				ownExpand = false;
				result = 1;
			}
			break;
		case 0x1115:
			// TVSORTCB's lpfnCompare (+4) is read as a GCHandle to a CompareProcedure delegate,
			// not as a function address as in comctl32; hParent is at +0 and lParam at +8, and a
			// handle to any other object leaves the children unsorted with result 0.
			var compare = GCHandle.FromIntPtr((IntPtr)(*((int*)lParam + 1))).Target as CompareProcedure;
			int sortParam = *((int*)lParam + 2);
			if (compare != null)
			{
				Sort(Node(*(int*)lParam), (a, b) => compare(ItemOf(a).Param, ItemOf(b).Param, sortParam));
				result = 1;
			}
			break;
		case 0x1116:
			editing?.EndEdit(wParam != 0);
			result = 1;
			break;
		case 0x111B:
			result = tree.ItemHeight;
			// The height is used as given, whereas comctl32 rounds an odd height down to an even
			// one unless TVS_NONEVENHEIGHT is set; here -1 gives the font height plus 3.
			tree.ItemHeight = (int)wParam == -1 ? tree.Font.Height + 3 : (int)wParam;
			break;
		case 0x111C:
			result = tree.ItemHeight;
			break;
		case 0x111D:
		case 0x111E:
			result = (int)(msg == 0x111D ? bkColor : textColor);
			if (msg == 0x111D)
				tree.BackColor = (bkColor = (uint)lParam) == 0xFFFFFFFF ? SystemColors.Window : ColorTranslator.FromWin32(lParam);
			else
				tree.ForeColor = (textColor = (uint)lParam) == 0xFFFFFFFF ? SystemColors.WindowText : ColorTranslator.FromWin32(lParam);
			break;
		case 0x111F:
			result = (int)bkColor;
			break;
		case 0x1120:
			result = (int)textColor;
			break;
		case 0x1127:
			result = (int)(State(Node((int)wParam)) & (uint)lParam);
			break;
		case 0x1132:
			result = Insert((byte*)lParam);
			break;
		case 0x113E:
			result = GetItem((byte*)lParam);
			break;
		case 0x113F:
			Item item = ItemOf(node = Node(*((int*)lParam + 1)));
			if (item != null)
			{
				Apply(node, item, (byte*)lParam);
				result = 1;
			}
			break;
		case 0x1141:
			if ((node = Node(lParam)) != null)
			{
				tree.LabelEdit = true;
				tree.Focus();
				node.BeginEdit();
				result = EditBox();
			}
			break;
		}
		return true;
	}

	int GetItem(byte* p)
	{
		TreeNode node = Node(*(int*)(p + 4));
		Item item = ItemOf(node);
		if (item == null)
			return 0;
		uint mask = *(uint*)p;
		if ((mask & TVIF_TEXT) != 0)
			Put(node.Text, *(int*)(p + 16), *(int*)(p + 20));
		if ((mask & TVIF_IMAGE) != 0)
			*(int*)(p + 24) = node.ImageIndex;
		if ((mask & TVIF_SELECTEDIMAGE) != 0)
			*(int*)(p + 28) = node.SelectedImageIndex;
		if ((mask & TVIF_CHILDREN) != 0)
			*(int*)(p + 32) = HasChildren(node) ? 1 : 0;
		if ((mask & TVIF_PARAM) != 0)
			*(int*)(p + 36) = item.Param;
		if ((mask & TVIF_STATE) != 0)
			*(uint*)(p + 8) = State(node) & *(uint*)(p + 12);
		return 1;
	}

	int EditBox()
	{
		foreach (Control c in tree.Controls)
			if (c is TextBox && c.Visible)
				return (int)c.Handle;
		return 0;
	}

	// TVHITTESTINFO: pt +0, flags +8, hItem +12.
	int HitTest(int* p)
	{
		int x = p[0], y = p[1];
		Size size = tree.ClientSize;
		int flags = (y < 0 ? 0x100 : y >= size.Height ? 0x200 : 0) | (x < 0 ? 0x800 : x >= size.Width ? 0x400 : 0);
		TreeNode node = null;
		if (flags == 0)
		{
			TreeViewHitTestInfo info = tree.HitTest(x, y);
			node = ItemOf(info.Node) != null ? info.Node : null;
			flags = node == null ? 1 : (int)info.Location;
		}
		p[2] = flags;
		p[3] = HandleOf(node);
		return p[3];
	}
}
