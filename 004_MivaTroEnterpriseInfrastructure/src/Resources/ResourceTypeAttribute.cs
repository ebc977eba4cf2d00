/*
 * Names a Resources class whose ResourceManager is resolved when the attribute is built and used
 * for the decorated type instead of the assembly search.
 */
using System;
using System.Resources;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   public class ResourceTypeAttribute : Attribute
   {
      public ResourceTypeAttribute(Type type)
      {
         this.ResourceManager = type.GetResourceManagerFromResources();
      }

      public ResourceManager ResourceManager { get; private set; }
   }
}
