using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using Xunit;

namespace GXplorer.Services.Tests
{
   public class ChartTests
   {
      static readonly string basePath = Path.Combine(AppContext.BaseDirectory, "metadata");

      public ChartTests( )
      {
         SalesDatabase.Load();
      }

      // A chart posts its request as JSON; the services answer the chart's XML, or an error number and message.
      static (string Xml, int ErrId, string ErrDsc) Post( string json )
      {
         Sdtgxpl_ChartDataPostInfo postInfo = new Sdtgxpl_ChartDataPostInfo(Make.Context);
         Assert.True(postInfo.FromJSonString(json));
         string xml, errDsc;
         int errId;
         new gxpl_getdataforchart_logic().execute(postInfo, basePath, out xml, out errId, out errDsc);
         return (xml, errId, errDsc);
      }

      const string Head = "<Chart Type=\"Column\" Format=\"\" FontFamily=\"Arial\" FontSize=\"10\" FontColor=\"\" RotateNames=\"1\" ShowValues=\"true\" AllowAxesOrderChange=\"false\" XAxisTitle=\"\" YAxisTitle=\"\"";
      const string Options = "\"Charttype\": \"Column\", \"Fontfamily\": \"Arial\", \"Fontsize\": 10, \"Rotatenames\": \"1\", \"Showvalues\": true, \"Width\": \"600\"";

      [Theory]
      [InlineData("\"Objectname\": \"Sales\"")]
      [InlineData("\"Queryinfo\": QUERY")]
      public void QueryGivesOneCategoryPerRowValueAndOneSeriesPerDataField( string source )
      {
         string json = "{" + source.Replace("QUERY", File.ReadAllText(Path.Combine(basePath, "Sales.json")).Replace("\"Sales\"", "\"InlineSales\"")) + ", " + Options + "}";
         Assert.Equal(Head + " MinValue=\"0\" MaxValue=\"200\"><Categories Caption=\"Country\"><Category Label=\"Argentina\"/><Category Label=\"Brazil\"/>"
                      + "<Category Label=\"Uruguay\" Color=\"0038A8\"/></Categories><Series Name=\"Amount\" Color=\"000080\"><Point Value=\"12.5\"/><Point Value=\"45\"/>"
                      + "<Point Value=\"180.5\" Color=\"FF0000\"/></Series></Chart>", Post(json).Xml);
      }

      [Fact]
      public void RuntimeFieldsGroupFilterAndCount( )
      {
         string json = "{\"Objectname\": \"Sales\", " + Options + ", \"Runtimefields\": ["
            + "{\"Name\": \"Country\", \"Datafield\": \"Country\", \"Gxtype\": \"C\", \"Axis\": {\"Type\": \"Pages\"}, \"Filter\": {\"Type\": \"ShowSomeValues\", \"Values\": [\"Uruguay\"]}},"
            + "{\"Name\": \"SaleDate\", \"Datafield\": \"SaleDate\", \"Gxtype\": \"D\", \"Axis\": {\"Type\": \"Rows\"}, \"Grouping\": {\"Groupbymonth\": true, \"Hidevalue\": true}},"
            + "{\"Name\": \"Amount\", \"Datafield\": \"Amount\", \"Gxtype\": \"N\", \"Axis\": {\"Type\": \"Pages\"}}]}";
         Assert.Equal((Head + "><Categories Caption=\"Month\"><Category Label=\"January\"/><Category Label=\"March\"/><Category Label=\"December\"/></Categories>"
                       + "<Series Name=\"Quantity\"><Point Value=\"1\"/><Point Value=\"1\"/><Point Value=\"1\"/></Series></Chart>", 0, ""), Post(json));
      }

      [Fact]
      public void DataProviderItemsAreTheRows( )
      {
         (string xml, int errId, string errDsc) = Post("{\"Objectname\": \"DPSales\", \"Applicationnamespace\": \"TestApp\", " + Options + "}");
         Assert.Equal((0, ""), (errId, errDsc));
         Assert.Contains("<Categories Caption=\"Country, Sale date\"><Category Label=\"Uruguay, 15/01/2024\"/><Category Label=\"Chile, 02/03/2024\"/></Categories>"
                         + "<Series Name=\"Amount\"><Point Value=\"15\"/><Point Value=\"30\"/></Series>", xml);
      }

      [Fact]
      public void LabelsAreCutToTheWidthOfALineChart( )
      {
         string xml = Post("{\"Objectname\": \"Sales\", \"Charttype\": \"Line\", \"Fontsize\": 10, \"Rotatenames\": \"0\", \"Width\": \"100\"}").Xml;
         Assert.Contains("<Category Label=\"Arg\"/><Category Label=\"Bra\"/>", xml);
      }

      [Fact]
      public void FailuresComeBackAsNumberAndMessage( )
      {
         Assert.Equal(("", 1, "No query or data provider named Nothing was found"), Post("{\"Objectname\": \"Nothing\"}"));
         Assert.Equal(("", -1, "The value ten is not valid for the parameter Min"), Post("{\"Objectname\": \"Sales\", \"Runtimeparameters\": [{\"Name\": \"Min\", \"Value\": \"ten\"}]}"));
         Assert.Equal(("", -1, "The data provider DPSales was not found in the application"), Post("{\"Objectname\": \"DPSales\", \"Applicationnamespace\": \"Elsewhere\"}"));
      }
   }
}

namespace TestApp
{
   // The calling application's data provider, as GeneXus generates one: its items are the chart's rows.
   public class dpsales : GXProcedure
   {
      public dpsales( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out IGxCollection aP0_Gxm2rootcol )
      {
         aP0_Gxm2rootcol = new GxObjectCollection(context, "SaleItem", "TestApp", "SdtSaleItem", "TestApp");
         aP0_Gxm2rootcol.Add(new SdtSaleItem(context) { gxTpr_Country = "Uruguay", gxTpr_Saledate = new DateTime(2024, 1, 15), gxTpr_Amount = 10 }, 0);
         aP0_Gxm2rootcol.Add(new SdtSaleItem(context) { gxTpr_Country = "Chile", gxTpr_Saledate = new DateTime(2024, 3, 2), gxTpr_Amount = 30 }, 0);
         aP0_Gxm2rootcol.Add(new SdtSaleItem(context) { gxTpr_Country = "Uruguay", gxTpr_Saledate = new DateTime(2024, 1, 15), gxTpr_Amount = 5 }, 0);
      }

      public override void initialize( )
      {
      }
   }

   public class SdtSaleItem : GxUserType
   {
      public SdtSaleItem( IGxContext context )
      {
         this.context = context;
      }

      public string gxTpr_Country { get; set; }
      public DateTime gxTpr_Saledate { get; set; }
      public decimal gxTpr_Amount { get; set; }
   }
}
