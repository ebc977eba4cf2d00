/*
 * Holds a named property value with a parent list. Every assignment to Value raises Changed, even
 * when the new value equals the old one, so the caller must filter out unchanged writes. The
 * setter is virtual, and subclasses can change how notice is given through the protected virtual
 * RaiseChanged.
 */
namespace MivaTro.Enterprise.Infrastructure.Objects
{
    using MivaTro.Enterprise.Infrastructure.Extensions;

    public class PropertyEntry : IProperty
    {
        public event PropertyEvent Changed;

        internal int hashCode;
        internal int next;

        private IPropertyList parent;
        private string name;
        private object value;

        public IPropertyList Parent
        {
            get
            {
                return this.parent;
            }

            set
            {
                this.parent = value;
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
                this.name = value;
            }
        }

        public virtual object Value
        {
            get
            {
                return value;
            }

            set
            {
                this.value = value;

                this.RaiseChanged();
            }
        }

        protected virtual void RaiseChanged()
        {
            // Changed is null while nobody has subscribed.
            if (Changed != null)
            {
                Changed.Invoke(this);
            }
        }
    }
}
