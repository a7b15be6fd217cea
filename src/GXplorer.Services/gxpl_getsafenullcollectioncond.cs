/*
 * Builds the SQL text that stands for NULL in a collection condition, for a given DBMS and type
 * code. For DB2UDB and DB2iSeries the NULL is cast to a SQL type chosen from the code. Every other
 * DBMS gets a bare NULL, whatever the type.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_getsafenullcollectioncond : GXProcedure
   {
      public gxpl_getsafenullcollectioncond( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_DBMS ,
                           string aP1_DB2iSeriesDateDatatype ,
                           string aP2_Type ,
                           out string aP3_Condition )
      {
         this.AV8DBMS = aP0_DBMS;
         this.AV9DB2iSeriesDateDatatype = aP1_DB2iSeriesDateDatatype;
         this.AV10Type = aP2_Type;
         this.AV11Condition = "" ;
         initialize();
         executePrivate();
         aP3_Condition=this.AV11Condition;
      }

      private void executePrivate( )
      {
         /* What stands in IN (...) for an empty collection: a NULL, that DB2 wants typed */
         if ( ( StringUtil.StrCmp(AV8DBMS, "DB2UDB") == 0 ) || ( StringUtil.StrCmp(AV8DBMS, "DB2iSeries") == 0 ) )
         {
            // Each listed code maps to one SQL type. Any code not listed, including an empty one,
            // falls back to VARCHAR(1).
            if ( StringUtil.StrCmp(AV10Type, "I") == 0 )
            {
               AV12SQLType = "INTEGER";
            }
            else if ( StringUtil.StrCmp(AV10Type, "R") == 0 )
            {
               AV12SQLType = "DOUBLE";
            }
            else if ( StringUtil.StrCmp(AV10Type, "B") == 0 )
            {
               AV12SQLType = "SMALLINT";
            }
            else if ( StringUtil.StrCmp(AV10Type, "D") == 0 )
            {
               // On DB2iSeries a non-empty DB2iSeriesDateDatatype replaces DATE. On DB2UDB that
               // parameter is ignored. Example: DB2iSeries with an empty setting gives CAST(NULL
               // AS DATE).
               AV12SQLType = ( ( ( StringUtil.StrCmp(AV8DBMS, "DB2iSeries") == 0 ) && ( StringUtil.StrCmp(AV9DB2iSeriesDateDatatype, "") != 0 ) ) ? AV9DB2iSeriesDateDatatype : "DATE" );
            }
            else if ( StringUtil.StrCmp(AV10Type, "T") == 0 )
            {
               AV12SQLType = "TIMESTAMP";
            }
            else
            {
               AV12SQLType = "VARCHAR(1)";
            }
            // Example: DB2UDB with type T gives CAST(NULL AS TIMESTAMP).
            AV11Condition = "CAST(NULL AS " + AV12SQLType + ")";
         }
         else
         {
            // Example: any DBMS name other than the two DB2 names gives NULL, even for type D.
            AV11Condition = "NULL";
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV12SQLType = "";
         context.Gx_err = 0;
      }

      private string AV8DBMS ;
      private string AV9DB2iSeriesDateDatatype ;
      private string AV10Type ;
      private string AV11Condition ;
      private string AV12SQLType ;
   }

}
