/*
 * A query result: the column names as a simple string collection, the rows as a collection of
 * Sdtgxpl_Row (each holding its own column strings), and an error description. The constructor
 * sets the context before initialize, because the row collection is built with it. After
 * initialize both collections are empty and the error text is empty.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_Recordset : GxUserType
   {
      public Sdtgxpl_Recordset( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      [ObjectCollection(ItemType=typeof( string ))]
      public IGxCollection gxTpr_Fieldnames
      {
         get { return gxTv_Sdtgxpl_Recordset_Fieldnames ; }
         set { gxTv_Sdtgxpl_Recordset_Fieldnames = value; }
      }

      [ObjectCollection(ItemType=typeof( Sdtgxpl_Row ))]
      public IGxCollection gxTpr_Rows
      {
         get { return gxTv_Sdtgxpl_Recordset_Rows ; }
         set { gxTv_Sdtgxpl_Recordset_Rows = value; }
      }

      public string gxTpr_Errdsc
      {
         get { return gxTv_Sdtgxpl_Recordset_Errdsc ; }
         set { gxTv_Sdtgxpl_Recordset_Errdsc = value; }
      }

      public void initialize( )
      {
         // Nothing here ties the number of field names to the number of columns in each row;
         // callers must keep them aligned.
         gxTv_Sdtgxpl_Recordset_Fieldnames = new GxSimpleCollection();
         gxTv_Sdtgxpl_Recordset_Rows = new GxObjectCollection( context, "gxpl_Row", "GXplorerServices", "Sdtgxpl_Row", "GXplorer.Services");
         gxTv_Sdtgxpl_Recordset_Errdsc = "";
      }

      protected IGxCollection gxTv_Sdtgxpl_Recordset_Fieldnames ;
      protected IGxCollection gxTv_Sdtgxpl_Recordset_Rows ;
      protected string gxTv_Sdtgxpl_Recordset_Errdsc ;
   }

}
