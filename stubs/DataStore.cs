// Stand-in for the GeneXus runtime for .NET, which no registry serves: the cursor classes that
// generated code declares (CursorDef, ParDef, ForEachCursor), run on PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using GeneXus.Application;
using GeneXus.Data;
using Npgsql;
using NpgsqlTypes;

namespace GeneXus.Data
{
   public interface IFieldGetter
   {
      bool wasNull( int id );
      string getString( int id, int size );
      string getVarchar( int id );
      short getShort( int id );
      int getInt( int id );
      DateTime getGXDate( int id );
   }
}

namespace GeneXus.Data.NTier
{
   public enum GXType { Char, VarChar, Date }

   public enum GxErrorMask { GX_NOMASK }

   public class ParDef
   {
      /// <summary>
      /// This stub keeps only the name and type. Length and decimals are accepted and ignored,
      /// while GeneXus's ParDef keeps them for the parameter.
      /// </summary>
      public ParDef( string name, GXType type, int length, int decimals )
      {
         Name = name;
         Type = type;
      }

      public string Name { get; }
      public GXType Type { get; }
   }

   public class CursorDef
   {
      public CursorDef( string name, string statement, GxErrorMask errorMask, Object[] parameters )
      {
         Statement = statement;
         Parameters = parameters;
      }

      public string Statement { get; }
      public Object[] Parameters { get; }
   }

   public interface ICursor
   {
   }

   public class Cursor : ICursor
   {
      public Cursor( CursorDef def ) { Def = def; }
      public CursorDef Def { get; }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def) { }
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
   }

   public class DataStoreHelperBase
   {
      public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints )
      {
         return null;
      }
   }

   public interface IDataStoreProvider
   {
      void dynParam( int cursor, Object[] parms );
      void execute( int cursor, Object[] parms );
      void readNext( int cursor );
      short getStatus( int cursor );
      void close( int cursor );
   }

   public static class DataStoreUtil
   {
      // Each data store is made on first use by GxContext.GetDataStore: nothing to load ahead.
      public static void LoadDataStores( IGxContext context )
      {
      }
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private readonly IGxContext context;
      private readonly IDataStoreHelper helper;
      private readonly Object[][] buffers;
      private readonly ICursor[] cursors;
      private readonly Object[][] dynConstraints;
      private readonly NpgsqlDataReader[] readers;
      private readonly short[] status;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         dynConstraints = new Object[cursors.Length][];
         readers = new NpgsqlDataReader[cursors.Length];
         status = new short[cursors.Length];
      }

      public void dynParam( int cursor, Object[] parms )
      {
         dynConstraints[cursor] = (Object[])parms[0];
      }

      // A "scmdbuf" statement is built by the helper, which flags with 1 the parameters it left out.
      public void execute( int cursor, Object[] parms )
      {
         close(cursor);
         CursorDef def = ((Cursor)cursors[cursor]).Def;
         string sql = def.Statement;
         short[] omitted = null;
         if ( sql == "scmdbuf" )
         {
            Object[] dynamic = helper.getDynamicStatement(cursor, context, dynConstraints[cursor]);
            sql = (string)dynamic[0];
            omitted = (short[])dynamic[1];
         }
         // This stub runs every cursor on the PostgreSQL connection of the data store named
         // Default. The GeneXus runtime uses the data store and DBMS configured for the helper.
         NpgsqlCommand command = new NpgsqlCommand(sql, context.GetDataStore("Default").Connection);
         for ( int i = 0; i < def.Parameters.Length; i++ )
         {
            ParDef par = (ParDef)def.Parameters[i];
            if ( ( omitted == null || omitted[i] == 0 ) && !command.Parameters.Contains(par.Name) )
            {
               command.Parameters.Add(new NpgsqlParameter(par.Name, DbType(par.Type)) { Value = parms[i] });
            }
         }
         readers[cursor] = command.ExecuteReader();
         readNext(cursor);
      }

      public void readNext( int cursor )
      {
         if ( readers[cursor].Read() )
         {
            status[cursor] = 0;
            helper.getResults(cursor, new FieldGetter(readers[cursor]), buffers[cursor]);
         }
         else
         {
            status[cursor] = 101;
         }
      }

      public short getStatus( int cursor ) => status[cursor];

      public void close( int cursor )
      {
         readers[cursor]?.Dispose();
         readers[cursor] = null;
      }

      private static NpgsqlDbType DbType( GXType type )
      {
         switch ( type )
         {
            case GXType.Char: return NpgsqlDbType.Char;
            case GXType.Date: return NpgsqlDbType.Date;
            default: return NpgsqlDbType.Varchar;
         }
      }

      // Columns count from 1; a NULL reads as the type's empty value.
      private class FieldGetter : IFieldGetter
      {
         private readonly NpgsqlDataReader reader;
         public FieldGetter( NpgsqlDataReader reader ) { this.reader = reader; }
         public bool wasNull( int id ) => reader.IsDBNull(id - 1);
         public string getString( int id, int size ) => getVarchar(id).PadRight(size);
         public string getVarchar( int id ) => wasNull(id) ? "" : reader.GetString(id - 1);
         public short getShort( int id ) => wasNull(id) ? (short)0 : reader.GetInt16(id - 1);
         public int getInt( int id ) => wasNull(id) ? 0 : reader.GetInt32(id - 1);
         public DateTime getGXDate( int id ) => wasNull(id) ? DateTime.MinValue : reader.GetDateTime(id - 1);
      }
   }
}
