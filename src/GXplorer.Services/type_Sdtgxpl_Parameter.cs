/*
 * A serializable description of one parameter: its name, type and value as strings, plus a
 * collection flag. Sdtgxpl_QueryInfo keeps these items in its Parameters collection. The
 * constructor stores the context before calling initialize, which empties the three strings and
 * sets the flag to false.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_Parameter : GxUserType
   {
      public Sdtgxpl_Parameter( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get { return gxTv_Sdtgxpl_Parameter_Name ; }
         set { gxTv_Sdtgxpl_Parameter_Name = value; }
      }

      public string gxTpr_Type
      {
         get { return gxTv_Sdtgxpl_Parameter_Type ; }
         set { gxTv_Sdtgxpl_Parameter_Type = value; }
      }

      /// <summary>
      /// The value is kept as text whatever Type holds; nothing in this class checks it against
      /// Type or converts it.
      /// </summary>
      public string gxTpr_Value
      {
         get { return gxTv_Sdtgxpl_Parameter_Value ; }
         set { gxTv_Sdtgxpl_Parameter_Value = value; }
      }

      public bool gxTpr_Iscollection
      {
         get { return gxTv_Sdtgxpl_Parameter_Iscollection ; }
         set { gxTv_Sdtgxpl_Parameter_Iscollection = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_Parameter_Name = "";
         gxTv_Sdtgxpl_Parameter_Type = "";
         gxTv_Sdtgxpl_Parameter_Value = "";
         gxTv_Sdtgxpl_Parameter_Iscollection = false;
      }

      protected string gxTv_Sdtgxpl_Parameter_Name ;
      protected string gxTv_Sdtgxpl_Parameter_Type ;
      protected string gxTv_Sdtgxpl_Parameter_Value ;
      protected bool gxTv_Sdtgxpl_Parameter_Iscollection ;
   }

}
