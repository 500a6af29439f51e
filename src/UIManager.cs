/*
 * Runs the game's menus, in-game HUD and upgrade shop. Each panel slides on screen to (0,0), or
 * off it to y=480, through UIMove. Its BoxColliders are switched on or off to match, so only
 * panels in view take clicks. The depthofYinying target drives the shadow fade in Update. Button
 * handlers usually hide the current panel and show the next one. Before opening the shop, upgrade
 * or exchange panels, they turn on exactly one of their "back" children so that panel returns to
 * the right place. A run starts through gamePlay, the temporary shop, goneTemporaryShop, two timed
 * Invoke calls and threetwoonePlay. Upgrade buttons spend playerstate.jinqian, save the new level
 * to PlayerPrefs and redraw through ShowUpgradeData.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to reach Awake. A later instance leaves the existing
    /// reference in place.
    /// </summary>
    public static UIManager self;//单例
    //数据集合//
    public int[] gunLupP = { 200, 400, 800, 1000 };
    //UI元素//
    public UIPanel panelPause;
    public UIPanel panelGameOver;
    public UIPanel panelGun;
    public UIPanel panelGotoplay;
    public UIPanel panelShop;
    public UIPanel panelGift;
    public UIPanel panelUpgrade;
    public UIPanel panelIfExchange;
    public UIPanel panelIfExit;
    public UIPanel panelIfRelive;
    public UIPanel panel321Shoot;
    public UI2DSprite Yinying;
    /// <summary>
    /// Target alpha for the Yinying shadow. This class only ever assigns 0 or 1 to it.
    /// </summary>
    private float depthofYinying;
    public GameObject giftTR;
    public UILabel gameoverKilled;
    public UILabel gameoverMoney;
    public AudioClip TTOPlay;
    public GameObject viewCam;
    public AudioClip reliveSuccess;
    //其他参数//
    Hashtable myhash = new Hashtable();
    /// <summary>
    /// True only while the main menu is shown: playPanelShow sets it and playPanelGone clears it.
    /// The Escape handler in Update checks it, so the back key exits only from the main menu.
    /// </summary>
    bool canExit;
    public UILabel reliveLabel;
    public GameObject player;//玩家实体
    void Awake()
    {
        // Keeps the screen awake during play and asks for a 60 fps cap.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
        if (self == null)
        {
            self = this;
        }
        // Loads the saved coin balance, or 0 on first launch. Each upgrade purchase writes the new
        // balance back under the same key.
        playerstate.jinqian = PlayerPrefs.GetInt("jinqian", 0);
        // The gift entry on the menu is visible only when the payment SDK reports a gift, checked
        // once at load.
        if (PaymentSDK.getInstance.haveGift())
        {
            giftTR.SetActive(true);
        }
        else
        {
            giftTR.SetActive(false);
        }

    }
    void Start()
    {
        canExit = true;
        // Fills the upgrade bars and price labels at launch, so they are right before the upgrade
        // panel first opens.
        ShowUpgradeData();
        // Stays false until threetwoonePlay sets it at the end of the countdown.
        GameManager.isplaying = false;
        depthofYinying = 0.0f;
        //显示banner
        Adunion4Unity.Instance.showBannerAd(7);
    }
    void Update()
    {
        // On Android, Escape is the hardware back key. It leads to Exit only while canExit is
        // true.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (canExit)
                {
                    Exit();
                }
            }
        }
        // Yinying's alpha eases toward depthofYinying by 1.5 per fixed step, clamped to 0..1. A
        // show method sets the target to 1 to dim the scene behind a modal panel, and a gone
        // method sets it to 0 to clear it. At the target, alpha stays as it is.
        if (Yinying.GetComponent<AnimatedAlpha>().alpha > depthofYinying)
        {
            // Example: with a fixedDeltaTime of 0.02 each frame moves alpha by 0.03, so a full
            // fade from 0 to 1 takes about 34 frames whatever the frame rate.
            Yinying.GetComponent<AnimatedAlpha>().alpha = Mathf.Clamp(Yinying.GetComponent<AnimatedAlpha>().alpha - 1.5f * Time.fixedDeltaTime, 0.0f, 1.0f);
        }
        else if (Yinying.GetComponent<AnimatedAlpha>().alpha < depthofYinying)
        {
            Yinying.GetComponent<AnimatedAlpha>().alpha = Mathf.Clamp(Yinying.GetComponent<AnimatedAlpha>().alpha + 1.5f * Time.fixedDeltaTime, 0.0f, 1.0f);
        }
    }
    public void MoreGame()
    {
        // The SDK's more-games screen opens only when the SDK offers one. The "moregame" ad link
        // opens in either case.
        if (PaymentSDK.getInstance.haveMoreGame())
        {
            PaymentSDK.getInstance.startMoreGame();
        }
        Adunion4Unity.Instance.linkTo("moregame");
    }
    public void Rate()
    {
        Adunion4Unity.Instance.linkTo("gamescore");
    }
    public void Share()
    {
        PaymentSDK.getInstance.startShare("Snow Fight", "it's a good game", string.Empty);
    }
    void Exit()
    {
        //显示插屏
        Adunion4Unity.Instance.showInterstitialAd("gameexit");
        // Runs after the exit interstitial is requested. The banner is then closed and the ad
        // instance destroyed.
        PaymentSDK.getInstance.exitGame();
        Adunion4Unity.Instance.closeBannerAd();
        Adunion4Unity.Instance.destroy();
    }
    public void gamePlay()
    {
        playPanelGone();
        // Calls changegun on the player's gunfire component before the health and scores for the
        // run are set.
        SceneManager.self.player.GetComponentInChildren<gunfire>().changegun();
        //生命值设置
        playerstate.health = LevelManager.self.lifeStarsLevel[PlayerPrefs.GetInt("lifestars", 0)];
        playerstate.self.getScores();
        // The run does not start here. The shop opens first, and play begins only after
        // goneTemporaryShop.
        showTemporaryShop();
    }
    void showTemporaryShop()
    {
        playPanelGone();
        // Of the shop's navigation children, only shopClose is turned on. The pre-run shop
        // therefore offers no route back to the menu, pause, relive or upgrade panels.
        panelShop.transform.FindChild("shopClose").gameObject.SetActive(true);
        panelShop.transform.FindChild("shopToMenu").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoMenu").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoPause").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoIfrelive").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoUpgrade").gameObject.SetActive(false);
        shopPanelShow();
    }
    public void goneTemporaryShop()
    {
        // Puts the shop's buttons back to the default of shopToMenu visible and shopClose hidden,
        // for later visits to the shop.
        panelShop.transform.FindChild("shopClose").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopToMenu").gameObject.SetActive(true);
        shopPanelGone();
        // Timeline: the shop slides away in 0.2 s, and the countdown panel appears at 0.6 s. The
        // panel hides 2 s later, at 2.6 s, and play starts at 3 s. Invoke looks methods up by
        // string, so renaming either target breaks this silently.
        Invoke("panel321ShootActive", 0.6f);
        Invoke("threetwoonePlay", 3);
    }
    void panel321ShootActive()
    {
        audio.PlayOneShot(TTOPlay, 1f);
        // Marks the start time of the run and sets the relive price to 100. ifreliveYes doubles
        // that price on each relive within the run.
        playerstate.sceneStartTime = Time.time;
        playerstate.reliveMoney = 100;
        panel321Shoot.gameObject.SetActive(true);
        Invoke("panel321ShootActiveFalse", 2);
        playerstate.self.getScores();
    }
    void panel321ShootActiveFalse()
    {
        panel321Shoot.gameObject.SetActive(false);
        // Plays the snow effect only if the saved isPowerStrong flag is nonzero. deleteGift clears
        // that flag.
        if (PlayerPrefs.GetInt("isPowerStrong", 0) != 0)
        {
            SceneManager.self.player.GetComponentInChildren<gunfire>().playSnow();
        }
    }
    public void gamePause()
    {
        // Hides the HUD, then shows the pause panel and asks GameManager to pause. After that an
        // interstitial is requested.
        gunPanelGone();
        pausePanelShow();
        GameManager.self.Pause();
        Adunion4Unity.Instance.showInterstitialAd("gamepause");
    }
    void menuShop()
    {
        playPanelGone();
        // Only shopBacktoMenu is left on, so this visit to the shop returns to the main menu.
        panelShop.transform.FindChild("shopBacktoMenu").gameObject.SetActive(true);
        panelShop.transform.FindChild("shopBacktoPause").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoIfrelive").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoUpgrade").gameObject.SetActive(false);
        shopPanelShow();
    }
    void menuUpgrade()
    {
        playPanelGone();
        upgradePanelShow();
        // Only upgradeBackMenu is left on, so the upgrade panel returns to the main menu.
        panelUpgrade.transform.FindChild("upgradeBackGameover").gameObject.SetActive(false);
        panelUpgrade.transform.FindChild("upgradeBackPause").gameObject.SetActive(false);
        panelUpgrade.transform.FindChild("upgradeBackMenu").gameObject.SetActive(true);
    }
    public void pauseResume()
    {
        pausePanelGone();
        gunPanelShow();
        // The HUD slides back in and GameManager runs again.
        GameManager.self.Run();
    }
    public void pauseShop()
    {
        pausePanelGone();
        panelShop.transform.FindChild("shopBacktoMenu").gameObject.SetActive(false);
        // Only shopBacktoPause is left on, so leaving the shop reopens the pause panel.
        panelShop.transform.FindChild("shopBacktoPause").gameObject.SetActive(true);
        panelShop.transform.FindChild("shopBacktoIfrelive").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoUpgrade").gameObject.SetActive(false);
        shopPanelShow();
    }   
    public void pauseUpgrade()
    {
        pausePanelGone();
        upgradePanelShow();
        panelUpgrade.transform.FindChild("upgradeBackGameover").gameObject.SetActive(false);
        // Only upgradeBackPause is left on, so leaving the upgrade panel reopens the pause panel.
        panelUpgrade.transform.FindChild("upgradeBackPause").gameObject.SetActive(true);
        panelUpgrade.transform.FindChild("upgradeBackMenu").gameObject.SetActive(false);
    }
    public void pauseHome()
    {
        // Run is not called here, because dataReset already calls it.
        GameManager.self.dataReset();
        pausePanelGone();
        playPanelShow();
    }
    public void gameoverMenu()
    {
        // Resets the game data and runs again before the main menu slides back in.
        GameManager.self.dataReset();
        GameManager.self.Run();
        gameoverPanelGone();
        playPanelShow();
    }
    public void gameoverRetry()
    {
        // Unlike gameoverMenu, this goes straight to the pre-run shop, so the next run starts
        // through the same countdown.
        GameManager.self.dataReset();
        GameManager.self.Run();
        gameoverPanelGone();
        showTemporaryShop();
    }
    public void gameoverUpgrade()
    {
        gameoverPanelGone();
        // Only upgradeBackGameover is left on, so leaving the upgrade panel reopens the game-over
        // panel.
        panelUpgrade.transform.FindChild("upgradeBackGameover").gameObject.SetActive(true);
        panelUpgrade.transform.FindChild("upgradeBackPause").gameObject.SetActive(false);
        panelUpgrade.transform.FindChild("upgradeBackMenu").gameObject.SetActive(false);
        upgradePanelShow();
    }

    void changeCameraPosition()
    {
        // Picks the camera's x position by screen height. Above 490 it uses 133, below 470 it uses
        // 75, and from 470 to 490 inclusive it uses 110.4678. Example: a height of 480 gives
        // 110.4678.
        if (Screen.height > 490f)
        {
            viewCam.transform.localPosition = new Vector3(133, 2259, 0);
        }
        else if (Screen.height < 470)
        {
            viewCam.transform.localPosition = new Vector3(75, 2259, 0);
        }
        else
        {
            viewCam.transform.localPosition = new Vector3(110.4678f, 2259, 0.0f);
        }
    }

    public void upgradeHome()
    {
        // Leaving from the upgrade panel resets the game data and runs again, like gameoverMenu.
        GameManager.self.dataReset();
        GameManager.self.Run();
        upgradePanelGone();
        playPanelShow();
    }
    public void upgradeToShop()
    {
        upgradePanelGone();
        panelShop.transform.FindChild("shopBacktoMenu").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoPause").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoIfrelive").gameObject.SetActive(false);
        // Only shopBacktoUpgrade is left on, so leaving the shop reopens the upgrade panel.
        panelShop.transform.FindChild("shopBacktoUpgrade").gameObject.SetActive(true);
        shopPanelShow();
    }
    public void upgradeBackPause()
    {
        upgradePanelGone();
        pausePanelShow();
    }
    public void upgradeBackGameover()
    {
        upgradePanelGone();
        gameoverPanelShow();
    }
    public void upgradeBackMenu()
    {
        upgradePanelGone();
        playPanelShow();
    }
    public void GiftPanelShow()
    {
        // The gift panel slides in while the main menu slides out.
        giftPanelShow();
        playPanelGone();
    }
    public void GiftPanelGone()
    {
        giftPanelGone();
        playPanelShow();
    }
    void shopBackToMenu()
    {
        shopPanelGone();
        playPanelShow();
    }
    void shopBackToPause()
    {
        shopPanelGone();
        pausePanelShow();
    }
    void shopBackToIfrelive()
    {
        shopPanelGone();
        ifrelivePanelShow();
    }
    void shopBackToUpgrade()
    {
        // Shows the upgrade panel first, then hides the shop.
        upgradePanelShow();
        shopPanelGone();
    }
    void shopToMenu()
    {
        // Leaves the shop for the main menu by resetting the game data and running again.
        GameManager.self.dataReset();
        GameManager.self.Run();
        shopPanelGone();
        playPanelShow();
    }

    void ifreliveYes()
    {
        ifrelivePanelGone();
        // Relives only if the coins cover the current price. Example: the price starts at 100, so
        // the first relive costs 100, the second 200 and the third 400.
        if (playerstate.jinqian >= playerstate.reliveMoney)
        {
            audio.PlayOneShot(reliveSuccess, 1f);
            playerstate.jinqian -= playerstate.reliveMoney;
            playerstate.reliveMoney *= 2;
            // Health is refilled to the value for the saved lifestars level, the same as at the
            // start of a run.
            playerstate.health = LevelManager.self.lifeStarsLevel[PlayerPrefs.GetInt("lifestars", 0)];
            GameManager.playerdead = false;
            gunPanelShow();
            GameManager.self.Run();
        }
        else
        {
            // Not enough coins: the shop is set to return to the relive prompt. The exchange
            // prompt's "no" button is also set to lead back to relive.
            panelShop.transform.FindChild("shopBacktoMenu").gameObject.SetActive(false);
            panelShop.transform.FindChild("shopBacktoPause").gameObject.SetActive(false);
            panelShop.transform.FindChild("shopBacktoIfrelive").gameObject.SetActive(true);
            panelShop.transform.FindChild("shopBacktoUpgrade").gameObject.SetActive(false);
            panelIfExchange.transform.FindChild("ButtonNotoIfrelive").gameObject.SetActive(true);
            panelIfExchange.transform.FindChild("ButtonNotoUpgrade").gameObject.SetActive(false);
            ifexchangePanelShow();
        }
    }

    void ifreliveNo()
    {
        // GameManager.Run is called before GameOver. After that, the game-over panel is shown and
        // the saved gift flags are cleared.
        GameManager.self.Run();
        GameManager.self.GameOver();
        ifrelivePanelGone();
        gameoverPanelShow();
        deleteGift();
        //显示插屏
        Adunion4Unity.Instance.showInterstitialAd("gamegift");
    }
    void ifexchangeYes()
    {
        // Opens the shop so the player can buy coins. The shop's return target was set before the
        // exchange prompt appeared.
        shopPanelShow();
        ifexchangePanelGone();
    }
    void ifexchangeNotoIfrelive()
    {
        // Declining the exchange goes back to the panel the prompt came from. This one returns to
        // the relive prompt.
        ifrelivePanelShow();
        ifexchangePanelGone();
    }
    void ifexchangeNotoUpgrde()
    {
        // This one returns to the upgrade panel.
        upgradePanelShow();
        ifexchangePanelGone();
    }

    void ifexitYes()
    {
        // Quits the application straight away, with none of the ad or SDK teardown that Exit does.
        Application.Quit();
    }
    void ifexitNo()
    {
        // Closes the exit prompt and brings the main menu back.
        ifexitPanelGone();
        playPanelShow();
    }

    void upgradePanelGone()
    {
        depthofYinying = 0;
        // Hide pattern used by the panel methods below: the panel slides up to y=480 in 0.2 s and
        // its colliders are switched off, so it cannot take clicks while off screen.
        UIMove(0, 480, 0.2f, panelUpgrade.gameObject);
        foreach (BoxCollider col in panelUpgrade.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    void upgradePanelShow()
    {
        // The data is refreshed first, so the bars and prices match the latest saved levels and
        // coin balance.
        ShowUpgradeData();
        depthofYinying = 1;
        UIMove(0, 0, panelUpgrade.gameObject);
        // The camera is repositioned each time this panel opens, using the screen-height rule in
        // changeCameraPosition.
        changeCameraPosition();
        foreach (BoxCollider col in panelUpgrade.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    void playPanelGone()
    {
        // Clearing canExit stops the Escape key from exiting while the menu is away.
        canExit = false;
        depthofYinying = 0;
        // Each menu sprite slides to its own off-screen spot in 0.5 s. playPanelShow brings each
        // one back to its resting position.
        UIMove(-500, -295, 0.5f, panelGotoplay.transform.FindChild("SpriteUpgrade").gameObject);
        UIMove(-10, 450, 0.5f, panelGotoplay.transform.FindChild("SpritePlay").gameObject);
        UIMove(500, -295, 0.5f, panelGotoplay.transform.FindChild("SpriteShop").gameObject);
        UIMove(-445, 285, 0.5f, panelGotoplay.transform.FindChild("SpriteExit").gameObject);
        UIMove(520, 40, 0.5f, panelGotoplay.transform.FindChild("SpriteMore").gameObject);
        UIMove(520, 110, 0.5f, panelGotoplay.transform.FindChild("SpriteRate").gameObject);
        UIMove(520, 180, 0.5f, panelGotoplay.transform.FindChild("SpriteShare").gameObject);
        UIMove(-445, -9.4f, 0.5f, panelGotoplay.transform.FindChild("SpriteGift").gameObject);
        foreach (BoxCollider col in panelGotoplay.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    void playPanelShow()
    {
        canExit = true;
        depthofYinying = 0;
        // Each sprite returns to its resting spot with the default 0.6 s tween.
        UIMove(-325, -185, panelGotoplay.transform.FindChild("SpriteUpgrade").gameObject);
        UIMove(-10, -100, panelGotoplay.transform.FindChild("SpritePlay").gameObject);
        UIMove(330, -185, panelGotoplay.transform.FindChild("SpriteShop").gameObject);
        UIMove(-350, 190, panelGotoplay.transform.FindChild("SpriteExit").gameObject);
        UIMove(330, 40, panelGotoplay.transform.FindChild("SpriteMore").gameObject);
        UIMove(330, 110, panelGotoplay.transform.FindChild("SpriteRate").gameObject);
        UIMove(325, 180, panelGotoplay.transform.FindChild("SpriteShare").gameObject);
        UIMove(-336, -9.4f, panelGotoplay.transform.FindChild("SpriteGift").gameObject);
        foreach (BoxCollider col in panelGotoplay.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    public void gunPanelGone()
    {
        depthofYinying = 0;
        // The score sprite uses the 0.6 s overload, while the other HUD elements leave in 0.2 s.
        UIMove(0, 275, panelGun.transform.FindChild("SpriteScore").gameObject);
        UIMove(-300, -100, 0.2f, panelGun.transform.FindChild("withgun").gameObject);
        UIMove(462, 294, 0.2f, panelGun.transform.FindChild("SpritePAUSE").gameObject);
        UIMove(-550, 280, 0.2f, panelGun.transform.FindChild("SpriteMONEY").gameObject);
        UIMove(760f, -320f, 0.2f, panelGun.transform.FindChild("SpriteBG").gameObject);
        // The no-bullet sprite is moved below the screen together with the rest of the HUD.
        UIMove(0, -480, 0.2f, panelGun.transform.FindChild("SpriteNoBullet").gameObject);
        foreach (BoxCollider col in panelGun.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    void gunPanelShow()
    {
        depthofYinying = 0;
        // Resting HUD positions. gunPanelGone moves each of these sprites to the matching
        // off-screen spot.
        UIMove(0, 185, panelGun.transform.FindChild("SpriteScore").gameObject);
        UIMove(0, 0, panelGun.transform.FindChild("withgun").gameObject);
        UIMove(350, 205, panelGun.transform.FindChild("SpritePAUSE").gameObject);
        UIMove(-370, 210, panelGun.transform.FindChild("SpriteMONEY").gameObject);
        UIMove(400, -240, panelGun.transform.FindChild("SpriteBG").gameObject);
        UIMove(0, 0, panelGun.transform.FindChild("SpriteNoBullet").gameObject);
        foreach (BoxCollider col in panelGun.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    void pausePanelGone()
    {
        depthofYinying = 0;
        UIMove(0, 480, 0.2f, panelPause.gameObject);
        foreach (BoxCollider col in panelPause.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    void pausePanelShow()
    {
        // Show pattern: the panel slides to (0,0) in 0.6 s, the shadow target goes to 1 and the
        // colliders are switched on.
        depthofYinying = 1;
        UIMove(0, 0, panelPause.gameObject);
        foreach (BoxCollider col in panelPause.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }

    void gameoverPanelGone()
    {
        depthofYinying = 0;
        UIMove(0, 480, 0.2f, panelGameOver.gameObject);
        foreach (BoxCollider col in panelGameOver.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    void gameoverPanelShow()
    {
        depthofYinying = 1;
        UIMove(0, 0, panelGameOver.gameObject);
        foreach (BoxCollider col in panelGameOver.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }


    void shopPanelGone()
    {
        depthofYinying = 0;
        UIMove(0, 480, 0.2f, panelShop.gameObject);
        foreach (BoxCollider col in panelShop.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    void shopPanelShow()
    {
        // The shop dims the scene with the shadow like the other full panels. Which button leads
        // back out is set by the caller.
        depthofYinying = 1;
        UIMove(0, 0, panelShop.gameObject);
        foreach (BoxCollider col in panelShop.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    void giftPanelShow()
    {
        depthofYinying = 1;
        UIMove(0, 0, panelGift.gameObject);
        foreach (BoxCollider col in panelGift.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    void giftPanelGone()
    {
        depthofYinying = 0;
        UIMove(0, 480, 0.2f, panelGift.gameObject);
        foreach (BoxCollider col in panelGift.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }

    void ifexchangePanelGone()
    {
        depthofYinying = 0;
        UIMove(0, 480, 0.2f, panelIfExchange.gameObject);
        foreach (BoxCollider col in panelIfExchange.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    public void ifexchangePanelShow()
    {
        // The confirm prompts (exchange, exit and relive) keep the shadow target at 0 and slide in
        // over 0.7 s instead of 0.6 s.
        depthofYinying = 0;
        UIMove(0, 0, 0.7f, panelIfExchange.gameObject);
        foreach (BoxCollider col in panelIfExchange.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    void ifexitPanelGone()
    {
        depthofYinying = 0;
        UIMove(0, 480, 0.2f, panelIfExit.gameObject);
        foreach (BoxCollider col in panelIfExit.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    public void ifexitPanelShow()
    {
        depthofYinying = 0;
        // Same 0.7 s slide and 0 shadow target as the exchange prompt.
        UIMove(0, 0, 0.7f, panelIfExit.gameObject);
        foreach (BoxCollider col in panelIfExit.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    void ifrelivePanelGone()
    {
        depthofYinying = 0;
        UIMove(0, 480, 0.2f, panelIfRelive.gameObject);
        foreach (BoxCollider col in panelIfRelive.GetComponentsInChildren<BoxCollider>())
            col.enabled = false;
    }
    public void ifrelivePanelShow()
    {
        // The label is set before the prompt slides in, so it shows the current price, which
        // doubles after each relive.
        reliveLabel.text = "$" + playerstate.reliveMoney;
        depthofYinying = 0;
        UIMove(0, 0, 0.7f, panelIfRelive.gameObject);
        foreach (BoxCollider col in panelIfRelive.GetComponentsInChildren<BoxCollider>())
            col.enabled = true;
    }
    /// <summary>
    /// Builds a fresh argument table for each call, so tweens running at the same time do not share
    /// arguments. This overload uses a fixed 0.6 s duration.
    /// </summary>
    void UIMove(float desX, float desY, GameObject obj)
    {
        Hashtable moveArgs = new Hashtable();
        moveArgs.Add("x", desX);
        moveArgs.Add("y", desY);
        moveArgs.Add("time", 0.6f);
        iTween.moveTo(obj, moveArgs);
    }
    /// <summary>
    /// Same as the overload above, but the caller chooses the duration. Hide paths pass 0.2, 0.5 or
    /// 0.7.
    /// </summary>
    void UIMove(float desX, float desY, float moveTime, GameObject obj)
    {
        Hashtable moveArgs = new Hashtable();
        moveArgs.Add("x", desX);
        moveArgs.Add("y", desY);
        moveArgs.Add("time", moveTime);
        iTween.moveTo(obj, moveArgs);
    }
    void threetwoonePlay()
    {
        // Each run starts at the base difficulty: special spawns are off, and the spawn, throw and
        // knife-speed values come from GameManager's minimums.
        playerstate.specialCreateProbability = 0.0f;
        playerstate.zombieCreateProbability = GameManager.self.minimumCreatePercent;
        playerstate.zombieThrowProbability = GameManager.self.minimumThrowPercent;
        playerstate.zombieKnifeSpeed = GameManager.self.minimumKnifeSpeed;
        // Gameplay counts as running only from here, 3 s after goneTemporaryShop. The HUD slides
        // in at the same moment.
        GameManager.isplaying = true;
        gunPanelShow();
    }
    public void Quit()
    {
    }
    //升级部分
    //显示升级
    public void ShowUpgradeData()
    {
        //开始升级条的值为0
        int lifestars = PlayerPrefs.GetInt("lifestars", 0);
        // Levels default to 0 on a fresh install, so each bar starts empty.
        int maxbullet = PlayerPrefs.GetInt("maxbullet", 0);
        int scoretimes = PlayerPrefs.GetInt("scoretimes", 0);
        int shieldtime = PlayerPrefs.GetInt("shieldtime", 0);
        int reloadtime = PlayerPrefs.GetInt("reloadtime", 0);
        int doublescoretime = PlayerPrefs.GetInt("doublescoretime", 0);
        int headshotscoretimes = PlayerPrefs.GetInt("headshotscoretimes", 0);
        int powerupTime = PlayerPrefs.GetInt("poweruptime", 0);
        //升级条访问数据，去对应的等级，访问升级条长度
        LevelManager.self.lifeStars_Sprite.width = 36 * lifestars;
        // Each level adds 36 to the bar width. Example: saved level 3 gives a width of 108.
        LevelManager.self.maxBullet_Sprite.width = 36 * maxbullet;
        LevelManager.self.scoreTimes_Sprite.width = 36 * scoretimes;
        LevelManager.self.shieldTime_Sprite.width = 36 * shieldtime;
        LevelManager.self.reloadTime_Sprite.width = 36 * reloadtime;
        LevelManager.self.doubleScoreTime_Sprite.width = 36 * doublescoretime;
        LevelManager.self.headshotScoreTimes_Sprite.width = 36 * headshotscoretimes;
        LevelManager.self.powerupTime_Sprite.width = 36 * powerupTime;
        //升级价格处理
        if (lifestars >= LevelManager.self.lifeStarsUpgrade.Length)
        {
            // The price label shows the cost of the next level, taken from the Upgrade array at
            // the current level. It is hidden once the level reaches the array's length.
            LevelManager.self.lifeStars_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.lifeStars_Label.text = "" + LevelManager.self.lifeStarsUpgrade[lifestars];
        }
        if (maxbullet >= LevelManager.self.maxBulletUpgrade.Length)
        {
            LevelManager.self.maxBullet_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.maxBullet_Label.text = "" + LevelManager.self.maxBulletUpgrade[maxbullet];
        }
        if (scoretimes >= LevelManager.self.scoreTimesUpgrade.Length)
        {
            LevelManager.self.scoreTimes_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.scoreTimes_Label.text = "" + LevelManager.self.scoreTimesUpgrade[scoretimes];
        }
        if (shieldtime >= LevelManager.self.shieldTimeUpgrade.Length)
        {
            LevelManager.self.shieldTime_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.shieldTime_Label.text = "" + LevelManager.self.shieldTimeUpgrade[shieldtime];
        }
        if (reloadtime >= LevelManager.self.reloadTimeUpgrade.Length)
        {
            LevelManager.self.reloadTime_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.reloadTime_Label.text = "" + LevelManager.self.reloadTimeUpgrade[reloadtime];
        }
        if (doublescoretime >= LevelManager.self.doubleScoreTimesUpgrade.Length)
        {
            LevelManager.self.doubleScoreTime_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.doubleScoreTime_Label.text = "" + LevelManager.self.doubleScoreTimesUpgrade[doublescoretime];
        }
        if (headshotscoretimes >= LevelManager.self.headshotScoreTimesUpgrade.Length)
        {
            LevelManager.self.headshotScoreTimes_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.headshotScoreTimes_Label.text = "" + LevelManager.self.headshotScoreTimesUpgrade[headshotscoretimes];
        }
        if (powerupTime >= LevelManager.self.powerupTimeUpgrade.Length)
        {
            LevelManager.self.powerupTime_Label.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.self.powerupTime_Label.text = "" + LevelManager.self.powerupTimeUpgrade[powerupTime];
        }

        // After the bars and prices, the bullet display on the player's gun is refreshed as well.
        SceneManager.self.player.GetComponentInChildren<gunfire>().UpgradeBulletUI();
    }
    void nomoneyToUpgrade()
    {
        // Hides the upgrade panel before the exchange prompt appears.
        upgradePanelGone();
        panelShop.transform.FindChild("shopBacktoMenu").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoPause").gameObject.SetActive(false);
        panelShop.transform.FindChild("shopBacktoIfrelive").gameObject.SetActive(false);
        // Sets the shop to return to the upgrade panel. The exchange prompt's "no" button is set
        // to lead back to upgrade.
        panelShop.transform.FindChild("shopBacktoUpgrade").gameObject.SetActive(true);
        panelIfExchange.transform.FindChild("ButtonNotoIfrelive").gameObject.SetActive(false);
        panelIfExchange.transform.FindChild("ButtonNotoUpgrade").gameObject.SetActive(true);
        ifexchangePanelShow();
    }
    public void upgradeLifestars()
    {
        //开始升级条的值为0
        int lifestars = PlayerPrefs.GetInt("lifestars", 0);
        //已达最高等级时不可以升级更高了
        if (lifestars >= LevelManager.self.lifeStarsLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.lifeStarsUpgrade[lifestars])
        {
            // Three outcomes: at the last level nothing happens, with too few coins the exchange
            // prompt opens, and otherwise the purchase goes through. Example: if lifeStarsLevel
            // has 5 entries, saved levels 0 to 3 can still be upgraded.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buyLS();
            // The price is taken at the old level and the saved level then goes up by one.
            // Example: at level 1 the price is lifeStarsUpgrade[1], and level 2 is saved.
            playerstate.jinqian -= LevelManager.self.lifeStarsUpgrade[lifestars];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            PlayerPrefs.SetInt("lifestars", lifestars + 1);
            // Adds one point of health straight away, so the upgrade also counts during a run that
            // is in progress.
            playerstate.health += 1f;
            ShowUpgradeData();
        }

    }
    public void upgradeMaxbullet()
    {
        int maxbullet = PlayerPrefs.GetInt("maxbullet", 0);
        if (maxbullet >= LevelManager.self.maxBulletLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.maxBulletUpgrade[maxbullet])
        {
            // The cap is maxBulletLevel.Length - 1, and the price comes from maxBulletUpgrade at
            // the current level.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buyMB();
            playerstate.jinqian -= LevelManager.self.maxBulletUpgrade[maxbullet];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            // The level is saved only inside this check, which tests it against
            // maxBulletLevel.Length.
            if (maxbullet < LevelManager.self.maxBulletLevel.Length)
                PlayerPrefs.SetInt("maxbullet", maxbullet + 1);
            ShowUpgradeData();
        }
    }
    //这是分数升级按钮
    public void upgradeScoreTimes()
    {
        //开始升级条的值为0
        int scoretimes = PlayerPrefs.GetInt("scoretimes", 0);
        //已达最高等级时不可以升级更高了
        if (scoretimes >= LevelManager.self.scoreTimesLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.scoreTimesUpgrade[scoretimes])
        {
            // Same three outcomes as upgradeLifestars, for the score multiplier.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buyST();
            playerstate.jinqian -= LevelManager.self.scoreTimesUpgrade[scoretimes];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            // The coins are saved first, then the new level, then the bars are redrawn.
            PlayerPrefs.SetInt("scoretimes", scoretimes + 1);
            ShowUpgradeData();
        }

    }
    public void upgradeShieldTime()
    {
        //开始升级条的值为0
        int shieldtime = PlayerPrefs.GetInt("shieldtime", 0);
        //已达最高等级时不可以升级更高了
        if (shieldtime >= LevelManager.self.shieldTimeLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.shieldTimeUpgrade[shieldtime])
        {
            // Same three outcomes, checked against shieldTimeLevel and shieldTimeUpgrade.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buySHT();
            playerstate.jinqian -= LevelManager.self.shieldTimeUpgrade[shieldtime];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            PlayerPrefs.SetInt("shieldtime", shieldtime + 1);
            ShowUpgradeData();
        }

    }
    public void upgradeReloadTime()
    {
        //开始升级条的值为0
        int reloadtime = PlayerPrefs.GetInt("reloadtime", 0);
        //已达最高等级时不可以升级更高了
        if (reloadtime >= LevelManager.self.reloadTimeLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.reloadTimeUpgrade[reloadtime])
        {
            // Same three outcomes, checked against reloadTimeLevel and reloadTimeUpgrade.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buyRT();
            playerstate.jinqian -= LevelManager.self.reloadTimeUpgrade[reloadtime];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            PlayerPrefs.SetInt("reloadtime", reloadtime + 1);
            ShowUpgradeData();
        }

    }
    public void upgradeDoubleScoreTime()
    {
        //开始升级条的值为0
        int doublescoretime = PlayerPrefs.GetInt("doublescoretime", 0);
        //已达最高等级时不可以升级更高了
        if (doublescoretime >= LevelManager.self.doubleScoreTimeLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.doubleScoreTimesUpgrade[doublescoretime])
        {
            // The cap uses doubleScoreTimeLevel, and the price uses doubleScoreTimesUpgrade.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buyDS();
            playerstate.jinqian -= LevelManager.self.doubleScoreTimesUpgrade[doublescoretime];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            PlayerPrefs.SetInt("doublescoretime", doublescoretime + 1);
            ShowUpgradeData();
        }

    }
    public void upgradeHeadshotScoretimes()
    {
        //开始升级条的值为0
        int headshotscoretimes = PlayerPrefs.GetInt("headshotscoretimes", 0);
        //已达最高等级时不可以升级更高了
        if (headshotscoretimes >= LevelManager.self.headshotScoreTimesLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.headshotScoreTimesUpgrade[headshotscoretimes])
        {
            // Same three outcomes, checked against headshotScoreTimesLevel and
            // headshotScoreTimesUpgrade.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buyHS();
            playerstate.jinqian -= LevelManager.self.headshotScoreTimesUpgrade[headshotscoretimes];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            PlayerPrefs.SetInt("headshotscoretimes", headshotscoretimes + 1);
            ShowUpgradeData();
        }

    }
    public void upgradePowerupTime()
    {
        //开始升级条的值为0
        int poweruptime = PlayerPrefs.GetInt("poweruptime", 0);
        //已达最高等级时不可以升级更高了
        if (poweruptime >= LevelManager.self.powerupTimeLevel.Length - 1)
        {

        }
        else if (playerstate.jinqian < LevelManager.self.powerupTimeUpgrade[poweruptime])
        {
            // Same three outcomes, checked against powerupTimeLevel and powerupTimeUpgrade.
            nomoneyToUpgrade();
        }
        else
        {
            LevelManager.self.buyPT();
            playerstate.jinqian -= LevelManager.self.powerupTimeUpgrade[poweruptime];
            PlayerPrefs.SetInt("jinqian", playerstate.jinqian);
            PlayerPrefs.SetInt("poweruptime", poweruptime + 1);
            ShowUpgradeData();
        }

    }

    //礼包购买动作
    public void recharge1()
    {
        // Each recharge button passes a fixed index from 1 to 4 to the payment SDK.
        PaymentSDK.getInstance.doCharge(1);
    }
    public void recharge2()
    {
        PaymentSDK.getInstance.doCharge(2);
    }
    public void recharge3()
    {
        PaymentSDK.getInstance.doCharge(3);
    }
    public void recharge4()
    {
        PaymentSDK.getInstance.doCharge(4);
    }

    public void RedeemCode()
    {
        // Code redemption is offered only when the SDK reports a gift, the same check that shows
        // the gift button.
        if (PaymentSDK.getInstance.haveGift())
        {
            PaymentSDK.getInstance.startGetFreeKey(5);
        }
    }
    public void RedeemSpree()
    {
        if (PaymentSDK.getInstance.haveGift())
        {
            // Gift exchange uses the same check and also passes index 5.
            PaymentSDK.getInstance.startExchangeGift(5);
        }
    }
    void loadComple()
    {

    }
    void deleteGift()
    {
        // Clears the four saved gift flags, including isPowerStrong, which
        // panel321ShootActiveFalse reads. This runs when the player declines a relive.
        PlayerPrefs.SetInt("isbigmoney", 0);
        PlayerPrefs.SetInt("isPowerStrong", 0);
        PlayerPrefs.SetInt("isBombp", 0);
        PlayerPrefs.SetInt("isLostsMoney", 0);
    }
    [ContextMenu("DeleteData")]
    void DeleteData()
    {
        // Available from the Inspector's context menu. It wipes every saved PlayerPrefs value,
        // including coins and all upgrade levels.
        PlayerPrefs.DeleteAll();
    }
}
