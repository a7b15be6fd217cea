using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   /// <summary>
   /// Turns one parameter's value into SQL literal text for the given DBMS. A collection becomes
   /// its item literals joined by commas, so a text collection of a and b becomes 'a', 'b'.
   /// </summary>
   public class gxpl_getvaluefordbms : GXProcedure
   {
      public gxpl_getvaluefordbms( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_DBMS ,
                           string aP1_DB2iSeriesDateDatatype ,
                           Sdtgxpl_Parameter aP2_Parameter ,
                           out string aP3_Value )
      {
         this.AV8DBMS = aP0_DBMS;
         this.AV9DB2iSeriesDateDatatype = aP1_DB2iSeriesDateDatatype;
         this.AV10Parameter = aP2_Parameter;
         this.AV11Value = "" ;
         initialize();
         executePrivate();
         aP3_Value=this.AV11Value;
      }

      private void executePrivate( )
      {
         // Starts empty so a collection with no items yields empty text.
         AV11Value = "";
         if ( AV10Parameter.gxTpr_Iscollection )
         {
            /* Each value of the JSON collection as a literal, joined by commas */
            new gxpl_safefromjson(context ).execute( AV10Parameter.gxTpr_Value, out  AV12Values, out  AV13ValidJSON) ;
            AV15GXV1 = 1;
            while ( AV15GXV1 <= AV12Values.Count )
            {
               AV14SingleValue = AV12Values.GetString(AV15GXV1);
               S111 ();
               // Only the first item gets no separator, so three items give "x, y, z".
               AV11Value = AV11Value + ( ( AV15GXV1 == 1 ) ? "" : ", " ) + AV14SingleValue;
               AV15GXV1 = (int)(AV15GXV1+1);
            }
         }
         else
         {
            AV14SingleValue = AV10Parameter.gxTpr_Value;
            S111 ();
            AV11Value = AV14SingleValue;
         }
         cleanup();
      }

      protected void S111( )
      {
         /* 'LITERAL' Routine: the single value as an SQL literal of the parameter's type; a value not of its type is written as its parser leaves it: empty */
         if ( ( StringUtil.StrCmp(AV10Parameter.gxTpr_Type, "I") == 0 ) || ( StringUtil.StrCmp(AV10Parameter.gxTpr_Type, "R") == 0 ) )
         {
            // Both "I" and "R" go through the real parser, so an integer is written exactly as
            // that parser returns it.
            new gxpl_parsereal(context ).execute( AV14SingleValue, out  AV14SingleValue, out  AV16IsValid) ;
         }
         else if ( StringUtil.StrCmp(AV10Parameter.gxTpr_Type, "B") == 0 )
         {
            new gxpl_parseboolean(context ).execute( AV14SingleValue, out  AV14SingleValue, out  AV16IsValid) ;
            // Only PostgreSQL keeps the parser's output. Every other DBMS gets 1 for "true" and 0
            // for anything else, and that includes a value the parser left empty.
            if ( StringUtil.StrCmp(AV8DBMS, "PostgreSQL") != 0 )
            {
               AV14SingleValue = ( ( StringUtil.StrCmp(AV14SingleValue, "true") == 0 ) ? "1" : "0" );
            }
         }
         else if ( StringUtil.StrCmp(AV10Parameter.gxTpr_Type, "D") == 0 )
         {
            new gxpl_parsedate(context ).execute( AV14SingleValue, out  AV14SingleValue, out  AV16IsValid) ;
            if ( StringUtil.StrCmp(AV8DBMS, "Oracle") == 0 )
            {
               AV14SingleValue = "DATE '" + AV14SingleValue + "'";
            }
            else if ( ( StringUtil.StrCmp(AV8DBMS, "DB2iSeries") == 0 ) && ( StringUtil.StringSearch( StringUtil.Upper( AV9DB2iSeriesDateDatatype), "CHAR", 1) == 1 ) )
            {
               AV14SingleValue = "'" + StringUtil.StringReplace( AV14SingleValue, "-", "") + "'";
            }
            else if ( ( StringUtil.StrCmp(AV8DBMS, "DB2iSeries") == 0 ) && ( ( StringUtil.StringSearch( StringUtil.Upper( AV9DB2iSeriesDateDatatype), "DEC", 1) == 1 ) || ( StringUtil.StringSearch( StringUtil.Upper( AV9DB2iSeriesDateDatatype), "NUM", 1) == 1 ) ) )
            {
               AV14SingleValue = StringUtil.StringReplace( AV14SingleValue, "-", "");
            }
            else
            {
               AV14SingleValue = "'" + AV14SingleValue + "'";
            }
         }
         else if ( StringUtil.StrCmp(AV10Parameter.gxTpr_Type, "T") == 0 )
         {
            new gxpl_parsedatetime(context ).execute( AV14SingleValue, out  AV14SingleValue, out  AV16IsValid) ;
            // Oracle needs the TIMESTAMP keyword. Every other DBMS gets a plain quoted string.
            AV14SingleValue = ( ( StringUtil.StrCmp(AV8DBMS, "Oracle") == 0 ) ? "TIMESTAMP '" : "'" ) + AV14SingleValue + "'";
         }
         else
         {
            // Any other type is text. Doubling single quotes keeps a quote inside the literal, so
            // it's becomes 'it''s'.
            AV14SingleValue = "'" + StringUtil.StringReplace( AV14SingleValue, "'", "''") + "'";
         }
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV12Values = new GxSimpleCollection();
         AV14SingleValue = "";
         context.Gx_err = 0;
      }

      private int AV15GXV1 ;
      private string AV8DBMS ;
      private string AV9DB2iSeriesDateDatatype ;
      private string AV11Value ;
      private string AV14SingleValue ;
      private bool AV13ValidJSON ;
      private bool AV16IsValid ;
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV12Values ;
      private Sdtgxpl_Parameter AV10Parameter ;
   }

}
