/*
 * Exports the rows of the CCSGrupo table to a semicolon-separated CSV file and returns it as a
 * download, using the filters, dynamic filters and column choices saved for the GrupoSysWW grid.
 * After an authorization check, executePrivate runs its routines in a fixed order. S111 creates
 * and opens a randomly named file. S201 reads the saved grid state into filter fields, calling
 * S131 for up to three dynamic filters. S141 settles the column list and writes the title line,
 * S161 queries the table and writes one line per row, and S191 closes the file and attaches it to
 * the response. The routines share state only through instance fields and stop the chain by
 * leaving returnInSub set, while gruposyswwexportcsv__default builds the SQL from the filter
 * values and copies each fetched row into the single-slot P00862_ arrays that S161 reads.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Reorg;
using GeneXus.Resources;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Web.Security;
namespace GeneXus.Programs
{
   /// <summary>
   /// Web procedure marked as needing session state, because S141 and S201 read the column layout
   /// and the grid state from the session.
   /// </summary>
   public class gruposyswwexportcsv : GXWebProcedure, System.Web.SessionState.IRequiresSessionState
   {
      /// <summary>
      /// HTTP entry point: ensures a session cookie exists, reads the first request parameter when
      /// none has been read yet, runs the export only while GxWebError is zero, and always ends
      /// with cleanup.
      /// </summary>
      public override void webExecute( )
      {
         context.SetDefaultTheme("WorkWithPlusTheme");
         initialize();
         // A missing or blank GX_SESSION_ID cookie is replaced by one holding the encryption key
         // encrypted with the server key; the next line decrypts whatever the cookie holds into
         // GXKey.
         if ( string.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
         {
            gxcookieaux = context.SetCookie( "GX_SESSION_ID", Encrypt64( Crypto.GetEncryptionKey( ), Crypto.GetServerKey( )), "", DateTime.MinValue, "", context.GetHttpSecure( ));
         }
         GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
         // Nothing in this class assigns nGotPars, so it stays zero and the first web parameter is
         // taken here on every request.
         if ( nGotPars == 0 )
         {
            entryPointCalled = false;
            gxfirstwebparm = GetNextPar( );
            toggleJsOutput = isJsOutputEnabled( );
            if ( toggleJsOutput )
            {
            }
         }
         // A nonzero GxWebError skips the export entirely but still reaches cleanup below.
         if ( GxWebError == 0 )
         {
            executePrivate();
         }
         cleanup();
      }

      /// <summary>
      /// Standalone constructor: creates its own context and loads the data stores; IsMain = true
      /// makes cleanup close the connections when the run ends.
      /// </summary>
      public gruposyswwexportcsv( )
      {
         context = new GeneXus.Application.GxContext();
         DataStoreUtil.LoadDataStores( context);
         dsEvvorioReport = context.GetDataStore("EvvorioReport");
         dsAzure = context.GetDataStore("Azure");
         dsActa = context.GetDataStore("Acta");
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Constructor for calls from other programs: reuses the caller's context, and IsMain = false
      /// keeps cleanup from closing the caller's connections.
      /// </summary>
      public gruposyswwexportcsv( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsEvvorioReport = context.GetDataStore("EvvorioReport");
         dsAzure = context.GetDataStore("Azure");
         dsActa = context.GetDataStore("Acta");
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Synchronous call path; initialize must come first because executePrivate relies on the
      /// file object, session, grid state and data store provider that it creates.
      /// </summary>
      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the export on a fresh instance through Submit: the new instance takes the submit
      /// configuration from this context and is initialized before being passed as the state object
      /// to executePrivateCatch.
      /// </summary>
      public void executeSubmit( )
      {
         gruposyswwexportcsv objgruposyswwexportcsv;
         objgruposyswwexportcsv = new gruposyswwexportcsv();
         objgruposyswwexportcsv.context.SetSubmitInitialConfig(context);
         objgruposyswwexportcsv.initialize();
         Submit( executePrivateCatch,objgruposyswwexportcsv);
      }

      /// <summary>
      /// Callback for Submit: casts stateInfo back to this class, runs the export, logs any
      /// exception to the event log under "Design" and rethrows it so the caller still sees the
      /// failure.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gruposyswwexportcsv)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Main sequence. The file must be open before S141 writes titles. S201 must fill the filter
      /// fields before S161 builds the query. S141 must fill AV16ColumnsSelector before S161 walks
      /// it, or every data line would come out empty.
      /// </summary>
      void executePrivate( )
      {
         // When the functionality key check denies access, the whole export is skipped: no file is
         // created and only the pending redirect and cleanup below run.
         new GeneXus.Programs.wwpbaseobjects.secgamisauthbyfunctionalitykey(context ).execute( "gruposysww_Execute", out  AV8IsAuthorized) ;
         if ( AV8IsAuthorized )
         {
            new GeneXus.Programs.wwpbaseobjects.loadwwpcontext(context ).execute(  out  AV9WWPContext) ;
            // Each routine clears returnInSub on entry and sets it to abort; testing it after
            // every call stops the sequence at the first failure, such as a file error reported by
            // S121, and cleans up before returning.
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            S201 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            S141 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            S161 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            S191 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
         }
         // Reached after a full export and also when access was denied; a redirect queued during
         // the run is carried out here and its location cleared.
         if ( context.WillRedirect( ) )
         {
            context.Redirect( context.wjLoc);
            context.wjLoc = "";
         }
         cleanup();
      }

      /// <summary>
      /// Creates the output file under a random name and opens it for writing, running S121 after
      /// each step so a failed create or open stops the run before anything is written.
      /// </summary>
      protected void S111( )
      {
         /* 'TEXTFILECREATE' Routine */
         returnInSub = false;
         // GetSecureRandom(100000000) yields 0 to 99999999, at most eight digits, which is the
         // length given to Str on the next line.
         AV14Random = GetSecureRandom( 100000000);
         // Str formats the number into eight characters and Trim removes the padding, so a random
         // value of 12345 gives the name GrupoSysWWExportCSV-12345.csv.
         AV12Filename = "GrupoSysWWExportCSV-" + StringUtil.Trim( StringUtil.Str( AV14Random, 8, 0)) + ".csv";
         // The name set on Source is the one S191 later resolves with GetAbsoluteName and attaches
         // to the response.
         AV11TextFile.Source = AV12Filename;
         // S121 after Create reports a failed create to the client and sets returnInSub, which
         // this routine passes up to executePrivate.
         AV11TextFile.Create();
         S121 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
         // The file is opened for writing only after a successful Create; the second S121 catches
         // a failed open the same way.
         AV11TextFile.OpenWrite("");
         S121 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Draws four bytes from the platform cryptographic generator, reads them as an unsigned
      /// 32-bit integer and reduces it modulo maxExclusive, so the result lies in 0 to maxExclusive
      /// - 1; maxExclusive must be positive, because zero makes the unsigned modulo throw a
      /// divide-by-zero exception.
      /// </summary>
      private static int GetSecureRandom( int maxExclusive )
      {
         byte[] randomBytes = new byte[4];
         // A new generator is created and disposed on every call, so no generator state is kept
         // between exports.
         using ( System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create( ) )
         {
            rng.GetBytes(randomBytes);
         }
         // Worked example: bytes read as 300000005 give 300000005 % 100000000 = 5, which the
         // caller turns into the name suffix 5.
         return (int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)maxExclusive);
      }

      /// <summary>
      /// Copies up to three dynamic filters from AV45GridState into selector, operator and value
      /// fields; a filter whose selector is not CCSGRUPODESCRIPCION only has its selector recorded,
      /// so conditional_P00862 adds no condition for it.
      /// </summary>
      protected void S131( )
      {
         /* 'FILTERDYNAMICFILTERS' Routine */
         returnInSub = false;
         // Item is 1-based, so Item(1) is the first dynamic filter; with an empty list all three
         // filters keep the empty values set by initialize.
         if ( AV45GridState.gxTpr_Dynamicfilters.Count >= 1 )
         {
            AV43GridStateDynamicFilter = AV45GridState.gxTpr_Dynamicfilters.Item(1);
            AV32DynamicFiltersSelector1 = AV43GridStateDynamicFilter.gxTpr_Selected;
            if ( StringUtil.StrCmp(AV32DynamicFiltersSelector1, "CCSGRUPODESCRIPCION") == 0 )
            {
               AV33DynamicFiltersOperator1 = AV43GridStateDynamicFilter.gxTpr_Operator;
               AV34CCSGrupoDescripcion1 = AV43GridStateDynamicFilter.gxTpr_Value;
            }
            // The second and third filters carry an enabled flag, set simply because the list is
            // that long; the first has none, and conditional_P00862 applies it whenever its
            // selector and value qualify.
            if ( AV45GridState.gxTpr_Dynamicfilters.Count >= 2 )
            {
               AV35DynamicFiltersEnabled2 = true;
               AV43GridStateDynamicFilter = AV45GridState.gxTpr_Dynamicfilters.Item(2);
               AV36DynamicFiltersSelector2 = AV43GridStateDynamicFilter.gxTpr_Selected;
               if ( StringUtil.StrCmp(AV36DynamicFiltersSelector2, "CCSGRUPODESCRIPCION") == 0 )
               {
                  AV37DynamicFiltersOperator2 = AV43GridStateDynamicFilter.gxTpr_Operator;
                  AV38CCSGrupoDescripcion2 = AV43GridStateDynamicFilter.gxTpr_Value;
               }
               if ( AV45GridState.gxTpr_Dynamicfilters.Count >= 3 )
               {
                  AV39DynamicFiltersEnabled3 = true;
                  AV43GridStateDynamicFilter = AV45GridState.gxTpr_Dynamicfilters.Item(3);
                  AV40DynamicFiltersSelector3 = AV43GridStateDynamicFilter.gxTpr_Selected;
                  if ( StringUtil.StrCmp(AV40DynamicFiltersSelector3, "CCSGRUPODESCRIPCION") == 0 )
                  {
                     AV41DynamicFiltersOperator3 = AV43GridStateDynamicFilter.gxTpr_Operator;
                     AV42CCSGrupoDescripcion3 = AV43GridStateDynamicFilter.gxTpr_Value;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Settles which columns are exported and in what order, then writes the title line from the
      /// display names of the visible columns.
      /// </summary>
      protected void S141( )
      {
         /* 'WRITECOLUMNTITLES' Routine */
         returnInSub = false;
         AV15TextFileLine = "";
         // A layout saved in the session under GrupoSysWWColumnsSelector takes precedence;
         // otherwise S151 builds the default layout and merges the stored user customisation.
         if ( StringUtil.StrCmp(AV20Session.Get("GrupoSysWWColumnsSelector"), "") != 0 )
         {
            AV19ColumnsSelectorXML = AV20Session.Get("GrupoSysWWColumnsSelector");
            AV16ColumnsSelector.FromXml(AV19ColumnsSelectorXML, null, "", "");
         }
         else
         {
            S151 ();
            if ( returnInSub )
            {
               returnInSub = true;
               if (true) return;
            }
         }
         // Nine more columns are appended as visible whatever the saved layout says. Each gets an
         // Order one past the current column count: with seven columns loaded, Host gets 8, Base 9
         // and so on up to URL at 16.
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoHost";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "Host";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoBase";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "Base";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoPort";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "Port";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoToken";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "Token";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoUser";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "User";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoPasswd";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "Passwd";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoExecute";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "Execute";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoSecurity";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "Security";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV18ColumnsSelector_Column.gxTpr_Isvisible = true;
         AV18ColumnsSelector_Column.gxTpr_Columnname = "CCSGrupoURL";
         AV18ColumnsSelector_Column.gxTpr_Displayname = "URL";
         AV18ColumnsSelector_Column.gxTpr_Order = (short)(AV16ColumnsSelector.gxTpr_Columns.Count+1);
         AV16ColumnsSelector.gxTpr_Columns.Add(AV18ColumnsSelector_Column, 0);
         // Sorting by Order fixes the sequence that both the title line and every data line in
         // S161 follow, which keeps headers aligned with values.
         AV16ColumnsSelector.gxTpr_Columns.Sort("Order");
         // Walks the sorted columns from position 1 to Count, the 1-based indexing the collection
         // uses.
         AV119GXV1 = 1;
         while ( AV119GXV1 <= AV16ColumnsSelector.gxTpr_Columns.Count )
         {
            AV18ColumnsSelector_Column = AV16ColumnsSelector.gxTpr_Columns.Item(AV119GXV1);
            if ( AV18ColumnsSelector_Column.gxTpr_Isvisible )
            {
               // Each visible name is prefixed with a separator and any semicolon in it becomes a
               // comma so it cannot split the header; the line therefore starts with one extra
               // ';'.
               AV15TextFileLine = AV15TextFileLine + ";" + StringUtil.StringReplace( AV18ColumnsSelector_Column.gxTpr_Displayname, ";", ",");
            }
            AV119GXV1 = AV119GXV1+1;
         }
         // Substring from position 2 drops that leading ';', so ";Pais Código;Sistema" is written
         // as "Pais Código;Sistema"; with no visible column nothing is written at all.
         if ( StringUtil.Len( AV15TextFileLine) > 0 )
         {
            AV11TextFile.WriteLine(StringUtil.Substring( AV15TextFileLine, 2, -1));
         }
      }

      /// <summary>
      /// Copies the filter fields into the AV121 to AV144 values, hands them to the dynamic query,
      /// turns free-text filters into LIKE patterns and writes one CSV line per fetched row, in the
      /// same column order as the titles.
      /// </summary>
      protected void S161( )
      {
         /* 'LOADDATA' Routine */
         returnInSub = false;
         // These copies are the values actually passed to dynParam and execute, so a filter field
         // changed after this block would not affect the query.
         AV121Gruposyswwds_1_dynamicfiltersselector1 = AV32DynamicFiltersSelector1;
         AV122Gruposyswwds_2_dynamicfiltersoperator1 = AV33DynamicFiltersOperator1;
         AV123Gruposyswwds_3_ccsgrupodescripcion1 = AV34CCSGrupoDescripcion1;
         AV124Gruposyswwds_4_dynamicfiltersenabled2 = AV35DynamicFiltersEnabled2;
         AV125Gruposyswwds_5_dynamicfiltersselector2 = AV36DynamicFiltersSelector2;
         AV126Gruposyswwds_6_dynamicfiltersoperator2 = AV37DynamicFiltersOperator2;
         AV127Gruposyswwds_7_ccsgrupodescripcion2 = AV38CCSGrupoDescripcion2;
         AV128Gruposyswwds_8_dynamicfiltersenabled3 = AV39DynamicFiltersEnabled3;
         AV129Gruposyswwds_9_dynamicfiltersselector3 = AV40DynamicFiltersSelector3;
         AV130Gruposyswwds_10_dynamicfiltersoperator3 = AV41DynamicFiltersOperator3;
         AV131Gruposyswwds_11_ccsgrupodescripcion3 = AV42CCSGrupoDescripcion3;
         AV132Gruposyswwds_12_tftbcountry = AV47TFtbCountry;
         AV133Gruposyswwds_13_tftbcountry_sel = AV48TFtbCountry_Sel;
         AV134Gruposyswwds_14_tfccsgrupoid = AV49TFCCSGrupoID;
         AV135Gruposyswwds_15_tfccsgrupoid_sel = AV50TFCCSGrupoID_Sel;
         AV136Gruposyswwds_16_tfccsgrupodescripcion = AV51TFCCSGrupoDescripcion;
         AV137Gruposyswwds_17_tfccsgrupodescripcion_sel = AV52TFCCSGrupoDescripcion_Sel;
         AV138Gruposyswwds_18_tfccsgrupoestado_sels = AV71TFCCSGrupoEstado_Sels;
         AV139Gruposyswwds_19_tfccsgrupousuario = AV72TFCCSGrupoUsuario;
         AV140Gruposyswwds_20_tfccsgrupousuario_sel = AV73TFCCSGrupoUsuario_Sel;
         AV141Gruposyswwds_21_tfccsgrupofecha = AV74TFCCSGrupoFecha;
         AV142Gruposyswwds_22_tfccsgrupofecha_to = AV75TFCCSGrupoFecha_To;
         AV143Gruposyswwds_23_tfccsgrupohora = AV76TFCCSGrupoHora;
         AV144Gruposyswwds_24_tfccsgrupohora_sel = AV77TFCCSGrupoHora_Sel;
         // dynParam passes the constraint values in the exact order of the conditional_P00862
         // parameters, and getDynamicStatement casts them by position, so adding or moving a
         // filter means changing this array, that signature and the cast list together.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              A454CCSGrupoEstado ,
                                              AV138Gruposyswwds_18_tfccsgrupoestado_sels ,
                                              AV121Gruposyswwds_1_dynamicfiltersselector1 ,
                                              AV122Gruposyswwds_2_dynamicfiltersoperator1 ,
                                              AV123Gruposyswwds_3_ccsgrupodescripcion1 ,
                                              AV124Gruposyswwds_4_dynamicfiltersenabled2 ,
                                              AV125Gruposyswwds_5_dynamicfiltersselector2 ,
                                              AV126Gruposyswwds_6_dynamicfiltersoperator2 ,
                                              AV127Gruposyswwds_7_ccsgrupodescripcion2 ,
                                              AV128Gruposyswwds_8_dynamicfiltersenabled3 ,
                                              AV129Gruposyswwds_9_dynamicfiltersselector3 ,
                                              AV130Gruposyswwds_10_dynamicfiltersoperator3 ,
                                              AV131Gruposyswwds_11_ccsgrupodescripcion3 ,
                                              AV133Gruposyswwds_13_tftbcountry_sel ,
                                              AV132Gruposyswwds_12_tftbcountry ,
                                              AV135Gruposyswwds_15_tfccsgrupoid_sel ,
                                              AV134Gruposyswwds_14_tfccsgrupoid ,
                                              AV137Gruposyswwds_17_tfccsgrupodescripcion_sel ,
                                              AV136Gruposyswwds_16_tfccsgrupodescripcion ,
                                              AV138Gruposyswwds_18_tfccsgrupoestado_sels.Count ,
                                              AV140Gruposyswwds_20_tfccsgrupousuario_sel ,
                                              AV139Gruposyswwds_19_tfccsgrupousuario ,
                                              AV141Gruposyswwds_21_tfccsgrupofecha ,
                                              AV142Gruposyswwds_22_tfccsgrupofecha_to ,
                                              AV144Gruposyswwds_24_tfccsgrupohora_sel ,
                                              AV143Gruposyswwds_23_tfccsgrupohora ,
                                              A319CCSGrupoDescripcion ,
                                              A1tbCountry ,
                                              A2CCSGrupoID ,
                                              A1154CCSGrupoUsuario ,
                                              A1155CCSGrupoFecha ,
                                              A1156CCSGrupoHora ,
                                              AV29OrderedBy ,
                                              AV30OrderedDsc } ,
                                              new int[]{
                                              2, 10, 2, 10, 2, 10, 2, 3, 8, 8, 10, 10, 8, 10, 10, 2, 10
                                              }
         });
         // Dynamic-filter patterns are trimmed and given a trailing '%', so a value "abc" matches
         // every description or ID that starts with "abc".
         lV123Gruposyswwds_3_ccsgrupodescripcion1 = StringUtil.Concat( StringUtil.RTrim( AV123Gruposyswwds_3_ccsgrupodescripcion1), "%", "");
         lV127Gruposyswwds_7_ccsgrupodescripcion2 = StringUtil.Concat( StringUtil.RTrim( AV127Gruposyswwds_7_ccsgrupodescripcion2), "%", "");
         lV131Gruposyswwds_11_ccsgrupodescripcion3 = StringUtil.Concat( StringUtil.RTrim( AV131Gruposyswwds_11_ccsgrupodescripcion3), "%", "");
         // Fixed-length filters are padded with '%' up to the column width instead: country "CL"
         // becomes "CL%" (3), and an ID "G1" becomes "G1" followed by eighteen '%' (20). The
         // widths match the Char sizes declared for these parameters in cursorDefinitions.
         lV132Gruposyswwds_12_tftbcountry = StringUtil.PadR( StringUtil.RTrim( AV132Gruposyswwds_12_tftbcountry), 3, "%");
         lV134Gruposyswwds_14_tfccsgrupoid = StringUtil.PadR( StringUtil.RTrim( AV134Gruposyswwds_14_tfccsgrupoid), 20, "%");
         // The description column filter uses the same trailing '%' form as the dynamic filters,
         // matching its VarChar parameter.
         lV136Gruposyswwds_16_tfccsgrupodescripcion = StringUtil.Concat( StringUtil.RTrim( AV136Gruposyswwds_16_tfccsgrupodescripcion), "%", "");
         // Usuario is padded with '%' to 30 characters, the width declared for its parameter.
         lV139Gruposyswwds_19_tfccsgrupousuario = StringUtil.PadR( StringUtil.RTrim( AV139Gruposyswwds_19_tfccsgrupousuario), 30, "%");
         // Hora is padded to 8, so "10" becomes "10%%%%%%". The following execute binds values in
         // the parameter order of cursorDefinitions, each dynamic-filter pattern twice because its
         // condition tests both description and ID.
         lV143Gruposyswwds_23_tfccsgrupohora = StringUtil.PadR( StringUtil.RTrim( AV143Gruposyswwds_23_tfccsgrupohora), 8, "%");
         /* Using cursor P00862 */
         pr_default.execute(0, new Object[] {lV123Gruposyswwds_3_ccsgrupodescripcion1, lV123Gruposyswwds_3_ccsgrupodescripcion1, lV127Gruposyswwds_7_ccsgrupodescripcion2, lV127Gruposyswwds_7_ccsgrupodescripcion2, lV131Gruposyswwds_11_ccsgrupodescripcion3, lV131Gruposyswwds_11_ccsgrupodescripcion3, lV132Gruposyswwds_12_tftbcountry, AV133Gruposyswwds_13_tftbcountry_sel, lV134Gruposyswwds_14_tfccsgrupoid, AV135Gruposyswwds_15_tfccsgrupoid_sel, lV136Gruposyswwds_16_tfccsgrupodescripcion, AV137Gruposyswwds_17_tfccsgrupodescripcion_sel, lV139Gruposyswwds_19_tfccsgrupousuario, AV140Gruposyswwds_20_tfccsgrupousuario_sel, AV141Gruposyswwds_21_tfccsgrupofecha, AV142Gruposyswwds_22_tfccsgrupofecha_to, lV143Gruposyswwds_23_tfccsgrupohora, AV144Gruposyswwds_24_tfccsgrupohora_sel});
         // Rows are read while the status of cursor 0 differs from 101; readNext at the bottom
         // advances, and every early exit closes cursor 0 before returning.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // getResults has filled slot 0 of each P00862_ array with the current row, and the
            // values are copied into the A fields before the next readNext overwrites them. The n
            // flags record SQL nulls, but the export writes each field value either way.
            A1156CCSGrupoHora = P00862_A1156CCSGrupoHora[0];
            n1156CCSGrupoHora = P00862_n1156CCSGrupoHora[0];
            A1155CCSGrupoFecha = P00862_A1155CCSGrupoFecha[0];
            n1155CCSGrupoFecha = P00862_n1155CCSGrupoFecha[0];
            A1154CCSGrupoUsuario = P00862_A1154CCSGrupoUsuario[0];
            n1154CCSGrupoUsuario = P00862_n1154CCSGrupoUsuario[0];
            A454CCSGrupoEstado = P00862_A454CCSGrupoEstado[0];
            n454CCSGrupoEstado = P00862_n454CCSGrupoEstado[0];
            A2CCSGrupoID = P00862_A2CCSGrupoID[0];
            A1tbCountry = P00862_A1tbCountry[0];
            A319CCSGrupoDescripcion = P00862_A319CCSGrupoDescripcion[0];
            n319CCSGrupoDescripcion = P00862_n319CCSGrupoDescripcion[0];
            A445CCSGrupoHost = P00862_A445CCSGrupoHost[0];
            n445CCSGrupoHost = P00862_n445CCSGrupoHost[0];
            A446CCSGrupoBase = P00862_A446CCSGrupoBase[0];
            n446CCSGrupoBase = P00862_n446CCSGrupoBase[0];
            A447CCSGrupoPort = P00862_A447CCSGrupoPort[0];
            n447CCSGrupoPort = P00862_n447CCSGrupoPort[0];
            A448CCSGrupoToken = P00862_A448CCSGrupoToken[0];
            n448CCSGrupoToken = P00862_n448CCSGrupoToken[0];
            A449CCSGrupoUser = P00862_A449CCSGrupoUser[0];
            n449CCSGrupoUser = P00862_n449CCSGrupoUser[0];
            A450CCSGrupoPasswd = P00862_A450CCSGrupoPasswd[0];
            n450CCSGrupoPasswd = P00862_n450CCSGrupoPasswd[0];
            A451CCSGrupoExecute = P00862_A451CCSGrupoExecute[0];
            n451CCSGrupoExecute = P00862_n451CCSGrupoExecute[0];
            A452CCSGrupoSecurity = P00862_A452CCSGrupoSecurity[0];
            n452CCSGrupoSecurity = P00862_n452CCSGrupoSecurity[0];
            A453CCSGrupoURL = P00862_A453CCSGrupoURL[0];
            n453CCSGrupoURL = P00862_n453CCSGrupoURL[0];
            // Every row starts from an empty line and a zero count of written columns.
            AV15TextFileLine = "";
            AV25VisibleColumnCount = 0;
            // S172 and S182 bracket the work done for each row; both only clear returnInSub, so
            // with this code the row loop always runs through.
            S172 ();
            if ( returnInSub )
            {
               pr_default.close(0);
               returnInSub = true;
               if (true) return;
            }
            AV145GXV2 = 1;
            // Walks the same sorted selector as the title line so each value lands under its
            // header.
            while ( AV145GXV2 <= AV16ColumnsSelector.gxTpr_Columns.Count )
            {
               AV18ColumnsSelector_Column = AV16ColumnsSelector.gxTpr_Columns.Item(AV145GXV2);
               if ( AV18ColumnsSelector_Column.gxTpr_Isvisible )
               {
                  // A separator goes before every visible column except the first, so n visible
                  // columns always give n - 1 semicolons, even when a value is empty.
                  if ( AV25VisibleColumnCount > 0 )
                  {
                     AV15TextFileLine += ";";
                  }
                  // Column names are matched exactly; a visible column matching none of these
                  // branches adds nothing but still counts, leaving an empty field between its
                  // separators.
                  if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "tbCountry") == 0 )
                  {
                     // Text values have ';' replaced by ',' so they stay in one field, then pass
                     // through wwp_export_securetext, and its out value is what gets appended.
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1tbCountry, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoID") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A2CCSGrupoID, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoDescripcion") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A319CCSGrupoDescripcion, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoEstado") == 0 )
                  {
                     // Estado 0 is written as "Activo" and 1 as "Bloqueado"; any other value
                     // leaves the field empty while the separator before it stays.
                     if ( A454CCSGrupoEstado == 0 )
                     {
                        AV15TextFileLine += "Activo";
                     }
                     else if ( A454CCSGrupoEstado == 1 )
                     {
                        AV15TextFileLine += "Bloqueado";
                     }
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoUsuario") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1154CCSGrupoUsuario, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoFecha") == 0 )
                  {
                     // The date goes through localUtil.DToC with '/' as separator instead of
                     // wwp_export_securetext.
                     AV15TextFileLine += context.localUtil.DToC( A1155CCSGrupoFecha, 2, "/");
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoHora") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1156CCSGrupoHora, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoHost") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A445CCSGrupoHost, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoBase") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A446CCSGrupoBase, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoPort") == 0 )
                  {
                     // Str with length 6 pads the port on the left, so 8080 is written as "
                     // 8080"; as a number it needs no semicolon replacement.
                     AV15TextFileLine += StringUtil.Str( A447CCSGrupoPort, 6, 0);
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoToken") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A448CCSGrupoToken, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoUser") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A449CCSGrupoUser, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoPasswd") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A450CCSGrupoPasswd, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoExecute") == 0 )
                  {
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A451CCSGrupoExecute, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoSecurity") == 0 )
                  {
                     // Security is written with Str at length 1 and no decimals.
                     AV15TextFileLine += StringUtil.Str( A452CCSGrupoSecurity, 1, 0);
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "CCSGrupoURL") == 0 )
                  {
                     // The URL is the only value also cleared of line feeds (character 10).
                     // Semicolons are replaced first, then each line feed becomes a space, so one
                     // row stays on one line of the file.
                     AV31NewLine = StringUtil.Chr( 10);
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( StringUtil.StringReplace( A453CCSGrupoURL, ";", ","), AV31NewLine, " "), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  // Counted for every visible column, matched or not, which drives the separator
                  // rule above.
                  AV25VisibleColumnCount = AV25VisibleColumnCount+1;
               }
               AV145GXV2 = AV145GXV2+1;
            }
            S182 ();
            if ( returnInSub )
            {
               pr_default.close(0);
               returnInSub = true;
               if (true) return;
            }
            // Written even when no column is visible, which then yields an empty line per row.
            AV11TextFile.WriteLine(AV15TextFileLine);
            pr_default.readNext(0);
         }
         // Closes cursor 0 after the last row, so the cursor never stays open past this routine.
         pr_default.close(0);
      }

      /// <summary>
      /// Closes the file, and only when it closed without error marks the response as CSV and
      /// attaches the file.
      /// </summary>
      protected void S191( )
      {
         /* 'CLOSECSV' Routine */
         returnInSub = false;
         AV11TextFile.Close();
         // S121 after Close turns a close failure into an error message in the response instead of
         // a file.
         S121 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
         if ( AV11TextFile.ErrCode == 0 )
         {
            // Both headers are skipped for Ajax requests, but the file is still attached.
            if ( ! context.isAjaxRequest( ) )
            {
               AV28HttpResponse.AppendHeader("Content-Type", "text/csv");
            }
            if ( ! context.isAjaxRequest( ) )
            {
               // The download name is always GrupoSysWWExportCSV.csv, whatever random name the
               // file has on disk.
               AV28HttpResponse.AppendHeader("Content-Disposition", "attachment;filename=GrupoSysWWExportCSV.csv");
            }
            // The file is attached by its absolute path, resolved from the Source set in S111.
            AV28HttpResponse.AddFile(AV11TextFile.GetAbsoluteName());
         }
      }

      /// <summary>
      /// Shared file-status check. On a nonzero ErrCode it clears the file name, closes the file,
      /// writes the error description as the response body, sets nUserReturn and performs any
      /// queued redirect. It then sets returnInSub so every caller up the chain stops.
      /// </summary>
      protected void S121( )
      {
         /* 'CHECKSTATUS' Routine */
         returnInSub = false;
         // ErrCode zero means the last file operation succeeded, and the routine leaves
         // returnInSub cleared.
         if ( AV11TextFile.ErrCode != 0 )
         {
            AV12Filename = "";
            AV13ErrorMessage = AV11TextFile.ErrDescription;
            AV11TextFile.Close();
            AV28HttpResponse.AddString(AV13ErrorMessage);
            context.nUserReturn = 1;
            if (context.WillRedirect())
            {
               context.Redirect(context.wjLoc);
               context.wjLoc = "";
            }
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Builds the default seven columns (country, ID, description, estado, usuario, fecha, hora),
      /// all visible. When a customisation is stored under GrupoSysWWColumnsSelector, it is loaded
      /// into AV17ColumnsSelectorAux and applied to AV16ColumnsSelector by reference through
      /// wwp_columnselector_updatecolumns.
      /// </summary>
      protected void S151( )
      {
         /* 'GETCOLUMNSDATA' Routine */
         returnInSub = false;
         // A new selector object discards whatever an earlier call left in AV16ColumnsSelector.
         AV16ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector,  "tbCountry",  "",  "Pais Código",  true,  "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector,  "CCSGrupoID",  "",  "Sistema",  true,  "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector,  "CCSGrupoDescripcion",  "",  "Descripcion",  true,  "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector,  "CCSGrupoEstado",  "",  "Estado",  true,  "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector,  "CCSGrupoUsuario",  "",  "Grupo Usuario",  true,  "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector,  "CCSGrupoFecha",  "",  "Grupo Fecha",  true,  "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector,  "CCSGrupoHora",  "",  "Grupo Hora",  true,  "") ;
         new GeneXus.Programs.wwpbaseobjects.loadcolumnsselectorstate(context ).execute(  "GrupoSysWWColumnsSelector", out  AV21UserCustomValue) ;
         // An empty or blank stored value keeps the defaults unchanged.
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV21UserCustomValue)) )
         {
            AV17ColumnsSelectorAux.FromXml(AV21UserCustomValue, null, "", "");
            new GeneXus.Programs.wwpbaseobjects.wwp_columnselector_updatecolumns(context ).execute( ref  AV17ColumnsSelectorAux, ref  AV16ColumnsSelector) ;
         }
      }

      /// <summary>
      /// Restores the grid state, from the session when present and otherwise from loadgridstate.
      /// It then copies the ordering, the column filters and, through S131, the dynamic filters
      /// into the fields S161 reads.
      /// </summary>
      protected void S201( )
      {
         /* 'GETGRIDSTATE' Routine */
         returnInSub = false;
         if ( StringUtil.StrCmp(AV20Session.Get("GrupoSysWWGridState"), "") == 0 )
         {
            AV45GridState.FromXml(new GeneXus.Programs.wwpbaseobjects.loadgridstate(context).executeUdp( "GrupoSysWWGridState"), null, "", "");
         }
         else
         {
            AV45GridState.FromXml(AV20Session.Get("GrupoSysWWGridState"), null, "", "");
         }
         // Ordering values are passed to the query builder together with the filters.
         AV29OrderedBy = AV45GridState.gxTpr_Orderedby;
         AV30OrderedDsc = AV45GridState.gxTpr_Ordereddsc;
         // Walks the filter values by 1-based index; unknown names are ignored, and a later entry
         // with a repeated name overwrites the earlier one.
         AV146GXV3 = 1;
         while ( AV146GXV3 <= AV45GridState.gxTpr_Filtervalues.Count )
         {
            AV46GridStateFilterValue = AV45GridState.gxTpr_Filtervalues.Item(AV146GXV3);
            // TFTBCOUNTRY and TFTBCOUNTRY_SEL start as "CL" from initialize, so without these
            // entries the query keeps tbCountry = 'CL'. Emptying only the selection still leaves
            // tbCountry like 'CL%', and only emptying both removes the country restriction.
            if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFTBCOUNTRY") == 0 )
            {
               AV47TFtbCountry = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFTBCOUNTRY_SEL") == 0 )
            {
               AV48TFtbCountry_Sel = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOID") == 0 )
            {
               AV49TFCCSGrupoID = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOID_SEL") == 0 )
            {
               AV50TFCCSGrupoID_Sel = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPODESCRIPCION") == 0 )
            {
               AV51TFCCSGrupoDescripcion = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPODESCRIPCION_SEL") == 0 )
            {
               AV52TFCCSGrupoDescripcion_Sel = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOESTADO_SEL") == 0 )
            {
               // The estado selection arrives as JSON text parsed into a collection of shorts;
               // conditional_P00862 turns a non-empty collection into an IN list.
               AV70TFCCSGrupoEstado_SelsJson = AV46GridStateFilterValue.gxTpr_Value;
               AV71TFCCSGrupoEstado_Sels.FromJSonString(AV70TFCCSGrupoEstado_SelsJson, null);
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOUSUARIO") == 0 )
            {
               AV72TFCCSGrupoUsuario = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOUSUARIO_SEL") == 0 )
            {
               AV73TFCCSGrupoUsuario_Sel = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOFECHA") == 0 )
            {
               // One entry carries both bounds, Value as the start date and Valueto as the end; a
               // bound left at DateTime.MinValue adds no condition.
               AV74TFCCSGrupoFecha = context.localUtil.CToD( AV46GridStateFilterValue.gxTpr_Value, 2);
               AV75TFCCSGrupoFecha_To = context.localUtil.CToD( AV46GridStateFilterValue.gxTpr_Valueto, 2);
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOHORA") == 0 )
            {
               AV76TFCCSGrupoHora = AV46GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV46GridStateFilterValue.gxTpr_Name, "TFCCSGRUPOHORA_SEL") == 0 )
            {
               AV77TFCCSGrupoHora_Sel = AV46GridStateFilterValue.gxTpr_Value;
            }
            AV146GXV3 = AV146GXV3+1;
         }
         /* Execute user subroutine: 'FILTERDYNAMICFILTERS' */
         S131 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Per-row hook called before a data line is built; it only clears returnInSub.
      /// </summary>
      protected void S172( )
      {
         returnInSub = false;
      }

      /// <summary>
      /// Per-row hook called after a data line is built and before it is written; it only clears
      /// returnInSub.
      /// </summary>
      protected void S182( )
      {
         returnInSub = false;
      }

      /// <summary>
      /// Closes connections only when this instance owns its context (IsMain) and then calls
      /// ExitApp after the base cleanup.
      /// </summary>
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

      /// <summary>
      /// Resets every field for a run and builds the objects the routines rely on: the file object
      /// based on the context's physical path, the session, grid state, column selectors, HTTP
      /// response, and the data store provider wired to the P00862_ buffers.
      /// </summary>
      public override void initialize( )
      {
         GXKey = "";
         gxfirstwebparm = "";
         AV9WWPContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPContext(context);
         AV12Filename = "";
         // The file object is created here without a name; S111 gives it one through Source.
         AV11TextFile = new GxFile(context.GetPhysicalPath( ));
         AV45GridState = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState(context);
         AV43GridStateDynamicFilter = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_DynamicFilter(context);
         AV32DynamicFiltersSelector1 = "";
         AV34CCSGrupoDescripcion1 = "";
         AV36DynamicFiltersSelector2 = "";
         AV38CCSGrupoDescripcion2 = "";
         AV40DynamicFiltersSelector3 = "";
         AV42CCSGrupoDescripcion3 = "";
         AV15TextFileLine = "";
         AV20Session = context.GetSession();
         AV19ColumnsSelectorXML = "";
         AV16ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV121Gruposyswwds_1_dynamicfiltersselector1 = "";
         AV123Gruposyswwds_3_ccsgrupodescripcion1 = "";
         AV125Gruposyswwds_5_dynamicfiltersselector2 = "";
         AV127Gruposyswwds_7_ccsgrupodescripcion2 = "";
         AV129Gruposyswwds_9_dynamicfiltersselector3 = "";
         AV131Gruposyswwds_11_ccsgrupodescripcion3 = "";
         AV132Gruposyswwds_12_tftbcountry = "";
         // Default country filter and selection; S201 explains when the grid state overrides them.
         AV47TFtbCountry = "CL";
         AV133Gruposyswwds_13_tftbcountry_sel = "";
         AV48TFtbCountry_Sel = "CL";
         AV134Gruposyswwds_14_tfccsgrupoid = "";
         AV49TFCCSGrupoID = "";
         AV135Gruposyswwds_15_tfccsgrupoid_sel = "";
         AV50TFCCSGrupoID_Sel = "";
         AV136Gruposyswwds_16_tfccsgrupodescripcion = "";
         AV51TFCCSGrupoDescripcion = "";
         AV137Gruposyswwds_17_tfccsgrupodescripcion_sel = "";
         AV52TFCCSGrupoDescripcion_Sel = "";
         // Both estado collections start empty, so the IN condition appears only when the grid
         // state supplies a non-empty selection.
         AV138Gruposyswwds_18_tfccsgrupoestado_sels = new GxSimpleCollection<short>();
         AV71TFCCSGrupoEstado_Sels = new GxSimpleCollection<short>();
         AV139Gruposyswwds_19_tfccsgrupousuario = "";
         AV72TFCCSGrupoUsuario = "";
         AV140Gruposyswwds_20_tfccsgrupousuario_sel = "";
         AV73TFCCSGrupoUsuario_Sel = "";
         // DateTime.MinValue stands for "no bound" in both date filters of conditional_P00862.
         AV141Gruposyswwds_21_tfccsgrupofecha = DateTime.MinValue;
         AV74TFCCSGrupoFecha = DateTime.MinValue;
         AV142Gruposyswwds_22_tfccsgrupofecha_to = DateTime.MinValue;
         AV75TFCCSGrupoFecha_To = DateTime.MinValue;
         AV143Gruposyswwds_23_tfccsgrupohora = "";
         AV76TFCCSGrupoHora = "";
         AV144Gruposyswwds_24_tfccsgrupohora_sel = "";
         AV77TFCCSGrupoHora_Sel = "";
         scmdbuf = "";
         lV123Gruposyswwds_3_ccsgrupodescripcion1 = "";
         lV127Gruposyswwds_7_ccsgrupodescripcion2 = "";
         lV131Gruposyswwds_11_ccsgrupodescripcion3 = "";
         lV132Gruposyswwds_12_tftbcountry = "";
         lV134Gruposyswwds_14_tfccsgrupoid = "";
         lV136Gruposyswwds_16_tfccsgrupodescripcion = "";
         lV139Gruposyswwds_19_tfccsgrupousuario = "";
         lV143Gruposyswwds_23_tfccsgrupohora = "";
         A319CCSGrupoDescripcion = "";
         A1tbCountry = "";
         A2CCSGrupoID = "";
         A1154CCSGrupoUsuario = "";
         A1155CCSGrupoFecha = DateTime.MinValue;
         A1156CCSGrupoHora = "";
         // Single-element buffers: the cursor writes each fetched column into element 0, so each
         // holds only the current row.
         P00862_A1156CCSGrupoHora = new string[] {""} ;
         P00862_n1156CCSGrupoHora = new bool[] {false} ;
         P00862_A1155CCSGrupoFecha = new DateTime[] {DateTime.MinValue} ;
         P00862_n1155CCSGrupoFecha = new bool[] {false} ;
         P00862_A1154CCSGrupoUsuario = new string[] {""} ;
         P00862_n1154CCSGrupoUsuario = new bool[] {false} ;
         P00862_A454CCSGrupoEstado = new short[1] ;
         P00862_n454CCSGrupoEstado = new bool[] {false} ;
         P00862_A2CCSGrupoID = new string[] {""} ;
         P00862_A1tbCountry = new string[] {""} ;
         P00862_A319CCSGrupoDescripcion = new string[] {""} ;
         P00862_n319CCSGrupoDescripcion = new bool[] {false} ;
         P00862_A445CCSGrupoHost = new string[] {""} ;
         P00862_n445CCSGrupoHost = new bool[] {false} ;
         P00862_A446CCSGrupoBase = new string[] {""} ;
         P00862_n446CCSGrupoBase = new bool[] {false} ;
         P00862_A447CCSGrupoPort = new int[1] ;
         P00862_n447CCSGrupoPort = new bool[] {false} ;
         P00862_A448CCSGrupoToken = new string[] {""} ;
         P00862_n448CCSGrupoToken = new bool[] {false} ;
         P00862_A449CCSGrupoUser = new string[] {""} ;
         P00862_n449CCSGrupoUser = new bool[] {false} ;
         P00862_A450CCSGrupoPasswd = new string[] {""} ;
         P00862_n450CCSGrupoPasswd = new bool[] {false} ;
         P00862_A451CCSGrupoExecute = new string[] {""} ;
         P00862_n451CCSGrupoExecute = new bool[] {false} ;
         P00862_A452CCSGrupoSecurity = new short[1] ;
         P00862_n452CCSGrupoSecurity = new bool[] {false} ;
         P00862_A453CCSGrupoURL = new string[] {""} ;
         P00862_n453CCSGrupoURL = new bool[] {false} ;
         A445CCSGrupoHost = "";
         A446CCSGrupoBase = "";
         A448CCSGrupoToken = "";
         A449CCSGrupoUser = "";
         A450CCSGrupoPasswd = "";
         A451CCSGrupoExecute = "";
         A453CCSGrupoURL = "";
         AV31NewLine = "";
         // The response object to which S121 writes error text and S191 adds headers and the file.
         AV28HttpResponse = new GeneXus.Http.Server.GxHttpResponse(context);
         AV13ErrorMessage = "";
         AV21UserCustomValue = "";
         GXt_char2 = "";
         AV17ColumnsSelectorAux = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         AV46GridStateFilterValue = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue(context);
         AV70TFCCSGrupoEstado_SelsJson = "";
         // Buffers are listed in the order getResults indexes buf, from 0 for CCSGrupoHora to 29
         // for the null flag of CCSGrupoURL; reordering one list without the other would put
         // values into the wrong fields.
         pr_default = new DataStoreProvider(context, new gruposyswwexportcsv__default(),
            new Object[][] {
                new Object[] {
               P00862_A1156CCSGrupoHora, P00862_n1156CCSGrupoHora, P00862_A1155CCSGrupoFecha, P00862_n1155CCSGrupoFecha, P00862_A1154CCSGrupoUsuario, P00862_n1154CCSGrupoUsuario, P00862_A454CCSGrupoEstado, P00862_n454CCSGrupoEstado, P00862_A2CCSGrupoID, P00862_A1tbCountry,
               P00862_A319CCSGrupoDescripcion, P00862_n319CCSGrupoDescripcion, P00862_A445CCSGrupoHost, P00862_n445CCSGrupoHost, P00862_A446CCSGrupoBase, P00862_n446CCSGrupoBase, P00862_A447CCSGrupoPort, P00862_n447CCSGrupoPort, P00862_A448CCSGrupoToken, P00862_n448CCSGrupoToken,
               P00862_A449CCSGrupoUser, P00862_n449CCSGrupoUser, P00862_A450CCSGrupoPasswd, P00862_n450CCSGrupoPasswd, P00862_A451CCSGrupoExecute, P00862_n451CCSGrupoExecute, P00862_A452CCSGrupoSecurity, P00862_n452CCSGrupoSecurity, P00862_A453CCSGrupoURL, P00862_n453CCSGrupoURL
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV33DynamicFiltersOperator1 ;
      private short AV37DynamicFiltersOperator2 ;
      private short AV41DynamicFiltersOperator3 ;
      private short AV122Gruposyswwds_2_dynamicfiltersoperator1 ;
      private short AV126Gruposyswwds_6_dynamicfiltersoperator2 ;
      private short AV130Gruposyswwds_10_dynamicfiltersoperator3 ;
      /// <summary>
      /// Estado of the current row; only 0 and 1 get a label in the export.
      /// </summary>
      private short A454CCSGrupoEstado ;
      private short AV29OrderedBy ;
      private short A452CCSGrupoSecurity ;
      private short gxcookieaux ;
      private short nGotPars ;
      private short GxWebError ;
      /// <summary>
      /// Random suffix of the file name, 0 to 99999999.
      /// </summary>
      private int AV14Random ;
      /// <summary>
      /// 1-based position in the column list while building the title line.
      /// </summary>
      private int AV119GXV1 ;
      private int AV138Gruposyswwds_18_tfccsgrupoestado_sels_Count ;
      private int A447CCSGrupoPort ;
      private int AV145GXV2 ;
      private int AV146GXV3 ;
      /// <summary>
      /// Number of visible columns already written for the current row; decides whether a separator
      /// is needed.
      /// </summary>
      private long AV25VisibleColumnCount ;
      private string GXKey ;
      private string gxfirstwebparm ;
      private string AV132Gruposyswwds_12_tftbcountry ;
      private string AV47TFtbCountry ;
      private string AV133Gruposyswwds_13_tftbcountry_sel ;
      private string AV48TFtbCountry_Sel ;
      private string AV134Gruposyswwds_14_tfccsgrupoid ;
      private string AV49TFCCSGrupoID ;
      private string AV135Gruposyswwds_15_tfccsgrupoid_sel ;
      private string AV50TFCCSGrupoID_Sel ;
      private string AV139Gruposyswwds_19_tfccsgrupousuario ;
      private string AV72TFCCSGrupoUsuario ;
      private string AV140Gruposyswwds_20_tfccsgrupousuario_sel ;
      private string AV73TFCCSGrupoUsuario_Sel ;
      private string AV143Gruposyswwds_23_tfccsgrupohora ;
      private string AV76TFCCSGrupoHora ;
      private string AV144Gruposyswwds_24_tfccsgrupohora_sel ;
      private string AV77TFCCSGrupoHora_Sel ;
      private string scmdbuf ;
      private string lV132Gruposyswwds_12_tftbcountry ;
      private string lV134Gruposyswwds_14_tfccsgrupoid ;
      private string lV139Gruposyswwds_19_tfccsgrupousuario ;
      private string lV143Gruposyswwds_23_tfccsgrupohora ;
      private string A1tbCountry ;
      private string A2CCSGrupoID ;
      private string A1154CCSGrupoUsuario ;
      private string A1156CCSGrupoHora ;
      private string A445CCSGrupoHost ;
      private string A446CCSGrupoBase ;
      private string A448CCSGrupoToken ;
      private string A449CCSGrupoUser ;
      private string A450CCSGrupoPasswd ;
      private string A451CCSGrupoExecute ;
      private string A453CCSGrupoURL ;
      private string GXt_char2 ;
      private DateTime AV141Gruposyswwds_21_tfccsgrupofecha ;
      private DateTime AV74TFCCSGrupoFecha ;
      private DateTime AV142Gruposyswwds_22_tfccsgrupofecha_to ;
      private DateTime AV75TFCCSGrupoFecha_To ;
      private DateTime A1155CCSGrupoFecha ;
      private bool entryPointCalled ;
      private bool toggleJsOutput ;
      private bool AV8IsAuthorized ;
      /// <summary>
      /// Abort flag shared by all S routines: cleared on entry, set on failure, and tested by every
      /// caller after each call.
      /// </summary>
      private bool returnInSub ;
      private bool AV35DynamicFiltersEnabled2 ;
      private bool AV39DynamicFiltersEnabled3 ;
      private bool AV124Gruposyswwds_4_dynamicfiltersenabled2 ;
      private bool AV128Gruposyswwds_8_dynamicfiltersenabled3 ;
      private bool AV30OrderedDsc ;
      private bool n1156CCSGrupoHora ;
      private bool n1155CCSGrupoFecha ;
      private bool n1154CCSGrupoUsuario ;
      private bool n454CCSGrupoEstado ;
      private bool n319CCSGrupoDescripcion ;
      private bool n445CCSGrupoHost ;
      private bool n446CCSGrupoBase ;
      private bool n447CCSGrupoPort ;
      private bool n448CCSGrupoToken ;
      private bool n449CCSGrupoUser ;
      private bool n450CCSGrupoPasswd ;
      private bool n451CCSGrupoExecute ;
      private bool n452CCSGrupoSecurity ;
      private bool n453CCSGrupoURL ;
      /// <summary>
      /// Line being built; reused for the title line and then for each data row.
      /// </summary>
      private string AV15TextFileLine ;
      private string AV19ColumnsSelectorXML ;
      private string AV21UserCustomValue ;
      private string AV70TFCCSGrupoEstado_SelsJson ;
      private string AV12Filename ;
      private string AV32DynamicFiltersSelector1 ;
      private string AV34CCSGrupoDescripcion1 ;
      private string AV36DynamicFiltersSelector2 ;
      private string AV38CCSGrupoDescripcion2 ;
      private string AV40DynamicFiltersSelector3 ;
      private string AV42CCSGrupoDescripcion3 ;
      private string AV121Gruposyswwds_1_dynamicfiltersselector1 ;
      private string AV123Gruposyswwds_3_ccsgrupodescripcion1 ;
      private string AV125Gruposyswwds_5_dynamicfiltersselector2 ;
      private string AV127Gruposyswwds_7_ccsgrupodescripcion2 ;
      private string AV129Gruposyswwds_9_dynamicfiltersselector3 ;
      private string AV131Gruposyswwds_11_ccsgrupodescripcion3 ;
      private string AV136Gruposyswwds_16_tfccsgrupodescripcion ;
      private string AV51TFCCSGrupoDescripcion ;
      private string AV137Gruposyswwds_17_tfccsgrupodescripcion_sel ;
      private string AV52TFCCSGrupoDescripcion_Sel ;
      private string lV123Gruposyswwds_3_ccsgrupodescripcion1 ;
      private string lV127Gruposyswwds_7_ccsgrupodescripcion2 ;
      private string lV131Gruposyswwds_11_ccsgrupodescripcion3 ;
      private string lV136Gruposyswwds_16_tfccsgrupodescripcion ;
      private string A319CCSGrupoDescripcion ;
      private string AV31NewLine ;
      private string AV13ErrorMessage ;
      /// <summary>
      /// Copy of the estado selection handed to the query; its Count decides whether the IN
      /// condition is added.
      /// </summary>
      private GxSimpleCollection<short> AV138Gruposyswwds_18_tfccsgrupoestado_sels ;
      private GxSimpleCollection<short> AV71TFCCSGrupoEstado_Sels ;
      private IGxSession AV20Session ;
      private IGxDataStore dsEvvorioReport ;
      private IGxDataStore dsAzure ;
      private IGxDataStore dsActa ;
      private IGxDataStore dsGAM ;
      private IGxDataStore dsDefault ;
      /// <summary>
      /// Provider for cursor 0, created in initialize; S161 drives it through dynParam, execute,
      /// getStatus, readNext and close.
      /// </summary>
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// Current-row buffers filled by getResults, each paired with a null-flag array where the
      /// column is nullable.
      /// </summary>
      private string[] P00862_A1156CCSGrupoHora ;
      private bool[] P00862_n1156CCSGrupoHora ;
      private DateTime[] P00862_A1155CCSGrupoFecha ;
      private bool[] P00862_n1155CCSGrupoFecha ;
      private string[] P00862_A1154CCSGrupoUsuario ;
      private bool[] P00862_n1154CCSGrupoUsuario ;
      private short[] P00862_A454CCSGrupoEstado ;
      private bool[] P00862_n454CCSGrupoEstado ;
      private string[] P00862_A2CCSGrupoID ;
      private string[] P00862_A1tbCountry ;
      private string[] P00862_A319CCSGrupoDescripcion ;
      private bool[] P00862_n319CCSGrupoDescripcion ;
      private string[] P00862_A445CCSGrupoHost ;
      private bool[] P00862_n445CCSGrupoHost ;
      private string[] P00862_A446CCSGrupoBase ;
      private bool[] P00862_n446CCSGrupoBase ;
      private int[] P00862_A447CCSGrupoPort ;
      private bool[] P00862_n447CCSGrupoPort ;
      private string[] P00862_A448CCSGrupoToken ;
      private bool[] P00862_n448CCSGrupoToken ;
      private string[] P00862_A449CCSGrupoUser ;
      private bool[] P00862_n449CCSGrupoUser ;
      private string[] P00862_A450CCSGrupoPasswd ;
      private bool[] P00862_n450CCSGrupoPasswd ;
      private string[] P00862_A451CCSGrupoExecute ;
      private bool[] P00862_n451CCSGrupoExecute ;
      private short[] P00862_A452CCSGrupoSecurity ;
      private bool[] P00862_n452CCSGrupoSecurity ;
      private string[] P00862_A453CCSGrupoURL ;
      private bool[] P00862_n453CCSGrupoURL ;
      /// <summary>
      /// Response used for error text, CSV headers and the attached file.
      /// </summary>
      private GeneXus.Http.Server.GxHttpResponse AV28HttpResponse ;
      /// <summary>
      /// Output file; ErrCode after each operation drives S121.
      /// </summary>
      private GxFile AV11TextFile ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPContext AV9WWPContext ;
      /// <summary>
      /// Column layout that fixes both the visible columns and their order for titles and data
      /// lines.
      /// </summary>
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV16ColumnsSelector ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV17ColumnsSelectorAux ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column AV18ColumnsSelector_Column ;
      /// <summary>
      /// Grid state restored in S201; the source of all filters and of the ordering.
      /// </summary>
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState AV45GridState ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue AV46GridStateFilterValue ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_DynamicFilter AV43GridStateDynamicFilter ;
   }

   /// <summary>
   /// Data store helper for the export query: builds the SELECT at run time, declares its
   /// parameters once, and copies each result row into the caller's buffers.
   /// </summary>
   public class gruposyswwexportcsv__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Returns the SQL text together with an 18-element flag array. Each filter adds its
      /// condition only when its value is set, and otherwise the matching flag becomes 1 to mark
      /// that parameter as left out. Flags follow the parameter order in cursorDefinitions.
      /// </summary>
      protected Object[] conditional_P00862( IGxContext context ,
                                             short A454CCSGrupoEstado ,
                                             GxSimpleCollection<short> AV138Gruposyswwds_18_tfccsgrupoestado_sels ,
                                             string AV121Gruposyswwds_1_dynamicfiltersselector1 ,
                                             short AV122Gruposyswwds_2_dynamicfiltersoperator1 ,
                                             string AV123Gruposyswwds_3_ccsgrupodescripcion1 ,
                                             bool AV124Gruposyswwds_4_dynamicfiltersenabled2 ,
                                             string AV125Gruposyswwds_5_dynamicfiltersselector2 ,
                                             short AV126Gruposyswwds_6_dynamicfiltersoperator2 ,
                                             string AV127Gruposyswwds_7_ccsgrupodescripcion2 ,
                                             bool AV128Gruposyswwds_8_dynamicfiltersenabled3 ,
                                             string AV129Gruposyswwds_9_dynamicfiltersselector3 ,
                                             short AV130Gruposyswwds_10_dynamicfiltersoperator3 ,
                                             string AV131Gruposyswwds_11_ccsgrupodescripcion3 ,
                                             string AV133Gruposyswwds_13_tftbcountry_sel ,
                                             string AV132Gruposyswwds_12_tftbcountry ,
                                             string AV135Gruposyswwds_15_tfccsgrupoid_sel ,
                                             string AV134Gruposyswwds_14_tfccsgrupoid ,
                                             string AV137Gruposyswwds_17_tfccsgrupodescripcion_sel ,
                                             string AV136Gruposyswwds_16_tfccsgrupodescripcion ,
                                             int AV138Gruposyswwds_18_tfccsgrupoestado_sels_Count ,
                                             string AV140Gruposyswwds_20_tfccsgrupousuario_sel ,
                                             string AV139Gruposyswwds_19_tfccsgrupousuario ,
                                             DateTime AV141Gruposyswwds_21_tfccsgrupofecha ,
                                             DateTime AV142Gruposyswwds_22_tfccsgrupofecha_to ,
                                             string AV144Gruposyswwds_24_tfccsgrupohora_sel ,
                                             string AV143Gruposyswwds_23_tfccsgrupohora ,
                                             string A319CCSGrupoDescripcion ,
                                             string A1tbCountry ,
                                             string A2CCSGrupoID ,
                                             string A1154CCSGrupoUsuario ,
                                             DateTime A1155CCSGrupoFecha ,
                                             string A1156CCSGrupoHora ,
                                             short AV29OrderedBy ,
                                             bool AV30OrderedDsc )
      {
         System.Text.StringBuilder sWhereString = new System.Text.StringBuilder();
         string scmdbuf;
         // One flag per declared parameter, all 0 until a condition is skipped.
         short[] GXv_int1 = new short[18];
         Object[] GXv_Object2 = new Object[2];
         // All sixteen columns are always selected, in the order getResults reads them by position
         // 1 to 16.
         scmdbuf = "SELECT CCSGrupoHora, CCSGrupoFecha, CCSGrupoUsuario, CCSGrupoEstado, CCSGrupoID, tbCountry, CCSGrupoDescripcion, CCSGrupoHost, CCSGrupoBase, CCSGrupoPort, CCSGrupoToken, CCSGrupoUser, CCSGrupoPasswd, CCSGrupoExecute, CCSGrupoSecurity, CCSGrupoURL FROM CCSGrupo";
         if ( ( StringUtil.StrCmp(AV121Gruposyswwds_1_dynamicfiltersselector1, "CCSGRUPODESCRIPCION") == 0 ) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV123Gruposyswwds_3_ccsgrupodescripcion1)) ) )
         {
            // A dynamic filter searches description and ID with the same pattern, so it uses two
            // parameter slots and both flags are set when it is skipped.
            AddCondition(sWhereString, "(CCSGrupoDescripcion like :lV123Gruposyswwds_3_ccsgrupodescripcion1 or CCSGrupoID like :lV123Gruposyswwds_3_ccsgrupodescripcion1)");
         }
         else
         {
            GXv_int1[0] = 1;
            GXv_int1[1] = 1;
         }
         // The second and third dynamic filters also require their enabled flag, set by S131 only
         // when the grid state has that many entries.
         if ( AV124Gruposyswwds_4_dynamicfiltersenabled2 && ( StringUtil.StrCmp(AV125Gruposyswwds_5_dynamicfiltersselector2, "CCSGRUPODESCRIPCION") == 0 ) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV127Gruposyswwds_7_ccsgrupodescripcion2)) ) )
         {
            AddCondition(sWhereString, "(CCSGrupoDescripcion like :lV127Gruposyswwds_7_ccsgrupodescripcion2 or CCSGrupoID like :lV127Gruposyswwds_7_ccsgrupodescripcion2)");
         }
         else
         {
            GXv_int1[2] = 1;
            GXv_int1[3] = 1;
         }
         if ( AV128Gruposyswwds_8_dynamicfiltersenabled3 && ( StringUtil.StrCmp(AV129Gruposyswwds_9_dynamicfiltersselector3, "CCSGRUPODESCRIPCION") == 0 ) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV131Gruposyswwds_11_ccsgrupodescripcion3)) ) )
         {
            AddCondition(sWhereString, "(CCSGrupoDescripcion like :lV131Gruposyswwds_11_ccsgrupodescripcion3 or CCSGrupoID like :lV131Gruposyswwds_11_ccsgrupodescripcion3)");
         }
         else
         {
            GXv_int1[4] = 1;
            GXv_int1[5] = 1;
         }
         // For each column filter the exact selection wins: with a _sel value only the = condition
         // is added and the LIKE flag is set; without one, a non-empty text value adds the LIKE
         // condition.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV133Gruposyswwds_13_tftbcountry_sel)) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV132Gruposyswwds_12_tftbcountry)) ) )
         {
            AddCondition(sWhereString, "(tbCountry like :lV132Gruposyswwds_12_tftbcountry)");
         }
         else
         {
            GXv_int1[6] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV133Gruposyswwds_13_tftbcountry_sel)) )
         {
            AddCondition(sWhereString, "(tbCountry = ( :AV133Gruposyswwds_13_tftbcountry_sel))");
         }
         else
         {
            GXv_int1[7] = 1;
         }
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV135Gruposyswwds_15_tfccsgrupoid_sel)) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV134Gruposyswwds_14_tfccsgrupoid)) ) )
         {
            AddCondition(sWhereString, "(CCSGrupoID like :lV134Gruposyswwds_14_tfccsgrupoid)");
         }
         else
         {
            GXv_int1[8] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV135Gruposyswwds_15_tfccsgrupoid_sel)) )
         {
            AddCondition(sWhereString, "(CCSGrupoID = ( :AV135Gruposyswwds_15_tfccsgrupoid_sel))");
         }
         else
         {
            GXv_int1[9] = 1;
         }
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV137Gruposyswwds_17_tfccsgrupodescripcion_sel)) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV136Gruposyswwds_16_tfccsgrupodescripcion)) ) )
         {
            AddCondition(sWhereString, "(CCSGrupoDescripcion like :lV136Gruposyswwds_16_tfccsgrupodescripcion)");
         }
         else
         {
            GXv_int1[10] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV137Gruposyswwds_17_tfccsgrupodescripcion_sel)) )
         {
            AddCondition(sWhereString, "(CCSGrupoDescripcion = ( :AV137Gruposyswwds_17_tfccsgrupodescripcion_sel))");
         }
         else
         {
            GXv_int1[11] = 1;
         }
         // The estado list has no parameter slot: its values are written into the SQL text as
         // numbers, so a selection of 0 and 1 gives CCSGrupoEstado IN (0, 1).
         if ( AV138Gruposyswwds_18_tfccsgrupoestado_sels_Count > 0 )
         {
            System.Text.StringBuilder estadoList = new System.Text.StringBuilder();
            foreach ( short estado in AV138Gruposyswwds_18_tfccsgrupoestado_sels )
            {
               if ( estadoList.Length > 0 )
               {
                  estadoList.Append(", ");
               }
               estadoList.Append(estado);
            }
            AddCondition(sWhereString, "(CCSGrupoEstado IN (" + estadoList.ToString() + "))");
         }
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV140Gruposyswwds_20_tfccsgrupousuario_sel)) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV139Gruposyswwds_19_tfccsgrupousuario)) ) )
         {
            AddCondition(sWhereString, "(CCSGrupoUsuario like :lV139Gruposyswwds_19_tfccsgrupousuario)");
         }
         else
         {
            GXv_int1[12] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV140Gruposyswwds_20_tfccsgrupousuario_sel)) )
         {
            AddCondition(sWhereString, "(CCSGrupoUsuario = ( :AV140Gruposyswwds_20_tfccsgrupousuario_sel))");
         }
         else
         {
            GXv_int1[13] = 1;
         }
         // Each date bound is independent: a start date alone gives an open-ended range, and both
         // give an inclusive range.
         if ( ! ( DateTime.MinValue == AV141Gruposyswwds_21_tfccsgrupofecha ) )
         {
            AddCondition(sWhereString, "(CCSGrupoFecha >= :AV141Gruposyswwds_21_tfccsgrupofecha)");
         }
         else
         {
            GXv_int1[14] = 1;
         }
         if ( ! ( DateTime.MinValue == AV142Gruposyswwds_22_tfccsgrupofecha_to ) )
         {
            AddCondition(sWhereString, "(CCSGrupoFecha <= :AV142Gruposyswwds_22_tfccsgrupofecha_to)");
         }
         else
         {
            GXv_int1[15] = 1;
         }
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV144Gruposyswwds_24_tfccsgrupohora_sel)) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV143Gruposyswwds_23_tfccsgrupohora)) ) )
         {
            AddCondition(sWhereString, "(CCSGrupoHora like :lV143Gruposyswwds_23_tfccsgrupohora)");
         }
         else
         {
            GXv_int1[16] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV144Gruposyswwds_24_tfccsgrupohora_sel)) )
         {
            AddCondition(sWhereString, "(CCSGrupoHora = ( :AV144Gruposyswwds_24_tfccsgrupohora_sel))");
         }
         else
         {
            GXv_int1[17] = 1;
         }
         // With no active filter the WHERE clause is left out entirely and every row is exported.
         if ( sWhereString.Length > 0 )
         {
            scmdbuf += " WHERE " + sWhereString.ToString();
         }
         // Rows always come out ordered by CCSGrupoID.
         scmdbuf += " ORDER BY CCSGrupoID";
         // Element 0 is the SQL text and element 1 the flag array.
         GXv_Object2[0] = scmdbuf;
         GXv_Object2[1] = GXv_int1;
         return GXv_Object2 ;
      }

      /// <summary>
      /// Joins conditions with " and ", so adding (A) and then (B) yields "(A) and (B)".
      /// </summary>
      private static void AddCondition( System.Text.StringBuilder whereString ,
                                        string condition )
      {
         if ( whereString.Length > 0 )
         {
            whereString.Append(" and ");
         }
         whereString.Append(condition);
      }

      /// <summary>
      /// Cursor 0 gets its statement from conditional_P00862, fed from the constraint array passed
      /// to dynParam and cast by position; any other cursor number falls back to the base class.
      /// </summary>
      public override Object [] getDynamicStatement( int cursor ,
                                                     IGxContext context ,
                                                     Object [] dynConstraints )
      {
         switch ( cursor )
         {
               case 0 :
                  return conditional_P00862(context, (short)dynConstraints[0] , (GxSimpleCollection<short>)dynConstraints[1] , (string)dynConstraints[2] , (short)dynConstraints[3] , (string)dynConstraints[4] , (bool)dynConstraints[5] , (string)dynConstraints[6] , (short)dynConstraints[7] , (string)dynConstraints[8] , (bool)dynConstraints[9] , (string)dynConstraints[10] , (short)dynConstraints[11] , (string)dynConstraints[12] , (string)dynConstraints[13] , (string)dynConstraints[14] , (string)dynConstraints[15] , (string)dynConstraints[16] , (string)dynConstraints[17] , (string)dynConstraints[18] , (int)dynConstraints[19] , (string)dynConstraints[20] , (string)dynConstraints[21] , (DateTime)dynConstraints[22] , (DateTime)dynConstraints[23] , (string)dynConstraints[24] , (string)dynConstraints[25] , (string)dynConstraints[26] , (string)dynConstraints[27] , (string)dynConstraints[28] , (string)dynConstraints[29] , (DateTime)dynConstraints[30] , (string)dynConstraints[31] , (short)dynConstraints[32] , (bool)dynConstraints[33] );
         }
         return base.getDynamicStatement(cursor, context, dynConstraints);
      }

      /// <summary>
      /// Exposes the single ForEachCursor for P00862, built on the definitions prepared below.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so the definitions are built once and shared by every instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         // Built lazily on the first getCursors call and reused afterwards.
         if ( def == null )
         {
            Object[] prmP00862;
            // The order must match both the execute arguments in S161 and the flag indexes of
            // conditional_P00862. Flags 0 to 5 are the dynamic-filter patterns, and 6 to 13 the
            // country, ID, description and usuario pairs. Flags 14 and 15 are the dates and 16 and
            // 17 the hora pair.
            prmP00862 = new Object[] {
            new ParDef("lV123Gruposyswwds_3_ccsgrupodescripcion1",GXType.VarChar,100,0) ,
            new ParDef("lV123Gruposyswwds_3_ccsgrupodescripcion1",GXType.VarChar,100,0) ,
            new ParDef("lV127Gruposyswwds_7_ccsgrupodescripcion2",GXType.VarChar,100,0) ,
            new ParDef("lV127Gruposyswwds_7_ccsgrupodescripcion2",GXType.VarChar,100,0) ,
            new ParDef("lV131Gruposyswwds_11_ccsgrupodescripcion3",GXType.VarChar,100,0) ,
            new ParDef("lV131Gruposyswwds_11_ccsgrupodescripcion3",GXType.VarChar,100,0) ,
            new ParDef("lV132Gruposyswwds_12_tftbcountry",GXType.Char,3,0) ,
            new ParDef("AV133Gruposyswwds_13_tftbcountry_sel",GXType.Char,3,0) ,
            new ParDef("lV134Gruposyswwds_14_tfccsgrupoid",GXType.Char,20,0) ,
            new ParDef("AV135Gruposyswwds_15_tfccsgrupoid_sel",GXType.Char,20,0) ,
            new ParDef("lV136Gruposyswwds_16_tfccsgrupodescripcion",GXType.VarChar,100,0) ,
            new ParDef("AV137Gruposyswwds_17_tfccsgrupodescripcion_sel",GXType.VarChar,100,0) ,
            new ParDef("lV139Gruposyswwds_19_tfccsgrupousuario",GXType.Char,30,0) ,
            new ParDef("AV140Gruposyswwds_20_tfccsgrupousuario_sel",GXType.Char,30,0) ,
            new ParDef("AV141Gruposyswwds_21_tfccsgrupofecha",GXType.Date,4,0) ,
            new ParDef("AV142Gruposyswwds_22_tfccsgrupofecha_to",GXType.Date,4,0) ,
            new ParDef("lV143Gruposyswwds_23_tfccsgrupohora",GXType.Char,8,0) ,
            new ParDef("AV144Gruposyswwds_24_tfccsgrupohora_sel",GXType.Char,8,0)
            };
            // The definition carries only the name scmdbuf and the parameter list; the SQL for
            // this cursor comes from getDynamicStatement on each execution.
            def = new CursorDef[] {
                new CursorDef("P00862", "scmdbuf", GxErrorMask.GX_NOMASK,prmP00862)
             };
         }
      }

      /// <summary>
      /// Copies the current row into the buffers by column position. Fixed-width columns are read
      /// with getString and their width, variable ones with getVarchar. Each nullable column's
      /// wasNull goes to the next slot, while CCSGrupoID and tbCountry have no null flag.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((DateTime[]) buf[2])[0] = rslt.getGXDate(2);
                  ((bool[]) buf[3])[0] = rslt.wasNull(2);
                  ((string[]) buf[4])[0] = rslt.getString(3, 30);
                  ((bool[]) buf[5])[0] = rslt.wasNull(3);
                  ((short[]) buf[6])[0] = rslt.getShort(4);
                  ((bool[]) buf[7])[0] = rslt.wasNull(4);
                  ((string[]) buf[8])[0] = rslt.getString(5, 20);
                  ((string[]) buf[9])[0] = rslt.getString(6, 3);
                  ((string[]) buf[10])[0] = rslt.getString(7, 100);
                  ((bool[]) buf[11])[0] = rslt.wasNull(7);
                  ((string[]) buf[12])[0] = rslt.getVarchar(8);
                  ((bool[]) buf[13])[0] = rslt.wasNull(8);
                  ((string[]) buf[14])[0] = rslt.getVarchar(9);
                  ((bool[]) buf[15])[0] = rslt.wasNull(9);
                  ((int[]) buf[16])[0] = rslt.getInt(10);
                  ((bool[]) buf[17])[0] = rslt.wasNull(10);
                  ((string[]) buf[18])[0] = rslt.getString(11, 20);
                  ((bool[]) buf[19])[0] = rslt.wasNull(11);
                  ((string[]) buf[20])[0] = rslt.getString(12, 20);
                  ((bool[]) buf[21])[0] = rslt.wasNull(12);
                  ((string[]) buf[22])[0] = rslt.getString(13, 100);
                  ((bool[]) buf[23])[0] = rslt.wasNull(13);
                  ((string[]) buf[24])[0] = rslt.getString(14, 20);
                  ((bool[]) buf[25])[0] = rslt.wasNull(14);
                  ((short[]) buf[26])[0] = rslt.getShort(15);
                  ((bool[]) buf[27])[0] = rslt.wasNull(15);
                  ((string[]) buf[28])[0] = rslt.getVarchar(16);
                  ((bool[]) buf[29])[0] = rslt.wasNull(16);
                  // Only cursor 0 exists, so no other cursor number is handled.
                  return;
       }
    }

 }

}
