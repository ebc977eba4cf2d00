using System;
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   /// <summary>
   /// Gives the tooltip resource key to look up instead of the property name plus "ToolTip".
   /// </summary>
   public class ToolTipResourceNameAttribute : ValueAttribute
   {
      public ToolTipResourceNameAttribute([Localizable(false)]String name)
         : base(name)
      {
      }

      public String Name { get { return value.ToString(); } }
   }
}
