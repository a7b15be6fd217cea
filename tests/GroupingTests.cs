/*
 * Tests how date fields with grouping options expand into extra grouping fields, and how rows,
 * recordset field names, visibility, category captions and filters follow from that expansion.
 * SalesFields builds an order date grouped by year and month with its own value hidden, plus one
 * data field. Special runs the expansion and returns the new field list together with the index
 * collections. Later tests chain these outputs into gxpl_fillgroupingfields,
 * gxpl_updaterecordsetfieldnames, gxpl_isvisiblefield and gxpl_getcategorycaption. The date-format
 * test rewrites the config file through Settings for as long as it runs.
 */
using System.Collections.Generic;
using System.Linq;
using GeneXus.Utils;
using Xunit;

namespace GXplorer.Services.Tests
{
   public class GroupingTests
   {
      /// <summary>
      /// The Hidevalue flag set here is why later tests expect the date itself to drop out of
      /// recordset names, visibility and the caption while Year and Month remain.
      /// </summary>
      static IGxCollection SalesFields( )
      {
         Sdtgxpl_Field date = Make.Field("OrderDate", "D", "Rows");
         date.gxTpr_Grouping.gxTpr_Groupbyyear = true;
         date.gxTpr_Grouping.gxTpr_Groupbymonth = true;
         date.gxTpr_Grouping.gxTpr_Hidevalue = true;
         return Make.Fields(date, Make.Field("Amount", "N", "Data"));
      }

      /// <summary>
      /// Passes true for the quantity argument; the first test shows that no Quantity field is
      /// added for this Amount field. The quantity output is discarded, and the expanded list comes
      /// back through the ref argument.
      /// </summary>
      static IGxCollection Special( IGxCollection fields, out IGxCollection fieldIndexes, out IGxCollection columnIndexes )
      {
         bool quantity;
         new gxpl_makespecialfields().execute(ref fields, true, out fieldIndexes, out columnIndexes, out quantity);
         return fields;
      }

      static IEnumerable<string> Captions( IGxCollection fields )
      {
         // GeneXus collections are 1-based, so the range runs from 1 to Count inclusive.
         return Enumerable.Range(1, fields.Count).Select(i => ((Sdtgxpl_Field)fields.Item(i)).gxTpr_Caption);
      }

      [Fact]
      public void MakeSpecialFieldsPutsYearAndMonthFieldsBeforeTheDate( )
      {
         IGxCollection fields = SalesFields(), fieldIndexes, columnIndexes;
         bool quantity;
         new gxpl_makespecialfields().execute(ref fields, true, out fieldIndexes, out columnIndexes, out quantity);
         // The two grouping fields are inserted ahead of the date, which moves it from position 1
         // to 3. fieldIndexes is expected to hold the date's old position 1 and columnIndexes its
         // new position 3.
         Assert.Equal(new[] { "Year", "Month", "OrderDate", "Amount" }, Captions(fields));
         Sdtgxpl_Field year = (Sdtgxpl_Field)fields.Item(1), month = (Sdtgxpl_Field)fields.Item(2);
         Assert.Equal("I", year.gxTpr_Gxtype);
         Assert.True(year.gxTpr_Isgroupingfield);
         // Month gets a custom order that lists the month names in calendar sequence. Year is
         // typed as integer and marked as a grouping field.
         Assert.Equal("Custom", month.gxTpr_Order.gxTpr_Type);
         Assert.Equal("January,February,March,April,May,June,July,August,September,October,November,December", string.Join(",", Make.List(month.gxTpr_Order.gxTpr_Values)));
         Assert.Equal(new[] { "1" }, Make.List(fieldIndexes));
         Assert.Equal(new[] { "3" }, Make.List(columnIndexes));
         Assert.False(quantity);
      }

      /// <summary>
      /// The caller passes the positions of the two date fields, 1 and 3. Sold gains one field,
      /// captioned with its Yeartitle. Shipped gains Quarter and Day of week, so it moves from 3 to
      /// 3 + 1 + 2 = 6. columnIndexes is expected to give the new date positions 2 and 6. The
      /// day-of-week field takes Shipped's Columns axis and a custom order from Sunday to Saturday.
      /// </summary>
      [Fact]
      public void MakeGroupByFieldsInsertsTheGroupingFieldsOfEachDateBeforeIt( )
      {
         Sdtgxpl_Field sold = Make.Field("Sold", "D", "Rows"), shipped = Make.Field("Shipped", "T", "Columns");
         sold.gxTpr_Grouping.gxTpr_Groupbyyear = true;
         sold.gxTpr_Grouping.gxTpr_Yeartitle = "Fiscal year";
         shipped.gxTpr_Grouping.gxTpr_Groupbyquarter = true;
         shipped.gxTpr_Grouping.gxTpr_Groupbydayofweek = true;
         IGxCollection fields = Make.Fields(sold, Make.Field("Country", "C", "Rows"), shipped), fieldIndexes = new GxSimpleCollection(), columnIndexes;
         fieldIndexes.Add(1, 0);
         fieldIndexes.Add(3, 0);
         new gxpl_makegroupbyfields().execute(fieldIndexes, ref fields, out columnIndexes);
         Assert.Equal(new[] { "Fiscal year", "Sold", "Country", "Quarter", "Day of week", "Shipped" }, Captions(fields));
         Assert.Equal(new[] { "2", "6" }, Make.List(columnIndexes));
         Sdtgxpl_Field day = (Sdtgxpl_Field)fields.Item(5);
         Assert.Equal("Columns", day.gxTpr_Axis.gxTpr_Type);
         Assert.Equal("Sunday,Monday,Tuesday,Wednesday,Thursday,Friday,Saturday", string.Join(",", Make.List(day.gxTpr_Order.gxTpr_Values)));
      }

