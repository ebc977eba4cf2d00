using System;
using System.ComponentModel;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// The property names, in column order, that a list view editor shows for the class.
    /// </summary>
    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute([Localizable(false)]params string[] properties)
        {
            Properties = properties;
        }

        public string[] Properties { get; private set; }
    }
}
