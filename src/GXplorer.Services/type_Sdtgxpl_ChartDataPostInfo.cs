/*
 * Carries the description of a chart request: the object and application namespace it belongs to,
 * the query info, runtime fields and parameters, display options for type, format, fonts, axis
 * titles and width, and a list of application settings. It holds no logic beyond plain get and set
 * properties. The constructor stores the context and then calls initialize, which gives every
 * string an empty value, every flag false and the font size zero, and gives each nested object and
 * collection a fresh instance.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_ChartDataPostInfo : GxUserType
   {
      /// <summary>
      /// Context must be set before initialize, because initialize passes it to the nested query
      /// info and to each collection it creates.
      /// </summary>
      public Sdtgxpl_ChartDataPostInfo( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Objectname
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Objectname ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Objectname = value; }
      }

      public string gxTpr_Applicationnamespace
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Applicationnamespace ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Applicationnamespace = value; }
      }

      /// <summary>
      /// Returns the held Sdtgxpl_QueryInfo itself, so changes made through the result change this
      /// request; the setter replaces the object.
      /// </summary>
      public Sdtgxpl_QueryInfo gxTpr_Queryinfo
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Queryinfo ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Queryinfo = value; }
      }

      /// <summary>
      /// Items are Sdtgxpl_Field objects; like the other collections, the getter hands out the live
      /// collection, so adding to it adds to this request.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      public IGxCollection gxTpr_Runtimefields
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Runtimefields ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Runtimefields = value; }
      }

      /// <summary>
      /// Items are Sdtgxpl_Parameter objects, the type whose Name, Type and Value
      /// Sdtgxpl_DBAccess.executesql turns into bound command parameters.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      public IGxCollection gxTpr_Runtimeparameters
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Runtimeparameters ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Runtimeparameters = value; }
      }

      public string gxTpr_Charttype
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Charttype ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Charttype = value; }
      }

      public string gxTpr_Chartformat
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Chartformat ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Chartformat = value; }
      }

      public string gxTpr_Fontfamily
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Fontfamily ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Fontfamily = value; }
      }

      /// <summary>
      /// An int that starts at zero; nothing here limits its range.
      /// </summary>
      public int gxTpr_Fontsize
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Fontsize ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Fontsize = value; }
      }

      public string gxTpr_Fontcolor
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Fontcolor ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Fontcolor = value; }
      }

      /// <summary>
      /// Kept as text, not as a flag like Showvalues, so any string is accepted.
      /// </summary>
      public string gxTpr_Rotatenames
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Rotatenames ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Rotatenames = value; }
      }

      public bool gxTpr_Showvalues
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Showvalues ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Showvalues = value; }
      }

      public bool gxTpr_Allowaxesorderchange
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Allowaxesorderchange ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Allowaxesorderchange = value; }
      }

      public bool gxTpr_Usecache
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Usecache ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Usecache = value; }
      }

      public string gxTpr_Xaxistitle
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Xaxistitle ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Xaxistitle = value; }
      }

      public string gxTpr_Yaxistitle
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Yaxistitle ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Yaxistitle = value; }
      }

      /// <summary>
      /// Width is text rather than a number; nothing here parses or checks it.
      /// </summary>
      public string gxTpr_Width
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Width ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Width = value; }
      }

      /// <summary>
      /// Items are Sdtgxpl_AppSetting name and value pairs, the same type Sdtgxpl_DBAccess consults
      /// for connection settings before the configuration.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_AppSetting ))]
      public IGxCollection gxTpr_Appsettings
      {
         get { return gxTv_Sdtgxpl_ChartDataPostInfo_Appsettings ; }
         set { gxTv_Sdtgxpl_ChartDataPostInfo_Appsettings = value; }
      }

      /// <summary>
      /// Calling initialize again on a live instance drops the current query info and collections
      /// and creates new empty ones, so references taken earlier stop belonging to this object.
      /// </summary>
      public void initialize( )
      {
         gxTv_Sdtgxpl_ChartDataPostInfo_Objectname = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Applicationnamespace = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Queryinfo = new Sdtgxpl_QueryInfo(context);
         // The strings name the item type and its class and namespace, matching the
         // ObjectCollection attribute on the property.
         gxTv_Sdtgxpl_ChartDataPostInfo_Runtimefields = new GxObjectCollection( context, "gxpl_Field", "GXplorerServices", "Sdtgxpl_Field", "GXplorer.Services");
         gxTv_Sdtgxpl_ChartDataPostInfo_Runtimeparameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services");
         gxTv_Sdtgxpl_ChartDataPostInfo_Charttype = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Chartformat = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Fontfamily = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Fontsize = 0;
         gxTv_Sdtgxpl_ChartDataPostInfo_Fontcolor = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Rotatenames = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Showvalues = false;
         gxTv_Sdtgxpl_ChartDataPostInfo_Allowaxesorderchange = false;
         gxTv_Sdtgxpl_ChartDataPostInfo_Usecache = false;
         gxTv_Sdtgxpl_ChartDataPostInfo_Xaxistitle = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Yaxistitle = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Width = "";
         gxTv_Sdtgxpl_ChartDataPostInfo_Appsettings = new GxObjectCollection( context, "gxpl_AppSetting", "GXplorerServices", "Sdtgxpl_AppSetting", "GXplorer.Services");
      }

      /// <summary>
      /// Backing fields, one for each property, with no validation between them and the setters.
      /// </summary>
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Objectname ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Applicationnamespace ;
      protected Sdtgxpl_QueryInfo gxTv_Sdtgxpl_ChartDataPostInfo_Queryinfo ;
      protected IGxCollection gxTv_Sdtgxpl_ChartDataPostInfo_Runtimefields ;
      protected IGxCollection gxTv_Sdtgxpl_ChartDataPostInfo_Runtimeparameters ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Charttype ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Chartformat ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Fontfamily ;
      protected int gxTv_Sdtgxpl_ChartDataPostInfo_Fontsize ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Fontcolor ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Rotatenames ;
      protected bool gxTv_Sdtgxpl_ChartDataPostInfo_Showvalues ;
      protected bool gxTv_Sdtgxpl_ChartDataPostInfo_Allowaxesorderchange ;
      protected bool gxTv_Sdtgxpl_ChartDataPostInfo_Usecache ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Xaxistitle ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Yaxistitle ;
      protected string gxTv_Sdtgxpl_ChartDataPostInfo_Width ;
      protected IGxCollection gxTv_Sdtgxpl_ChartDataPostInfo_Appsettings ;
   }

}
