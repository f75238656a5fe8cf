/*
 * Runs the game on Android. The launcher activity creates the database and starts the game loop,
 * then lays a top banner ad over the game view and sets up interstitial, rewarded-video and Unity
 * Ads objects. Every reward and close callback, here and in UnityAdListener, branches on the
 * static free_coins flag: when it is false the current level gets extra moves, and when it is true
 * the player gets coins. AdRequest asks a server for a version number and a preferred reward
 * provider and records both on ScreenManager. Immersive full screen is applied again whenever the
 * activity starts or resumes, or a dialog closes.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Shared;
using Android.Net;
using System.IO;
using System.Net;
using Android.Runtime;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;


namespace Shared
{
	/// <summary>
	/// SingleInstance launch and fixed portrait orientation keep one game activity. The listed
	/// ConfigChanges route screen size, keyboard, orientation and font-scale changes to
	/// OnConfigurationChanged instead of recreating the activity, so the running game and its ad
	/// views are kept.
	/// </summary>
	[Activity (Label = "Fruit Blast",
		MainLauncher = true,
		Icon = "@drawable/icon", Theme = "@style/Theme.Splash", AlwaysRetainTaskState = true,
		LaunchMode = LaunchMode.SingleInstance,
		ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize |
        Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation |
        Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.FontScale)]
    public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity, IRewardedVideoAdListener, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {

        public InterstitialAd mInterstitialAd;
        /// <summary>
        /// Static handle that AdRequest's update dialog uses to reach the activity. It holds the
        /// first activity created in the process.
        /// </summary>
        public static Activity1 _instance;
        private string fullScreenID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        private string topBannerID = "YOUR_BANNER_AD_UNIT_ID";
        public LinearLayout layoutBottom;
        public string userAgent;
        public string rewarded_videoID = "YOUR_REWARDED_AD_UNIT_ID";
        public IRewardedVideoAd reward;
        public string test_device_id = "YOUR_TEST_DEVICE_ID";
        /// <summary>
        /// Shared with UnityAdListener. True means the rewarded video now showing pays coins; false
        /// means it grants extra moves. The close callbacks set it back to false after a coins
        /// video.
        /// </summary>
        public static bool free_coins = false;
        private UnityAdListener listener;
        private bool isFirstTimeLogin;

        /// <summary>
        /// Order matters here. The database exists before the game object is built. The game's View
        /// must be set as content before CreateAd places the banner layout on top of it with
        /// AddContentView. Full-screen flags and the free_coins reset are applied before game.Run.
        /// Because free_coins is static, it can still hold a value from an earlier activity in the
        /// same process.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            userAgent = "";
            fb_login_start = false;
            // A later activity in the same process leaves _instance pointing at the first one.
            if (_instance == null)
            {
                _instance = this;
            }
            DBHelper.DatabaseHelperClass dbclass = new DBHelper.DatabaseHelperClass();
            dbclass.CreateDatabase();
            Start game = new Start();
            // The game object exposes its Android View through its service container, and that
            // view becomes the base content that everything else is added over.
            SetContentView((View)game.Services.GetService(typeof(View)));
            CreateAd();
            Do_full_screen();
            free_coins = false;
            game.Run();
            

            // Keeps the display awake for as long as this window is shown.
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

            Microsoft.AppCenter.AppCenter.Start("YOUR_APPCENTER_APP_SECRET", typeof(Microsoft.AppCenter.Analytics.Analytics),
                typeof(Microsoft.AppCenter.Crashes.Crashes));
        }

        /// <summary>
        /// Builds every ad object for this activity. The banner goes into a full-screen
        /// LinearLayout laid over the game. The interstitial gets only its unit id, and this method
        /// loads no request for it. The rewarded-video instance reports to this activity, and Unity
        /// Ads is initialised with a UnityAdListener. OnResume, OnPause and OnDestroy use reward,
        /// so they rely on this having run in OnCreate.
        /// </summary>
        void CreateAd()
        {
            AdView adView = new AdView(this);
            adView.AdSize = AdSize.Banner;
            adView.AdUnitId = topBannerID;

            var adRequestBuilder = new Android.Gms.Ads.AdRequest.Builder();

            // Registers the test device so that ad requests from that device are served test ads.
            adRequestBuilder.AddTestDevice(test_device_id);
            Android.Gms.Ads.AdRequest adRequest = adRequestBuilder.Build();
            adView.LoadAd(adRequest);

            layoutBottom = new LinearLayout(this);
            layoutBottom.SetHorizontalGravity(GravityFlags.Center);
            layoutBottom.SetVerticalGravity(GravityFlags.Top);
            layoutBottom.AddView(adView);

            // The layout fills the whole screen with MatchParent, and its gravity pins the banner
            // to the horizontal centre of the top edge.
            LinearLayout.LayoutParams layoutbottomlp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            AddContentView(layoutBottom, layoutbottomlp);
            layoutBottom.Visibility = ViewStates.Visible;

            mInterstitialAd = new InterstitialAd(this);
            mInterstitialAd.AdUnitId = fullScreenID;

            reward = MobileAds.GetRewardedVideoAdInstance(this);
            reward.RewardedVideoAdListener = this;

            listener = new UnityAdListener();
            
            Com.Unity3d.Ads.Android.UnityAds.Init(this, "YOUR_UNITY_GAME_ID", listener);
        }

        /// <summary>
        /// Passes the orientation to ScreenManager and asks it to recompute its layout. Nothing is
        /// forwarded while ScreenManager._instance is null. Any orientation other than Landscape,
        /// including undefined, is recorded as Portrait.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            if (ScreenManager._instance != null)
            {
                if (newConfig.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    ScreenManager._instance.screen_orientation = ScreenManager.Orientation.Landscape;
                }
                else
                {
                    ScreenManager._instance.screen_orientation = ScreenManager.Orientation.Portrait;
                }
                ScreenManager._instance.UpdateConfiguration();
            }
            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Grants the reward. With free_coins false, GamePlay adds bonus moves. With it true, five
        /// coins are added to MainPage.TotalCoins and saved through storeLevelAndTotalScore(2,
        /// ...), then ScreenManager.RewardCoin(10) runs; for example, 120 coins becomes 125 stored.
        /// </summary>
        public void OnRewarded(IRewardItem reward)
        {
           if(! free_coins)
            {
                Toy_Blast.GamePlay.Instance.RewardUserMoves();
            }
           else
            {
                MainPage.TotalCoins = MainPage.TotalCoins + 5;
                MainPage.storeLevelAndTotalScore(2, MainPage.TotalCoins);
                ScreenManager._instance.RewardCoin(10);
            }
        }

        /// <summary>
        /// In moves mode, a close while GamePlay.is_user_rewarded is still false is reported as
        /// closing without a reward. In coins mode, the flag is cleared so the next video defaults
        /// to moves.
        /// </summary>
        public void OnRewardedVideoAdClosed()
        {
            if (!free_coins)
            {
                if (!Toy_Blast.GamePlay.is_user_rewarded)
                {
                    Toy_Blast.GamePlay.Instance.UserClosedVideoWithoutReward();

                }
            }
            else
            {
                free_coins = false;
            }

        }

        /// <summary>
        /// These listener callbacks do nothing; no state changes on load failure, load, open or
        /// start.
        /// </summary>
        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
        }

        public void OnRewardedVideoAdLeftApplication()
        {
        }

        public void OnRewardedVideoAdLoaded()
        {
        }

        public void OnRewardedVideoAdOpened()
        {
        }

        public void OnRewardedVideoStarted()
        {
        }
        /// <summary>
        /// The rewarded ad object is resumed and paused together with the activity. Full screen is
        /// applied again because the system bars may have come back while the activity was in the
        /// background.
        /// </summary>
        protected override void OnResume()
        {
            reward.Resume();
            Do_full_screen();
            base.OnResume();

        }

        protected override void OnPause()
        {
            reward.Pause();
            base.OnPause();
        }

        protected override void OnStart()
        {
            Do_full_screen();

            base.OnStart();
        }


        /// <summary>
        /// Releases the rewarded video instance created in CreateAd.
        /// </summary>
        protected override void OnDestroy()
        {
            reward.Destroy();
            base.OnDestroy();
        }
        /// <summary>
        /// A dialog shown over the game can drop immersive mode, so cancelling or dismissing one
        /// restores it.
        /// </summary>
        public void OnCancel(IDialogInterface dialog)
        {
            Do_full_screen();
        }



        /// <summary>
        /// Adds the low-profile, full-screen, hide-navigation and sticky-immersive bits to the
        /// current SystemUiVisibility with OR, so bits already set stay set. Sticky immersive lets
        /// the bars appear briefly on a swipe and then hide again.
        /// </summary>
        public void Do_full_screen()
        {
            var uiOptions = (int)Window.DecorView.SystemUiVisibility;
            uiOptions |= (int)SystemUiFlags.LowProfile;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }

        /// <summary>
        /// When p0 is true, only free_coins is cleared. When p0 is false, it follows the rule in
        /// OnRewardedVideoAdClosed: an early close is reported in moves mode, and free_coins is
        /// cleared in coins mode.
        /// </summary>
        public void OnRewardedVideoClosed(bool p0)
        {
            if (!p0)
            { 
                if (!free_coins)
                {
                    if (!Toy_Blast.GamePlay.is_user_rewarded)
                    {
                        Toy_Blast.GamePlay.Instance.UserClosedVideoWithoutReward();

                    }
                }
                else
                {
                    free_coins = false;
                }
            }
            else
            {
                free_coins = false;
            }
            
        }

        public void OnRewardedVideoFailedToLoad()
        {
        }

        /// <summary>
        /// Same moves-or-coins reward branch as OnRewarded; p0 and p1 are ignored.
        /// </summary>
        public void OnRewardedVideoFinished(int p0, string p1)
        {
            if (!free_coins)
            {
                Toy_Blast.GamePlay.Instance.RewardUserMoves();
            }
            else
            {
                MainPage.TotalCoins =  MainPage.TotalCoins+5;
                MainPage.storeLevelAndTotalScore(2, MainPage.TotalCoins);
                ScreenManager._instance.RewardCoin(10);
            }
        }

        public void OnRewardedVideoLoaded()
        {
        }

        public void OnRewardedVideoShown()
        {
        }
        public void OnDismiss(IDialogInterface dialog)
        {
            Do_full_screen();
        }

        public void OnInitialized()
        {
        }

        /// <summary>
        /// Puts the login fields back to idle: fb_login_start becomes false and connecting_status
        /// becomes empty.
        /// </summary>
        public void OnCancel()
        {
            fb_login_start = false;
            connecting_status = "";
        }

        /// <summary>
        /// Stores a multi-line progress message in connecting_status, and sets
        /// MainPage.Instance.fb_scale to 0.5 and y_gap_fb to 300.
        /// </summary>
        public void OnSuccess(Java.Lang.Object result)
        {
            connecting_status = "Successfully Login to facebook.\n" +
                   "Fetching Game data if available\n" +"" +
                    "        in your account.\n\n" +
                    "         Please wait......";
            MainPage.Instance.fb_scale = 0.5f;
            MainPage.Instance.y_gap_fb = 300;
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }
        /// <summary>
        /// Login state written by OnCreate, OnCancel and OnSuccess. It is internal, so other
        /// classes in the assembly can read it.
        /// </summary>
        internal bool fb_login_start = false;
        internal  string connecting_status = "";
        public int login_status_button;
        public string profilePictureUri="";
    }
    /// <summary>
    /// Unity Ads listener that repeats the activity's rewarded logic. It acts only when
    /// UnityAds.Zone equals "rewardedVideo", so other zones never grant or cancel a reward.
    /// </summary>
    public class UnityAdListener : Java.Lang.Object, Com.Unity3d.Ads.Android.IUnityAdsListener
    {
        public void OnFetchCompleted()
        {
        }

        public void OnFetchFailed()
        {
        }

        /// <summary>
        /// In moves mode, hiding the rewarded zone while GamePlay.is_user_rewarded is false counts
        /// as closing without a reward. In coins mode, it only clears Activity1.free_coins.
        /// </summary>
        public void OnHide()
        {
            if (Com.Unity3d.Ads.Android.UnityAds.Zone == "rewardedVideo")
            {
                if (!Activity1.free_coins)
                {
                    if (!Toy_Blast.GamePlay.is_user_rewarded)
                    {
                        Toy_Blast.GamePlay.Instance.UserClosedVideoWithoutReward();

                    }
                }
                else
                {
                    Activity1.free_coins = false;
                }
            }
        }

        public void OnShow()
        {
        }

        /// <summary>
        /// Completion grants the same moves-or-coins reward as Activity1.OnRewarded; p0 and p1 are
        /// ignored. free_coins stays set until OnHide clears it.
        /// </summary>
        public void OnVideoCompleted(string p0, bool p1)
        {
            if (Com.Unity3d.Ads.Android.UnityAds.Zone == "rewardedVideo")
            {
                if (!Activity1.free_coins)
                {
                    Toy_Blast.GamePlay.Instance.RewardUserMoves();
                }
                else
                {
                    MainPage.TotalCoins = MainPage.TotalCoins + 5;
                    MainPage.storeLevelAndTotalScore(2, MainPage.TotalCoins);
                    ScreenManager._instance.RewardCoin(10);
                }
            }
        }

        public void OnVideoStarted()
        {
        }
    }
	/// <summary>
	/// Server query helper. RequestAd sends a GET request, and the reply is parsed in a callback on
	/// another thread. The request and response fields are overwritten by each RequestAd and then
	/// read by that callback.
	/// </summary>
	public class AdRequest
	{
        static string IPadress = "";
        static Byte[] result = null;

        /// <summary>
        /// Static, so each new AdRequest replaces the user agent for every instance.
        /// </summary>
        public static string UserAgent = string.Empty;
        private HttpWebRequest request;
        private WebResponse response;
        private int adProviderCount;
        private bool getIp;
        private ScreenManager screenManager;
        /// <summary>
        /// The constructor sets it to false. AfterRequest sets it to true as soon as its callback
        /// begins, before the body is read or parsed.
        /// </summary>
        public static bool IsResponseCome;
        private bool UrlAvailable;
        String clickURL = "";
        string web_url = "http://updates.example/CheckNewVersionAndroid.aspx";
        public AdRequest(ScreenManager _screenManager, string _userAgent)
        {
            screenManager = _screenManager;
            IsResponseCome = false;
            adProviderCount = 0;
            UserAgent = _userAgent;
        }
        public String CLickURL { get { return clickURL; } }

        /// <summary>
        /// Returns the downloaded ad texture. Until OnWebClientOpenReadCompleted decodes one, it
        /// returns screenManager.blank, so callers get a drawable placeholder instead of null.
        /// </summary>
        public  Microsoft.Xna.Framework.Graphics.Texture2D Adimage
        {
            get
            {
                if (adImage != null)
                {
                    return adImage;
                }
                return screenManager.blank;
            }
        }
        /// <summary>
        /// Sends a request only while CheckForVersion is false, and AfterRequestVersion sets it
        /// only after a reply it could parse. For example, level 12 appends "&amp;level=12" after
        /// the game name. Any exception while building or sending the request is swallowed.
        /// </summary>
        public void RequestAd()
        {
            try
            {
                if (!CheckForVersion)
                {
                    Url = web_url + "?game=" + ScreenManager.Game_Name + "&level=" + MainPage.LevelNumber;
                    request = WebRequest.Create(Url) as HttpWebRequest;
                    request.UserAgent = UserAgent;
                    request.BeginGetResponse(AfterRequestVersion, null);
                }
            }
            catch { }

        }
      
        /// <summary>
        /// Reads the reply body into the static resultString and hands it to GetImageAndURL.
        /// Parsing errors are swallowed, and the finally block closes the response either way.
        /// </summary>
        private void AfterRequest(IAsyncResult result)
        {
            IsResponseCome = true;
            try
            {
                response = request.EndGetResponse(result);
                using (StreamReader streamRead = new StreamReader(response.GetResponseStream()))
                {
                    resultString = streamRead.ReadToEnd();
                    GetImageAndURL(resultString);

                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        string DeviceManufacture, OperatingSystem, DeviceName, Url;
        static string resultString = null;
        Microsoft.Xna.Framework.Graphics.Texture2D adImage;
        static object uniqueId;
        private bool CheckForVersion;
        private static Version TargetedVersion781 = new Version(7, 10, 8858);
        private static Version TargetedVersion782 = new Version(8, 0, 9903);
        private static Version TargetedVersion81 = new Version(8, 10, 12397);
        /// <summary>
        /// Parses a reply such as "5#1". When the first number is larger than
        /// ScreenManager.GameVersion, isNewVersionAvailable is set. A second number equal to 1
        /// makes Unity the first reward provider, and any other number makes it Google. For
        /// example, GameVersion 4 with "5#1" sets both the flag and Unity. A part that is not a
        /// number makes Convert.ToInt32 throw before CheckForVersion is set, so a later RequestAd
        /// tries again.
        /// </summary>
        private void AfterRequestVersion(IAsyncResult result)
        {
            try
            {
                response = request.EndGetResponse(result);
                using (StreamReader streamRead = new StreamReader(response.GetResponseStream()))
                {
                    resultString = streamRead.ReadToEnd();
                    if (resultString != "" && resultString != null)
                    {
                        string[] versions = resultString.Split('#');
                        if(versions.Length != 0 && Convert.ToInt32(versions[0]) > ScreenManager.GameVersion)
                        {
                            ScreenManager.isNewVersionAvailable = true;
                        }
                        if(versions.Length > 1)
                        {
                            if(Convert.ToInt32(versions[1]) == 1)
                            {
                                ScreenManager._instance._reward_priority = ScreenManager.RewardPriorityFirst.Unity;
                            }
                            else
                            {
                                ScreenManager._instance._reward_priority = ScreenManager.RewardPriorityFirst.Google;
                            }
                        }
                        CheckForVersion = true;
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
        }
        /// <summary>
        /// The positive button opens this package's store page, but only if some installed activity
        /// can handle the market intent. The negative button restores full screen. RunOnUiThread
        /// lets this method be called from any thread.
        /// </summary>
        void NewVersionPopUp()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(Activity1._instance);
            alert.SetTitle("Update Available");
            alert.SetPositiveButton("Update Now", (senderAlert, args) =>
            {
                Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + Activity1._instance.ApplicationContext.PackageName);
                Intent myAppLinkToMarket = new Intent(Intent.ActionView, uri);
                if (Activity1._instance.PackageManager.QueryIntentActivities(myAppLinkToMarket, 0).Count > 0)
                {
                    Activity1._instance.StartActivity(myAppLinkToMarket);
                }
            });
            alert.SetNegativeButton("May be later", (senderAlert, args) =>
            {
                screenManager.Do_full_screen();
            });

            screenManager._activiy.RunOnUiThread(() => {
                alert.Show();
            });
        }
        /// <summary>
        /// The reply holds sections separated by '~', each in the form imageUrl#clickUrl. One
        /// section is picked uniformly through MainPage.ran; for example, "a#x~b#y" picks either
        /// section with equal chance. A section without '#' throws at ads[1], outside the local
        /// try, and the exception reaches AfterRequest's catch.
        /// </summary>
        private void GetImageAndURL(string resultString)
        {
            if (resultString != null && resultString != "")
            {
                string[] adSections = resultString.Split('~');
                int sectionIndex = MainPage.ran.Next(0, adSections.Length);
                String[] ads = adSections[sectionIndex].Split('#');
                clickURL = ads[1];
                try
                {
                    // Set before the download completes, so it only records that a click URL was
                    // parsed.
                    UrlAvailable = true;
                    WebClient webClient = new WebClient();

                    // Attach a method that will be called when the download finishes.
                    webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(OnWebClientOpenReadCompleted);

                    // Start the async download.
                    webClient.OpenReadAsync(new System.Uri(ads[0]));
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// A texture is created only when the download was neither cancelled nor failed. Decode
        /// errors are swallowed, and Adimage then keeps returning screenManager.blank.
        /// </summary>
        private void OnWebClientOpenReadCompleted(object sender, OpenReadCompletedEventArgs args)
        {
            try
            {
                if (!args.Cancelled && args.Error == null)
                {
                    adImage = Microsoft.Xna.Framework.Graphics.Texture2D.FromStream(screenManager.GraphicsDevice, args.Result);
                }
            }
            catch { }
        }
        public static Byte[] GetDeviceUniqueID()
        {
            result = null;
            return result;
        }
        public String GetUserAgentStringCustom()
        {
            return UserAgent;
        }

	}
   
}
