/*
 * Holds the list of columns that the column-selector procedures build, merge and hand back, each
 * item a SdtWWPColumnsSelector_Column.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtWWPColumnsSelector : GxUserType
   {
      public SdtWWPColumnsSelector( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public GXBaseCollection<SdtWWPColumnsSelector_Column> gxTpr_Columns
      {
         get {
            return gxTv_SdtWWPColumnsSelector_Columns ;
         }

      }

      public void initialize( )
      {
         // The constructor calls initialize, so this collection is never null after construction.
         // The property has no setter, so callers change the list in place.
         gxTv_SdtWWPColumnsSelector_Columns = new GXBaseCollection<SdtWWPColumnsSelector_Column>( context);
      }

      protected GXBaseCollection<SdtWWPColumnsSelector_Column> gxTv_SdtWWPColumnsSelector_Columns ;
   }

}
