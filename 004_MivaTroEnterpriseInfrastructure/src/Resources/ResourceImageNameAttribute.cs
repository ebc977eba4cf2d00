/*
 * Names the resource image key that ResourceExtensions.GetImage reads for a type or enum field,
 * adding a size suffix for sizes other than 16.
 */
using System;
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   public class ResourceImageNameAttribute : ValueAttribute
   {
      public ResourceImageNameAttribute([Localizable(false)]String name)
         : base(name)
      {
      }

      public String ImageName { get { return value.ToString(); } }
   }
}
