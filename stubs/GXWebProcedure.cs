// Stand-in for the GeneXus runtime for .NET, which no registry serves: the base classes of
// procedures and web procedures, the HTTP answer, the session cookie's cipher, and the namespaces
// that generated code imports. A web procedure answers an ASP.NET Core request through Execute.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using GeneXus.Application;
using GeneXus.Encryption;
using Microsoft.AspNetCore.Http;

namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;

      public virtual void initialize( )
      {
      }

      public virtual void cleanup( )
      {
      }

      // A program run from a request or a thread ends when its work returns.
      protected void ExitApp( )
      {
      }

      protected void Submit( Action<object> work, object state )
      {
         Task.Run(() => work(state));
      }
   }

   public abstract class GXWebProcedure : GXProcedure
   {
      private string[] parms;
      private int nextPar;

      public abstract void webExecute( );

      public async Task Execute( HttpContext http )
      {
         context.HttpContext = http;
         webExecute();
         await http.Response.Body.WriteAsync(context.OutputStream.ToArray());
      }

      // The request's parameters are its query string, separated by commas.
      protected string GetNextPar( )
      {
         parms ??= Uri.UnescapeDataString(context.HttpContext?.Request.QueryString.Value?.TrimStart('?') ?? "").Split(',');
         return nextPar < parms.Length ? parms[nextPar++] : "";
      }

      protected bool isJsOutputEnabled( ) => false;

      protected string Encrypt64( string value, string key )
      {
         using Aes aes = Aes.Create();
         aes.Key = Convert.FromHexString(key);
         byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
         return Convert.ToBase64String([.. aes.IV, .. cipher]);
      }

      protected string Decrypt64( string value, string key )
      {
         try
         {
            byte[] data = Convert.FromBase64String(value);
            using Aes aes = Aes.Create();
            aes.Key = Convert.FromHexString(key);
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
         }
         catch ( Exception e ) when ( e is FormatException || e is ArgumentException || e is CryptographicException )
         {
            return "";
         }
      }
   }
}

namespace GeneXus.Encryption
{
   public static class Crypto
   {
      private static readonly string serverKey = GetEncryptionKey();

      public static string GetEncryptionKey( ) => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

      public static string GetServerKey( ) => serverKey;
   }
}

namespace GeneXus.Http.Server
{
   // The answer of the request that the context is bound to; with no request it writes nowhere.
   public class GxHttpResponse
   {
      private readonly IGxContext context;

      public GxHttpResponse( IGxContext context )
      {
         this.context = context;
      }

      public void AppendHeader( string name, string value )
      {
         context.HttpContext?.Response.Headers.Append(name, value);
      }

      public void AddFile( string fileName )
      {
         context.OutputStream?.Write(File.ReadAllBytes(fileName));
      }

      public void AddString( string text )
      {
         context.OutputStream?.Write(Encoding.UTF8.GetBytes(text));
      }
   }
}

namespace System.Web.SessionState
{
   public interface IRequiresSessionState
   {
   }
}

namespace GeneXus.Cache { }
namespace GeneXus.Reorg { }
namespace GeneXus.Resources { }
namespace GeneXus.Web { }
