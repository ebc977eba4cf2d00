/*
 * Keeps a named bag of values keyed by property name, stored in a PropertyTable created with this
 * list as its parent. Reads return null or default(T) for missing names. Writes go through
 * SetValue, which skips a value equal to the stored one and otherwise stores it and raises
 * PropertyChanged with the name. Renaming raises NameChanged with the old name.
 */
namespace MivaTro.Enterprise.Infrastructure.Objects
{
    using System;
    using MivaTro.Enterprise.Infrastructure.Extensions;
    
    public class PropertyList : IPropertyList, IName<IPropertyList>
    {
        public event NameChangedEvent<IPropertyList> NameChanged;

        public event PropertyListEvent PropertyChanged;

        protected readonly PropertyTable properties;
        private string name;

        public PropertyList()
        {
            this.properties = new PropertyTable(this);
        }

        #region IPropertyList Members

        public object this[string property]
        {
            get
            {
                return this.GetValue<object>(property);
            }

            set
            {
                this.SetValue(property, value);
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Only a real change raises NameChanged, so assigning the current name is silent.
                if (this.name != value)
                {
                    var oldName = this.name;

                    this.name = value;

                    this.NameChanged.DynamicRaise(this, oldName);
                }
            }
        }

        public virtual string ScriptName
        {
            get;
            private set;
        }

        public int PropertyCount
        {
            get
            {
                return this.properties.Count;
            }
        }
        
        public IPropertyTable Properties
        {
            get
            {
                return this.properties;
            }
        }

        public virtual object GetValue(string property)
        {
            object value;
            if (!this.properties.TryGetValue(property, out value))
            {
                return null;
            }

            return value;
        }

        public T GetValue<T>(string property)
        {
            object value;
            if (!this.properties.TryGetValue(property, out value))
            {
                return default(T);
            }

            // The cast throws when the stored value is of another type, and a stored null throws
            // for a value-type T.
            return (T)value;
        }

        public virtual void SetValue(string property, object value)
        {
            object oldValue;
            var same = false;
            
            if (this.properties.TryGetValue(property, out oldValue))
            {
                // A value counts as unchanged only when an old value exists, is non-null and
                // Equals the new one. Writing 10 over 10 does nothing, while writing null over
                // null stores again and raises the event.
                same = oldValue != null && oldValue.Equals(value);
            }
            
            if (!same)
            {
                this.properties[property] = value;

                this.RaisePropertyChanged(property, value);
            }
        }

        public bool Exists(string property)
        {
            return this.properties.Contains(property);
        }

        protected void RaisePropertyChanged(string property)
        {
            this.PropertyChanged.DynamicRaise(this, property);
        }

        /// <summary>
        /// Only the name reaches listeners; the value argument is not passed on.
        /// </summary>
        protected void RaisePropertyChanged(string property, object value)
        {
            this.RaisePropertyChanged(property);
        }

        #endregion
    }
}
