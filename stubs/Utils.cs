// Stand-in for the GeneXus runtime for .NET, which no registry serves: string and date functions,
// text files, collections and structured data types (SDTs) as generated code calls them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;
using GeneXus.Application;

namespace GeneXus.Utils
{
   public static class StringUtil
   {
      public static string RTrim( string s ) => ( s ?? "" ).TrimEnd(' ');

      public static string Trim( string s ) => ( s ?? "" ).Trim(' ');

      public static int Len( string s ) => ( s ?? "" ).Length;

      public static string Chr( int code ) => ( (char)code ).ToString();

      public static string StringReplace( string s, string oldValue, string newValue ) => ( s ?? "" ).Replace(oldValue, newValue);

      public static int StrCmp( string a, string b ) => Math.Sign(string.CompareOrdinal(RTrim(a), RTrim(b)));

      // Right-aligned in len characters with dec decimals; len asterisks when it doesn't fit.
      public static string Str( decimal value, int len, int dec )
      {
         string text = Math.Round(value, dec, MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture);
         return text.Length > len ? new string('*', len) : text.PadLeft(len);
      }

      // Counts from 1; len -1 takes the rest.
      public static string Substring( string s, int from, int len )
      {
         s ??= "";
         int start = Math.Max(from, 1) - 1;
         if ( start >= s.Length || len == 0 ) return "";
         return len < 0 || start + len > s.Length ? s.Substring(start) : s.Substring(start, len);
      }

      public static string Concat( string a, string b, string separator ) => RTrim(a) + separator + b;

      public static string PadR( string s, int len, string fill )
      {
         string text = RTrim(s);
         if ( text.Length >= len ) return text.Substring(0, len);
         StringBuilder padded = new StringBuilder(text);
         while ( padded.Length < len ) padded.Append(fill);
         return padded.ToString(0, len);
      }
   }

   public class LocalUtil
   {
      private static readonly string[] dayMonthYear = { "dd/MM/yy", "dd/MM/yyyy", "d/M/yy", "d/M/yyyy" };

      // Picture 2 is day/month/2-digit year.
      public string DToC( DateTime date, int picture, string separator )
      {
         if ( date == DateTime.MinValue ) return "  " + separator + "  " + separator + "  ";
         // The picture argument is ignored here, and dates always come out as day/month/two-digit
         // year with the given separator, unlike the GeneXus runtime, where the picture chooses
         // the order of day, month and year.
         return date.ToString("dd'" + separator + "'MM'" + separator + "'yy", CultureInfo.InvariantCulture);
      }

      public DateTime CToD( string text, int picture )
      {
         // This stub also ignores the picture and reads only day/month/year text with slash
         // separators, unlike the GeneXus runtime, which reads the date in the order that the
         // picture gives.
         return DateTime.TryParseExact(StringUtil.Trim(text), dayMonthYear, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : DateTime.MinValue;
      }
   }

   // A text file in a folder; each operation sets ErrCode (0 when it worked) and ErrDescription.
   public class GxFile
   {
      private readonly string basePath;
      private StreamWriter writer;

      public GxFile( string basePath )
      {
         this.basePath = basePath;
      }

      public string Source { get; set; } = "";
      public int ErrCode { get; private set; }
      public string ErrDescription { get; private set; } = "";

      public string GetAbsoluteName( ) => Path.GetFullPath(Path.Combine(basePath, Source));

      public void Create( ) => Run(() => File.Create(GetAbsoluteName()).Dispose());

      public void OpenWrite( string encoding )
      {
         Run(() => writer = new StreamWriter(GetAbsoluteName(), false, encoding == "" ? new UTF8Encoding(false) : Encoding.GetEncoding(encoding)));
      }

      public void WriteLine( string line ) => Run(() => writer.WriteLine(line));

      public void Close( )
      {
         Run(() => writer?.Dispose());
         writer = null;
      }

      private void Run( Action operation )
      {
         try
         {
            operation();
            ErrCode = 0;
            ErrDescription = "";
         }
         catch ( Exception e ) when ( e is IOException || e is UnauthorizedAccessException || e is ArgumentException )
         {
            ErrCode = 1;
            ErrDescription = e.Message;
         }
      }
   }

   public class GxSimpleCollection<T> : List<T>
   {
      public bool FromJSonString( string json, object messages )
      {
         Clear();
         try
         {
            AddRange(JsonSerializer.Deserialize<List<T>>(json));
            return true;
         }
         catch ( JsonException )
         {
            return false;
         }
      }
   }

   public interface IGxUserTypeCollection
   {
      void Clear( );
      GxUserType AddNew( );
   }

   // Item(i) counts from 1.
   public class GXBaseCollection<T> : List<T>, IGxUserTypeCollection where T : GxUserType
   {
      private readonly IGxContext context;

      public GXBaseCollection( IGxContext context )
      {
         this.context = context;
      }

      public T Item( int index ) => this[index - 1];

      public void Add( T item, int index )
      {
         if ( index == 0 ) Add(item);
         else Insert(index - 1, item);
      }

      // A stable sort on the SDT property of that name.
      public void Sort( string property )
      {
         PropertyInfo key = GxUserType.Property(typeof(T), property);
         List<T> sorted = this.OrderBy(item => key.GetValue(item)).ToList();
         Clear();
         AddRange(sorted);
      }

      public GxUserType AddNew( )
      {
         T item = (T)Activator.CreateInstance(typeof(T), context);
         Add(item);
         return item;
      }
   }

   public class GxUserType
   {
      protected IGxContext context;

      internal static PropertyInfo Property( Type type, string name )
      {
         return type.GetProperty("gxTpr_" + name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
      }

      // Each child element of the root fills the gxTpr_ property of its name; a collection takes
      // one item for each child element.
      public bool FromXml( string xml, object messages, string name, string ns )
      {
         if ( string.IsNullOrWhiteSpace(xml) ) return false;
         try
         {
            Fill(this, XElement.Parse(xml));
            return true;
         }
         catch ( Exception e ) when ( e is XmlException || e is FormatException )
         {
            return false;
         }
      }

      private static void Fill( GxUserType target, XElement element )
      {
         foreach ( XElement child in element.Elements() )
         {
            PropertyInfo property = Property(target.GetType(), child.Name.LocalName);
            if ( property == null ) continue;
            if ( property.GetValue(target) is IGxUserTypeCollection collection )
            {
               collection.Clear();
               foreach ( XElement item in child.Elements() )
               {
                  Fill(collection.AddNew(), item);
               }
            }
            else
            {
               property.SetValue(target, Convert.ChangeType(child.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
         }
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }
}
