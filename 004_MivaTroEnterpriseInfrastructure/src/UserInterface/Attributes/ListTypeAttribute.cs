using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// Gives the item type of a list class when neither an array nor a generic argument tells it.
    /// </summary>
    public class ListTypeAttribute : Attribute
    {
        public ListTypeAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}
