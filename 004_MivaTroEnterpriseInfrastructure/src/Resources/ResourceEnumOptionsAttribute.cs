/*
 * Attribute with one settable boolean flag, UseEnumClassName, and no other members.
 */
using System;
using System.Resources;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
    public class ResourceEnumOptionsAttribute : Attribute
    {
        public bool UseEnumClassName { get; set; }
    }
}
