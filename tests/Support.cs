/*
 * Provides the test helpers. Make builds GeneXus SDT objects and collections on one shared context
 * and turns collections into string lists. Settings rewrites client.exe.config for the length of a
 * using block. SalesDatabase reads the connection settings from that same config and uses Npgsql
 * to reload or change the sales table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Utils;
using Npgsql;
using Xunit;

// The tests change client.exe.config (Settings) and share one database: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GXplorer.Services.Tests
{
   static class Make
   {
      /// <summary>
      /// A single context that every object and collection built by these helpers is bound to.
      /// </summary>
      public static readonly IGxContext Context = new GxContext();

      /// <summary>
      /// Name, data field and caption all take the same value; the caption and recordset-name tests
      /// rely on that. The filter and order start as ShowAllValues and None, so a test sets them
      /// only when it checks them.
      /// </summary>
      public static Sdtgxpl_Field Field( string name, string gxtype, string axis )
      {
         Sdtgxpl_Field field = new Sdtgxpl_Field(Context);
         field.gxTpr_Name = name;
         field.gxTpr_Datafield = name;
         field.gxTpr_Caption = name;
         field.gxTpr_Gxtype = gxtype;
         field.gxTpr_Axis.gxTpr_Type = axis;
         field.gxTpr_Filter.gxTpr_Type = "ShowAllValues";
         field.gxTpr_Order.gxTpr_Type = "None";
         return field;
      }

      public static IGxCollection Fields( params Sdtgxpl_Field[] fields )
      {
         return Collection("Field", fields);
      }

      /// <summary>
      /// Collection values are passed as JSON text, as in "[\"a\",\"b\"]".
      /// </summary>
      public static Sdtgxpl_Parameter Parameter( string name, string type, string value, bool isCollection = false )
      {
         Sdtgxpl_Parameter parameter = new Sdtgxpl_Parameter(Context);
         parameter.gxTpr_Name = name;
         parameter.gxTpr_Type = type;
         parameter.gxTpr_Value = value;
         parameter.gxTpr_Iscollection = isCollection;
         return parameter;
      }

      public static IGxCollection Parameters( params Sdtgxpl_Parameter[] parameters )
      {
         return Collection("Parameter", parameters);
      }

      /// <summary>
      /// Builds a typed collection whose names are formed from the type, so "Field" gives
      /// gxpl_Field and Sdtgxpl_Field. Items are added in argument order.
      /// </summary>
      public static IGxCollection Collection( string type, params GxUserType[] items )
      {
         IGxCollection collection = new GxObjectCollection(Context, "gxpl_" + type, "GXplorerServices", "Sdtgxpl_" + type, "GXplorer.Services");
         foreach ( GxUserType item in items )
         {
            collection.Add(item, 0);
         }
         return collection;
      }

      public static IGxCollection Strings( params string[] values )
      {
         IGxCollection collection = new GxSimpleCollection();
         foreach ( string value in values )
         {
            collection.Add(value, 0);
         }
         return collection;
      }

      public static Sdtgxpl_Row Row( params string[] columns )
      {
         Sdtgxpl_Row row = new Sdtgxpl_Row(Context);
         row.gxTpr_Columns = Strings(columns);
         return row;
      }

      /// <summary>
      /// Reads positions 1 to Count with GetString, because GeneXus collections are 1-based.
      /// </summary>
      public static List<string> List( IGxCollection collection )
      {
         List<string> values = new List<string>();
         for ( int i = 1; i <= collection.Count; i++ )
         {
            values.Add(collection.GetString(i));
         }
         return values;
      }
   }

   // Rewrites the tests' client.exe.config with some settings changed; disposing it puts the file back.
   sealed class Settings : IDisposable
   {
      static readonly string path = Path.Combine(AppContext.BaseDirectory, "client.exe.config");
      /// <summary>
      /// Read once, when the class is first used and before any rewrite, so each Dispose restores
      /// the same starting text.
      /// </summary>
      static readonly string original = File.ReadAllText(path);
      static int writes;

      /// <summary>
      /// Expects an even number of arguments, alternating key and value. The existing add elements
      /// for each key are removed, and one new add element with the value is appended.
      /// </summary>
      public Settings( params string[] keysAndValues )
      {
         XDocument config = XDocument.Parse(original);
         XElement settings = config.Root.Element("appSettings");
         for ( int i = 0; i < keysAndValues.Length; i += 2 )
         {
            settings.Elements("add").Where(add => (string)add.Attribute("key") == keysAndValues[i]).Remove();
            settings.Add(new XElement("add", new XAttribute("key", keysAndValues[i]), new XAttribute("value", keysAndValues[i + 1])));
         }
         Write(config.ToString());
      }

      public void Dispose( )
      {
         Write(original);
      }

      static void Write( string text )
      {
         File.WriteAllText(path, text);
         // Each write gets a modification time one second later than the previous write, counted
         // from a fixed base. Successive rewrites therefore carry distinct, increasing timestamps
         // whatever the clock says.
         File.SetLastWriteTimeUtc(path, new DateTime(2000, 1, 1).AddSeconds(++writes));
      }
   }

   // The sales table in the throwaway PostgreSQL server, at the address the tests' client.exe.config names.
   static class SalesDatabase
   {
      /// <summary>
      /// Drops and recreates sales with six rows, so each query test starts from the same data.
      /// Five of the rows have an amount above 10.
      /// </summary>
      public static void Load( )
      {
         Execute("DROP TABLE IF EXISTS sales; CREATE TABLE sales (country varchar(20), saledate date, amount numeric(10,2));" +
                 "INSERT INTO sales VALUES ('Uruguay', '2024-01-15', 100.50), ('Uruguay', '2024-03-02', 20), ('Brazil', '2024-01-20', 5)," +
                 "('Brazil', '2024-02-11', 40), ('Argentina', '2024-03-28', 12.5), ('Uruguay', '2024-12-05', 60);");
      }

      /// <summary>
      /// Builds the connection string from the default connection's datasource, port, database,
      /// user and password in the config. Each call opens a new connection, and the whole text,
      /// including several statements separated by semicolons, runs as one command.
      /// </summary>
      public static void Execute( string sql )
      {
         string host, port, database, user, password;
         Config.GetValueOf("Connection-Default-Datasource", out host);
         Config.GetValueOf("Connection-Default-Port", out port);
         Config.GetValueOf("Connection-Default-DB", out database);
         Config.GetValueOf("Connection-Default-User", out user);
         Config.GetValueOf("Connection-Default-Password", out password);
         using ( NpgsqlConnection connection = new NpgsqlConnection($"Host={host};Port={port};Database={database};Username={user};Password={password}") )
         {
            connection.Open();
            using ( NpgsqlCommand command = new NpgsqlCommand(sql, connection) )
            {
               command.ExecuteNonQuery();
            }
         }
      }
   }
}
