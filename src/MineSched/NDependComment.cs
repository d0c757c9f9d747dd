using System;
using System.Runtime;

namespace MineSched
{
#if NDEPEND
   [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = true)]
   public sealed class NDependComment : Attribute
   {
      public NDependComment(string str) 
      { 
      }
   }
#endif
}
