/*
 * Appends a count field named gxpl_Quantity to the caller's field list. The field is marked as a
 * quantity field on the Data axis, and its caption comes from the GXPL_QViewerQuantity message.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_makequantityfield : GXProcedure
   {
      public gxpl_makequantityfield( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// The collection is passed by ref and changed in place, so calling twice adds two identical
      /// quantity fields.
      /// </summary>
      public void execute( ref IGxCollection aP0_Fields )
      {
         this.AV8Fields = aP0_Fields;
         initialize();
         executePrivate();
         aP0_Fields=this.AV8Fields;
      }

      private void executePrivate( )
      {
         AV9Field = new Sdtgxpl_Field(context);
         AV9Field.gxTpr_Name = "gxpl_Quantity";
         // The data field is the name itself rather than an F-number, so it cannot equal a data
         // field made by gxpl_makefield.
         AV9Field.gxTpr_Datafield = "gxpl_Quantity";
         AV9Field.gxTpr_Caption = context.GetMessage( "GXPL_QViewerQuantity", "");
         // Type N on the Data axis makes the count a numeric data value, like other fields of type
         // N.
         AV9Field.gxTpr_Gxtype = "N";
         AV9Field.gxTpr_Isquantityfield = true;
         AV9Field.gxTpr_Isgroupingfield = false;
         AV9Field.gxTpr_Axis.gxTpr_Type = "Data";
         AV9Field.gxTpr_Filter.gxTpr_Type = "ShowAllValues";
         AV9Field.gxTpr_Order.gxTpr_Type = "None";
         AV8Fields.Add(AV9Field, 0);
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV9Field = new Sdtgxpl_Field(context);
         context.Gx_err = 0;
      }

      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV8Fields ;
      private Sdtgxpl_Field AV9Field ;
   }

}
