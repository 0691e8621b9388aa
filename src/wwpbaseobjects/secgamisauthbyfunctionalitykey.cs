/*
 * Answers whether the signed-in user holds a given functionality key by asking GAM, and returns
 * the answer through an out parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web.Security;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class secgamisauthbyfunctionalitykey : GXProcedure
   {
      public secgamisauthbyfunctionalitykey( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      public secgamisauthbyfunctionalitykey( IGxContext context )
      {
         this.context = context;
         // With the caller's context, the GAM check runs against that context. Because this
         // instance is not main, cleanup leaves the caller's connections open.
         IsMain = false;
      }

      public void execute( string aP0_FunctionalityKey ,
                           out bool aP1_IsAuthorized )
      {
         this.AV8FunctionalityKey = aP0_FunctionalityKey;
         // The answer starts false before initialize and the GAM call. If that call throws,
         // execute never reaches the line that assigns the out parameter.
         this.AV9IsAuthorized = false ;
         initialize();
         executePrivate();
         aP1_IsAuthorized=this.AV9IsAuthorized;
      }

      void executePrivate( )
      {
         /* Ask GAM whether the signed-in user holds the functionality key */
         AV9IsAuthorized = GAM.CheckFunctionalityKey( context, AV8FunctionalityKey);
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

      private string AV8FunctionalityKey ;
      private bool AV9IsAuthorized ;
   }

}
