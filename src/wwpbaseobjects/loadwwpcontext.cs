/*
 * Returns a new, empty SdtWWPContext bound to this procedure's context. executePrivate does
 * nothing but clean up, so the result is exactly what initialize builds.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class loadwwpcontext : GXProcedure
   {
      public loadwwpcontext( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      public loadwwpcontext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out SdtWWPContext aP0_WWPContext )
      {
         initialize();
         executePrivate();
         aP0_WWPContext=this.AV8WWPContext;
      }

      void executePrivate( )
      {
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         base.cleanup( );
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         // A new object is created on every run, so each call returns a distinct instance. The out
         // parameter receives it after executePrivate has run cleanup.
         AV8WWPContext = new SdtWWPContext(context);
      }

      private SdtWWPContext AV8WWPContext ;
   }

}
