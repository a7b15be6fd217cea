/*
 * Runs queries against the sales table in the PostgreSQL test database. The constructor reloads
 * the table before each test, because xUnit creates a new instance for every test. Query builds a
 * query info for datastore Default with a declared Min and three fields. Run executes it through
 * gxpl_getrecordsetquery with a runtime min and, optionally, the cache and app settings. It
 * returns the recordset, whose Errdsc carries any failure.
 */
using GeneXus.Utils;
using Xunit;

namespace GXplorer.Services.Tests
{
   public class QueryTests
   {
      public QueryTests( )
      {
         SalesDatabase.Load();
      }

      static Sdtgxpl_QueryInfo Query( string sql )
      {
         Sdtgxpl_QueryInfo query = new Sdtgxpl_QueryInfo(Make.Context);
         query.gxTpr_Datastore = "Default";
         query.gxTpr_Sqlsentence = sql;
         query.gxTpr_Parameters = Make.Parameters(Make.Parameter("Min", "I", "0"));
         query.gxTpr_Fields = Make.Fields(Make.Field("Country", "C", "Rows"), Make.Field("SaleDate", "D", "Rows"), Make.Field("Amount", "N", "Data"));
         return query;
      }

      static Sdtgxpl_Recordset Run( Sdtgxpl_QueryInfo query, string min, bool useCache = false, IGxCollection appSettings = null )
      {
         // An empty AppSetting collection stands in when the caller passes none.
         return new gxpl_getrecordsetquery().executeUdp(useCache, "", query, Make.Parameters(Make.Parameter("min", "", min)), appSettings ?? Make.Collection("AppSetting"));
      }

      [Fact]
      public void DbmsComesFromTheDatastoreSettings( )
      {
         Assert.Equal("PostgreSQL", new gxpl_getdbms().executeUdp("Default"));
      }

      [Fact]
      public void DatastorePropertiesFallBackToTheConnectionInfo( )
      {
         string dbms, dateDatatype;
         Sdtgxpl_QueryInfo query = Query("");
         // While datastore Default is set, its settings win (PostgreSQL and an empty date
         // datatype) even though the connection info names Legacy. Once the datastore is cleared,
         // the connection info's Legacy gives DB2iSeries with CHAR(8).
         query.gxTpr_Connectioninfo.gxTpr_Datastore = "Legacy";
         new gxpl_getdatastoreproperties().execute(query, out dbms, out dateDatatype);
         Assert.Equal(("PostgreSQL", ""), (dbms, dateDatatype));
         query.gxTpr_Datastore = "";
         new gxpl_getdatastoreproperties().execute(query, out dbms, out dateDatatype);
         Assert.Equal(("DB2iSeries", "CHAR(8)"), (dbms, dateDatatype));
      }

      [Theory]
      [InlineData("0")]
      [InlineData("1")]
      public void QueryReturnsTheMatchingRowsWithOrWithoutBinding( string useParameterBinding )
      {
         using ( new Settings("UseParameterBinding", useParameterBinding) )
         {
            // The loaded rows with an amount above 10 are 100.50, 20, 40, 12.5 and 60, so five
            // rows are expected with binding on or off. The earliest of them by date is Uruguay on
            // 2024-01-15, with the amount in the column's two-decimal form.
            Sdtgxpl_Recordset recordset = Run(Query("SELECT country, saledate, amount FROM sales WHERE amount > &Min& ORDER BY saledate"), "10");
            Assert.Equal("", recordset.gxTpr_Errdsc);
            Assert.Equal(new[] { "Country", "SaleDate", "Amount" }, Make.List(recordset.gxTpr_Fieldnames));
            Assert.Equal(5, recordset.gxTpr_Rows.Count);
            Assert.Equal(new[] { "Uruguay", "2024-01-15", "100.50" }, Make.List(((Sdtgxpl_Row)recordset.gxTpr_Rows.Item(1)).gxTpr_Columns));
         }
      }

      [Fact]
      public void CachedQueryIsServedFromTheSession( )
      {
         Sdtgxpl_QueryInfo query = Query("SELECT country, saledate, amount FROM sales WHERE amount > &Min& AND country <> 'Cache'");
         // The first cached run sees the six loaded rows. After an insert, the cached run still
         // returns six, while the uncached run sees seven.
         Assert.Equal(6, Run(query, "0", true).gxTpr_Rows.Count);
         SalesDatabase.Execute("INSERT INTO sales VALUES ('Chile', '2024-05-01', 7)");
         Assert.Equal(6, Run(query, "0", true).gxTpr_Rows.Count);
         Assert.Equal(7, Run(query, "0").gxTpr_Rows.Count);
      }

      [Fact]
      public void FailuresComeBackInErrdsc( )
      {
         // An unknown table gives a message containing its name. An invalid runtime value gives
         // the validation message. A Connection-Default-Port app setting of 1 is expected to
         // produce a non-empty error.
         Assert.Contains("nowhere", Run(Query("SELECT country FROM nowhere"), "0").gxTpr_Errdsc);
         Assert.Equal("The value 12a is not valid for the parameter Min", Run(Query("SELECT country FROM sales WHERE amount > &Min&"), "12a").gxTpr_Errdsc);
         Sdtgxpl_AppSetting port = new Sdtgxpl_AppSetting(Make.Context);
         port.gxTpr_Name = "Connection-Default-Port";
         port.gxTpr_Value = "1";
         Assert.NotEqual("", Run(Query("SELECT country FROM sales"), "0", false, Make.Collection("AppSetting", port)).gxTpr_Errdsc);
      }
   }
}
