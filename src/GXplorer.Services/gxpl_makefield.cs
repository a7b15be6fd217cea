/*
 * Builds a new field description from a name, description, type code, picture and position.
 * Grouping, axis, filter and order get default settings, and the type code decides the axis.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_makefield : GXProcedure
   {
      public gxpl_makefield( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Name ,
                           string aP1_Description ,
                           string aP2_Type ,
                           string aP3_Defvalue ,
                           string aP4_Picture ,
                           int aP5_Position ,
                           out Sdtgxpl_Field aP6_Field )
      {
         this.AV8Name = aP0_Name;
         this.AV9Description = aP1_Description;
         this.AV10Type = aP2_Type;
         this.AV11Defvalue = aP3_Defvalue;
         this.AV12Picture = aP4_Picture;
         this.AV13Position = aP5_Position;
         this.AV14Field = new Sdtgxpl_Field( context) ;
         initialize();
         executePrivate();
         aP6_Field=this.AV14Field;
      }

      private void executePrivate( )
      {
         AV14Field = new Sdtgxpl_Field(context);
         AV14Field.gxTpr_Name = AV8Name;
         // The caption falls back to the name when the description is empty. On the next line,
         // position 3 becomes data field F3: Str writes the number in a width of 8 with no
         // decimals, and Trim drops the leading blanks.
         AV14Field.gxTpr_Caption = ( ( StringUtil.StrCmp(AV9Description, "") != 0 ) ? AV9Description : AV8Name );
         /* The data field is named by the field's position in the data provider's output */
         AV14Field.gxTpr_Datafield = "F" + StringUtil.Trim( StringUtil.Str( (decimal)(AV13Position), 8, 0));
         AV14Field.gxTpr_Gxtype = AV10Type;
         AV14Field.gxTpr_Picture = AV12Picture;
         // New fields are neither grouping nor quantity fields; the quantity flag is set by
         // gxpl_makequantityfield.
         AV14Field.gxTpr_Isgroupingfield = false;
         AV14Field.gxTpr_Isquantityfield = false;
         if ( ( StringUtil.StrCmp(AV10Type, "N") == 0 ) || ( StringUtil.StrCmp(AV10Type, "I") == 0 ) )
         {
            AV14Field.gxTpr_Axis.gxTpr_Type = "Data";
         }
         else
         {
            AV14Field.gxTpr_Axis.gxTpr_Type = "Rows";
         }
         // Filter and order start out with no filtering and no ordering.
         AV14Field.gxTpr_Filter.gxTpr_Type = "ShowAllValues";
         AV14Field.gxTpr_Order.gxTpr_Type = "None";
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         context.Gx_err = 0;
      }

      private int AV13Position ;
      private string AV8Name ;
      private string AV9Description ;
      private string AV10Type ;
      private string AV11Defvalue ;
      private string AV12Picture ;
      private Sdtgxpl_Field AV14Field ;
   }

}
