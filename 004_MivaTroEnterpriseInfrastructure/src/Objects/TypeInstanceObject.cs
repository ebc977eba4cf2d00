/*
 * Pairs a type key of any kind with an instance number and compares objects by both. It builds a
 * display name from the key's converter text, showing the zero-based instance as one-based.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

namespace MivaTro.Enterprise.Infrastructure.Objects
{
    [Serializable]
    public class TypeInstanceObject<T>
    {
        protected T type;
        protected int instance;

        public TypeInstanceObject(T type, int instance)
        {
            this.type = type;
            this.instance = instance;
        }

        [XmlAttribute]
        public T Type
        {
            get { return this.type; }
        }

        [XmlAttribute]
        public int Instance
        {
            get { return this.instance; }
        }

        /// <summary>
        /// Equal when the keys are equal and the instance numbers match; any other kind of value
        /// falls back to the base reference comparison.
        /// </summary>
        public override bool Equals(object value)
        {
            if (value is TypeInstanceObject<T>)
            {
                TypeInstanceObject<T> ins = value as TypeInstanceObject<T>;
                return this.type.Equals(ins.type) && this.instance == ins.instance;
            }
            else
            {
                return base.Equals(value);
            }
        }

        /// <summary>
        /// XORs the instance number with the key's hash, so objects that Equals treats as equal
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Convert.ToInt32(this.instance) ^ this.type.GetHashCode();
        }

        /// <summary>
        /// Example: converter text "Pump #" with instance 0 gives "Pump 1", and text "Axis {0}"
        /// with instance 2 gives "Axis 3". The '#' replacement happens before the format is
        /// applied.
        /// </summary>
        public override string ToString()
        {
            var converter = TypeDescriptor.GetConverter(type);
            var result = converter.ConvertToString(type);

            // An empty converter result falls back to the key's own ToString.
            if (string.IsNullOrEmpty(result))
            {
                result = Type.ToString();
            }

            if (result.Contains("#"))
            {
                result = result.Replace("#", (instance + 1).ToString());
            }

            if (result.Contains("{0}"))
            {
                result = string.Format(result, instance + 1);
            }

            return result;
        }
    }
}
