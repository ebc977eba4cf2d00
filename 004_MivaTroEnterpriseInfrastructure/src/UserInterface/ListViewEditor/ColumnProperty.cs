using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;
using ToolTipAttribute=MivaTro.Enterprise.Infrastructure.UserInterface.Attributes.ToolTipAttribute;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	/// <description>
	/// Contains a column type
	/// </description>
	public class ColumnProperty
	{
	    #region Fields (5) 

		private readonly ColumnHeader column;
        private readonly PropertyInfo property;
        private readonly int[] index;
        private readonly string toolTip;
        private SubItemEditor editor;
	
		#endregion Fields 

		/// <summary>
		/// index is null for a plain property. When it is not null, index[0] picks the element of
		/// an IList property that this column edits.
		/// </summary>
		public ColumnProperty(PropertyInfo property, int[] index)
		{
			this.property = property;
			this.index = index;

			var ColumnName = GetDisplayName();

		    // The column width is 100 when no ColumnWidthAttribute is present.
		    int width = property.GetAttribute<ColumnWidthAttribute, int>(100);
			DependentPropertyName = property.GetAttribute<DependentPropertyAttribute, string>(string.Empty);
		    toolTip = GetToolTip();
			column = new ColumnHeader { Text = ColumnName, Width = width};
        }

        /// <summary>
		/// A column for the header
		/// </summary>
        public ColumnHeader Column
        {
            get { return column; }
        }

	    /// <summary>
		/// The editor for the value
		/// </summary>
        public SubItemEditor Editor
        {
            get { return editor; }
        }

        /// <summary>
		/// The name of the property
		/// </summary>
        [Localizable(false)]
        public string Name
        {
            get { return property.Name; }
        }
		
		/// <summary>
		/// The property
		/// </summary>
		public PropertyInfo Property
        {
            get { return property; }
        }

		/// <summary>
		/// The type of the property
		/// </summary>
		public Type PropertyType
        {
            get { return property.PropertyType; }
        }

        /// <summary>
		/// The type from which the property has been reflected
		/// </summary>
		public Type ReflectedType
        {
            get { return property.ReflectedType; }
        }

        ///<summary>
        /// The name of the property that determines whether this property is read-only
        ///</summary>
        ///<returns>
        /// The name of the property that determines whether this property is read-only
        ///</returns>
        public string DependentPropertyName { get; private set; }

        /// <summary>
		/// The index of the column
		/// </summary>
        public int Index
        {
            get { return column.Index; }
        }
		
		/// <summary>
		/// A which index of the property to edit
		/// </summary>
        public int PropertyIndex
        {
            // This throws when index is null. Check HasPropertyIndex first.
            get { return index[0]; }
        }
		
		/// <summary>
		/// States whether multiple properties should be edited
		/// </summary>
        public bool HasPropertyIndex
        {
            get { return index != null; }
        }

        public string ToolTip
        {
            get { return toolTip; }
        }

        public object FilterContext { get; set; }
		
		/// <summary>
		/// Sets the editor for this property
		/// </summary>
        public void SetEditor(SubItemEditor editor)
        {
            this.editor = editor;
        }

        /// <summary>
        /// An editor is created only when none is set yet, and only when the property has a public
        /// setter or is an IList. A list can be edited element by element without a setter.
        /// </summary>
        public bool ShouldCreateEditor()
        {
            if (editor != null) return false;

            return property.GetSetMethod() != null || typeof(IList).IsAssignableFrom(property.PropertyType);
        }

		/// <summary>
		/// Creates an editor for this property
		/// </summary>
        public void CreateEditor()
        {
            // An explicit SubItemEditorAttribute takes priority over the type defaults. Its type
            // needs a constructor that takes a ColumnProperty.
            var editorType = this.GetAttribute<SubItemEditorAttribute, Type>();
            var baseType = typeof(SubItemEditor);
		
            // Only Int32, string and enum properties get a default editor. Any other type leaves
            // the editor null.
            if (baseType.IsAssignableFrom(editorType)) {
                editor = (SubItemEditor) Activator.CreateInstance(editorType,this);
            } else if (PropertyType.Equals(typeof (Int32))) {
                editor = new NumericUpDownSubItemEditor(this);
            } else if (PropertyType.Equals(typeof (string))) {
                editor = new TextBoxSubItemEditor(this);
            } else if (PropertyType.IsEnum) {
                editor = new ComboBoxSubItemEditor(this);
            }
        }

        /// <summary>
        /// The name is taken first from DisplayNameAttribute, then from the resource name. The raw
        /// property name is used if the resource lookup throws.
        /// </summary>
        public string GetDisplayName()
        {
            var display = property.GetAttribute<DisplayNameAttribute>();
            if (display != null) return display.DisplayName;

            try
            {
                return property.GetResourceName();
            }
            catch 
            {
                return property.Name;
            }
        }

        public string GetToolTip()
        {
            string tip = property.GetAttribute<ToolTipAttribute, string>(string.Empty);
            if (!string.IsNullOrEmpty(tip))
            {
                return tip;
            }

            // If the resource lookup fails, the tooltip is empty rather than an error being
            // raised.
            try
            {
                return property.GetResourceToolTip();
            }
            catch
            {
                return string.Empty;
            }
        }
		
		/// <summary>
		/// Gets the value generated by the first attribute.
		/// </summary>
		/// <returns>The value of the first attribute</returns>
		public TValueType GetAttribute<TAttributeType, TValueType>() where TAttributeType : MivaTro.Enterprise.Infrastructure.Attributes.ValueAttribute
		{
			return property.GetAttribute<TAttributeType, TValueType>(default(TValueType));
		}

		/// <summary>
		/// Gets the value generated by the first attribute.
		/// </summary>
		/// <returns>The value of the first attribute</returns>
		public TValueType GetAttribute<TAttributeType, TValueType>(TValueType defaultValue) where TAttributeType : MivaTro.Enterprise.Infrastructure.Attributes.ValueAttribute
		{
			return property.GetAttribute<TAttributeType, TValueType>(defaultValue);
		}

	    /// <summary>
		/// Gets the value from <see cref="ColumnProperty.Property"/>. If it's a list it'll be accessed at <see cref="ColumnProperty.PropertyIndex"/>.
		/// </summary>
		/// <param name="obj">The object with the property</param>
		/// <returns>The property value</returns>
		public object GetValue(object obj)
		{
			object value = property.GetValue(obj, null);

			if (index == null) return value;

            // The property value must be an IList that holds PropertyIndex. A null or non-list
            // value throws. For example, index {2} returns list[2].
            return (value as IList)[PropertyIndex];
		}

        /// <summary>
        /// Sets the value to <see cref="ColumnProperty.Property"/>. If it's a list it'll be accessed at <see cref="ColumnProperty.PropertyIndex"/>.
        /// </summary>
        /// <param name="obj">The object with the property</param>
        /// <param name="value">The property value</param>
        public void SetValue(object obj, object value)
        {
            // Indexed columns write into the existing list, so the property setter is never called
            // in that case.
            if (index == null)
            {
                property.SetValue(obj, value, null);
                return;
            }

            (property.GetValue(obj, null) as IList)[PropertyIndex] = value;
        }
    }
}
