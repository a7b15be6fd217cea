/*
 * Checks the style, colour and axis procedures with xUnit theories. Each test builds its inputs
 * with the Make helpers, which share one context. It then calls a procedure's execute with out
 * parameters and compares the outputs with the values in the theory row. The subjects are reading
 * a hex colour from a style string, choosing the colour of the first satisfied conditional style,
 * rounding axis edges outward, limiting category label length, and parsing integers.
 */
using System.Linq;
using GeneXus.Utils;
using Xunit;

namespace GXplorer.Services.Tests
{
   public class ColourAndAxisTests
   {
      /// <summary>
      /// Builds one conditional style from an operator code, two bounds and a style string. The
      /// tests pass 0 for Value2 wherever the operator compares against a single value.
      /// </summary>
      static Sdtgxpl_ConditionalStyle Condition( string op, decimal value1, decimal value2, string style )
      {
         Sdtgxpl_ConditionalStyle condition = new Sdtgxpl_ConditionalStyle(Make.Context);
         condition.gxTpr_Operator = op;
         condition.gxTpr_Value1 = value1;
         condition.gxTpr_Value2 = value2;
         condition.gxTpr_Style = style;
         return condition;
      }

      /// <summary>
      /// The colour is expected as six upper-case hex digits with no '#', whether the style gives
      /// it as hex or by name, and whatever the case or spacing. A style with no color property, an
      /// unknown colour name or an empty style all give an empty string.
      /// </summary>
      [Theory]
      [InlineData("font-weight:bold;color:#FF0000", "FF0000")]
      [InlineData("COLOR:Green", "008000")]
      [InlineData("font-weight: bold; color: #FF0000", "FF0000")]
      [InlineData("font-weight:bold", "")]
      [InlineData("color:nosuchcolour", "")]
      [InlineData("", "")]
      public void GetColorFromStyleGivesTheHexadecimalColour( string style, string color )
      {
         string result;
         new gxpl_getcolorfromstyle().execute(style, out result);
         Assert.Equal(color, result);
      }

      [Theory]
      [InlineData(true, "font-weight:bold", "color:blue")]
      [InlineData(false, "font-weight:bold", "color:nosuchcolour")]
      public void ExistValueColorsWhenSomeValueStyleHasAColour( bool exist, params string[] styles )
      {
         // Wraps each style string in a value style, one item per argument. The first row expects
         // true because one style names a known colour. The second row expects false because the
         // only colour it names is unknown.
         IGxCollection valueStyles = Make.Collection("ValueStyle", styles.Select(style => new Sdtgxpl_ValueStyle(Make.Context) { gxTpr_Style = style }).ToArray());
         bool result;
         new gxpl_existvaluecolors().execute(valueStyles, out result);
         Assert.Equal(exist, result);
      }

      /// <summary>
      /// The three conditions are tried in order. 150 meets GT 100 first, so green wins. 10 and 20
      /// both fall in IN 10..20, which shows both bounds count. 100 fails GT 100 but meets GE 100,
      /// giving red. 50 meets nothing, giving an empty colour and false.
      /// </summary>
      [Theory]
      [InlineData(150, "008000", true)]
      [InlineData(10, "0000FF", true)]
      [InlineData(20, "0000FF", true)]
      [InlineData(100, "FF0000", true)]
      [InlineData(50, "", false)]
      public void GetConditionalColorTakesTheFirstSatisfiedStyle( int value, string color, bool satisfied )
      {
         IGxCollection styles = Make.Collection("ConditionalStyle", Condition("GT", 100, 0, "color:green"), Condition("IN", 10, 20, "color:blue"), Condition("GE", 100, 0, "color:red"));
         string result;
         bool isSatisfied;
         new gxpl_getconditionalcolor().execute(styles, value, out result, out isSatisfied);
         Assert.Equal(color, result);
         Assert.Equal(satisfied, isSatisfied);
      }

      /// <summary>
      /// Each expected string has one digit for each of the values 4, 5 and 6, compared with Value1
      /// = 5. For example, LE gives "110" because 4 and 5 are at most 5. The unknown operator XX is
      /// expected to satisfy none of them.
      /// </summary>
      [Theory]
      [InlineData("EQ", "010")]
      [InlineData("NE", "101")]
      [InlineData("LT", "100")]
      [InlineData("LE", "110")]
      [InlineData("GE", "011")]
      [InlineData("XX", "000")]
      public void GetConditionalColorComparesFourFiveAndSixWithValue1Five( string op, string satisfied )
      {
         string result = "";
         for ( int value = 4; value <= 6; value++ )
         {
            string color;
            bool isSatisfied;
            new gxpl_getconditionalcolor().execute(Make.Collection("ConditionalStyle", Condition(op, 5, 0, "color:black")), value, out color, out isSatisfied);
            // A digit is 1 only when the condition is satisfied and "color:black" resolves to
            // 000000, so a satisfied condition with the wrong colour still fails the row.
            result += isSatisfied && color == "000000" ? "1" : "0";
         }
         Assert.Equal(satisfied, result);
      }

      /// <summary>
      /// The edges are expected to widen outward to round steps, and they may reach zero: 3..47
      /// becomes 0..50 and -12..0.8 becomes -15..5. The rows hold doubles because attribute
      /// arguments cannot be decimal constants, so both the inputs and the expected values are cast
      /// to decimal.
      /// </summary>
      [Theory]
      [InlineData(3, 47, 0, 50)]
      [InlineData(-12, 0.8, -15, 5)]
      [InlineData(0.02, 0.7, 0, 0.8)]
      [InlineData(-40, -3, -40, 0)]
      public void CalculateNiceStepsRoundsTheEdgesOutToNiceSteps( double min, double max, double minEdge, double maxEdge )
      {
         decimal resultMin, resultMax;
         new gxpl_calculatenicesteps().execute((decimal)min, (decimal)max, out resultMin, out resultMax);
         Assert.Equal((decimal)minEdge, resultMin);
         Assert.Equal((decimal)maxEdge, resultMax);
      }

      /// <summary>
      /// With 10 labels across a width of 800 at font size 10, an unrotated column chart is
      /// expected to allow 9 characters. Zero labels gives 99999999. A bar chart, or rotation "1",
      /// gives 0.
      /// </summary>
      [Theory]
      [InlineData(10, 800, "Column", "0", 10, 9)]
      [InlineData(0, 800, "Column", "0", 10, 99999999)]
      [InlineData(10, 800, "Bar", "0", 10, 0)]
      [InlineData(10, 800, "Column", "1", 10, 0)]
      public void GetMaxCategoryLabelLengthLimitsOnlyUnrotatedLabelsOfChartsWithACategoryAxis( int labels, int width, string chartType, string rotate, int fontSize, int maxLength )
      {
         int result;
         new gxpl_getmaxcategorylabellength().execute(labels, width, chartType, rotate, fontSize, out result);
         Assert.Equal(maxLength, result);
      }

      /// <summary>
      /// A leading minus with digits is accepted and returned unchanged. Any other character makes
      /// the result empty and the flag false.
      /// </summary>
      [Theory]
      [InlineData("-42", "-42", true)]
      [InlineData("12a", "", false)]
      public void ParseIntegerAcceptsDigitsAndMinus( string text, string integer, bool valid )
      {
         string result;
         bool isValid;
         new gxpl_parseinteger().execute(text, out result, out isValid);
         Assert.Equal(integer, result);
         Assert.Equal(valid, isValid);
      }
   }
}
