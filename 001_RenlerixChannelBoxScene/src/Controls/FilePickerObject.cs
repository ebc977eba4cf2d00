using System;
using System.Linq;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Controls
{
    /// <summary>
    ///  Implement a file picker object derived from ControlPanelTargetObject.
    ///  </summary>
    public class FilePickerObject : ControlPanelTargetObject
    {
        #region Properties
        public override string Icon { get { return "file_picker"; } }
        public override ControlPanelObjectType Type { get { return ControlPanelObjectType.FilePicker; } }

        string _file;
        public string File { get { return _file; } set { _file = value; } }
        #endregion

        /// <summary>
        /// get property file filter of the target object property
        /// </summary>
        ///  <returns>the property file filter of the target object property</returns>
        public string GetPropertyFileFilter()
        {
            if (Target == null)
                return "";

            Type type = Target.GetType();
            // The Property value's text is used as the reflected property name, so it must match a
            // property declared on the target type.
            string name = Property.ToString();
            System.Reflection.PropertyInfo info = type.GetProperty(name);
            if (info == null)
                return "";

            ResourceFileFilterAttribute attribute =
                info.GetAttribute<ResourceFileFilterAttribute>();
            if (null == attribute)
                return "";

            return attribute.FileFilter;
        }

    }
}
