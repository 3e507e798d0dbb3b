/*
 * The tests check FieldConverter's lookup tables against its translate methods rather than against
 * fixed lists, so a new table entry is covered without editing the tests. A few fixed values and
 * the fallbacks for unknown input are also checked.
 */
using System.Linq;
using ObtaTia.DocumentLibrary;
using Xunit;

namespace Security.Tests.DocumentLibraryTests
{
    /// <summary>
    /// FieldConverter turns the names shown in filters into the values stored in the database,
    /// and the stored values into texts of the library's resources.
    /// </summary>
    public class FieldConverterTests
    {
        [Fact]
        public void OsNames_BecomeSystemNames_AndUnknownNamesStay()
        {
            Assert.Equal("Windows NT 6.1", FieldConverter.TranslateOS("Windows 7/2008 R2"));
            Assert.Equal("Windows NT 5.1", FieldConverter.TranslateOS("Windows XP"));
            // A name already in system form is expected back unchanged.
            Assert.Equal("Windows NT 10.0", FieldConverter.TranslateOS("Windows NT 10.0"));
            // Every display name in OSVersion must map to some 'Windows NT' string, so an entry
            // added without a mapping fails here.
            Assert.All(FieldConverter.OSVersion, name => Assert.StartsWith("Windows NT ", FieldConverter.TranslateOS(name)));
        }

        [Fact]
        public void Platforms_MatchTheirNumbers_BothWays()
        {
            // PlatformVersion and PlatformVersionNumber are treated as parallel arrays, where
            // index i of one pairs with index i of the other.
            for (int i = 0; i < FieldConverter.PlatformVersion.Length; i++)
            {
                Assert.Equal(FieldConverter.PlatformVersionNumber[i], FieldConverter.TranslatePlatform(FieldConverter.PlatformVersion[i]));
                Assert.Equal(i, FieldConverter.TranslatePlatformNumber(FieldConverter.PlatformVersionNumber[i]));
            }
            // Unknown input falls back differently in each direction: an unknown name gives 0 and
            // an unknown number gives -1.
            Assert.Equal(0, FieldConverter.TranslatePlatform("arm"));
            Assert.Equal(-1, FieldConverter.TranslatePlatformNumber(1));
        }

        [Fact]
        public void Texts_ComeFromTheResources()
        {
            Assert.Equal(new[] { "No", "Yes" }, FieldConverter.YesNoId);
            // State texts come from Resources, so the expected value is read from there rather
            // than written out.
            Assert.Equal(ObtaTia.DocumentLibrary.Properties.Resources.State_Done, FieldConverter.Translate(PooledConnectionThread.State.Done));
            Assert.False(string.IsNullOrEmpty(FieldConverter.Translate(PooledConnectionThread.State.Aborted)));
            Assert.NotNull(ObtaTia.DocumentLibrary.Properties.Resources.Alert_Image);
        }

        [Fact]
        public void ServicePacks_StartWithNone_ThenOneToSeven()
        {
            string[] servicePacks = FieldConverter.ServicePackId;
            // Index 0 holds the no-service-pack text, followed by one entry per pack from 1 to 7,
            // eight in all.
            Assert.Equal(8, servicePacks.Length);
            Assert.Equal(ObtaTia.DocumentLibrary.Properties.Resources.NoServicePack, servicePacks[0]);
            Assert.Equal("Service pack 7", servicePacks.Last());
        }
    }
}
