/*
 * Opens the DPSales.xml metadata from the test output folder with a GeneXus XML reader, and closes
 * it only after gxpl_readoutputsdt has read it. The test expects three fields in their order, with
 * name, caption, type, picture, data field and axis taken from the structure, and the item marked
 * as a collection.
 */
using System;
using System.IO;
using GeneXus.Utils;
using GeneXus.XML;
using Xunit;

namespace GXplorer.Services.Tests
{
   public class MetadataTests
   {
      [Fact]
      public void OutputStructureGivesOneFieldEachInOrder( )
      {
         GXXMLReader reader = new GXXMLReader();
         IGxCollection fields;
         Sdtgxpl_SDTItem item;
         reader.Open(Path.Combine(AppContext.BaseDirectory, "metadata", "DPSales.xml"));
         new gxpl_readoutputsdt().execute(reader, out fields, out item);
         reader.Close();
         Assert.Equal(3, fields.Count);
         Sdtgxpl_Field date = (Sdtgxpl_Field)fields.Item(2);
         Assert.Equal(("SaleDate", "Sale date", "D", "99/99/9999", "F2", "Rows"), (date.gxTpr_Name, date.gxTpr_Caption, date.gxTpr_Gxtype, date.gxTpr_Picture, date.gxTpr_Datafield, date.gxTpr_Axis.gxTpr_Type));
         Assert.Equal("Rows", ((Sdtgxpl_Field)fields.Item(1)).gxTpr_Axis.gxTpr_Type);
         Assert.Equal(("F3", "Data"), (((Sdtgxpl_Field)fields.Item(3)).gxTpr_Datafield, ((Sdtgxpl_Field)fields.Item(3)).gxTpr_Axis.gxTpr_Type));
         Assert.True(item.gxTpr_Iscollection);
      }
   }
}