      /// <summary>
      /// Only Country on Rows is given, with no data field. When needed is true, a numeric Quantity
      /// field is expected to be appended on the Data axis and flagged. When needed is false, the
      /// list stays at one field and the flag is false.
      /// </summary>
      [Theory]
      [InlineData(true)]
      [InlineData(false)]
      public void MakeSpecialFieldsAddsTheQuantityFieldOnlyWhenADataFieldIsNeededAndMissing( bool needed )
      {
         IGxCollection fields = Make.Fields(Make.Field("Country", "C", "Rows")), fieldIndexes, columnIndexes;
         bool quantity;
         new gxpl_makespecialfields().execute(ref fields, needed, out fieldIndexes, out columnIndexes, out quantity);
         Assert.Equal(needed, quantity);
         Assert.Equal(needed ? 2 : 1, fields.Count);
         if ( needed )
         {
            Sdtgxpl_Field field = (Sdtgxpl_Field)fields.Item(2);
            Assert.True(field.gxTpr_Isquantityfield);
            Assert.Equal("Data", field.gxTpr_Axis.gxTpr_Type);
            Assert.Equal("Quantity", field.gxTpr_Caption);
            Assert.Equal("N", field.gxTpr_Gxtype);
         }
      }

      [Fact]
      public void FillGroupingFieldsReplacesTheHiddenDateByYearAndMonth( )
      {
         IGxCollection fieldIndexes, columnIndexes;
         IGxCollection fields = Special(SalesFields(), out fieldIndexes, out columnIndexes);
         // The row holds the source columns in recordset order: date, then amount. Because the
         // date value is hidden, its column is expected to become year and month, so 2024-03-15
         // gives 2024 and March. executeUdp returns the row instead of updating a ref argument,
         // and must give the same columns.
         Sdtgxpl_Row row = Make.Row("2024-03-15", "10");
         new gxpl_fillgroupingfields().execute(fieldIndexes, columnIndexes, fields, ref row);
         Assert.Equal(new[] { "2024", "March", "10" }, Make.List(row.gxTpr_Columns));
         row = new gxpl_fillgroupingfields().executeUdp(fieldIndexes, columnIndexes, fields, Make.Row("2024-03-15", "10"));
         Assert.Equal(new[] { "2024", "March", "10" }, Make.List(row.gxTpr_Columns));
      }

      /// <summary>
      /// Without Hidevalue the date stays after its grouping fields, so a one-column row grows to
      /// four columns. March 15 falls in the 1st semester and quarter, and November 3 in the 2nd
      /// semester and 4th quarter. The day names are the weekdays of those dates.
      /// </summary>
      [Theory]
      [InlineData("2024-03-15", "1st Semester", "1st Quarter", "Friday")]
      [InlineData("2024-11-03", "2nd Semester", "4th Quarter", "Sunday")]
      public void FillGroupingFieldsNamesSemesterQuarterAndDayOfWeekAndKeepsTheDate( string date, string semester, string quarter, string day )
      {
         Sdtgxpl_Field field = Make.Field("Day", "D", "Rows");
         field.gxTpr_Grouping.gxTpr_Groupbysemester = true;
         field.gxTpr_Grouping.gxTpr_Groupbyquarter = true;
         field.gxTpr_Grouping.gxTpr_Groupbydayofweek = true;
         IGxCollection fieldIndexes, columnIndexes;
         IGxCollection fields = Special(Make.Fields(field), out fieldIndexes, out columnIndexes);
         Sdtgxpl_Row row = Make.Row(date);
         new gxpl_fillgroupingfields().execute(fieldIndexes, columnIndexes, fields, ref row);
         Assert.Equal(new[] { semester, quarter, day, date }, Make.List(row.gxTpr_Columns));
      }

