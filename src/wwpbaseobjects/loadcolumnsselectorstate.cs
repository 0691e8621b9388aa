/*
 * Reads the XML saved for a columns selector by passing its key straight to loadgridstate. It
 * therefore uses the same table, the same user lookup and the same empty result when nothing is
 * found. The caller's context is handed on, so the inner lookup runs in the same context as this
 * procedure.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class loadcolumnsselectorstate : GXProcedure
   {
      /// <summary>
      /// Run on its own, the procedure makes its own context and, as main, closes that context's
      /// connections in cleanup. The constructor that takes a context leaves them open for the
      /// caller.
      /// </summary>
      public loadcolumnsselectorstate( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      public loadcolumnsselectorstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_ColumnsSelectorKey ,
                           out string aP1_ColumnsSelectorXML )
      {
         this.AV8ColumnsSelectorKey = aP0_ColumnsSelectorKey;
         this.AV9ColumnsSelectorXML = "" ;
         initialize();
         executePrivate();
         // The output is copied after executePrivate, which ends by calling cleanup; the value is
         // read from the field that executePrivate filled.
         aP1_ColumnsSelectorXML=this.AV9ColumnsSelectorXML;
      }

      void executePrivate( )
      {
         /* Saved as the grid state is, under its own key */
         AV9ColumnsSelectorXML = new GeneXus.Programs.wwpbaseobjects.loadgridstate(context).executeUdp( AV8ColumnsSelectorKey);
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

      private string AV8ColumnsSelectorKey ;
      private string AV9ColumnsSelectorXML ;
   }

}
