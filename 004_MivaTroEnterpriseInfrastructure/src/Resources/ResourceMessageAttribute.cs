/*
 * Stores a message string as its ValueAttribute value, with no accessor of its own.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   public class ResourceMessageAttribute : ValueAttribute
   {
      public ResourceMessageAttribute(String message)
         : base(message)
      {
      }
   }
}
