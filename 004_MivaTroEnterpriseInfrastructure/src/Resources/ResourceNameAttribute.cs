/*
 * Gives an explicit resource key that replaces the default name-plus-"Text" key for enum fields,
 * properties and types.
 */
using System;
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   public class ResourceNameAttribute : ValueAttribute
   {
      public ResourceNameAttribute([Localizable(false)]String name)
         : base(name)
      {
      }

      public String Name { get { return value.ToString(); } }
   }
}
