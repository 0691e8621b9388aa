/*
 * Looks up one row of the UserCustomizations table by the signed-in user's GAM id and a key from
 * the caller, and returns its value column as XML text. loadgridstate__default declares the single
 * cursor, its SQL and its parameter types, and copies the result column into the buffer that
 * initialize gives to the DataStoreProvider. executePrivate runs cursor 0, reads the buffer if a
 * row came back, and closes the cursor. initialize must run before executePrivate, because it
 * builds pr_default and the buffer.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web.Security;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class loadgridstate : GXProcedure
   {
      public loadgridstate( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      public loadgridstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Returns the text directly instead of through an out parameter; loadcolumnsselectorstate
      /// uses this form. The result is reset to empty before each run.
      /// </summary>
      public string executeUdp( string aP0_GridStateKey )
      {
         this.AV8GridStateKey = aP0_GridStateKey;
         this.AV9GridStateXML = "" ;
         initialize();
         executePrivate();
         return AV9GridStateXML ;
      }

      void executePrivate( )
      {
         /* The state that the signed-in user saved last under the key, or "" */
         AV10UserId = GAM.GetUserId( context);
         /* Using cursor P000U2 */
         pr_default.execute(0, new Object[] {AV10UserId, AV8GridStateKey});
         // The cursor arguments follow the order of its ParDef list: user id first, then key.
         // Status 101 means no row was read, so the XML keeps the empty string set in executeUdp.
         // Otherwise only the first row read is used.
         if ( (pr_default.getStatus(0) != 101) )
         {
            // getResults has already written the row's column into this one-slot array, so the
            // value is taken from index 0.
            A3UserCustomizationsValue = P000U2_A3UserCustomizationsValue[0];
            AV9GridStateXML = A3UserCustomizationsValue;
         }
         pr_default.close(0);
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
         AV10UserId = "";
         A3UserCustomizationsValue = "";
         // This one-element array is the buffer for cursor 0. The provider receives it as
         // buffers[0], and getResults writes the column into slot 0. The array read in
         // executePrivate must therefore be this same array.
         P000U2_A3UserCustomizationsValue = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new loadgridstate__default(),
            new Object[][] {
                new Object[] {
               P000U2_A3UserCustomizationsValue
               }
            }
         );
      }

      private string AV8GridStateKey ;
      private string AV9GridStateXML ;
      private string AV10UserId ;
      private string A3UserCustomizationsValue ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P000U2_A3UserCustomizationsValue ;
   }

   public class loadgridstate__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so all instances share it; it is built only once, on the first getCursors call.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000U2;
            // The user id and key parameters are declared with lengths 40 and 200. Their order
            // matches the arguments passed to pr_default.execute.
            prmP000U2 = new Object[] {
            new ParDef("AV10UserId",GXType.VarChar,40,0) ,
            new ParDef("AV8GridStateKey",GXType.VarChar,200,0)
            };
            def = new CursorDef[] {
                new CursorDef("P000U2", "SELECT UserCustomizationsValue FROM UserCustomizations WHERE UserCustomizationsId = :AV10UserId and UserCustomizationsKey = :AV8GridStateKey", GxErrorMask.GX_NOMASK,prmP000U2)
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Cursor 0 has one result column. It is read as text and written to the first slot
               // of the string array in buf[0].
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  return;
         }
      }

   }

}
