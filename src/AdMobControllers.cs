/*
 * Keeps one AdMobControllers object alive across scenes and runs Android in-app purchases, Google
 * Play sign-in and leaderboard, interstitial ads and a rewarded video SDK from it. Buy stores a
 * callback and starts a purchase; OnProductPurchased consumes the bought SKU; OnProductConsumed
 * passes a successful consume to OnProcessingConsumeProduct, which clears isBuying, notifies the
 * callback and grants the goods in exeBuySuccess. When billing setup succeeds, product details are
 * fetched and UpdateStoreData consumes every owned SKU, which feeds the same consume path. The
 * static isBuying flag allows only one purchase at a time until success or failure clears it.
 * Video events add rewards, and coQC records whether a video is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
using Pokkt;
public class AdMobControllers : MonoBehaviour
{
    public const string PACK_GEM_1 = "gem1";

    public const string PACK_GEM_2 = "gem2";

    public const string PACK_GEM_3 = "gem3";

    public const string PACK_COIN_1 = "coin1";

    public const string PACK_COIN_2 = "coin2";

    public const string PACK_COIN_3 = "coin3";

    public const string PACK_SPECIAL_1 = "pack1";


   
    /// <summary>
    /// Returns the copy that survived Awake; it is null until an Awake has run.
    /// </summary>
    public static AdMobControllers Instance
    {
        get
        {
            return instance;
        }
    }

    private GoogleMobileAdBanner banner1;

    private bool signIn = false;

    private int clickSignIn=0;

    private int buyAds = 0;

    public static bool isInit = false;

    //sang mua
    public static bool isBuying = false;
    private static AdMobControllers instance;
    /// <summary>
    /// Callback of the last accepted Buy. Nothing here clears it, so later consume results,
    /// including those started by UpdateStoreData, are reported to whichever callback was stored
    /// last.
    /// </summary>
    private static InAppPInterface doituongTralaiSaukhimua;
    /// <summary>
    /// Set true when a video finishes downloading or is already available at setup; PlayVideo sets
    /// it false again when it requests a video.
    /// </summary>
    public static bool coQC=false;
    public const string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    private const string LEADERBOARD_NAME = "High Scores";
    private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    private float _totalPointsEarned = 0f;

    private Pokkt.PokktConfig pokktConfig;

    /// <summary>
    /// A later duplicate destroys itself and returns before Init, so store and sign-in handlers are
    /// subscribed only by the first instance.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        else
            instance = this;

        DontDestroyOnLoad(this.gameObject);
        Init();
    }
    public void Init()
    {
       
        // Every SKU is registered and every handler attached before loadStore, so the
        // setup-finished event finds its handler already in place.
        InitAndroidIAP();
        GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;

    }
    // Use this for initialization
    void Start()
    {
        ControlPopupQCVideo.Instance.gameObject.SetActive(false);
        setupPokktVideo();
        
        Application.targetFrameRate = 60;
                GoogleMobileAd.Init();
        GoogleMobileAd.LoadInterstitialAd();
        
       
    }
    /// <summary>
    /// Starts a consume; the result comes back through OnProductConsumed like any other consume.
    /// </summary>
    public static void consume(string SKU)
    {
        AndroidInAppPurchaseManager.instance.consume(SKU);
    }
     /// <summary>
     /// isBuying is cleared before the callback runs, so the callback can start a new Buy.
     /// </summary>
     void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        isBuying = false;
        pBuySuccess();
        exeBuySuccess(purchase.SKU);
    }


    
 

    void InitAndroidIAP()
    {
        AndroidInAppPurchaseManager.instance.addProduct(PACK_COIN_1);
        AndroidInAppPurchaseManager.instance.addProduct(PACK_COIN_2);
        AndroidInAppPurchaseManager.instance.addProduct(PACK_COIN_3);

        AndroidInAppPurchaseManager.instance.addProduct(PACK_GEM_1);
        AndroidInAppPurchaseManager.instance.addProduct(PACK_GEM_2);
        AndroidInAppPurchaseManager.instance.addProduct(PACK_GEM_3);

        AndroidInAppPurchaseManager.instance.addProduct(PACK_SPECIAL_1);
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;


        //disable this if store managed externaly
        AndroidInAppPurchaseManager.instance.loadStore(base64EncodedPublicKey);

    }

    /// <summary>
    /// A successful purchase grants nothing yet; goods are given only after the consume also
    /// succeeds. A failed purchase ends the purchase in progress and reports the store message.
    /// </summary>
    void OnProductPurchased(BillingResult result)
    {
        if (result.isSuccess)
        {
            AndroidInAppPurchaseManager.instance.consume(result.purchase.SKU);
        }
        else
        {
            isBuying = false;
            pBuyFail(result.message);
        }

    }
    /// <summary>
    /// Success here is the only path that leads to exeBuySuccess.
    /// </summary>
    void OnProductConsumed(BillingResult result)
    {
        if (result.isSuccess)
        {
            OnProcessingConsumeProduct(result.purchase);
        }
        else
        {
            isBuying = false;
            pBuyFail(result.message);
        }

    }

    /// <summary>
    /// Unsubscribes itself so only the first setup result is handled; on failure isInit stays false
    /// and no product details are requested.
    /// </summary>
    void OnBillingConnected(BillingResult result)
    {

        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if (result.isSuccess)
        {
            isInit = true;

            AndroidInAppPurchaseManager.instance.retrieveProducDetails();

            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;


        }


    }
    /// <summary>
    /// Owned products are consumed only after the details have arrived successfully; on failure
    /// nothing happens.
    /// </summary>
    static void OnRetrieveProductsFinised(BillingResult result)
    {

        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

        if (result.isSuccess)
        {
            UpdateStoreData();
        }
        else
        {
        }


    }


    //Ads conttroler
    public void LogInOut()
    {
		// When already connected, opens the leaderboard; otherwise it starts a connection, and
		// OnPlayerConnected updates the state once it succeeds.
		if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			getLeaderboardGPGS ();
		}
		else {
			GooglePlayConnection.instance.connect ();
		}
    }
	void OnPlayerDisconnected() {
		this.signIn = false;
	}
	/// <summary>
	/// Records the sign-in in memory and in PlayerPrefs under "clickSignIn".
	/// </summary>
	void OnPlayerConnected() {
		this.signIn = true;
		this.clickSignIn = 1;
		PlayerPrefs.SetInt ("clickSignIn", 1);
		PlayerPrefs.Save ();
	}


    /// <summary>
    /// Scores sent while signIn is false are dropped without notice.
    /// </summary>
    public void submitScoreGPGS(int score)
    {
        if (signIn)
        {
            GooglePlayManager.instance.SubmitScoreById(LEADERBOARD_ID, score);

        }
    }

    public void getLeaderboardGPGS()
    {
        GooglePlayManager.instance.ShowLeaderBoardById(LEADERBOARD_ID);
    }

    public void exitNow()
    {
        Application.Quit();
    }

    void OnApplicationQuit()
    {
    }
    // Update is called once per frame
    void Update()
    {


    }

    //show quang cao
    public void DisplayInterstitial()
    {
        // Shows an ad only while buyAds is 0, then loads the next one straight away so a later
        // call has one ready.
        if (buyAds == 0)
        {
            GoogleMobileAd.ShowInterstitialAd();
            GoogleMobileAd.LoadInterstitialAd();
        }
    }

    

    //========xu ly buy
    public void Buy(string option, InAppPInterface doituongTralai)
    {
        if (!isBuying)
        {
            isBuying = true;
            doituongTralaiSaukhimua = doituongTralai;
            AndroidInAppPurchaseManager.instance.purchase(option);
        }
    }
    /// <summary>
    /// With no stored callback, the failure is not reported anywhere.
    /// </summary>
    static void pBuyFail()
    {
        if (doituongTralaiSaukhimua != null)
            doituongTralaiSaukhimua.OnFail();

     }
    static void pBuyFail(string mess)
    {
        if (doituongTralaiSaukhimua != null)
            doituongTralaiSaukhimua.OnFail(mess);
       
    }
    static void pBuySuccess(){
        if (doituongTralaiSaukhimua != null)
            doituongTralaiSaukhimua.OnSuccess();
        
    }

    /// <summary>
    /// Each of the seven SKUs that the inventory reports as owned is consumed, so its goods are
    /// granted through OnProductConsumed and exeBuySuccess.
    /// </summary>
    static void UpdateStoreData()
    {
   
        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(PACK_COIN_1))
        {
            AndroidInAppPurchaseManager.instance.consume(PACK_COIN_1);
        }
        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(PACK_COIN_2))
        {
            AndroidInAppPurchaseManager.instance.consume(PACK_COIN_2);
        }
        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(PACK_COIN_3))
        {
            AndroidInAppPurchaseManager.instance.consume(PACK_COIN_3);
        }

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(PACK_GEM_1))
        {
            AndroidInAppPurchaseManager.instance.consume(PACK_GEM_1);
        }
        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(PACK_GEM_2))
        {
            AndroidInAppPurchaseManager.instance.consume(PACK_GEM_2);
        }
        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(PACK_GEM_3))
        {
            AndroidInAppPurchaseManager.instance.consume(PACK_GEM_3);
        }

        if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(PACK_SPECIAL_1))
        {
            AndroidInAppPurchaseManager.instance.consume(PACK_SPECIAL_1);
        }





     
    }


    void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        AndroidInAppPurchaseManager.instance.consume(purchase.SKU);
    }



    /// <summary>
    /// Grants the goods for one consumed SKU, then a one-time bonus guarded by the Prefs first-pack
    /// flag. For example, the first ever "coin1" gives 300000 + 5000000 = 5300000 coins plus the
    /// item counts below and heroIsBought[11]; a later "coin1" gives only 300000. An SKU that
    /// matches no case gets no pack goods, but the first-pack bonus, save and analytics hit still
    /// run.
    /// </summary>
    public static void exeBuySuccess(string sku)
    {
        switch (sku)
        {
            case PACK_COIN_1:
                {
                    ConfigGame.tangCoin(300000);
                    break;
                }
            case PACK_COIN_2:
                {
                    ConfigGame.tangCoin(2000000);
                    break;
                }
            case PACK_COIN_3:
                {
                    ConfigGame.tangCoin(6300000);
                    break;
                }
            case PACK_GEM_1:
                {
                    ConfigGame.tangGem(70);
                    break;
                }
            case PACK_GEM_2:
                {
                    ConfigGame.tangGem(400);
                    break;
                }
            case PACK_GEM_3:
                {
                    ConfigGame.tangGem(1000);
                    break;
                }
            case PACK_SPECIAL_1:
                {
                    ConfigGame.tangGem(300);
                    ConfigGame.tangCoin(300000);
                    Prefs.Instance().setHadBuyFirstSpecialPack1();
                    break;
                }
        }

        if (!Prefs.Instance().isHadBuyFirstPack())
        {
            ConfigGame.tangCoin(5000000);
            DataCurrentItemInGame a = ConfigGame.getSoLuongItemInGame();
            a.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH, 2);
            a.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH, 2);
            a.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER, 5);
            a.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED, 5);
            a.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.DEF, 5);
            SaveLoadStateGame.Instance().dataStateGame.heroIsBought[11] = true;
            Prefs.Instance().setHadBuyFirstPack();
        }
        // Saves once after all grants, so the pack goods and the bonus are stored together.
        ConfigGame.Save();
        GoogleAnalytics.Client.SendEventHit("Cash Shop 1.24", "Buy", "Success " + sku, 1);
    }

    //POKKT
    public void setupPokktVideo()
    {
        // Options set after StartSession still reach video requests, because PlayVideo passes this
        // same pokktConfig object to the SDK.
        pokktConfig = new PokktConfig();
        pokktConfig.ApplicationId = "YOUR_POKKT_APPLICATION_ID";   

        pokktConfig.SecurityKey = "YOUR_POKKT_SECURITY_KEY";

        pokktConfig.IntegrationType = PokktIntegrationType.INTEGRATION_TYPE_ALL;// Provide integration type (Drop in /Stitched)

        pokktConfig.AutoCacheVideo = true;// Enable/Disable video caching on sessionStart
        

        PokktManager.StartSession();//Start session


        pokktConfig.SkipEnabled = false;// Enable/Disable Video skip feature

        pokktConfig.DefaultSkipTime = 10;// Provide video skip time in seconds

        pokktConfig.ScreenName = "AdmodControler";// Provide name of screen from where video is initiated

        //For Incentivised
        pokktConfig.Incentivised = true;

        // For Back button
        pokktConfig.BackButtonDisabled = false;
              

        //register handlers for video events
       PokktManager.Dispathcer.VideoClosedEvent += (string message) =>
        {
        };
       PokktManager.Dispathcer.VideoSkippedEvent += (string message) =>
        {
        };
       PokktManager.Dispathcer.VideoCompletedEvent += (string message) =>
       {
       };
       // Each gratified view adds 2000 coins and 1 gem and saves. When countWatchVideo goes from 4
       // to 5, free gold is turned off, and PlayVideo then refuses further videos.
       PokktManager.Dispathcer.VideoGratifiedEvent += (string message) =>
       {
           ControlPopupQCVideo.countWatchVideo++;
           if(ControlPopupQCVideo.countWatchVideo>=5)
           {
               ControlPopupQCVideo.isActiveFreeGold = false;
           }
           ControlPopupQCVideo.Instance.setTextPopup("You receive 2000 Gold and 1 Gem", false);
           ConfigGame.tangCoin(2000);
           ConfigGame.tangGem(1);
           ConfigGame.Save();
       };
       PokktManager.Dispathcer.VideoDisplayedEvent += (string message) =>
        {
        };
       PokktManager.Dispathcer.DownloadCompletedEvent += OnDownloadCompleted;
       PokktManager.Dispathcer.DownloadFailedEvent += (string message) =>
       {
       };
        PokktManager.InitPokkt();
        // Covers a video that is already available at setup, which would not raise a new download
        // event; the value passed is ignored by OnDownloadCompleted.
        if (PokktManager.IsVideoAvailable())
        {
            float vcv = PokktManager.GetVideoVc();
            OnDownloadCompleted(vcv.ToString());
        }
    }
    private void OnDownloadCompleted(string message)
    {
         coQC=true;
    }
     public void StartCaching()
    {
        PokktManager.CacheVideoCampaign();
    }

   /// <summary>
   /// Requests a video only while free gold is active and fewer than 5 views were counted; coQC is
   /// cleared as soon as a request is made, whatever its outcome.
   /// </summary>
   public void PlayVideo(bool incent)
    {
        if (ControlPopupQCVideo.isActiveFreeGold && ControlPopupQCVideo.countWatchVideo < 5)
        {
            if (incent)
            {
                PokktManager.GetVideo(pokktConfig);
            }
            else
            {
                PokktManager.GetVideoNonIncent(pokktConfig);
            }
            coQC = false;
        }
    }

    // Call this in Application Quits Only for once

   public void endQuitGame() {
     // Ends the video session started in setupPokktVideo.
     PokktManager.EndSession();
   } 

}
