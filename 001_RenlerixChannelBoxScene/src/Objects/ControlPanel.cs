/*
 * Models a scene's control panel section: a panel of a set size, 400 by 250 to start, holding a
 * typed list of control objects. Unlike the canvas, it declares its own ObjectAdded and
 * ObjectRemoved events. Handlers attached in the constructor relay the list's ItemAdded and
 * ItemRemoved to them. The list-style members accept any scene object but ignore those that are
 * not control panel objects.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Renlerix.ChannelBox.Scene.Controls;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Objects
{
	public class ControlPanel : SceneSectionBase, ISceneObjectList
	{
		public event System.Action<ISceneObject> ObjectAdded;

		public event System.Action<ISceneObject> ObjectRemoved;

		#region Fields

		Size size;

		[XmlElement]
		public ControlPanelObjectList Controls { get; private set; }

		#endregion
		
		#region Construction
		
		public ControlPanel(Scene scene) : base(scene)
		{
			Size = new Size(400, 250);
			Controls = new ControlPanelObjectList(this);
			// Attached once at construction; outside code subscribes to ObjectAdded and
			// ObjectRemoved instead.
			Controls.ItemAdded += Controls_ItemAdded;
			Controls.ItemRemoved += Controls_ItemRemoved;
		}

		#endregion
		
		#region SceneObjectBase Overrides

		public override string Icon
		{
			get { return "form_gray"; }
		}

		public override SceneObjectType SceneObjectType
		{
			get { return SceneObjectType.ControlPanel; }
		}

		public override string DefaultName
		{
			get { return Resources.ControlPanelText; }
		}

		#endregion

		#region Properties
		
		public Size Size
		{
			get { return size; }
			set { size = value; }
		}

		public override byte[] ThumbnailBytes
		{
			get { return base.ThumbnailBytes; }
			set { base.ThumbnailBytes = value; }
		}

		#endregion

		#region Methods

		public void AddControl(ControlPanelObjectBase control)
		{
			Controls.Add(control);
		}

		public ISceneObject FindSceneObject(string name)
		{
			return Controls.FirstOrDefault(item => item.Name == name);
		}
		
		void Controls_ItemAdded(IControlPanelObject sceneObject)
		{
			// Skips raising the event when nothing has subscribed.
			if (ObjectAdded != null)
			{
				ObjectAdded(sceneObject);
			}
		}
		
		void Controls_ItemRemoved(IControlPanelObject sceneObject)
		{
			if (ObjectRemoved != null)
			{
				ObjectRemoved(sceneObject);
			}
		}
		
		public IEnumerator<ISceneObject> GetEnumerator()
		{
			return Controls.Cast<ISceneObject>().GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration walks Controls directly, without the cast the generic
			// version applies.
			return Controls.GetEnumerator();
		}

		/// <summary>
		/// Yields only the direct entries of Controls, so the result matches plain enumeration.
		/// </summary>
		public IEnumerable<ISceneObject> ObjectsRecursive { get { return Controls.Cast<ISceneObject>(); } }

		public int Count
		{
			get { return Controls.Count; }
		}

		public int IndexOf(ISceneObject sceneObject)
		{
			// Objects that are not control panel objects report -1, the same value IndexOf gives
			// for an item not found.
			if (sceneObject is IControlPanelObject)
			{
				return Controls.IndexOf(sceneObject as IControlPanelObject);
			}
			return -1;
		}

		public void Insert(int index, ISceneObject sceneObject)
		{
			// An object that is not a control is ignored and the list stays unchanged.
			if (sceneObject is IControlPanelObject)
			{
				Controls.Insert(index, sceneObject as IControlPanelObject);
			}	
		}

		public void Remove(ISceneObject sceneObject)
		{
			if (sceneObject is IControlPanelObject)
			{
				var control = sceneObject as IControlPanelObject;
				// Removing a control that is not in the list does nothing.
				if (Controls.Contains(control))
				{
					Controls.Remove(control);
				}
			}

		}

		#endregion

	}
}
