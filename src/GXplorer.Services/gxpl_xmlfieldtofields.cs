/*
 * Reads consecutive Field elements from an XML reader into a caller-supplied collection of
 * Sdtgxpl_xmlField items. If the reader then stands on an SDTItem element, its IsCollection
 * attribute goes into a new Sdtgxpl_SDTItem, which is returned through the out parameter. The
 * reader must already stand on the first Field element. The caller's collection is appended to,
 * not cleared, and the reader is left on the first node whose name is not Field.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.XML;
namespace GXplorer.Services
{
   public class gxpl_xmlfieldtofields : GXProcedure
   {
      public gxpl_xmlfieldtofields( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( GeneXus.XML.GXXMLReader aP0_XMLReader ,
                           GeneXus.Utils.IGxCollection aP1_xmlFields ,
                           out Sdtgxpl_SDTItem aP2_SDTItem )
      {
         this.AV8XMLReader = aP0_XMLReader;
         this.AV9xmlFields = aP1_xmlFields;
         this.AV10SDTItem = new Sdtgxpl_SDTItem( context) ;
         initialize();
         executePrivate();
         aP2_SDTItem=this.AV10SDTItem;
      }

      private void executePrivate( )
      {
         /* The reader stands on the first Field element; the SDTItem element follows the fields */
         while ( StringUtil.StrCmp(AV8XMLReader.Name, "Field") == 0 )
         {
            // A new item for each Field element, filled from its five attributes.
            AV11xmlField = new Sdtgxpl_xmlField(context);
            AV11xmlField.gxTpr_Name = AV8XMLReader.GetAttributeByName("Name");
            AV11xmlField.gxTpr_Description = AV8XMLReader.GetAttributeByName("Description");
            AV11xmlField.gxTpr_Type = AV8XMLReader.GetAttributeByName("Type");
            AV11xmlField.gxTpr_Defvalue = AV8XMLReader.GetAttributeByName("Defvalue");
            AV11xmlField.gxTpr_Picture = AV8XMLReader.GetAttributeByName("Picture");
            AV9xmlFields.Add(AV11xmlField, 0);
            // Advances the reader; the loop stops at the first node whose name is not Field, so
            // with no Field elements nothing is added.
            AV12nResult = AV8XMLReader.ReadType( 1, "");
         }
         if ( StringUtil.StrCmp(AV8XMLReader.Name, "SDTItem") == 0 )
         {
            // Only the text "true", compared after lowercasing, sets Iscollection, so "True"
            // counts and any other value leaves it false.
            AV10SDTItem.gxTpr_Iscollection = (bool)(StringUtil.StrCmp(StringUtil.Lower( AV8XMLReader.GetAttributeByName("IsCollection")), "true") == 0);
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV11xmlField = new Sdtgxpl_xmlField(context);
         context.Gx_err = 0;
      }

      private int AV12nResult ;
      private GeneXus.XML.GXXMLReader AV8XMLReader ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_xmlField ))]
      private GeneXus.Utils.IGxCollection AV9xmlFields ;
      private Sdtgxpl_xmlField AV11xmlField ;
      private Sdtgxpl_SDTItem AV10SDTItem ;
   }

}
