/*
 * Runs an SQL text against a PostgreSQL database through Npgsql and collects the rows as text.
 * executesql picks the datastore, rejects other DBMS names and builds the connection from Setting.
 * It rewrites &Name& placeholders into parameters made by BindParameter and converts each value
 * with Text, using the GeneXus type at the same column position. Any exception ends the run with
 * its message in Errdsc, keeping the rows read before it.
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Utils;
using Npgsql;
using NpgsqlTypes;
namespace GXplorer.Services
{
   // External object: runs an SQL sentence on a datastore's database and returns its rows, each column as text by its GeneXus type.
   public class Sdtgxpl_DBAccess
   {
      private IGxContext context ;

      public Sdtgxpl_DBAccess( IGxContext context )
      {
         this.context = context;
      }

      public Sdtgxpl_Recordset executesql( string datastore ,
                                           string dbms ,
                                           Sdtgxpl_QueryInfo_Connectioninfo connectioninfo ,
                                           string sqlsentence ,
                                           IGxCollection gxtypes ,
                                           IGxCollection bindparameters ,
                                           IGxCollection appsettings )
      {
         Sdtgxpl_Recordset recordset = new Sdtgxpl_Recordset(context) ;
         // An empty datastore argument falls back to the one in connectioninfo; the result is the
         // middle part of every Connection-<datastore>-<name> key read below.
         if ( StringUtil.StrCmp(datastore, "") == 0 )
         {
            datastore = connectioninfo.gxTpr_Datastore;
         }
         // Any other DBMS name returns at once with only Errdsc set, to the GXPL_DBMSNotSupported
         // message with %1 replaced by the name, and no connection is opened.
         if ( StringUtil.StrCmp(dbms, "PostgreSQL") != 0 )
         {
            recordset.gxTpr_Errdsc = StringUtil.StringReplace( context.GetMessage( "GXPL_DBMSNotSupported", ""), "%1", dbms);
            return recordset ;
         }
         try
         {
            NpgsqlConnectionStringBuilder connectionString = new NpgsqlConnectionStringBuilder() ;
            connectionString.Host = Setting( datastore, "Datasource", appsettings);
            string port = Setting( datastore, "Port", appsettings) ;
            // An empty Port leaves the builder's default port; otherwise the text is read as a
            // number with "." as decimal point and cast to int, so "5432" gives 5432.
            if ( StringUtil.StrCmp(port, "") != 0 )
            {
               connectionString.Port = (int)(NumberUtil.Val( port, "."));
            }
            connectionString.Database = Setting( datastore, "DB", appsettings);
            connectionString.Username = Setting( datastore, "User", appsettings);
            connectionString.Password = Setting( datastore, "Password", appsettings);
            NpgsqlConnection connection = new NpgsqlConnection( connectionString.ConnectionString) ;
            context.AddConnection( connection);
            connection.Open();
            using ( NpgsqlCommand command = new NpgsqlCommand( sqlsentence, connection) )
            {
               // Parameters are 1-based. For each one, every &Name& in the command text becomes
               // @Name and a typed parameter under that name is added, so "where id = &Id&" turns
               // into "where id = @Id", bound to parameter Id.
               for ( int i = 1 ; i <= bindparameters.Count ; i++ )
               {
                  Sdtgxpl_Parameter parameter = (Sdtgxpl_Parameter)bindparameters.Item(i) ;
                  command.CommandText = StringUtil.StringReplace( command.CommandText, "&"+parameter.gxTpr_Name+"&", "@"+parameter.gxTpr_Name);
                  command.Parameters.Add( BindParameter( parameter));
               }
               using ( NpgsqlDataReader reader = command.ExecuteReader() )
               {
                  while ( reader.Read() )
                  {
                     Sdtgxpl_Row row = new Sdtgxpl_Row(context) ;
                     for ( int i = 1 ; i <= reader.FieldCount ; i++ )
                     {
                        // Column i of the row is reader index i-1; its type code is item i of
                        // gxtypes, or empty when gxtypes is shorter, which Text formats like any
                        // non-D type.
                        row.gxTpr_Columns.Add( Text( reader.GetValue(i-1), ( i <= gxtypes.Count ) ? gxtypes.GetString(i) : ""), 0);
                     }
                     recordset.gxTpr_Rows.Add( row, 0);
                  }
               }
            }
         }
         catch ( Exception e )
         {
            recordset.gxTpr_Errdsc = e.Message;
         }
         return recordset ;
      }

      // Connection-<datastore>-<name>: from the application settings when given there, else from the configuration.
      private static string Setting( string datastore ,
                                     string name ,
                                     IGxCollection appsettings )
      {
         string key = "Connection-"+datastore+"-"+name ;
         string value ;
         // The first item whose Name equals the key wins, even when its Value is empty.
         for ( int i = 1 ; i <= appsettings.Count ; i++ )
         {
            Sdtgxpl_AppSetting appsetting = (Sdtgxpl_AppSetting)appsettings.Item(i) ;
            if ( StringUtil.StrCmp(appsetting.gxTpr_Name, key) == 0 )
            {
               return appsetting.gxTpr_Value ;
            }
         }
         return Config.GetValueOf( key, out value) ? value : "" ;
      }

      /// <summary>
      /// The one-letter Type selects the Npgsql type, and the text is parsed with the invariant
      /// culture, so "1.5" reads the same under any locale. Text that does not parse throws, and
      /// executesql reports it in Errdsc. Unknown codes are bound as Text.
      /// </summary>
      private static NpgsqlParameter BindParameter( Sdtgxpl_Parameter parameter )
      {
         string value = parameter.gxTpr_Value ;
         switch ( parameter.gxTpr_Type )
         {
            case "I":
               return new NpgsqlParameter( parameter.gxTpr_Name, NpgsqlDbType.Bigint) { Value = long.Parse( value, CultureInfo.InvariantCulture) };
            case "R":
               return new NpgsqlParameter( parameter.gxTpr_Name, NpgsqlDbType.Numeric) { Value = decimal.Parse( value, CultureInfo.InvariantCulture) };
            case "B":
               // Only text that StrCmp finds equal to "true" gives true; anything else, including
               // empty, gives false.
               return new NpgsqlParameter( parameter.gxTpr_Name, NpgsqlDbType.Boolean) { Value = ( StringUtil.StrCmp(value, "true") == 0 ) };
            case "D":
               return new NpgsqlParameter( parameter.gxTpr_Name, NpgsqlDbType.Date) { Value = DateTime.ParseExact( value, "yyyy-MM-dd", CultureInfo.InvariantCulture) };
            case "T":
               return new NpgsqlParameter( parameter.gxTpr_Name, NpgsqlDbType.Timestamp) { Value = DateTime.ParseExact( value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) };
            default:
               return new NpgsqlParameter( parameter.gxTpr_Name, NpgsqlDbType.Text) { Value = value };
         }
      }

      // Dates as YYYY-MM-DD (with HH:MM:SS unless the type is D), numbers with "." and no thousands.
      internal static string Text( object value ,
                                   string gxtype )
      {
         if ( value is DateOnly )
         {
            // A DateOnly becomes a DateTime at midnight so it follows the same formatting below.
            value = ((DateOnly)value).ToDateTime( TimeOnly.MinValue);
         }
         if ( value is DateTime )
         {
            return ((DateTime)value).ToString( ( StringUtil.StrCmp(gxtype, "D") == 0 ) ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) ;
         }
         if ( value is bool )
         {
            return (bool)value ? "true" : "false" ;
         }
         // DBNull becomes an empty string; other values use the invariant culture, so a decimal
         // 1234.5 gives "1234.5".
         return ( value is DBNull ) ? "" : Convert.ToString( value, CultureInfo.InvariantCulture) ;
      }
   }
}
