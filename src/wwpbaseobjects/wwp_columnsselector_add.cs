/*
 * Builds a column from the given name, display name and visibility, appends it to the selector
 * passed by reference, and hands the same selector back. The new column's order is one more than
 * the number of columns already present, so adding to an empty selector gives order 1.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class wwp_columnsselector_add : GXProcedure
   {
      public wwp_columnsselector_add( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      public wwp_columnsselector_add( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref SdtWWPColumnsSelector aP0_ColumnsSelector ,
                           string aP1_ColumnName ,
                           string aP2_ColumnFormula ,
                           string aP3_DisplayName ,
                           bool aP4_IsVisible ,
                           string aP5_ColumnCategory )
      {
         this.AV8ColumnsSelector = aP0_ColumnsSelector;
         this.AV9ColumnName = aP1_ColumnName;
         this.AV10ColumnFormula = aP2_ColumnFormula;
         this.AV11DisplayName = aP3_DisplayName;
         this.AV12IsVisible = aP4_IsVisible;
         this.AV13ColumnCategory = aP5_ColumnCategory;
         initialize();
         executePrivate();
         // This is the same object the caller passed, changed in place; the ref assignment returns
         // that same reference.
         aP0_ColumnsSelector=this.AV8ColumnsSelector;
      }

      void executePrivate( )
      {
         /* The column goes last, and its order is its position */
         AV14Column = new SdtWWPColumnsSelector_Column(context);
         // A new column object is made on each call, so no two calls share a column instance.
         AV14Column.gxTpr_Columnname = AV9ColumnName;
         AV14Column.gxTpr_Displayname = AV11DisplayName;
         AV14Column.gxTpr_Isvisible = AV12IsVisible;
         // Example: a selector with 3 columns gives the new column order 4. Count is read before
         // Add, so it does not include the new column. The order comes from the count, not from
         // the Order values already stored.
         AV14Column.gxTpr_Order = (short)(AV8ColumnsSelector.gxTpr_Columns.Count+1);
         AV8ColumnsSelector.gxTpr_Columns.Add(AV14Column, 0);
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

      private bool AV12IsVisible ;
      private string AV9ColumnName ;
      private string AV10ColumnFormula ;
      private string AV11DisplayName ;
      private string AV13ColumnCategory ;
      private SdtWWPColumnsSelector AV8ColumnsSelector ;
      private SdtWWPColumnsSelector_Column AV14Column ;
   }

}
