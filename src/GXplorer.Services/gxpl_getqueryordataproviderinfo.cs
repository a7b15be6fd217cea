/*
 * Finds the metadata file for a named object under a base path and reports whether the object is a
 * query or a data provider. A .json file is tried first and parsed into QueryInfo. Otherwise an
 * .xml file is read, gxpl_readoutputsdt takes its output structure, and DataproviderInfo is
 * filled. ObjectType is set to Query or DataProvider only on success. On failure it stays empty,
 * and ErrId is 1 when neither file exists or 2 when the JSON does not parse, with a message naming
 * the object.
 */
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.XML;
namespace GXplorer.Services
{
   public class gxpl_getqueryordataproviderinfo : GXProcedure
   {
      public gxpl_getqueryordataproviderinfo( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /* aP3_Reserved is kept in the signature: its caller passes false */
      public void execute( string aP0_ApplicationNamespace ,
                           string aP1_BasePath ,
                           string aP2_ObjectName ,
                           bool aP3_Reserved ,
                           ref string aP4_MetadataText ,
                           out string aP5_ObjectType ,
                           out Sdtgxpl_QueryInfo aP6_QueryInfo ,
                           out Sdtgxpl_DataproviderInfo aP7_DataproviderInfo ,
                           out string aP8_ErrDsc ,
                           out int aP9_ErrId )
      {
         this.AV8ApplicationNamespace = aP0_ApplicationNamespace;
         this.AV9BasePath = aP1_BasePath;
         this.AV10ObjectName = aP2_ObjectName;
         this.AV11Reserved = aP3_Reserved;
         // MetadataText is passed by ref, so when neither file exists the caller's text comes back
         // unchanged.
         this.AV12MetadataText = aP4_MetadataText;
         this.AV13ObjectType = "" ;
         // Both info objects are created fresh, so the kind that is not found comes back empty
         // rather than null.
         this.AV14QueryInfo = new Sdtgxpl_QueryInfo( context) ;
         this.AV15DataproviderInfo = new Sdtgxpl_DataproviderInfo( context) ;
         this.AV16ErrDsc = "" ;
         this.AV17ErrId = 0 ;
         initialize();
         executePrivate();
         aP4_MetadataText=this.AV12MetadataText;
         aP5_ObjectType=this.AV13ObjectType;
         aP6_QueryInfo=this.AV14QueryInfo;
         aP7_DataproviderInfo=this.AV15DataproviderInfo;
         aP8_ErrDsc=this.AV16ErrDsc;
         aP9_ErrId=this.AV17ErrId;
      }

      private void executePrivate( )
      {
         /* A query is described by <ObjectName>.json, a data provider by <ObjectName>.xml */
         AV18QueryFile = Path.Combine( AV9BasePath, AV10ObjectName+".json");
         AV19DataproviderFile = Path.Combine( AV9BasePath, AV10ObjectName+".xml");
         // When both files exist, the .json file wins and the .xml file is never opened.
         if ( File.Exists( AV18QueryFile) )
         {
            // The text is kept even when parsing fails below, so the caller receives it together
            // with ErrId 2.
            AV12MetadataText = File.ReadAllText( AV18QueryFile);
            if ( AV14QueryInfo.FromJSonString(AV12MetadataText) )
            {
               AV13ObjectType = "Query";
            }
            else
            {
               AV17ErrId = 2;
               new gxpl_getmessage(context ).execute( "MetadataNotValid", out  AV16ErrDsc) ;
               // The %1 placeholder in the looked-up message is replaced by the object name.
               AV16ErrDsc = StringUtil.StringReplace( AV16ErrDsc, "%1", AV10ObjectName);
            }
         }
         else if ( File.Exists( AV19DataproviderFile) )
         {
            AV12MetadataText = File.ReadAllText( AV19DataproviderFile);
            // The .xml file is read twice: once as plain text for MetadataText and once through
            // the reader created in initialize.
            AV20XMLReader.Open(AV19DataproviderFile);
            new gxpl_readoutputsdt(context ).execute( AV20XMLReader, out  AV21Fields, out  AV22SDTItem) ;
            AV20XMLReader.Close();
            AV15DataproviderInfo.gxTpr_Name = AV10ObjectName;
            AV15DataproviderInfo.gxTpr_Applicationnamespace = AV8ApplicationNamespace;
            AV15DataproviderInfo.gxTpr_Fields = AV21Fields;
            AV15DataproviderInfo.gxTpr_Sdtitem = AV22SDTItem;
            AV13ObjectType = "DataProvider";
         }
         else
         {
            // ErrId 1 means neither <name>.json nor <name>.xml exists under the base path.
            AV17ErrId = 1;
            new gxpl_getmessage(context ).execute( "ObjectNotFound", out  AV16ErrDsc) ;
            AV16ErrDsc = StringUtil.StringReplace( AV16ErrDsc, "%1", AV10ObjectName);
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV18QueryFile = "";
         AV19DataproviderFile = "";
         // The reader is created here because executePrivate opens it without constructing one.
         AV20XMLReader = new GeneXus.XML.GXXMLReader();
         AV22SDTItem = new Sdtgxpl_SDTItem(context);
         context.Gx_err = 0;
      }

      private int AV17ErrId ;
      private string AV8ApplicationNamespace ;
      private string AV9BasePath ;
      private string AV10ObjectName ;
      private string AV12MetadataText ;
      private string AV13ObjectType ;
      private string AV16ErrDsc ;
      private string AV18QueryFile ;
      private string AV19DataproviderFile ;
      private bool AV11Reserved ;
      private GeneXus.XML.GXXMLReader AV20XMLReader ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private GeneXus.Utils.IGxCollection AV21Fields ;
      private Sdtgxpl_QueryInfo AV14QueryInfo ;
      private Sdtgxpl_DataproviderInfo AV15DataproviderInfo ;
      private Sdtgxpl_SDTItem AV22SDTItem ;
   }

}
