/*
 * Answers whether a scene object may be copied, cut, deleted or renamed by reading the matching
 * boolean attribute from the object's runtime type. The answer therefore depends on the class, not
 * on the instance.
 */
using Renlerix.ChannelBox.Scene.Attributes;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.ChannelBox.Scene.Objects
{
	public static class Extensions
	{
		public static bool CanCopy(this ISceneObject sceneObject)
		{
			return sceneObject.GetType().GetBoolAttribute<CanCopyAttribute>();
		}

		public static bool CanCut(this ISceneObject sceneObject)
		{
			return sceneObject.GetType().GetBoolAttribute<CanCutAttribute>();
		}

		public static bool CanDelete(this ISceneObject sceneObject)
		{
			return sceneObject.GetType().GetBoolAttribute<CanDeleteAttribute>();
		}

		public static bool CanRename(this ISceneObject sceneObject)
		{
			return sceneObject.GetType().GetBoolAttribute<CanRenameAttribute>();
		}

	}
}
