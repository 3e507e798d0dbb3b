/*
 * Pins the SQL condition text and the description text that TypeBool and its wrappers build from
 * Enabled, Value and, for the Op kinds, Operator and Unit. A disabled filter gives empty text,
 * strings are single-quoted with inner quotes doubled, and numbers keep a decimal point. Only the
 * culture test changes shared state, and it puts the old culture back in finally.
 */
using System.Globalization;
using System.Threading;
using ObtaTia.DocumentLibrary;
using Xunit;

namespace Security.Tests.DocumentLibraryTests
{
    /// <summary>
    /// A TypeBool pairs an on/off flag with a filter value and turns it into SQL and RTF text.
    /// </summary>
    public class TypeBoolTests
    {
        [Fact]
        public void Disabled_GivesEmptyTextAndTheDisabledValue()
        {
            var filter = new TypeBool<int> { Value = 5 };
            Assert.Equal(string.Empty, filter.AddCondition("x = {0}"));
            Assert.Equal(string.Empty, filter.AddFieldCondition("x"));
            Assert.Equal(string.Empty, filter.AddConditionDescription("Size"));
            // While Enabled is false, GetValue returns its argument, so the Value of 5 is ignored
            // and -1 comes back.
            Assert.Equal(-1, filter.GetValue(-1));
        }

        [Fact]
        public void Numbers_AreWrittenWithTheNeutralCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under fr-FR, 1.5 prints as 1,5, so the expected "1.5" shows that the current culture
            // is not used.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                var filter = new TypeBool<double> { Enabled = true, Value = 1.5 };
                Assert.Equal("Ratio = 1.5", filter.AddFieldCondition("Ratio"));
                Assert.Equal("Ratio > 1.5 AND x", filter.AddCondition("Ratio > {0} AND {1}", "x"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Strings_AreQuotedWithTheirQuotesDoubled()
        {
            var filter = new TypeBoolString { Enabled = true, Value = "O'Brien" };
            Assert.Equal("Name = 'O''Brien'", filter.AddCondition("Name = {0}"));
            Assert.Equal("Name = 'O''Brien'", filter.AddFieldCondition("Name"));
        }

        [Fact]
        public void Strings_InAQuotedPattern_AreEncodedWithThePattern()
        {
            var filter = new TypeBoolString { Enabled = true, Value = "O'Brien" };
            // The pattern already puts quotes around {0}, so the expected text adds no second
            // pair, only the doubled quote inside O'Brien.
            Assert.Equal("Name LIKE '%O''Brien%'", filter.AddCondition("Name LIKE '%{0}%'"));
        }

        [Fact]
        public void Strings_WithABar_InAQuotedPattern_AreEncodedWithThePattern()
        {
            var filter = new TypeBoolString { Enabled = true, Value = "a|b" };
            Assert.Equal("Name LIKE '%a|b%'", filter.AddCondition("Name LIKE '%{0}%'"));
        }

        [Fact]
        public void InternalValue_SplitsCodeAndText()
        {
            var filter = new TypeBoolInternalValue(new TypeBool<string> { Enabled = true, Value = "7:Invoice" });
            Assert.Equal("7", filter.InternalValue);
            Assert.Equal("Invoice", filter.DisplayValue);
            Assert.Equal("Type = '7'", filter.AddCondition("Type = {0}"));
            // This value has two colons and Enabled is false, and InternalValue is the whole text.
            Assert.Equal("a:b:c", new TypeBoolInternalValue(new TypeBool<string> { Value = "a:b:c" }).InternalValue);
        }

        [Fact]
        public void Description_DoublesBackslashes()
        {
            var filter = new TypeBool<string> { Enabled = true, Value = @"C:\Logs" };
            Assert.Equal(@"Folder: C:\\Logs", filter.AddConditionDescription("{2}: {1}", "Folder", string.Empty));
            // A non-empty third argument leaves the {1} slot empty, which gives "Folder: " with
            // nothing after it.
            Assert.Equal("Folder: ", filter.AddConditionDescription("{2}: {1}", "Folder", "given"));
        }

        [Fact]
        public void Op_PutsTheOperatorBeforeTheValue()
        {
            var filter = new TypeBoolOp<int> { Enabled = true, Value = 5, Operator = 3 };
            // Operator 3 puts ">" in {0} and the value in {1}.
            Assert.Equal(" AND x > 5", filter.AddCondition(" AND x {0} {1}"));
            filter.Operator = 4;
            // With the extra arguments "" and "7", {1} shows 7 instead of the Value 5, and
            // Operator 4 gives "<=".
            Assert.Equal("x <= 7", filter.AddCondition("x {0} {1}", "", "7"));
            filter.Enabled = false;
            Assert.Equal(string.Empty, filter.AddCondition("x {0} {1}"));
        }

        [Fact]
        public void Op_DescriptionUsesTheUnitOfItsIndex()
        {
            var filter = new TypeBoolOp<int> { Enabled = true, Value = 3, Operator = 5, Unit = 1 };
            // Unit 1 picks "days" from the array for {3}, Operator 5 gives ">=" and the field name
            // fills {2}.
            Assert.Equal("Age >= 3 days", filter.AddConditionDescription("{2} {0} {1} {3}", "Age", new[] { "hours", "days" }));
        }

        [Fact]
        public void OpString_QuotesTheValueAndTheParameter()
        {
            var filter = new TypeBoolOpString(new TypeBoolOp<string> { Enabled = true, Value = "a'b", Operator = 1 });
            Assert.Equal("Name <> 'a''b'", filter.AddCondition("Name {0} {1}"));
            // The extra parameter has its quote doubled too, although {2} stands without
            // surrounding quotes.
            Assert.Equal("Name <> 'a''b' -- x''y", filter.AddCondition("Name {0} {1} -- {2}", "x'y"));
        }

        [Fact]
        public void OpString_InAQuotedPattern_IsEncodedWithThePattern()
        {
            var filter = new TypeBoolOpString(new TypeBoolOp<string> { Enabled = true, Value = "a'b", Operator = 0 });
            // Operator 0 gives "=", and the quotes already in the pattern are kept without another
            // pair being added.
            Assert.Equal("Name = '%a''b%'", filter.AddCondition("Name {0} '%{1}%'"));
        }
    }
}
