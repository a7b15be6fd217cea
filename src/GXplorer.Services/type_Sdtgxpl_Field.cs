/*
 * Defines the description of one field and its nested parts. Sdtgxpl_Field holds texts for name,
 * caption, data field, type, picture, style, colour and subtotals, five flags, one object each of
 * the Axis, Filter, Order, Expandcollapse and Grouping classes below, and two style collections.
 * Every class here is a plain holder of get and set properties with no logic. Each constructor
 * stores the context and calls initialize, which sets texts empty and flags false and creates
 * fresh nested objects and collections. Getters hand out the held objects themselves, so a caller
 * edits a field in place through them.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   /// <summary>
   /// Groups all settings of one field; Sdtgxpl_ChartDataPostInfo and Sdtgxpl_DataproviderInfo hold
   /// lists of these.
   /// </summary>
   [Serializable]
   public class Sdtgxpl_Field : GxUserType
   {
      /// <summary>
      /// Context is stored before initialize because initialize passes it to the five nested
      /// objects and two collections; reversing the order would hand them an unset context.
      /// </summary>
      public Sdtgxpl_Field( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get { return gxTv_Sdtgxpl_Field_Name ; }
         set { gxTv_Sdtgxpl_Field_Name = value; }
      }

      public string gxTpr_Caption
      {
         get { return gxTv_Sdtgxpl_Field_Caption ; }
         set { gxTv_Sdtgxpl_Field_Caption = value; }
      }

      public string gxTpr_Datafield
      {
         get { return gxTv_Sdtgxpl_Field_Datafield ; }
         set { gxTv_Sdtgxpl_Field_Datafield = value; }
      }

      /// <summary>
      /// Kept as free text; nothing here checks it against a list of codes.
      /// </summary>
      public string gxTpr_Gxtype
      {
         get { return gxTv_Sdtgxpl_Field_Gxtype ; }
         set { gxTv_Sdtgxpl_Field_Gxtype = value; }
      }

      public string gxTpr_Picture
      {
         get { return gxTv_Sdtgxpl_Field_Picture ; }
         set { gxTv_Sdtgxpl_Field_Picture = value; }
      }

      public string gxTpr_Style
      {
         get { return gxTv_Sdtgxpl_Field_Style ; }
         set { gxTv_Sdtgxpl_Field_Style = value; }
      }

      public string gxTpr_Color
      {
         get { return gxTv_Sdtgxpl_Field_Color ; }
         set { gxTv_Sdtgxpl_Field_Color = value; }
      }

      /// <summary>
      /// Subtotals is text rather than a flag, so it is not limited to on or off.
      /// </summary>
      public string gxTpr_Subtotals
      {
         get { return gxTv_Sdtgxpl_Field_Subtotals ; }
         set { gxTv_Sdtgxpl_Field_Subtotals = value; }
      }

      /// <summary>
      /// The five flags below all start false and are independent; nothing keeps them consistent
      /// with each other or with Axis.
      /// </summary>
      public bool gxTpr_Candragtopages
      {
         get { return gxTv_Sdtgxpl_Field_Candragtopages ; }
         set { gxTv_Sdtgxpl_Field_Candragtopages = value; }
      }

      public bool gxTpr_Ispercentage
      {
         get { return gxTv_Sdtgxpl_Field_Ispercentage ; }
         set { gxTv_Sdtgxpl_Field_Ispercentage = value; }
      }

      public bool gxTpr_Isclientsideformula
      {
         get { return gxTv_Sdtgxpl_Field_Isclientsideformula ; }
         set { gxTv_Sdtgxpl_Field_Isclientsideformula = value; }
      }

      public bool gxTpr_Isgroupingfield
      {
         get { return gxTv_Sdtgxpl_Field_Isgroupingfield ; }
         set { gxTv_Sdtgxpl_Field_Isgroupingfield = value; }
      }

      public bool gxTpr_Isquantityfield
      {
         get { return gxTv_Sdtgxpl_Field_Isquantityfield ; }
         set { gxTv_Sdtgxpl_Field_Isquantityfield = value; }
      }

      /// <summary>
      /// The getter returns the held Sdtgxpl_Field_Axis, so setting gxTpr_Type on the result
      /// changes this field; the setter swaps in another object and accepts null.
      /// </summary>
      public Sdtgxpl_Field_Axis gxTpr_Axis
      {
         get { return gxTv_Sdtgxpl_Field_Axis ; }
         set { gxTv_Sdtgxpl_Field_Axis = value; }
      }

      /// <summary>
      /// Filter carries a type text plus a list of string values; edit the list through this getter
      /// to change the field's filter.
      /// </summary>
      public Sdtgxpl_Field_Filter gxTpr_Filter
      {
         get { return gxTv_Sdtgxpl_Field_Filter ; }
         set { gxTv_Sdtgxpl_Field_Filter = value; }
      }

      /// <summary>
      /// Order has the same shape as Filter, a type text and a string list, but is its own class,
      /// so one cannot be assigned where the other is expected.
      /// </summary>
      public Sdtgxpl_Field_Order gxTpr_Order
      {
         get { return gxTv_Sdtgxpl_Field_Order ; }
         set { gxTv_Sdtgxpl_Field_Order = value; }
      }

      public Sdtgxpl_Field_Expandcollapse gxTpr_Expandcollapse
      {
         get { return gxTv_Sdtgxpl_Field_Expandcollapse ; }
         set { gxTv_Sdtgxpl_Field_Expandcollapse = value; }
      }

      /// <summary>
      /// Grouping bundles five period flags with a title text for each, plus a Hidevalue flag.
      /// </summary>
      public Sdtgxpl_Field_Grouping gxTpr_Grouping
      {
         get { return gxTv_Sdtgxpl_Field_Grouping ; }
         set { gxTv_Sdtgxpl_Field_Grouping = value; }
      }

      /// <summary>
      /// Items are Sdtgxpl_ConditionalStyle rules, each an operator, two decimal values and a
      /// style; nothing here evaluates them.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_ConditionalStyle ))]
      public IGxCollection gxTpr_Conditionalstyles
      {
         get { return gxTv_Sdtgxpl_Field_Conditionalstyles ; }
         set { gxTv_Sdtgxpl_Field_Conditionalstyles = value; }
      }

      /// <summary>
      /// Items are of type Sdtgxpl_ValueStyle, as the attribute and the collection's constructor
      /// both state.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_ValueStyle ))]
      public IGxCollection gxTpr_Valuestyles
      {
         get { return gxTv_Sdtgxpl_Field_Valuestyles ; }
         set { gxTv_Sdtgxpl_Field_Valuestyles = value; }
      }

      /// <summary>
      /// Running initialize again on a live field resets all texts and flags and replaces every
      /// nested object and both collections with new empty ones, so references a caller took
      /// earlier no longer belong to this field.
      /// </summary>
      public void initialize( )
      {
         gxTv_Sdtgxpl_Field_Name = "";
         gxTv_Sdtgxpl_Field_Caption = "";
         gxTv_Sdtgxpl_Field_Datafield = "";
         gxTv_Sdtgxpl_Field_Gxtype = "";
         gxTv_Sdtgxpl_Field_Picture = "";
         gxTv_Sdtgxpl_Field_Style = "";
         gxTv_Sdtgxpl_Field_Color = "";
         gxTv_Sdtgxpl_Field_Subtotals = "";
         gxTv_Sdtgxpl_Field_Candragtopages = false;
         gxTv_Sdtgxpl_Field_Ispercentage = false;
         gxTv_Sdtgxpl_Field_Isclientsideformula = false;
         gxTv_Sdtgxpl_Field_Isgroupingfield = false;
         gxTv_Sdtgxpl_Field_Isquantityfield = false;
         gxTv_Sdtgxpl_Field_Axis = new Sdtgxpl_Field_Axis(context);
         gxTv_Sdtgxpl_Field_Filter = new Sdtgxpl_Field_Filter(context);
         gxTv_Sdtgxpl_Field_Order = new Sdtgxpl_Field_Order(context);
         gxTv_Sdtgxpl_Field_Expandcollapse = new Sdtgxpl_Field_Expandcollapse(context);
         gxTv_Sdtgxpl_Field_Grouping = new Sdtgxpl_Field_Grouping(context);
         // The strings give the item type name and the class and namespace of its items, matching
         // the ObjectCollection attribute on the property.
         gxTv_Sdtgxpl_Field_Conditionalstyles = new GxObjectCollection( context, "gxpl_ConditionalStyle", "GXplorerServices", "Sdtgxpl_ConditionalStyle", "GXplorer.Services");
         gxTv_Sdtgxpl_Field_Valuestyles = new GxObjectCollection( context, "gxpl_ValueStyle", "GXplorerServices", "Sdtgxpl_ValueStyle", "GXplorer.Services");
      }

      /// <summary>
      /// Backing fields, one per property, read and written directly by the accessors with no
      /// checks.
      /// </summary>
      protected string gxTv_Sdtgxpl_Field_Name ;
      protected string gxTv_Sdtgxpl_Field_Caption ;
      protected string gxTv_Sdtgxpl_Field_Datafield ;
      protected string gxTv_Sdtgxpl_Field_Gxtype ;
      protected string gxTv_Sdtgxpl_Field_Picture ;
      protected string gxTv_Sdtgxpl_Field_Style ;
      protected string gxTv_Sdtgxpl_Field_Color ;
      protected string gxTv_Sdtgxpl_Field_Subtotals ;
      protected bool gxTv_Sdtgxpl_Field_Candragtopages ;
      protected bool gxTv_Sdtgxpl_Field_Ispercentage ;
      protected bool gxTv_Sdtgxpl_Field_Isclientsideformula ;
      protected bool gxTv_Sdtgxpl_Field_Isgroupingfield ;
      protected bool gxTv_Sdtgxpl_Field_Isquantityfield ;
      protected Sdtgxpl_Field_Axis gxTv_Sdtgxpl_Field_Axis ;
      protected Sdtgxpl_Field_Filter gxTv_Sdtgxpl_Field_Filter ;
      protected Sdtgxpl_Field_Order gxTv_Sdtgxpl_Field_Order ;
      protected Sdtgxpl_Field_Expandcollapse gxTv_Sdtgxpl_Field_Expandcollapse ;
      protected Sdtgxpl_Field_Grouping gxTv_Sdtgxpl_Field_Grouping ;
      protected IGxCollection gxTv_Sdtgxpl_Field_Conditionalstyles ;
      protected IGxCollection gxTv_Sdtgxpl_Field_Valuestyles ;
   }

   /// <summary>
   /// Holds only the axis type text of a field, empty until set.
   /// </summary>
   [Serializable]
   public class Sdtgxpl_Field_Axis : GxUserType
   {
      public Sdtgxpl_Field_Axis( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Type
      {
         get { return gxTv_Sdtgxpl_Field_Axis_Type ; }
         set { gxTv_Sdtgxpl_Field_Axis_Type = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_Field_Axis_Type = "";
      }

      protected string gxTv_Sdtgxpl_Field_Axis_Type ;
   }

   /// <summary>
   /// A filter type text with a list of plain string values rather than objects.
   /// </summary>
   [Serializable]
   public class Sdtgxpl_Field_Filter : GxUserType
   {
      public Sdtgxpl_Field_Filter( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Type
      {
         get { return gxTv_Sdtgxpl_Field_Filter_Type ; }
         set { gxTv_Sdtgxpl_Field_Filter_Type = value; }
      }

      /// <summary>
      /// A GxSimpleCollection of strings, created fresh by initialize, so Values is not null unless
      /// a caller sets it so.
      /// </summary>
      [ObjectCollection(ItemType=typeof( string ))]
      public IGxCollection gxTpr_Values
      {
         get { return gxTv_Sdtgxpl_Field_Filter_Values ; }
         set { gxTv_Sdtgxpl_Field_Filter_Values = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_Field_Filter_Type = "";
         gxTv_Sdtgxpl_Field_Filter_Values = new GxSimpleCollection();
      }

      protected string gxTv_Sdtgxpl_Field_Filter_Type ;
      protected IGxCollection gxTv_Sdtgxpl_Field_Filter_Values ;
   }

   /// <summary>
   /// Same shape as Sdtgxpl_Field_Filter, an order type text plus a list of strings, kept as a
   /// separate class.
   /// </summary>
   [Serializable]
   public class Sdtgxpl_Field_Order : GxUserType
   {
      public Sdtgxpl_Field_Order( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Type
      {
         get { return gxTv_Sdtgxpl_Field_Order_Type ; }
         set { gxTv_Sdtgxpl_Field_Order_Type = value; }
      }

      [ObjectCollection(ItemType=typeof( string ))]
      public IGxCollection gxTpr_Values
      {
         get { return gxTv_Sdtgxpl_Field_Order_Values ; }
         set { gxTv_Sdtgxpl_Field_Order_Values = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_Field_Order_Type = "";
         // A new empty string list, distinct from the filter's, so editing one does not change the
         // other unless a caller assigns the same list to both.
         gxTv_Sdtgxpl_Field_Order_Values = new GxSimpleCollection();
      }

      protected string gxTv_Sdtgxpl_Field_Order_Type ;
      protected IGxCollection gxTv_Sdtgxpl_Field_Order_Values ;
   }

   /// <summary>
   /// Holds only the expand or collapse type text, empty until set.
   /// </summary>
   [Serializable]
   public class Sdtgxpl_Field_Expandcollapse : GxUserType
   {
      public Sdtgxpl_Field_Expandcollapse( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Type
      {
         get { return gxTv_Sdtgxpl_Field_Expandcollapse_Type ; }
         set { gxTv_Sdtgxpl_Field_Expandcollapse_Type = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_Field_Expandcollapse_Type = "";
      }

      protected string gxTv_Sdtgxpl_Field_Expandcollapse_Type ;
   }

   /// <summary>
   /// Date grouping options: a flag and a title text for each of year, semester, quarter, month and
   /// day of week, plus Hidevalue. Flags and titles are independent, so a title may be set while
   /// its flag stays false.
   /// </summary>
   [Serializable]
   public class Sdtgxpl_Field_Grouping : GxUserType
   {
      public Sdtgxpl_Field_Grouping( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public bool gxTpr_Groupbyyear
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Groupbyyear ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Groupbyyear = value; }
      }

      public bool gxTpr_Groupbysemester
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Groupbysemester ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Groupbysemester = value; }
      }

      public bool gxTpr_Groupbyquarter
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Groupbyquarter ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Groupbyquarter = value; }
      }

      public bool gxTpr_Groupbymonth
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Groupbymonth ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Groupbymonth = value; }
      }

      public bool gxTpr_Groupbydayofweek
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Groupbydayofweek ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Groupbydayofweek = value; }
      }

      /// <summary>
      /// Hidevalue is a sixth flag with no title of its own.
      /// </summary>
      public bool gxTpr_Hidevalue
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Hidevalue ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Hidevalue = value; }
      }

      public string gxTpr_Yeartitle
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Yeartitle ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Yeartitle = value; }
      }

      public string gxTpr_Semestertitle
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Semestertitle ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Semestertitle = value; }
      }

      public string gxTpr_Quartertitle
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Quartertitle ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Quartertitle = value; }
      }

      public string gxTpr_Monthtitle
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Monthtitle ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Monthtitle = value; }
      }

      public string gxTpr_Dayofweektitle
      {
         get { return gxTv_Sdtgxpl_Field_Grouping_Dayofweektitle ; }
         set { gxTv_Sdtgxpl_Field_Grouping_Dayofweektitle = value; }
      }

      /// <summary>
      /// All six flags start false and all five titles empty.
      /// </summary>
      public void initialize( )
      {
         gxTv_Sdtgxpl_Field_Grouping_Groupbyyear = false;
         gxTv_Sdtgxpl_Field_Grouping_Groupbysemester = false;
         gxTv_Sdtgxpl_Field_Grouping_Groupbyquarter = false;
         gxTv_Sdtgxpl_Field_Grouping_Groupbymonth = false;
         gxTv_Sdtgxpl_Field_Grouping_Groupbydayofweek = false;
         gxTv_Sdtgxpl_Field_Grouping_Hidevalue = false;
         gxTv_Sdtgxpl_Field_Grouping_Yeartitle = "";
         gxTv_Sdtgxpl_Field_Grouping_Semestertitle = "";
         gxTv_Sdtgxpl_Field_Grouping_Quartertitle = "";
         gxTv_Sdtgxpl_Field_Grouping_Monthtitle = "";
         gxTv_Sdtgxpl_Field_Grouping_Dayofweektitle = "";
      }

      protected bool gxTv_Sdtgxpl_Field_Grouping_Groupbyyear ;
      protected bool gxTv_Sdtgxpl_Field_Grouping_Groupbysemester ;
      protected bool gxTv_Sdtgxpl_Field_Grouping_Groupbyquarter ;
      protected bool gxTv_Sdtgxpl_Field_Grouping_Groupbymonth ;
      protected bool gxTv_Sdtgxpl_Field_Grouping_Groupbydayofweek ;
      protected bool gxTv_Sdtgxpl_Field_Grouping_Hidevalue ;
      protected string gxTv_Sdtgxpl_Field_Grouping_Yeartitle ;
      protected string gxTv_Sdtgxpl_Field_Grouping_Semestertitle ;
      protected string gxTv_Sdtgxpl_Field_Grouping_Quartertitle ;
      protected string gxTv_Sdtgxpl_Field_Grouping_Monthtitle ;
      protected string gxTv_Sdtgxpl_Field_Grouping_Dayofweektitle ;
   }

}
