/*
 * Stores a title string as its ValueAttribute value, with no accessor of its own.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   public class ResourceTitleAttribute : ValueAttribute
   {
      public ResourceTitleAttribute(String title)
         : base(title)
      {
      }
   }
}
