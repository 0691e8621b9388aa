/*
 * Runs the CSV export of the work-with page end to end: each test writes CCSGrupo rows and saved
 * UserCustomizations XML straight into PostgreSQL, requests /gruposyswwexportcsv.aspx and compares
 * the returned lines. xUnit makes a new instance for each test, so the constructor's truncation
 * gives every test empty tables, while the factory and its host are shared across the class. The
 * assembly attribute below runs tests one at a time because they all share those two tables. Hosts
 * derived with WithWebHostBuilder change one thing each: the webroot, the functionality list or
 * the session store. The static helpers build the grid-state and column-selector XML that the page
 * reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GeneXus.Application;
using GeneXus.Programs;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Session;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Through the real Program, on the PostgreSQL database of src/appsettings.json, with the rows and
// saved state that a user's earlier visits would have left. Cells are compared without their
// trailing blanks (CHAR columns come back padded).
public class ExportTests : IClassFixture<WebApplicationFactory<Program>>
{
   const string Titles = "Pais Código;Sistema;Descripcion;Estado;Grupo Usuario;Grupo Fecha;Grupo Hora;Host;Base;Port;Token;User;Passwd;Execute;Security;URL";
   /// <summary>
   /// The nine trailing titles, which stay in place in every column-selector case below.
   /// </summary>
   const string ExportTitles = "Host;Base;Port;Token;User;Passwd;Execute;Security;URL";
   /// <summary>
   /// The last nine cells of any row made by Row with the default url; Port keeps its leading
   /// blanks because Trimmed cuts only trailing ones.
   /// </summary>
   const string Tail = "h;b;    80;t;u;p;e;0;u";
   readonly WebApplicationFactory<Program> app;

   public ExportTests( WebApplicationFactory<Program> app )
   {
      this.app = app;
      // Reading Configuration here starts the shared host, and truncating both tables keeps rows
      // and saved state from the previous test out of this one.
      Sql("TRUNCATE CCSGrupo, UserCustomizations");
   }

   [Fact]
   public async Task Exports_the_CL_rows_as_a_csv_attachment_in_id_order()
   {
      Row("CL", "S2", "Ventas; norte", fecha: "2026-03-01", url: "http://a\nb");
      // Estado 1 is expected as Bloqueado and 0 as Activo; a null fecha is expected as the blank
      // date "  /  /". S1 comes before S2 although it was inserted later.
      Row("CL", "S1", "Compras", estado: 1, fecha: null);
      // Expected absent from the output even though no filter is saved.
      Row("AR", "S3", "Otro");
      (HttpResponseMessage response, string[] lines) = await Export();
      Assert.Equal("text/csv", response.Content.Headers.ContentType.MediaType);
      Assert.Equal(("attachment", "GrupoSysWWExportCSV.csv"), (response.Content.Headers.ContentDisposition.DispositionType, response.Content.Headers.ContentDisposition.FileName));
      Assert.Equal(new[] {
         Titles,
         "CL;S1;Compras;Bloqueado;ana;  /  /;09:00;" + Tail,
         "CL;S2;Ventas, norte;Activo;ana;01/03/26;09:00;h;b;    80;t;u;p;e;0;http://a b" }, lines);
   }

   [Fact]
   public async Task A_file_that_cannot_be_created_answers_the_error_text()
   {
      Row("CL", "S1", "Compras");
      // Directory.Delete throws when the folder doesn't exist, so deleting it after CreateClient
      // has started the host relies on the host having made it, and the export then finds it gone.
      string folder = Path.Combine(Directory.CreateTempSubdirectory().FullName, "missing");
      using WebApplicationFactory<Program> missingFolder = app.WithWebHostBuilder(host => host.UseSetting("webroot", folder));
      HttpClient client = missingFolder.CreateClient();
      Directory.Delete(folder);
      HttpResponseMessage response = await client.GetAsync("/gruposyswwexportcsv.aspx");
      Assert.False(response.Content.Headers.Contains("Content-Disposition"));
      // The body is the exception message, whose path ends in the physical file name: the fixed
      // prefix plus a dash and a suffix.
      Assert.StartsWith($"Could not find a part of the path '{folder}/GrupoSysWWExportCSV-", await response.Content.ReadAsStringAsync());
   }

   [Fact]
   public async Task ExecuteSubmit_leaves_the_csv_in_the_physical_folder()
   {
      Row("CL", "S1", "Compras");
      string folder = Directory.CreateTempSubdirectory().FullName;
      using WebApplicationFactory<Program> host = app.WithWebHostBuilder(builder => builder.UseSetting("webroot", folder));
      // The procedure gets its services through this hand-built HttpContext, so it resolves them
      // from the host with the temporary webroot.
      GxContext caller = new GxContext { HttpContext = new DefaultHttpContext { RequestServices = host.Services } };
      new gruposyswwexportcsv(caller).executeSubmit();
      string[] lines = null;
      // Polls every 100 ms for up to 300 tries (30 seconds) until the file holds the header and
      // the one row; if it never does, the assertion shows the last read.
      for ( int tries = 0; tries < 300 && lines?.Length != 2; tries++ )
      {
         Thread.Sleep(100);
         // SingleOrDefault throws on two matches; the fresh temporary folder holds only this run's
         // file.
         string file = Directory.GetFiles(folder, "GrupoSysWWExportCSV-*.csv").SingleOrDefault();
         lines = file == null ? null : Trimmed(File.ReadAllText(file));
      }
      Assert.Equal(new[] { Titles, "CL;S1;Compras;Activo;ana;01/03/26;09:00;" + Tail }, lines);
   }

   [Fact]
   public async Task Saved_filters_choose_the_rows_and_each_dynamic_filter_narrows_them()
   {
      Row("AR", "A1", "Ventas norte", estado: 1, fecha: "2026-02-01");
      Row("AR", "A2", "Ventas norte", estado: 0, fecha: "2026-02-01");
      Row("AR", "A3", "Ventas norte", estado: 1, fecha: "2026-05-01");
      Row("AR", "A4", "Compras", estado: 1, fecha: "2026-02-01");
      Row("AR", "A5", "Ventas sur", estado: 1, fecha: "2026-03-31");
      Row("AR", "Ven9", "Otro", estado: 1, fecha: "2026-01-01");
      Row("CL", "C1", "Ventas norte", estado: 1, fecha: "2026-02-01");
      // The saved filters drop C1 (country), A2 (estado) and A3 (date); A5 on 31/03 and Ven9 on
      // 01/01 stay, so both date bounds are inclusive.
      string filters = Filter("TFTBCOUNTRY_SEL", "AR") + Filter("TFCCSGRUPOESTADO_SEL", "[1]") + Filter("TFCCSGRUPOFECHA", "01/01/26", "31/03/2026");
      Save("GrupoSysWWGridState", GridState(filters, Dynamic("Ven")));
      // With one dynamic filter, A4 (Compras) drops out, and Ven9, whose id starts with Ven,
      // stays.
      Assert.Equal(new[] { "A1", "A5", "Ven9" }, await ExportedIds());
      Save("GrupoSysWWGridState", GridState(filters, Dynamic("Ven") + Dynamic("Ventas")));
      // The second dynamic filter, Ventas, removes Ven9; the third, Ventas n, then removes A5.
      Assert.Equal(new[] { "A1", "A5" }, await ExportedIds());
      Save("GrupoSysWWGridState", GridState(filters, Dynamic("Ven") + Dynamic("Ventas") + Dynamic("Ventas n")));
      Assert.Equal(new[] { "A1" }, await ExportedIds());
   }

   [Fact]
   public async Task A_sel_column_filter_matches_exactly_and_the_other_by_prefix()
   {
      Row("CL", "S1", "Compras");
      Row("CL", "S10", "Compras");
      Row("CL", "X1", "Compras");
      Row("CL", "S11", "Compras", usuario: "anabel");
      Row("CL", "S12", "Compras", hora: "10:00");
      Row("CL", "S13", "Ventas");
      // Tracing the filters: the id prefix S1 drops X1; the exact user "ana" drops S11 (anabel);
      // the hour prefix 09 drops S12 (10:00); the description prefix Com drops S13.
      Save("GrupoSysWWGridState", GridState(Filter("TFCCSGRUPOID", "S1") + Filter("TFCCSGRUPOUSUARIO_SEL", "ana") + Filter("TFCCSGRUPOHORA", "09") + Filter("TFCCSGRUPODESCRIPCION", "Com")));
      Assert.Equal(new[] { "S1", "S10" }, await ExportedIds());
   }

   [Fact]
   public async Task The_saved_column_choice_orders_and_hides_columns_and_the_session_wins_over_saved_state()
   {
      Row("CL", "S0", null);
      Row("CL", "S1", "Compras", estado: 2);
      // Descripcion is moved first, country and id are hidden, and a column name the page doesn't
      // have is expected to add nothing.
      Save("GrupoSysWWColumnsSelector", Columns(Column("CCSGrupoDescripcion", "", true, 1), Column("tbCountry", "", false, 2), Column("CCSGrupoID", "", false, 3), Column("CCSGrupoRemoved", "Removed", true, 4)));
      Assert.Equal(new[] {
         "Descripcion;Estado;Grupo Usuario;Grupo Fecha;Grupo Hora;" + ExportTitles,
         ";Activo;ana;01/03/26;09:00;" + Tail,
         "Compras;;ana;01/03/26;09:00;" + Tail }, (await Export()).Item2);

      Row("AR", "A1", "Otro");
      // The saved state still says CL and the saved columns are still in the table, so the
      // expected AR row and two-column order can come only from the session.
      Save("GrupoSysWWGridState", GridState(Filter("TFTBCOUNTRY_SEL", "CL")));
      Dictionary<string, string> session = new Dictionary<string, string> {
         ["GrupoSysWWColumnsSelector"] = Columns(Column("CCSGrupoEstado", "Estado", true, 1), Column("CCSGrupoID", "Sistema", true, 2), Column("tbCountry", "Pais Código", false, 3)),
         ["GrupoSysWWGridState"] = GridState(Filter("TFTBCOUNTRY_SEL", "AR")) };
      using WebApplicationFactory<Program> withSession = app.WithWebHostBuilder(host => host.ConfigureTestServices(services => services.AddSingleton<ISessionStore>(provider =>
         new SeededSessionStore(new DistributedSessionStore(provider.GetRequiredService<IDistributedCache>(), provider.GetRequiredService<ILoggerFactory>()), session))));
      Assert.Equal(new[] { "Estado;Sistema;" + ExportTitles, "Activo;A1;" + Tail }, (await Export(withSession)).Item2);
   }

   [Fact]
   public async Task A_user_without_the_functionality_key_gets_no_csv()
   {
      Row("CL", "S1", "Compras");
      using WebApplicationFactory<Program> refused = app.WithWebHostBuilder(host => host.UseSetting("GAM:Functionalities:0", "gruposysww_Other"));
      (HttpResponseMessage response, string[] lines) = await Export(refused);
      Assert.False(response.Content.Headers.Contains("Content-Disposition"));
      Assert.Empty(lines);
   }

   [Fact]
   public async Task A_cell_that_starts_a_formula_gets_an_apostrophe()
   {
      Row("CL", "S1", "=1+1");
      Row("CL", "S2", "+a");
      Row("CL", "S3", "-b");
      Row("CL", "S4", "@c");
      Row("CL", "S5", "a=b");
      string[] cells = (await Export()).Item2.Skip(1).Select(line => line.Split(';')[2]).ToArray();
      // Only a leading =, +, - or @ earns the apostrophe; a=b is left as it is.
      Assert.Equal(new[] { "'=1+1", "'+a", "'-b", "'@c", "a=b" }, cells);
   }

   async Task<(HttpResponseMessage, string[])> Export( WebApplicationFactory<Program> host = null )
   {
      // A new client for each call, so each export starts without cookies from an earlier request.
      HttpResponseMessage response = await ( host ?? app ).CreateClient().GetAsync("/gruposyswwexportcsv.aspx");
      return (response, Trimmed(await response.Content.ReadAsStringAsync()));
   }

   /// <summary>
   /// Column 1 is Sistema in the default column order, after the header is skipped.
   /// </summary>
   async Task<string[]> ExportedIds( ) => (await Export()).Item2.Skip(1).Select(line => line.Split(';')[1]).ToArray();

   static string[] Trimmed( string csv )
   {
      // Empty entries are dropped, so a trailing newline or an empty body adds no line; TrimEnd on
      // each cell also takes a \r off the last cell.
      return csv.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => string.Join(";", line.Split(';').Select(cell => cell.TrimEnd()))).ToArray();
   }

   void Row( string country, string id, string descripcion, short estado = 0, string usuario = "ana", string fecha = "2026-03-01", string hora = "09:00", string url = "u" )
   {
      // Values go in by table column order; $6::date turns the text into a date, and a null fecha
      // arrives as SQL NULL.
      Sql("INSERT INTO CCSGrupo VALUES ($1, $2, $3, $4, $5, $6::date, $7, 'h', 'b', 80, 't', 'u', 'p', 'e', 0, $8)",
          country, id, descripcion, estado, usuario, fecha, hora, url);
   }

   void Save( string key, string xml )
   {
      // The upsert lets a test Save the same key twice and have the second XML replace the first;
      // rows are keyed by the configured GAM:User.
      Sql("INSERT INTO UserCustomizations VALUES ($1, $2, $3) ON CONFLICT (UserCustomizationsId, UserCustomizationsKey) DO UPDATE SET UserCustomizationsValue = EXCLUDED.UserCustomizationsValue",
          Configuration["GAM:User"], key, xml);
   }

   IConfiguration Configuration => app.Services.GetRequiredService<IConfiguration>();

   void Sql( string sql, params object[] values )
   {
      using NpgsqlConnection connection = new NpgsqlConnection(Configuration.GetConnectionString("Default"));
      connection.Open();
      using NpgsqlCommand command = new NpgsqlCommand(sql, connection);
      foreach ( object value in values )
      {
         // Npgsql sends SQL NULL only for DBNull.Value, so a C# null is converted here.
         command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
      }
      command.ExecuteNonQuery();
   }

   static string Filter( string name, string value, string valueTo = "" )
      => $"<FilterValue><Name>{name}</Name><Value>{value}</Value><ValueTo>{valueTo}</ValueTo></FilterValue>";

   static string Dynamic( string value )
      => $"<DynamicFilter><Selected>CCSGRUPODESCRIPCION</Selected><Operator>0</Operator><Value>{value}</Value></DynamicFilter>";

   static string GridState( string filters, string dynamicFilters = "" )
      => $"<WWPGridState><OrderedBy>0</OrderedBy><OrderedDsc>false</OrderedDsc><FilterValues>{filters}</FilterValues><DynamicFilters>{dynamicFilters}</DynamicFilters></WWPGridState>";

   /// <summary>
   /// bool.ToString gives "True", lowered to the "true" of XML booleans.
   /// </summary>
   static string Column( string name, string displayName, bool visible, int order )
      => $"<Column><ColumnName>{name}</ColumnName><DisplayName>{displayName}</DisplayName><IsVisible>{visible.ToString().ToLowerInvariant()}</IsVisible><Order>{order}</Order></Column>";

   static string Columns( params string[] columns ) => "<WWPColumnsSelector><Columns>" + string.Concat(columns) + "</Columns></WWPColumnsSelector>";

   // Hands every new session the values that the work-with page would have kept in it.
   class SeededSessionStore( ISessionStore store, Dictionary<string, string> values ) : ISessionStore
   {
      public ISession Create( string sessionKey, TimeSpan idleTimeout, TimeSpan ioTimeout, Func<bool> tryEstablishSession, bool isNewSessionKey )
      {
         // Every session the wrapped store creates, even one for a new key, gets the seeded values
         // written over whatever it loaded, so each request sees them.
         ISession session = store.Create(sessionKey, idleTimeout, ioTimeout, tryEstablishSession, isNewSessionKey);
         foreach ( KeyValuePair<string, string> value in values )
         {
            session.SetString(value.Key, value.Value);
         }
         return session;
      }
   }
}
