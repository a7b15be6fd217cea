/*
 * Describes one field with five strings: name, description, type, default value and picture. All
 * are plain text, and nothing here checks that Type is valid or that Defvalue fits Type or
 * Picture. The constructor stores the context and then calls initialize, which empties all five
 * strings. Calling initialize again resets an existing instance in the same way.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_xmlField : GxUserType
   {
      public Sdtgxpl_xmlField( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get { return gxTv_Sdtgxpl_xmlField_Name ; }
         set { gxTv_Sdtgxpl_xmlField_Name = value; }
      }

      public string gxTpr_Description
      {
         get { return gxTv_Sdtgxpl_xmlField_Description ; }
         set { gxTv_Sdtgxpl_xmlField_Description = value; }
      }

      public string gxTpr_Type
      {
         get { return gxTv_Sdtgxpl_xmlField_Type ; }
         set { gxTv_Sdtgxpl_xmlField_Type = value; }
      }

      /// <summary>
      /// Stored as text; any conversion to the type named in Type happens outside this class.
      /// </summary>
      public string gxTpr_Defvalue
      {
         get { return gxTv_Sdtgxpl_xmlField_Defvalue ; }
         set { gxTv_Sdtgxpl_xmlField_Defvalue = value; }
      }

      public string gxTpr_Picture
      {
         get { return gxTv_Sdtgxpl_xmlField_Picture ; }
         set { gxTv_Sdtgxpl_xmlField_Picture = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_xmlField_Name = "";
         gxTv_Sdtgxpl_xmlField_Description = "";
         gxTv_Sdtgxpl_xmlField_Type = "";
         gxTv_Sdtgxpl_xmlField_Defvalue = "";
         gxTv_Sdtgxpl_xmlField_Picture = "";
      }

      protected string gxTv_Sdtgxpl_xmlField_Name ;
      protected string gxTv_Sdtgxpl_xmlField_Description ;
      protected string gxTv_Sdtgxpl_xmlField_Type ;
      protected string gxTv_Sdtgxpl_xmlField_Defvalue ;
      protected string gxTv_Sdtgxpl_xmlField_Picture ;
   }

}
