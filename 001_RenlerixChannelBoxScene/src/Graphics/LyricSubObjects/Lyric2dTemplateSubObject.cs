/*
 * Describes a lyric sub-object tied to a template by id and name. Continuous and Text live in the
 * property store, while the template id and name are plain auto-properties. The constructor starts
 * all four at zero, empty or false.
 */
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects
{
	public class Lyric2dTemplateSubObject : LyricSubObjectBase
	{
		#region Construction
		
		public Lyric2dTemplateSubObject()
		{
			TemplateId = 0;
			TemplateName = "";

			Continuous = false;

			Text = "";
		}
		
		#endregion
		
		#region LyricSubObjectBase Overrides

		public override string Icon
		{
			get { return "font"; }
		}
		
		
		#endregion

		#region Properties

		public int TemplateId { get; set; }

		public string TemplateName { get; set; }

		public bool Continuous
		{
			get { return GetValue<bool>(PropertyType.Continuous); }
			set { SetValue(PropertyType.Continuous, value); }
		}

		public string Text
		{
			get { return GetValue<string>(PropertyType.Text); }
			set { SetValue(PropertyType.Text, value); }
		}


		#endregion

	}
}
