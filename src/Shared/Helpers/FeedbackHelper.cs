using Android.Content;
using Android.Net;

namespace Shared.Helpers
{
    /// <summary>
    /// The rate-the-game prompt. Initialise(screenManager, false) at start-up counts the launch in the
    /// settings' Launch field (MainPage.settingArray[3]) and, while the player has not rated
    /// (settingArray[2], the Review field, is 0), opens RatePopUp over the current screen on every
    /// LaunchesBeforePrompt-th launch; Initialise(screenManager, true) opens it at once. Review marks
    /// the game as rated and opens its store page.
    /// </summary>
    class FeedbackHelper
    {
        public static readonly FeedbackHelper Default = new FeedbackHelper();
        private const int LaunchesBeforePrompt = 5;
        public string Message = "Enjoying the game?#Please take a moment#to rate it.";

        public void Initialise(ScreenManager screenManager, bool showNow)
        {
            if (!showNow)
            {
                MainPage.settingArray[3]++;
                MainPage.Instance.UpdateInfo(3, "" + MainPage.settingArray[3]);
                showNow = MainPage.settingArray[2] == 0 && MainPage.settingArray[3] % LaunchesBeforePrompt == 0;
            }
            if (showNow)
            {
                screenManager.setCurrentScreen(RatePopUp.Instance, true);
            }
        }

        public void Review()
        {
            MainPage.settingArray[2] = 1;
            MainPage.Instance.UpdateInfo(2, "1");
            Uri uri = Uri.Parse("market://details?id=" + Activity1._instance.ApplicationContext.PackageName);
            Intent goToMarket = new Intent(Intent.ActionView, uri);
            if (Activity1._instance.PackageManager.QueryIntentActivities(goToMarket, 0).Count > 0)
            {
                Activity1._instance.StartActivity(goToMarket);
            }
        }
    }
}
