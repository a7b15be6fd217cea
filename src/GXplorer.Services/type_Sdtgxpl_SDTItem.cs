/*
 * A serializable object with a single collection flag. The constructor saves the context and calls
 * initialize, which sets the flag to false.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_SDTItem : GxUserType
   {
      public Sdtgxpl_SDTItem( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public bool gxTpr_Iscollection
      {
         get { return gxTv_Sdtgxpl_SDTItem_Iscollection ; }
         set { gxTv_Sdtgxpl_SDTItem_Iscollection = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_SDTItem_Iscollection = false;
      }

      protected bool gxTv_Sdtgxpl_SDTItem_Iscollection ;
   }

}
