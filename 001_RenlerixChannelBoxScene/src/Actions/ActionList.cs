/*
 * Keeps the actions owned by one dynamic object. Construction seeds the list with a default
 * action. Every addition, whether through New or a direct Add, stamps the owner as the action's
 * parent before storing it, and Find looks actions up by name.
 */
using System.Linq;
using Renlerix.ChannelBox.Scene.Objects;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace Renlerix.ChannelBox.Scene.Actions
{
	public class ActionList : ListObject<IAction>
	{
		protected IDynamicObject parent;
		protected IAction _default;

		public ActionList(IDynamicObject parent)
		{
			this.parent = parent;

			_default = new SceneAction(ActionFlags.Default);
			Add(_default);
		}

		public IAction Default { get { return _default; } }

		public  IAction New(string name)
		{
			var action = new SceneAction { Name = name };
			Add(action);
			return action;
		}

		public IAction New(string name, bool isNative)
		{
			ActionFlags flags = ActionFlags.None;
			if (isNative)
			{
				flags = ActionFlags.Native;
			}
			var action = new SceneAction(flags) {Name = name};
			Add(action);
			return action;
		}

		public override void Add(IAction action)
		{
			action.ParentObject = parent;
			base.Add(action);
		}

		public IAction Find(string name)
		{
			// Returns the first match, so a later action with a duplicate name cannot be found;
			// returns null when nothing matches.
			return this.FirstOrDefault(item => item.Name == name);
		}

	}
}
