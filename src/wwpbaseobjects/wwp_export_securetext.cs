/*
 * Prepares a text for an export cell. If its first character is =, +, - or @, an apostrophe is put
 * in front; otherwise the text comes back unchanged.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class wwp_export_securetext : GXProcedure
   {
      public wwp_export_securetext( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      public wwp_export_securetext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Text ,
                           out string aP1_SecureText )
      {
         this.AV8Text = aP0_Text;
         this.AV9SecureText = "" ;
         initialize();
         executePrivate();
         aP1_SecureText=this.AV9SecureText;
      }

      void executePrivate( )
      {
         /* A cell that a spreadsheet would run as a formula starts with an apostrophe */
         AV10FirstChar = StringUtil.Substring( AV8Text, 1, 1);
         // Substring counts from 1, so this takes the first character. Example: "=SUM(A1)" becomes
         // "'=SUM(A1)", "-5" becomes "'-5", and "5-3" is returned unchanged.
         if ( ( StringUtil.StrCmp(AV10FirstChar, "=") == 0 ) || ( StringUtil.StrCmp(AV10FirstChar, "+") == 0 ) || ( StringUtil.StrCmp(AV10FirstChar, "-") == 0 ) || ( StringUtil.StrCmp(AV10FirstChar, "@") == 0 ) )
         {
            // The apostrophe is put in front of the text rather than replacing its first
            // character, so the whole original text follows it.
            AV9SecureText = "'" + AV8Text;
         }
         else
         {
            AV9SecureText = AV8Text;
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

      public override void initialize( )
      {
         AV10FirstChar = "";
      }

      private string AV8Text ;
      private string AV9SecureText ;
      private string AV10FirstChar ;
   }

}
