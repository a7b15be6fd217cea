/*
 * Builds chart XML from rows taken either from a query's recordset or from the items of an
 * application data provider. executePrivate gets the rows and then, only while no error text
 * exists, runs S121, S131, S141 and S151 in that order. S121 fixes the working fields and the
 * columns behind categories and series, S131 groups rows into categories and sums each series,
 * S141 ranks the categories, and S151 writes the XML. They pass nothing as arguments but share
 * instance fields, so each relies on what the one before left. On error the XML is empty and
 * ErrDsc holds the message.
 */
using System;
using System.Reflection;
using System.Security;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_getdataforchart_main : GXProcedure
   {
      public gxpl_getdataforchart_main( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Every argument is copied into a field, and then initialize creates the working
      /// collections; executePrivate reads both, so this order must hold.
      /// </summary>
      public void execute( string aP0_BasePath ,
                           string aP1_ObjectType ,
                           Sdtgxpl_QueryInfo aP2_QueryInfo ,
                           Sdtgxpl_DataproviderInfo aP3_DataproviderInfo ,
                           IGxCollection aP4_RuntimeFields ,
                           IGxCollection aP5_RuntimeParameters ,
                           string aP6_ChartType ,
                           string aP7_ChartFormat ,
                           string aP8_FontFamily ,
                           int aP9_FontSize ,
                           string aP10_FontColor ,
                           string aP11_RotateNames ,
                           bool aP12_ShowValues ,
                           bool aP13_AllowAxesOrderChange ,
                           bool aP14_UseCache ,
                           string aP15_XAxisTitle ,
                           string aP16_YAxisTitle ,
                           int aP17_Width ,
                           IGxCollection aP18_AppSettings ,
                           out string aP19_XML ,
                           out string aP20_ErrDsc )
      {
         this.AV8BasePath = aP0_BasePath;
         this.AV9ObjectType = aP1_ObjectType;
         this.AV10QueryInfo = aP2_QueryInfo;
         this.AV11DataproviderInfo = aP3_DataproviderInfo;
         this.AV12RuntimeFields = aP4_RuntimeFields;
         this.AV13RuntimeParameters = aP5_RuntimeParameters;
         this.AV14ChartType = aP6_ChartType;
         this.AV15ChartFormat = aP7_ChartFormat;
         this.AV16FontFamily = aP8_FontFamily;
         this.AV17FontSize = aP9_FontSize;
         this.AV18FontColor = aP10_FontColor;
         this.AV19RotateNames = aP11_RotateNames;
         this.AV20ShowValues = aP12_ShowValues;
         this.AV21AllowAxesOrderChange = aP13_AllowAxesOrderChange;
         this.AV22UseCache = aP14_UseCache;
         this.AV23XAxisTitle = aP15_XAxisTitle;
         this.AV24YAxisTitle = aP16_YAxisTitle;
         this.AV25Width = aP17_Width;
         this.AV26AppSettings = aP18_AppSettings;
         this.AV27XML = "" ;
         this.AV28ErrDsc = "" ;
         initialize();
         executePrivate();
         aP19_XML=this.AV27XML;
         aP20_ErrDsc=this.AV28ErrDsc;
      }

      private void executePrivate( )
      {
         AV27XML = "";
         AV28ErrDsc = "";
         /* Rows: the query's, or the data provider's items */
         if ( StringUtil.StrCmp(AV9ObjectType, "Query") == 0 )
         {
            // On the query path gxpl_getrecordsetquery supplies the rows and possibly an error
            // text; a non-empty Errdsc skips every later step.
            new gxpl_getrecordsetquery(context ).execute(  AV22UseCache,  AV8BasePath,  AV10QueryInfo,  AV13RuntimeParameters,  AV26AppSettings, out  AV29Recordset) ;
            AV28ErrDsc = AV29Recordset.gxTpr_Errdsc;
            AV30SourceFields = AV10QueryInfo.gxTpr_Fields;
         }
         else
         {
            // On the data-provider path S111 reads the rows itself and sets ErrDsc only when the
            // provider class can't be created.
            AV30SourceFields = AV11DataproviderInfo.gxTpr_Fields;
            /* Execute user subroutine: S111 */
            S111 ();
         }
         // The subroutines must keep this order: S131 reads the column positions from S121, S141
         // reads the category keys from S131, and S151 reads the order from S141.
         if ( StringUtil.StrCmp(AV28ErrDsc, "") == 0 )
         {
            /* Execute user subroutine: S121 */
            S121 ();
            /* Execute user subroutine: S131 */
            S131 ();
            /* Execute user subroutine: S141 */
            S141 ();
            /* Execute user subroutine: S151 */
            S151 ();
         }
         cleanup();
      }

      protected void S111( )
      {
         /* 'DATAPROVIDERROWS' Routine: the provider's class in the application's namespace; each item's fields are a row's columns */
         AV29Recordset = new Sdtgxpl_Recordset(context);
         // The provider is created by reflection from the application namespace and the lowercased
         // provider name, with the current context as constructor argument; a provider named
         // DPSalesByMonth is looked up as dpsalesbymonth.
         AV31Instance = ClassLoader.GetInstance( AV11DataproviderInfo.gxTpr_Applicationnamespace, StringUtil.Lower( AV11DataproviderInfo.gxTpr_Name), new Object[] {context});
         if ( AV31Instance == null )
         {
            // A missing class becomes the DataProviderNotFound message with %1 replaced by the
            // provider name, and the recordset stays empty.
            new gxpl_getmessage(context ).execute( "DataProviderNotFound", out  AV28ErrDsc) ;
            AV28ErrDsc = StringUtil.StringReplace( AV28ErrDsc, "%1", AV11DataproviderInfo.gxTpr_Name);
         }
         else
         {
            // A one-slot array takes the provider's single out parameter, which is read back from
            // slot 0 after the call.
            AV32Arguments = new Object[] {null};
            ClassLoader.Execute( AV31Instance, "execute", AV32Arguments);
            // A collection result is used as it is; a single item is wrapped in a new collection
            // so that the loop below treats both cases alike.
            if ( AV11DataproviderInfo.gxTpr_Sdtitem.gxTpr_Iscollection )
            {
               AV33Items = (IGxCollection)(AV32Arguments[0]);
            }
            else
            {
               AV33Items = new GxSimpleCollection();
               AV33Items.Add(AV32Arguments[0], 0);
            }
            AV40i = 1;
            while ( AV40i <= AV33Items.Count )
            {
               AV34Row = new Sdtgxpl_Row(context);
               AV41j = 1;
               while ( AV41j <= AV30SourceFields.Count )
               {
                  AV35Field = ((Sdtgxpl_Field)AV30SourceFields.Item(AV41j));
                  // Each column comes from the item's public property named gxTpr_ plus the field
                  // name, matched without regard to case, and is turned into text by
                  // Sdtgxpl_DBAccess.Text using the field's type. For example, field Amount reads
                  // gxTpr_Amount. Columns follow the order of the source fields.
                  AV34Row.gxTpr_Columns.Add(Sdtgxpl_DBAccess.Text( AV33Items.Item(AV40i).GetType().GetProperty( "gxTpr_"+AV35Field.gxTpr_Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).GetValue( AV33Items.Item(AV40i)), AV35Field.gxTpr_Gxtype), 0);
                  AV41j = (int)(AV41j+1);
               }
               AV29Recordset.gxTpr_Rows.Add(AV34Row, 0);
               AV40i = (int)(AV40i+1);
            }
         }
      }

      protected void S121( )
      {
         /* 'FIELDS' Routine: the source's fields, each replaced by the runtime field of the same name */
         AV36Fields = new GxObjectCollection( context, "gxpl_Field", "GXplorerServices", "Sdtgxpl_Field", "GXplorer.Services");
         // Each source field keeps its place in the list but is swapped for the first runtime
         // field with the same name, so runtime settings override the stored definition; any later
         // runtime field with that name is ignored.
         AV40i = 1;
         while ( AV40i <= AV30SourceFields.Count )
         {
            AV35Field = ((Sdtgxpl_Field)AV30SourceFields.Item(AV40i));
            AV41j = 1;
            while ( AV41j <= AV12RuntimeFields.Count )
            {
               if ( StringUtil.StrCmp(((Sdtgxpl_Field)AV12RuntimeFields.Item(AV41j)).gxTpr_Name, AV35Field.gxTpr_Name) == 0 )
               {
                  AV35Field = ((Sdtgxpl_Field)AV12RuntimeFields.Item(AV41j));
                  if (true) break;
               }
               AV41j = (int)(AV41j+1);
            }
            AV36Fields.Add(AV35Field, 0);
            AV40i = (int)(AV40i+1);
         }
         // gxpl_makespecialfields receives the field list by ref and may change it; it also
         // returns the index lists and the quantity flag that S131 needs for every row.
         new gxpl_makespecialfields(context ).execute( ref  AV36Fields,  true, out  AV37FieldIndexes, out  AV38ColumnIndexes, out  AV39QuantityFieldNeeded) ;
         // Runs after the field list is final; the IndexOf lookups below then search the
         // recordset's Fieldnames for each field's Datafield.
         new gxpl_updaterecordsetfieldnames(context ).execute(  AV36Fields,  false, ref  AV29Recordset) ;
         /* Categories come from the visible fields on the Rows axis, series from those on the Data axis */
         AV40i = 1;
         while ( AV40i <= AV36Fields.Count )
         {
            AV35Field = ((Sdtgxpl_Field)AV36Fields.Item(AV40i));
            // Hidden fields are skipped. A visible field whose axis is neither Rows nor Data feeds
            // neither categories nor series.
            if ( new gxpl_isvisiblefield(context).executeUdp( AV35Field) )
            {
               if ( StringUtil.StrCmp(AV35Field.gxTpr_Axis.gxTpr_Type, "Rows") == 0 )
               {
                  AV42CategoryFields.Add(AV35Field, 0);
                  // The stored number is the 1-based position of the field's Datafield in
                  // Fieldnames, and S131 uses it to read that column from each row.
                  AV44CategoryColumns.Add(AV29Recordset.gxTpr_Fieldnames.IndexOf(AV35Field.gxTpr_Datafield), 0);
               }
               else if ( StringUtil.StrCmp(AV35Field.gxTpr_Axis.gxTpr_Type, "Data") == 0 )
               {
                  AV43SeriesFields.Add(AV35Field, 0);
                  AV45SeriesColumns.Add(AV29Recordset.gxTpr_Fieldnames.IndexOf(AV35Field.gxTpr_Datafield), 0);
               }
            }
            AV40i = (int)(AV40i+1);
         }
      }

      protected void S131( )
      {
         /* 'ROWS' Routine: each row, with its grouping and quantity values and unless filtered, adds to the sums of its category */
         AV40i = 1;
         while ( AV40i <= AV29Recordset.gxTpr_Rows.Count )
         {
            AV34Row = ((Sdtgxpl_Row)AV29Recordset.gxTpr_Rows.Item(AV40i));
            // Grouping values are filled into the row before the filter test, so the test sees the
            // filled row; these columns are added to the recordset's own row objects.
            new gxpl_fillgroupingfields(context ).execute(  AV37FieldIndexes,  AV38ColumnIndexes,  AV36Fields, ref  AV34Row) ;
            if ( AV39QuantityFieldNeeded )
            {
               // When a quantity field is needed, each row gets an extra column holding 1, so
               // summing that column counts rows.
               AV34Row.gxTpr_Columns.Add("1", 0);
            }
            if ( ! new gxpl_isfilteredrow(context).executeUdp( AV34Row,  AV36Fields,  AV29Recordset.gxTpr_Fieldnames) )
            {
               AV50Values = new GxSimpleCollection();
               AV41j = 1;
               while ( AV41j <= AV44CategoryColumns.Count )
               {
                  AV50Values.Add(AV34Row.gxTpr_Columns.GetString((int)(AV44CategoryColumns.GetNumeric(AV41j))), 0);
                  AV41j = (int)(AV41j+1);
               }
               // The key is the JSON text of the row's category values in field order, so rows
               // with equal values in every category column share one category. With no category
               // fields every row gets the same key and all rows fall into one category.
               AV49Key = AV50Values.ToJSonString(false);
               AV51Category = AV46CategoryKeys.IndexOf(AV49Key);
               // IndexOf gives 0 for a new key. The key and its values are then appended, the
               // category number becomes the new count, and one zero sum per series is appended so
               // that the sums stay laid out in per-category blocks.
               if ( AV51Category == 0 )
               {
                  AV46CategoryKeys.Add(AV49Key, 0);
                  AV47CategoryValues.Add(AV50Values, 0);
                  AV51Category = AV46CategoryKeys.Count;
                  AV41j = 1;
                  while ( AV41j <= AV43SeriesFields.Count )
                  {
                     AV48Sums.Add((decimal)(0), 0);
                     AV41j = (int)(AV41j+1);
                  }
               }
               AV41j = 1;
               while ( AV41j <= AV43SeriesFields.Count )
               {
                  // Sums is one flat list with a block of series-count entries per category: with
                  // 2 series, category 3 and series 2 give position (3-1)*2+2 = 6.
                  AV52Position = (int)((AV51Category-1)*AV43SeriesFields.Count+AV41j);
                  // The series column's text is parsed with "." as decimal point and added to the
                  // running sum.
                  AV53Sum = (decimal)(AV48Sums.GetNumeric(AV52Position)+NumberUtil.Val( AV34Row.gxTpr_Columns.GetString((int)(AV45SeriesColumns.GetNumeric(AV41j))), "."));
                  // Removing and then adding at the same position replaces that sum in place.
                  AV48Sums.RemoveItem(AV52Position);
                  AV48Sums.Add(AV53Sum, AV52Position);
                  AV41j = (int)(AV41j+1);
               }
            }
            AV40i = (int)(AV40i+1);
         }
      }

      protected void S141( )
      {
         /* 'CATEGORYORDER' Routine: by the first category field's order; Custom by its values, the others after them as met */
         AV40i = 1;
         // Each category gets a pair whose Value is its category number as text and whose Key is
         // what it is sorted by.
         while ( AV40i <= AV46CategoryKeys.Count )
         {
            AV54KeyValuePair = new Sdtgxpl_KeyValuePair(context);
            AV54KeyValuePair.gxTpr_Value = StringUtil.Trim( StringUtil.Str( (decimal)(AV40i), 8, 0));
            AV54KeyValuePair.gxTpr_Key = "";
            if ( AV42CategoryFields.Count > 0 )
            {
               // Only the first category field's value becomes the key, so later category fields
               // never affect the order.
               AV54KeyValuePair.gxTpr_Key = ((IGxCollection)AV47CategoryValues.Item(AV40i)).GetString(1);
               if ( StringUtil.StrCmp(((Sdtgxpl_Field)AV42CategoryFields.Item(1)).gxTpr_Order.gxTpr_Type, "Custom") == 0 )
               {
                  // For Custom order the key becomes the value's 1-based place in the field's
                  // listed values, and unlisted values get Count+1. With listed Low and High, High
                  // gives 2 and Mid gives 3.
                  AV52Position = ((Sdtgxpl_Field)AV42CategoryFields.Item(1)).gxTpr_Order.gxTpr_Values.IndexOf(AV54KeyValuePair.gxTpr_Key);
                  if ( AV52Position == 0 )
                  {
                     AV52Position = (int)(((Sdtgxpl_Field)AV42CategoryFields.Item(1)).gxTpr_Order.gxTpr_Values.Count+1);
                  }
                  AV54KeyValuePair.gxTpr_Key = StringUtil.Trim( StringUtil.Str( (decimal)(AV52Position), 8, 0));
               }
            }
            AV55CategoryOrder.Add(AV54KeyValuePair, 0);
            AV40i = (int)(AV40i+1);
         }
         // With no category fields, or with an order type other than Custom, Ascending or
         // Descending, no sort runs and categories stay in the order they were first met.
         if ( AV42CategoryFields.Count > 0 )
         {
            AV35Field = ((Sdtgxpl_Field)AV42CategoryFields.Item(1));
            AV56KeyType = ( ( ( StringUtil.StrCmp(AV35Field.gxTpr_Gxtype, "N") == 0 ) || ( StringUtil.StrCmp(AV35Field.gxTpr_Gxtype, "I") == 0 ) ) ? "N" : "C" );
            if ( StringUtil.StrCmp(AV35Field.gxTpr_Order.gxTpr_Type, "Custom") == 0 )
            {
               // The sort swaps only on a strict difference, so keys that tie, such as all
               // unlisted Custom values, keep the order in which they were met.
               new gxpl_bubblesort(context ).execute(  true,  "N", ref  AV55CategoryOrder) ;
            }
            else if ( StringUtil.StrCmp(AV35Field.gxTpr_Order.gxTpr_Type, "Ascending") == 0 )
            {
               new gxpl_bubblesort(context ).execute(  true,  AV56KeyType, ref  AV55CategoryOrder) ;
            }
            else if ( StringUtil.StrCmp(AV35Field.gxTpr_Order.gxTpr_Type, "Descending") == 0 )
            {
               new gxpl_bubblesort(context ).execute(  false,  AV56KeyType, ref  AV55CategoryOrder) ;
            }
         }
      }

      protected void S151( )
      {
         /* 'XML' Routine */
         AV27XML = "<Chart Type=\"" + SecurityElement.Escape( AV14ChartType) + "\" Format=\"" + SecurityElement.Escape( AV15ChartFormat) + "\" FontFamily=\"" + SecurityElement.Escape( AV16FontFamily) + "\" FontSize=\"" + StringUtil.Trim( StringUtil.Str( (decimal)(AV17FontSize), 8, 0)) + "\" FontColor=\"" + SecurityElement.Escape( AV18FontColor) + "\" RotateNames=\"" + SecurityElement.Escape( AV19RotateNames) + "\" ShowValues=\"" + ( AV20ShowValues ? "true" : "false" ) + "\" AllowAxesOrderChange=\"" + ( AV21AllowAxesOrderChange ? "true" : "false" ) + "\" XAxisTitle=\"" + SecurityElement.Escape( AV23XAxisTitle) + "\" YAxisTitle=\"" + SecurityElement.Escape( AV24YAxisTitle) + "\"";
         /* The value axis from the smallest to the largest point, on nice steps, when they differ */
         AV40i = 1;
         // Minimum and maximum are taken over every sum of every series and category, and the
         // first sum seeds both.
         while ( AV40i <= AV48Sums.Count )
         {
            AV53Sum = AV48Sums.GetNumeric(AV40i);
            if ( ( AV40i == 1 ) || ( AV53Sum < AV57MinValue ) )
            {
               AV57MinValue = AV53Sum;
            }
            if ( ( AV40i == 1 ) || ( AV53Sum > AV58MaxValue ) )
            {
               AV58MaxValue = AV53Sum;
            }
            AV40i = (int)(AV40i+1);
         }
         // Only when they differ are they widened by gxpl_calculatenicesteps and written as
         // MinValue and MaxValue; equal values write neither attribute.
         if ( AV57MinValue != AV58MaxValue )
         {
            new gxpl_calculatenicesteps(context ).execute(  AV57MinValue,  AV58MaxValue, out  AV57MinValue, out  AV58MaxValue) ;
            // S171 reads AV59Number and leaves its text in AV60NumberText, so the number is set
            // before each call.
            AV59Number = AV57MinValue;
            S171 ();
            AV27XML = AV27XML + " MinValue=\"" + AV60NumberText + "\"";
            AV59Number = AV58MaxValue;
            S171 ();
            AV27XML = AV27XML + " MaxValue=\"" + AV60NumberText + "\"";
         }
         // The Chart start tag is still open here, and its closing > is written together with the
         // Categories element.
         AV27XML = AV27XML + "><Categories Caption=\"" + SecurityElement.Escape( new gxpl_getcategorycaption(context).executeUdp( AV42CategoryFields)) + "\">";
         // A positive result truncates each label below to that many characters; 0 or less leaves
         // labels whole.
         new gxpl_getmaxcategorylabellength(context ).execute(  AV46CategoryKeys.Count,  AV25Width,  AV14ChartType,  AV19RotateNames,  AV17FontSize, out  AV61MaxLength) ;
         // Value colours are checked only when there is a category field, and only the first
         // category field's value styles are used.
         AV62ExistValueColors = (bool)(( AV42CategoryFields.Count > 0 ) && new gxpl_existvaluecolors(context).executeUdp( ((Sdtgxpl_Field)AV42CategoryFields.Item(1)).gxTpr_Valuestyles));
         AV40i = 1;
         while ( AV40i <= AV55CategoryOrder.Count )
         {
            // Categories are walked in sorted order, and each pair's Value is parsed back into the
            // category number that indexes CategoryValues.
            AV50Values = ((IGxCollection)AV47CategoryValues.Item((int)(NumberUtil.Val( ((Sdtgxpl_KeyValuePair)AV55CategoryOrder.Item(AV40i)).gxTpr_Value, "."))));
            AV63Label = "";
            AV41j = 1;
            while ( AV41j <= AV42CategoryFields.Count )
            {
               AV35Field = ((Sdtgxpl_Field)AV42CategoryFields.Item(AV41j));
               AV64Value = AV50Values.GetString(AV41j);
               // S161 rewrites AV64Value in place using AV35Field, both set just above; empty
               // values skip the formatting.
               if ( new gxpl_hasgroupingoptions(context).executeUdp( AV35Field) && ( StringUtil.StrCmp(AV64Value, "") != 0 ) )
               {
                  S161 ();
               }
               // The values are joined with ", ": East and 2 give "East, 2".
               AV63Label = AV63Label + ( ( AV41j == 1 ) ? "" : ", " ) + AV64Value;
               AV41j = (int)(AV41j+1);
            }
            if ( AV61MaxLength > 0 )
            {
               AV63Label = StringUtil.Substring( AV63Label, 1, AV61MaxLength);
            }
            AV27XML = AV27XML + "<Category Label=\"" + SecurityElement.Escape( AV63Label) + "\"";
            if ( AV62ExistValueColors )
            {
               AV41j = 1;
               while ( AV41j <= ((Sdtgxpl_Field)AV42CategoryFields.Item(1)).gxTpr_Valuestyles.Count )
               {
                  AV65ValueStyle = ((Sdtgxpl_ValueStyle)((Sdtgxpl_Field)AV42CategoryFields.Item(1)).gxTpr_Valuestyles.Item(AV41j));
                  // A style applies when its Value equals the category's first value, and the loop
                  // stops at the first style that matches.
                  if ( StringUtil.StrCmp(AV65ValueStyle.gxTpr_Value, AV50Values.GetString(1)) == 0 )
                  {
                     AV66Color = new gxpl_getcolorfromstyle(context).executeUdp( AV65ValueStyle.gxTpr_Style);
                     /* Execute user subroutine: S181 */
                     S181 ();
                     if (true) break;
                  }
                  AV41j = (int)(AV41j+1);
               }
            }
            AV27XML = AV27XML + "/>";
            AV40i = (int)(AV40i+1);
         }
         AV27XML = AV27XML + "</Categories>";
         /* One series a Data field, one point a category */
         AV41j = 1;
         while ( AV41j <= AV43SeriesFields.Count )
         {
            AV35Field = ((Sdtgxpl_Field)AV43SeriesFields.Item(AV41j));
            AV27XML = AV27XML + "<Series Name=\"" + SecurityElement.Escape( AV35Field.gxTpr_Caption) + "\"";
            // Each series takes its colour from its own field's style, and S181 adds it only when
            // that colour is not empty.
            AV66Color = new gxpl_getcolorfromstyle(context).executeUdp( AV35Field.gxTpr_Style);
            /* Execute user subroutine: S181 */
            S181 ();
            AV27XML = AV27XML + ">";
            AV40i = 1;
            while ( AV40i <= AV55CategoryOrder.Count )
            {
               AV51Category = (int)(NumberUtil.Val( ((Sdtgxpl_KeyValuePair)AV55CategoryOrder.Item(AV40i)).gxTpr_Value, "."));
               // Same block layout as in S131: the point for category c in series j sits at
               // (c-1)*series count+j.
               AV59Number = AV48Sums.GetNumeric((AV51Category-1)*AV43SeriesFields.Count+AV41j);
               S171 ();
               AV27XML = AV27XML + "<Point Value=\"" + AV60NumberText + "\"";
               // The returned colour is used only when some conditional style matched; otherwise
               // the point gets no Color attribute.
               new gxpl_getconditionalcolor(context ).execute(  AV35Field.gxTpr_Conditionalstyles,  AV59Number, out  AV66Color, out  AV67ConditionSatisfied) ;
               if ( ! AV67ConditionSatisfied )
               {
                  AV66Color = "";
               }
               /* Execute user subroutine: S181 */
               S181 ();
               AV27XML = AV27XML + "/>";
               AV40i = (int)(AV40i+1);
            }
            AV27XML = AV27XML + "</Series>";
            AV41j = (int)(AV41j+1);
         }
         AV27XML = AV27XML + "</Chart>";
      }

      protected void S161( )
      {
         /* 'FORMATDATE' Routine: a YYYY-MM-DD[ HH:MM:SS] value in the field's date format, with the time parts it shows */
         new gxpl_datetimeformatproperties(context ).execute(  AV35Field.gxTpr_Gxtype,  AV35Field.gxTpr_Picture, out  AV68DateFormat, out  AV69IncludeHour, out  AV70IncludeMinute, out  AV71IncludeSecond) ;
         // YYYY is replaced before YY, or YY would also match inside YYYY. Digits come from fixed
         // places in the value: year 1-4, two-digit year 3-4, month 6-7, day 9-10.
         AV72Text = StringUtil.StringReplace( AV68DateFormat, "YYYY", StringUtil.Substring( AV64Value, 1, 4));
         AV72Text = StringUtil.StringReplace( AV72Text, "YY", StringUtil.Substring( AV64Value, 3, 2));
         AV72Text = StringUtil.StringReplace( AV72Text, "MM", StringUtil.Substring( AV64Value, 6, 2));
         AV72Text = StringUtil.StringReplace( AV72Text, "DD", StringUtil.Substring( AV64Value, 9, 2));
         if ( AV69IncludeHour )
         {
            // The hour comes from characters 12-13, with a leading space only when date text
            // already exists; minutes (15-16) and seconds (18-19) follow with colons.
            AV72Text = AV72Text + ( ( StringUtil.StrCmp(AV72Text, "") == 0 ) ? "" : " " ) + StringUtil.Substring( AV64Value, 12, 2);
         }
         if ( AV70IncludeMinute )
         {
            AV72Text = AV72Text + ":" + StringUtil.Substring( AV64Value, 15, 2);
         }
         if ( AV71IncludeSecond )
         {
            AV72Text = AV72Text + ":" + StringUtil.Substring( AV64Value, 18, 2);
         }
         // When the format yields no text, the original value is kept.
         if ( StringUtil.StrCmp(AV72Text, "") != 0 )
         {
            AV64Value = AV72Text;
         }
      }

      protected void S171( )
      {
         /* 'NUMBERTEXT' Routine: the number with "." as decimal point and no trailing zeros */
         AV60NumberText = StringUtil.Trim( StringUtil.Str( AV59Number, 30, 10));
         // Str writes up to 10 decimals, and trailing zeros and then the dot are dropped while a
         // dot remains: 1250.5000000000 becomes 1250.5 and 980.0000000000 becomes 980. A number
         // written without a dot, such as 100, keeps its zeros.
         while ( ( StringUtil.StringSearch( AV60NumberText, ".", 1) > 0 ) && ( ( StringUtil.StrCmp(StringUtil.Substring( AV60NumberText, StringUtil.Len( AV60NumberText), 1), "0") == 0 ) || ( StringUtil.StrCmp(StringUtil.Substring( AV60NumberText, StringUtil.Len( AV60NumberText), 1), ".") == 0 ) ) )
         {
            AV60NumberText = StringUtil.Substring( AV60NumberText, 1, StringUtil.Len( AV60NumberText)-1);
         }
      }

      protected void S181( )
      {
         /* 'COLORATTRIBUTE' Routine: the Color attribute, when there is a colour */
         if ( StringUtil.StrCmp(AV66Color, "") != 0 )
         {
            // The colour is escaped like every other attribute text, because it is written inside
            // quotes.
            AV27XML = AV27XML + " Color=\"" + SecurityElement.Escape( AV66Color) + "\"";
         }
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         // Creates the empty collections that S121, S131 and S141 only ever append to; without it
         // their Add calls would have no collection to add to.
         AV29Recordset = new Sdtgxpl_Recordset(context);
         AV34Row = new Sdtgxpl_Row(context);
         AV35Field = new Sdtgxpl_Field(context);
         AV42CategoryFields = new GxObjectCollection( context, "gxpl_Field", "GXplorerServices", "Sdtgxpl_Field", "GXplorer.Services");
         AV43SeriesFields = new GxObjectCollection( context, "gxpl_Field", "GXplorerServices", "Sdtgxpl_Field", "GXplorer.Services");
         AV44CategoryColumns = new GxSimpleCollection();
         AV45SeriesColumns = new GxSimpleCollection();
         AV46CategoryKeys = new GxSimpleCollection();
         AV47CategoryValues = new GxSimpleCollection();
         AV48Sums = new GxSimpleCollection();
         AV55CategoryOrder = new GxObjectCollection( context, "gxpl_KeyValuePair", "GXplorerServices", "Sdtgxpl_KeyValuePair", "GXplorer.Services");
         AV49Key = "";
         AV56KeyType = "";
         AV60NumberText = "";
         AV63Label = "";
         AV64Value = "";
         AV66Color = "";
         AV68DateFormat = "";
         AV72Text = "";
         context.Gx_err = 0;
      }

      private int AV17FontSize ;
      private int AV25Width ;
      private int AV40i ;
      private int AV41j ;
      /// <summary>
      /// 1-based category number, used as an index into AV46CategoryKeys and AV47CategoryValues and
      /// to find that category's block in AV48Sums.
      /// </summary>
      private int AV51Category ;
      private int AV52Position ;
      private int AV61MaxLength ;
      private decimal AV53Sum ;
      private decimal AV57MinValue ;
      private decimal AV58MaxValue ;
      private decimal AV59Number ;
      private string AV8BasePath ;
      private string AV9ObjectType ;
      private string AV14ChartType ;
      private string AV15ChartFormat ;
      private string AV16FontFamily ;
      private string AV18FontColor ;
      private string AV19RotateNames ;
      private string AV23XAxisTitle ;
      private string AV24YAxisTitle ;
      private string AV27XML ;
      private string AV28ErrDsc ;
      private string AV49Key ;
      private string AV56KeyType ;
      private string AV60NumberText ;
      private string AV63Label ;
      private string AV64Value ;
      private string AV66Color ;
      private string AV68DateFormat ;
      private string AV72Text ;
      private bool AV20ShowValues ;
      private bool AV21AllowAxesOrderChange ;
      private bool AV22UseCache ;
      private bool AV39QuantityFieldNeeded ;
      private bool AV62ExistValueColors ;
      private bool AV67ConditionSatisfied ;
      private bool AV69IncludeHour ;
      private bool AV70IncludeMinute ;
      private bool AV71IncludeSecond ;
      private Object AV31Instance ;
      private Object[] AV32Arguments ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV12RuntimeFields ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV13RuntimeParameters ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_AppSetting ))]
      private IGxCollection AV26AppSettings ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV30SourceFields ;
      private IGxCollection AV33Items ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV36Fields ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV37FieldIndexes ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV38ColumnIndexes ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV42CategoryFields ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      private IGxCollection AV43SeriesFields ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV44CategoryColumns ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV45SeriesColumns ;
      /// <summary>
      /// One JSON key per category, parallel to AV47CategoryValues, so the same position refers to
      /// the same category in both.
      /// </summary>
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV46CategoryKeys ;
      /// <summary>
      /// Each item is the string collection of one category's values, in category-field order.
      /// </summary>
      private IGxCollection AV47CategoryValues ;
      [ObjectCollection(ItemType=typeof( double ))]
      private IGxCollection AV48Sums ;
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV50Values ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_KeyValuePair ))]
      private IGxCollection AV55CategoryOrder ;
      private Sdtgxpl_QueryInfo AV10QueryInfo ;
      private Sdtgxpl_DataproviderInfo AV11DataproviderInfo ;
      private Sdtgxpl_Recordset AV29Recordset ;
      private Sdtgxpl_Row AV34Row ;
      private Sdtgxpl_Field AV35Field ;
      private Sdtgxpl_KeyValuePair AV54KeyValuePair ;
      private Sdtgxpl_ValueStyle AV65ValueStyle ;
   }

}