      /// <summary>
      /// The grouping columns are named after the date, with _1 and _2 in insertion order. The
      /// hidden OrderDate is included only when includeAll is true. Both the ref form and the
      /// returning form are checked.
      /// </summary>
      [Theory]
      [InlineData(false, "OrderDate_1,OrderDate_2,Amount")]
      [InlineData(true, "OrderDate_1,OrderDate_2,OrderDate,Amount")]
      public void UpdateRecordsetFieldNamesLeavesOutTheHiddenDateUnlessAllAreIncluded( bool includeAll, string names )
      {
         IGxCollection fields = Special(SalesFields(), out _, out _);
         Sdtgxpl_Recordset recordset = new Sdtgxpl_Recordset(Make.Context);
         new gxpl_updaterecordsetfieldnames().execute(fields, includeAll, ref recordset);
         Assert.Equal(names.Split(','), Make.List(recordset.gxTpr_Fieldnames));
         recordset = new gxpl_updaterecordsetfieldnames().executeUdp(fields, includeAll, new Sdtgxpl_Recordset(Make.Context));
         Assert.Equal(names.Split(','), Make.List(recordset.gxTpr_Fieldnames));
      }

      /// <summary>
      /// After expansion the fields are Year, Month, OrderDate and Amount, and an ungrouped
      /// ShipDate is appended. Only the grouped, hidden OrderDate is expected to be invisible and
      /// missing from the caption. The caption joins the other captions with ", " in field order,
      /// including the Data field Amount.
      /// </summary>
      [Fact]
      public void OnlyTheHiddenGroupedDateIsInvisibleAndLeftOutOfTheCategoryCaption( )
      {
         IGxCollection fields = Special(SalesFields(), out _, out _);
         fields.Add(Make.Field("ShipDate", "D", "Rows"), 0);
         Assert.Equal(new[] { true, true, false, true, true }, Enumerable.Range(1, fields.Count).Select(i => new gxpl_isvisiblefield().executeUdp((Sdtgxpl_Field)fields.Item(i))));
         string caption;
         new gxpl_getcategorycaption().execute(fields, out caption);
         Assert.Equal("Year, Month, Amount, ShipDate", caption);
      }

      /// <summary>
      /// The row lists Amount then Country, following the names passed, while the fields list
      /// Country first. The filter is therefore expected to find Country's value by name, not by
      /// field position. ShowSomeValues keeps Uruguay when it is listed and filters the row when
      /// only Brazil and 10 are listed. A filter on a Data field is expected to have no effect.
      /// </summary>
      [Theory]
      [InlineData("Rows", "ShowAllValues", "", false)]
      [InlineData("Columns", "HideAllValues", "", true)]
      [InlineData("Pages", "ShowSomeValues", "Brazil,Uruguay", false)]
      [InlineData("Rows", "ShowSomeValues", "Brazil,10", true)]
      [InlineData("Data", "HideAllValues", "", false)]
      public void IsFilteredRowFollowsTheFilterOfTheFieldsOutsideTheDataAxis( string axis, string filter, string values, bool filtered )
      {
         Sdtgxpl_Field country = Make.Field("Country", "C", axis);
         country.gxTpr_Filter.gxTpr_Type = filter;
         country.gxTpr_Filter.gxTpr_Values = Make.Strings(values.Split(','));
         bool result;
         new gxpl_isfilteredrow().execute(Make.Row("10", "Uruguay"), Make.Fields(country, Make.Field("Amount", "N", "Data")), Make.Strings("Amount", "Country"), out result);
         Assert.Equal(filtered, result);
      }

      /// <summary>
      /// Each row sets the English date_fmt. The expected string joins the date format with T/F
      /// flags for hour, minute and second. An empty picture on a datetime gives a four-digit year
      /// and all three time parts. A two-digit year in the picture gives YY, and the number of time
      /// groups decides how many flags are T. A time-only picture gives an empty date format.
      /// </summary>
      [Theory]
      [InlineData("DMY", "T", "", "DD/MM/YYYY TTT")]
      [InlineData("MDY", "T", "99/99/99 99:99", "MM/DD/YY TTF")]
      [InlineData("MDY", "D", "99/99/9999", "MM/DD/YYYY FFF")]
      [InlineData("YMD", "T", "99/99/99 99", "YY/MM/DD TFF")]
      [InlineData("YMD", "T", "99:99:99", " TTT")]
      public void DateTimeFormatPropertiesFollowThePictureAndTheLanguageDateFormat( string dateFormat, string type, string picture, string expected )
      {
         // Disposing Settings restores the original config even when the assertion throws.
         using ( new Settings("Language|English|date_fmt", dateFormat) )
         {
            string result;
            bool includeHour, includeMinute, includeSecond;
            new gxpl_datetimeformatproperties().execute(type, picture, out result, out includeHour, out includeMinute, out includeSecond);
            Assert.Equal(expected, result + " " + string.Concat(new[] { includeHour, includeMinute, includeSecond }.Select(b => b ? "T" : "F")));
         }
      }
   }
}
