/*
 * One result row whose column values are strings in a simple collection. initialize creates that
 * collection empty after the constructor sets the context, and Sdtgxpl_Recordset holds these rows.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_Row : GxUserType
   {
      public Sdtgxpl_Row( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      [ObjectCollection(ItemType=typeof( string ))]
      public IGxCollection gxTpr_Columns
      {
         get { return gxTv_Sdtgxpl_Row_Columns ; }
         set { gxTv_Sdtgxpl_Row_Columns = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_Row_Columns = new GxSimpleCollection();
      }

      protected IGxCollection gxTv_Sdtgxpl_Row_Columns ;
   }

}
