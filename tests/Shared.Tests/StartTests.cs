/*
 * Checks how the host starts the app: the shared activity and screen size, the main page size, and
 * the one-time copy of packaged assets on first focus.
 */
using System.IO;
using Android.App;
using Xunit;

namespace Shared.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheStartSizesTheMainPageToTheDisplayLessTheTopMarginAndRefreshesOnce()
        {
            Host.Run(() =>
            {
                Assert.Same(Host.Activity, Application.Activity);
                Assert.Equal(1080, Application.CurrentWidth);
                // The 48 px top margin is taken off the 1920 px display height.
                Assert.Equal(1920 - 48, Application.CurrentHeight);
                Assert.Equal(1080, Application.MainPage.Width);
                Assert.Equal(1920 - 48, Application.MainPage.Height);
                Assert.Equal(1, Host.CreateActions);
                Assert.Equal(1, Host.RefreshActions);
            });
        }

        [Fact]
        public void TheFirstFocusCopiesTheAssetsInFoldersOncePerVersionCode()
        {
            Host.Run(() =>
            {
                // Only files inside folders are copied under RootPath, so the root-level
                // Language.ini is absent.
                Assert.True(File.Exists(Application.RootPath + "Phone/Logo.png"));
                Assert.False(File.Exists(Application.RootPath + "Language.ini"));
                // The copy records the version code under "Version" in the "PrivateData"
                // preferences, and that stored value is what limits the copy to once per version.
                Assert.Equal(3, Host.Activity.GetSharedPreferences("PrivateData", Android.Content.FileCreationMode.Private).GetInt("Version", -1));
            });
        }
    }
}
