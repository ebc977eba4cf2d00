/*
 * Models the scene's canvas section, which owns the resolution and the top-level scene object list
 * and forwards list-style members to that list. ObjectAdded and ObjectRemoved use custom
 * accessors, so handlers attach directly to the list's ItemAdded and ItemRemoved. GetGraphicsLayer
 * searches every nested object for a graphics layer. When none exists, it creates, initializes and
 * adds one at the top level.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Attributes;
using Renlerix.ChannelBox.Scene.Properties;
using Renlerix.ChannelBox.Scene.Video;

namespace Renlerix.ChannelBox.Scene.Objects
{
	public class Canvas : SceneSectionBase, ISceneObjectList
	{
		public event System.Action<ISceneObject> ObjectAdded
		{
			add { Objects.ItemAdded += value; }
			remove { Objects.ItemAdded -= value; }
		}

		public event System.Action<ISceneObject> ObjectRemoved
		{
			add { Objects.ItemRemoved += value; }
			remove { Objects.ItemRemoved -= value; }
		}

		#region Fields
		ResolutionObject resolution;

		[XmlElement]
		public SceneObjectList<ISceneObject> Objects { get; private set; }
		

		#endregion

		#region Construction

		public Canvas(Scene scene) : base(scene)
		{
			Resolution = new ResolutionObject();
			// Objects must exist before anyone subscribes to ObjectAdded or ObjectRemoved, since
			// those accessors dereference it.
			Objects = new SceneObjectList<ISceneObject>(this);
		}
		
		#endregion
		
		#region Public Properties

		#region Methods

		public void AddSceneObject(ISceneObject sceneObject)
		{
			Objects.Add(sceneObject);
		}

		public ISceneObject FindSceneObject(string name)
		{
			// Searches only top-level objects, unlike GetGraphicsLayer; returns the first name
			// match or null.
			return Objects.FirstOrDefault(item => item.Name == name);
		}

		public GraphicsLayer GetGraphicsLayer()
		{
			var layer = ObjectsRecursive.FirstOrDefault(item => item is GraphicsLayer);
			if (layer == null)
			{
				layer = new GraphicsLayer();
				// Once this layer is added, later calls find it through ObjectsRecursive and
				// return it instead of creating another.
				layer.Parent = scene.Canvas;
				layer.Initialize();
				Objects.Add(layer);
			}

			return layer as GraphicsLayer;
		}

		#endregion		
		#endregion

		#region SceneObject Overrides

		public override string Icon
		{
			get { return "monitor"; }
		}
		
		public override SceneObjectType SceneObjectType
		{
			get { return SceneObjectType.Canvas; }
		}
		
		public override string DefaultName
		{
			get { return Resources.CanvasText; }
		}
		
		#endregion		
		
		#region Properties

		[XmlFirst]
		public ResolutionObject Resolution
		{
			get { return resolution; }
			set { resolution = value; }
		}

		public override byte[] ThumbnailBytes
		{
			get { return base.ThumbnailBytes; }
			set { base.ThumbnailBytes = value; }
		}

		#endregion
		
		#region IEnumerable<ISceneObject> Methods

		public IEnumerator<ISceneObject> GetEnumerator()
		{
			return Objects.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return Objects.GetEnumerator();
		}

		/// <summary>
		/// Delegates to the list's own recursive walk, which GetGraphicsLayer depends on to find
		/// layers below the top level.
		/// </summary>
		public IEnumerable<ISceneObject> ObjectsRecursive { get { return Objects.ObjectsRecursive; } }

		#endregion
		
		#region IList<ISceneObject> Methods
		
		public int Count { get { return Objects.Count; } }

		public int IndexOf(ISceneObject sceneObject)
		{
			return Objects.IndexOf(sceneObject);
		}

		public void Insert(int index, ISceneObject sceneObject)
		{
			Objects.Insert(index, sceneObject);
		}

		public void Remove(ISceneObject sceneObject)
		{
			// Removing an object that is not in the list does nothing.
			if (Objects.Contains(sceneObject))
			{
				Objects.Remove(sceneObject);
			}
		}


		#endregion
	}
}
