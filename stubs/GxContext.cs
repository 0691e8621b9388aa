// Stand-in for the GeneXus runtime for .NET, which no registry serves: the context that a GeneXus
// object runs in, bound to the ASP.NET Core request when there is one, with its session, cookies,
// answer and data stores. Only what this program's objects call.
using System;
using System.Collections.Generic;
using System.IO;
using GeneXus.Data;
using GeneXus.Utils;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace GeneXus.Application
{
   public interface IGxSession
   {
      string Get( string key );
      void Set( string key, string value );
   }

   public interface IGxContext
   {
      HttpContext HttpContext { get; set; }
      IConfiguration Configuration { get; }
      MemoryStream OutputStream { get; }
      LocalUtil localUtil { get; }
      string wjLoc { get; set; }
      short nUserReturn { get; set; }
      int Gx_err { get; set; }
      void SetDefaultTheme( string theme );
      string GetCookie( string name );
      short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure );
      int GetHttpSecure( );
      bool WillRedirect( );
      void Redirect( string url );
      bool isAjaxRequest( );
      string GetPhysicalPath( );
      IGxSession GetSession( );
      IGxDataStore GetDataStore( string name );
      void SetSubmitInitialConfig( IGxContext caller );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      private HttpContext httpContext;
      private IServiceProvider services;
      private string physicalPath;
      private readonly HeldSession heldSession = new HeldSession();
      private readonly Dictionary<string, IGxDataStore> dataStores = new Dictionary<string, IGxDataStore>();

      public HttpContext HttpContext
      {
         get { return httpContext; }
         set
         {
            httpContext = value;
            services = value.RequestServices;
            OutputStream = new MemoryStream();
         }
      }

      public IConfiguration Configuration => services?.GetService<IConfiguration>();
      public MemoryStream OutputStream { get; private set; }
      public LocalUtil localUtil { get; } = new LocalUtil();
      public string wjLoc { get; set; } = "";
      public short nUserReturn { get; set; }
      public int Gx_err { get; set; }
      // A procedure draws no page, so there is nothing to theme.
      public void SetDefaultTheme( string theme )
      {
      }

      public string GetCookie( string name ) => httpContext?.Request.Cookies[name] ?? "";

      public short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure )
      {
         CookieOptions options = new CookieOptions { Secure = secure != 0, HttpOnly = true };
         if ( path != "" ) options.Path = path;
         if ( domain != "" ) options.Domain = domain;
         if ( expires != DateTime.MinValue ) options.Expires = expires;
         httpContext?.Response.Cookies.Append(name, value, options);
         return 0;
      }

      public int GetHttpSecure( ) => httpContext != null && httpContext.Request.IsHttps ? 1 : 0;

      public bool WillRedirect( ) => !string.IsNullOrEmpty(wjLoc);

      public void Redirect( string url ) => httpContext?.Response.Redirect(url);

      public bool isAjaxRequest( ) => httpContext != null && httpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest";

      // The web root (ASP.NET Core's webroot setting), else the app's base directory.
      public string GetPhysicalPath( )
      {
         return physicalPath ?? services?.GetService<IWebHostEnvironment>()?.WebRootPath ?? AppContext.BaseDirectory;
      }

      public IGxSession GetSession( )
      {
         ISession session = httpContext?.Features.Get<ISessionFeature>()?.Session;
         return session != null ? new HttpSession(session) : heldSession;
      }

      public IGxDataStore GetDataStore( string name )
      {
         if ( !dataStores.TryGetValue(name, out IGxDataStore ds) )
         {
            dataStores[name] = ds = new GxDataStore(this, name);
         }
         return ds;
      }

      public void SetSubmitInitialConfig( IGxContext caller )
      {
         GxContext from = (GxContext)caller;
         services = from.services;
         physicalPath = from.GetPhysicalPath();
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore ds in dataStores.Values )
         {
            ds.Close();
         }
      }

      private class HttpSession : IGxSession
      {
         private readonly ISession session;
         public HttpSession( ISession session ) { this.session = session; }
         public string Get( string key ) => session.GetString(key) ?? "";
         public void Set( string key, string value ) => session.SetString(key, value);
      }

      private class HeldSession : IGxSession
      {
         private readonly Dictionary<string, string> values = new Dictionary<string, string>();
         public string Get( string key ) => values.TryGetValue(key, out string value) ? value : "";
         public void Set( string key, string value ) => values[key] = value;
      }
   }
}

namespace GeneXus.Data
{
   using GeneXus.Application;

   public interface IGxDataStore
   {
      NpgsqlConnection Connection { get; }
      void Close( );
   }

   // A data store's connection string is the setting ConnectionStrings:<name>; it opens on first use.
   public class GxDataStore : IGxDataStore
   {
      private readonly IGxContext context;
      private readonly string name;
      private NpgsqlConnection connection;

      public GxDataStore( IGxContext context, string name )
      {
         this.context = context;
         this.name = name;
      }

      public NpgsqlConnection Connection
      {
         get
         {
            if ( connection == null )
            {
               // This stub always opens a PostgreSQL connection from the connection string of that
               // name, whatever the data store is, unlike the GeneXus runtime, which chooses its
               // database driver from the data store's configuration.
               connection = new NpgsqlConnection(context.Configuration.GetConnectionString(name));
               connection.Open();
            }
            return connection;
         }
      }

      public void Close( )
      {
         connection?.Dispose();
         connection = null;
      }
   }
}
