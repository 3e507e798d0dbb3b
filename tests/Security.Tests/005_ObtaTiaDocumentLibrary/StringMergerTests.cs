/*
 * Checks through its asserts how StringMerger builds one joined string: MergeWithComa and
 * MergeWithSeparator append items, the string conversion and the String property read the buffer,
 * and Clear or a null String empties it. Each test builds its own merger, so no state passes
 * between tests.
 */
using ObtaTia.DocumentLibrary;
using Xunit;

namespace Security.Tests.DocumentLibraryTests
{
    /// <summary>
    /// StringMerger (part 001) joins items with a separator, as the document library builds its
    /// lists and conditions.
    /// </summary>
    public class StringMergerTests
    {
        [Fact]
        public void Separator_GoesOnlyBetweenItems()
        {
            var merger = new StringMerger();
            merger.MergeWithComa("a");
            merger.MergeWithComa("b");
            merger.MergeWithSeparator("c", "; ");
            // The expected "a,b; c" shows that each call puts its separator before its own item
            // and never after the last one.
            Assert.Equal("a,b; c", merger.ToString());
        }

        [Fact]
        public void EmptyItems_AtTheStart_LeaveNoSeparator()
        {
            var merger = new StringMerger(string.Empty);
            merger.MergeWithSeparator(string.Empty, ";");
            merger.MergeWithSeparator("a", ";");
            Assert.Equal("a", (string)merger);
        }

        [Fact]
        public void Null_ConvertsToNull_AndSetsAnEmptyBuffer()
        {
            StringMerger none = null;
            Assert.Null((string)none);
            var merger = new StringMerger("x") { String = null };
            Assert.Equal(string.Empty, merger.String);
        }

        [Fact]
        public void Clear_EmptiesTheBuffer()
        {
            var merger = new StringMerger("a,b");
            merger.Clear();
            merger.MergeWithComa("c");
            Assert.Equal("c", merger.String);
        }
    }
}
