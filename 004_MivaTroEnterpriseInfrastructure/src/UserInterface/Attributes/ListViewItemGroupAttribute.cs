using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// A marker attribute: the string property that names the list view group of each item.
    /// </summary>
    public class ListViewItemGroupAttribute : Attribute
    {
    }
}
