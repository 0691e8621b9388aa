/*
 * An object bound to a context with no fields of its own; loadwwpcontext creates it and returns it
 * unchanged.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtWWPContext : GxUserType
   {
      public SdtWWPContext( IGxContext context )
      {
         this.context = context;
      }

   }

}
