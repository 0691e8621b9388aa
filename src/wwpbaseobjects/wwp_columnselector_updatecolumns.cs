/*
 * Merges a saved column layout into the current one. For each current column it finds the saved
 * column with the same name and copies its visibility and order. Both selectors are passed by
 * reference and handed back, but only the current one is changed. The current list keeps its own
 * items in their own sequence, and saved columns with no current match add nothing.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class wwp_columnselector_updatecolumns : GXProcedure
   {
      public wwp_columnselector_updatecolumns( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      public wwp_columnselector_updatecolumns( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref SdtWWPColumnsSelector aP0_SavedColumnsSelector ,
                           ref SdtWWPColumnsSelector aP1_ColumnsSelector )
      {
         this.AV8SavedColumnsSelector = aP0_SavedColumnsSelector;
         this.AV9ColumnsSelector = aP1_ColumnsSelector;
         initialize();
         executePrivate();
         aP0_SavedColumnsSelector=this.AV8SavedColumnsSelector;
         aP1_ColumnsSelector=this.AV9ColumnsSelector;
      }

      void executePrivate( )
      {
         /* Each column takes the visibility and order that were saved for it; the saved columns that no longer exist are left out */
         AV12GXV1 = 1;
         // Collection items count from 1, so both loops run from 1 to Count inclusive. Example:
         // current columns A, B, C with saved columns B (hidden, order 1), A (visible, order 2)
         // and X give A visible with order 2 and B hidden with order 1. C keeps its own values,
         // and X is ignored.
         while ( AV12GXV1 <= AV9ColumnsSelector.gxTpr_Columns.Count )
         {
            AV10Column = AV9ColumnsSelector.gxTpr_Columns.Item(AV12GXV1);
            AV13GXV2 = 1;
            while ( AV13GXV2 <= AV8SavedColumnsSelector.gxTpr_Columns.Count )
            {
               AV11SavedColumn = AV8SavedColumnsSelector.gxTpr_Columns.Item(AV13GXV2);
               // Names must match as StrCmp compares them. The break ends the inner loop at the
               // first match, so a later saved column with the same name is never used.
               if ( StringUtil.StrCmp(AV11SavedColumn.gxTpr_Columnname, AV10Column.gxTpr_Columnname) == 0 )
               {
                  // Only visibility and order are copied; the current column keeps its own display
                  // name.
                  AV10Column.gxTpr_Isvisible = AV11SavedColumn.gxTpr_Isvisible;
                  AV10Column.gxTpr_Order = AV11SavedColumn.gxTpr_Order;
                  if (true) break;
               }
               AV13GXV2 = AV13GXV2+1;
            }
            AV12GXV1 = AV12GXV1+1;
         }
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

      private int AV12GXV1 ;
      private int AV13GXV2 ;
      private SdtWWPColumnsSelector AV8SavedColumnsSelector ;
      private SdtWWPColumnsSelector AV9ColumnsSelector ;
      private SdtWWPColumnsSelector_Column AV10Column ;
      private SdtWWPColumnsSelector_Column AV11SavedColumn ;
   }

}
