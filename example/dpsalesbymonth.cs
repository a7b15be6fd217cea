// Stands for the calling application's data provider, as GeneXus generates one: its items are the chart's rows.
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace SalesApp
{
   /// <summary>
   /// Fills its out collection with fixed sales items; the chart service loads it by the
   /// application namespace and lowercase class name and reads each item's gxTpr_ properties.
   /// </summary>
   public class dpsalesbymonth : GXProcedure
   {
      public dpsalesbymonth( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out IGxCollection aP0_Gxm2rootcol )
      {
         aP0_Gxm2rootcol = new GxObjectCollection(context, "SaleMonth", "SalesApp", "SdtSaleMonth", "SalesApp");
         // Items go in as January, February, March, and that is the order of the chart's rows.
         aP0_Gxm2rootcol.Add(new SdtSaleMonth(context) { gxTpr_Month = "January", gxTpr_Amount = 1250.50m }, 0);
         aP0_Gxm2rootcol.Add(new SdtSaleMonth(context) { gxTpr_Month = "February", gxTpr_Amount = 980m }, 0);
         aP0_Gxm2rootcol.Add(new SdtSaleMonth(context) { gxTpr_Month = "March", gxTpr_Amount = 1410.25m }, 0);
      }

      public override void initialize( )
      {
      }
   }

   /// <summary>
   /// The field names Month and Amount resolve to gxTpr_Month and gxTpr_Amount when rows are read
   /// by reflection.
   /// </summary>
   public class SdtSaleMonth : GxUserType
   {
      public SdtSaleMonth( IGxContext context )
      {
         this.context = context;
      }

      public string gxTpr_Month { get; set; }
      public decimal gxTpr_Amount { get; set; }
   }
}
