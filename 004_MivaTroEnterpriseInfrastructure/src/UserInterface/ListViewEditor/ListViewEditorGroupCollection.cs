/*
 * Wraps a ListView's group collection, tags each added group with a ListViewGroupInfo, and sends
 * collapse and expand state to the native control with LVM_SETGROUPINFO messages.
 * UpdateGroup(LVGROUP) matches a group to its native id. UpdateGroup(int) then toggles that group
 * by id. The EnableCollapsibleGroups setter and visibility changes reapply one state to every
 * group. Expand, Collapse and the toggle all cast each group's Tag, so groups must be added
 * through Add, not directly to the ListView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public class ListViewEditorGroupCollection : IEnumerable<ListViewGroup>, IDisposable
	{
		#region LINESTYLE

		[DllImport("kernel32.dll")]
		static extern uint GetLastError();

		[DllImport("user32.dll")]
		static extern Int32 SendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll")]
		static extern Int32 SendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, ref LVGROUP lParam);

		private const UInt32 LVGS_COLLAPSIBLE = 0x00000008;
		private const UInt32 LVGS_COLLAPSED = 0x00000001;
		private const UInt32 LVGS_EXPANDED = 0x00000000;
		private const UInt32 LVM_FIRST = 0x1000;
		private const UInt32 LVM_INSERTGROUP = 4241u;
		private const UInt32 LVM_SETGROUPINFO = 4243u;
		private const UInt32 LVM_REMOVEALLGROUPS = 4256u;
		private const UInt32 LVM_GETGROUPINFOBYINDEX = 4249u;
		private const UInt32 LVM_GETGROUPINFO = 4245u;

		private bool enableCollapsibleGroups;

		public class ListViewGroupInfo
		{
			public ListViewGroupInfo(ListViewGroup group, GroupState state)
			{
				Group = group;
				State = state;
			}

			public ListViewGroup Group { get; private set; }
			public GroupState State { get; set; }
			public int Id { get; set; }
		}

		#endregion LINESTYLE

		private readonly ListView listView;
		private bool m_disposed;

		public event Action GroupAdded;

		public event Action GroupRemoved;

		public ListViewEditorGroupCollection(ListView listView)
		{
			this.listView = listView;
			// Reapplies the current collapsible or expanded state to every group whenever the list
			// view's visibility changes.
			this.listView.VisibleChanged += (sender, args) => { SetGroupInfo(GroupState); };
			enableCollapsibleGroups = false;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Removes all native groups only once, and only when called from Dispose(); later calls
		/// just keep m_disposed set.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!m_disposed)
				{
					SendMessage(listView.Handle, LVM_REMOVEALLGROUPS, IntPtr.Zero, IntPtr.Zero);
				}
				m_disposed = true;
			}
		}

		private GroupState GroupState
		{
			get { return EnableCollapsibleGroups ? GroupState.COLLAPSIBLE : GroupState.EXPANDED; }
		}

		public bool EnableCollapsibleGroups
		{
			get { return enableCollapsibleGroups; }
			set
			{
				enableCollapsibleGroups = value;
				SetGroupInfo(GroupState);
			}
		}

		public ListViewGroup this[int index]
		{
			get { return listView.Groups[index]; }
		}
		
		public ListViewGroup this[string name]
		{
			get { return listView.Groups[name]; }
		}
		
		/// <summary>
		/// Clears the groups without raising GroupRemoved.
		/// </summary>
		public void Clear()
		{
			listView.Groups.Clear();
		}
		
		#region GetEnumerator

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator<ListViewGroup> GetEnumerator() 
		{ 
			return listView.Groups.Cast<ListViewGroup>().GetEnumerator();
		}

		#endregion

		public int IndexOf(ListViewGroup group)
		{
			return listView.Groups.IndexOf(group);
		}

		public bool TryGetGroup(string name, out ListViewGroup group)
		{
			group = this[name];
			return group != null;
		}

		public void UpdateGroup(LVGROUP lvGroup)
		{
			ListViewGroup group;
			// The header text is looked up as the group name, and a missing group is ignored. The
			// native id is stored so that later toggles by id can find this group.
			if (TryGetGroup(lvGroup.pszHeader, out group))
			{
				var info = group.Tag as ListViewGroupInfo;
				info.Id = lvGroup.iGroupId;
				var state = GroupState;
				SendGroupInfo(info, state);
			}
		}
		
		public int Add(ListViewGroup group)
		{
			if (Contains(group))
			{
				// A duplicate is refused with -1 and raises no GroupAdded.
				return -1;
			}
			
			// Tag is set before the group is added so the other methods can cast it. Id stays 0
			// until UpdateGroup(LVGROUP) records the native id.
			var info = new ListViewGroupInfo(group, GroupState.EXPANDED);
			group.Tag = info;
			
			var index = listView.Groups.Add(group);
			var state = GroupState;
			
			if (index > -1)
			{
				SendGroupInfo(info, state);

				if (GroupAdded != null)
				{
					GroupAdded();
				}
			}
			
			return index;
		}

		public void Remove(ListViewGroup group)
		{
			if (Contains(group))
			{
				listView.Groups.Remove(group);
				
				if (GroupRemoved != null)
				{
					GroupRemoved();
				}
			}
		}

		public void RemoveAt(int index)
		{
			// Out-of-range indexes are ignored and raise no event.
			if (index >= 0 && index < Count)
			{
				listView.Groups.RemoveAt(index);

				if (GroupRemoved != null)
				{
					GroupRemoved();
				}
			}
		}

		public void AddRange(IEnumerable<ListViewGroup> collection)
		{
			foreach (ListViewGroup g in collection)
			{
				Add(g);
			}
		}

		public bool Contains(string name)
		{
			return listView.Groups.Cast<ListViewGroup>().Any(group => group.Name == name);
		}

		public bool Contains(ListViewGroup group)
		{
			return listView.Groups.Contains(group);
		}
		
		public int Count
		{
			get 
			{
				return listView.Groups.Count;
			}
		}

		private int SendGroupInfo(int index, GroupState state)
		{
			var lvGroup = new LVGROUP();
			lvGroup.cbSize = (uint)Marshal.SizeOf(lvGroup);
			lvGroup.state = (uint) state;
			// The mask covers both the collapsible and collapsed bits. A state of COLLAPSIBLE
			// (0x8) expands the group and keeps it collapsible, COLLAPSIBLE | COLLAPSED (0x9)
			// collapses it, and EXPANDED (0) clears both bits.
			lvGroup.stateMask = LVGS_COLLAPSIBLE | LVGS_COLLAPSED;
			lvGroup.mask = (uint) (ListViewGroupMask.State | ListViewGroupMask.uAlign);
			lvGroup.iGroupId = index;
			lvGroup.uAlign = (uint) 1;

			// The same id is passed in iGroupId and as wParam.
			var intPtr = new IntPtr(index);
			return SendMessage(listView.Handle, LVM_SETGROUPINFO, intPtr, ref lvGroup);
		}

		private void SendGroupInfo(ListViewGroupInfo info, GroupState state)
		{
			SendGroupInfo(info.Id, state);
		}

		public void UpdateGroup(int id)
		{
			// Toggling happens only while collapsible groups are on, and an unknown id is ignored.
			// State holds the last value set by Expand or Collapse, not by SetGroupInfo.
			if (EnableCollapsibleGroups)
			{
				ListViewGroupInfo info = GetGroupInfo(id);
				if (info == null) return;

				if (info.State == GroupState.EXPANDED)
				{
					Collapse(info);
				}
				else
				{
					Expand(info);
				}
			}
		}

		private ListViewGroupInfo GetGroupInfo(int id)
		{
			// A linear search over the groups' tags; the first matching id wins.
			for (int i = 0; i < Count; i++)
			{
				var info = (ListViewGroupInfo) this[i].Tag;
				if (info.Id == id) return info;
			}

			return null;
		}

		private void Collapse(ListViewGroupInfo group)
		{
			SendGroupInfo(group, GroupState.COLLAPSIBLE | GroupState.COLLAPSED);
			group.State = GroupState.COLLAPSED;
		}
		
		public void Collapse(int index)
		{
			// Indexes at or beyond Count are ignored.
			if (index < Count)
			{
				var group = this[index];
				Collapse((ListViewGroupInfo) group.Tag);
			}
		}

		public void Expand(ListViewGroupInfo group)
		{
			SendGroupInfo(group, GroupState.COLLAPSIBLE);
			group.State = GroupState.EXPANDED;
		}

		public void Expand(int index)
		{
			if (index < Count)
			{
				var group = this[index];
				Expand((ListViewGroupInfo) group.Tag);
			}
		}

		/// <summary>
		/// Sends the same state to every group but leaves each ListViewGroupInfo.State unchanged.
		/// </summary>
		private void SetGroupInfo(GroupState state)
		{
			for (var index = 0; index < Count; index++)
			{
				var group = this[index];
				var info = (ListViewGroupInfo)group.Tag;
				SendGroupInfo(info, state);
			}
		}
	}
}
