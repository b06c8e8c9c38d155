/*
 * Runs a one-chapter room-escape scene: each tap is scaled into a 600x1024 reference space and
 * sent either to the information and tips window or to CheckAction, which changes puzzle flags,
 * item statuses and the current view. SetScene then rebuilds ten stacked sprite layers from that
 * state by resource path and refreshes the arrow, return and item-bar controls. Coroutines play
 * timed animations while disabledUI blocks scene input, then set flags, redraw and save. Nearly
 * every change goes through SaveData into PlayerPrefs, and Start restores it with LoadData before
 * the first redraw. Ads from maio gate the hint window, and a Google Mobile Ads interstitial is
 * shown when the info window closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using GoogleMobileAds.Api;

public class GameController : MonoBehaviour
{
	//タッチ判定の基準画面サイズ
	const float refWidth = 600f;
	const float refHeight = 1024f;

	//情報画面のステータス情報
	const int COVER = 0;
	const int HOWTO = 1;
	const int LANGUAGE = 2;
	const int TIPS = 3;


	//ヒント表示画面
	const int TIPS_SELECT = 1;
	const int TIPS_ERROR = 2;

	//アイテムステータス
	const int ORIGIN = 0;
	const int OWNED = 1;
	const int PLACED = 2;
	const int PLACED2 = 3;
	const int PLACED3 = 4;
	const int PLACED4 = 5;
	const int DISPOSED = 9;     //このチャプターではもう登場しない
	/// <summary>
	/// Contents of each circuit hole, hole1 to hole5. NONE is empty and PLUS holds a plus screw.
	/// MINUSY and MINUST are the two states of a minus screw, each drawn with its own sprite.
	/// </summary>
	const int NONE = 0;
	const int PLUS = 1;
	const int MINUSY = 2;       //-(Yellow)
	const int MINUST = 3;       //-(Blue)
	/// <summary>
	/// Values of doorOpen, shared by both rooms. DoorAnime sends 1N from CLOSED to HALF and from
	/// HALF or FULL back to CLOSED. It sends 2S to FULL from CLOSED or HALF, and from FULL back to
	/// HALF.
	/// </summary>
	const int CLOSED = 0;
	const int HALF = 1;
	const int FULL = 2;

	//AD
	private InterstitialAd interstitial;
	/// <summary>
	/// Passed once to Maio.Start in Start.
	/// </summary>
	public const string MEDIA_ID = "YOUR_MAIO_MEDIA_ID";    //maioのメディアID
	private AdRequest request;
	/// <summary>
	/// Cleared whenever a new interstitial is requested and set by HandleAdClosed.
	/// </summary>
	bool is_close_interstitial;

	//テイクタッチの場所
	private Vector3 touchPos;
	
	//編集可能な外部変数
	public string directionName;
	/// <summary>
	/// Close-up being shown, or "BLANK" for the room view. SetScene uses it directly as the
	/// CloseUp/ sprite name, and CheckAction dispatches on it.
	/// </summary>
	public string sceneName;
	/// <summary>
	/// hotItemName is the bar item selected for use on the scene, "BLANK" when none.
	/// currentItemName is the item being inspected while itemMode is true.
	/// </summary>
	public string hotItemName;
	public string currentItemName;
	/// <summary>
	/// Input gate. While it is true, Update skips CheckAction and the turn, return and item-box
	/// handlers ignore taps. Animations set it for their duration. DisplayInformation sets it while
	/// the window is open, and closing the window or the alert clears it.
	/// </summary>
	public bool disabledUI;
	public bool itemMode;
	/// <summary>
	/// Set by GotItemProcedure so that the next SetScene plays getSound once and clears it again.
	/// </summary>
	public bool gotItem;
	public bool japanMode;
	/// <summary>
	/// Set by EndAnime. It stops ChangeDirectionButton from restoring the arrows. On closing the
	/// info window, it also means only the information button comes back instead of every control.
	/// </summary>
	public bool endFlag;
	public bool buttonStat;
	/// <summary>
	/// A stored 0 means no save exists yet, and LoadData then starts at 1. EndAnime sets it to 2.
	/// </summary>
	public int chapterNum;
	public int alertNum;

	public Button goRightButton;
	public Button goLeftButton;
	public Button returnButton;
	public Button informationButton;
	public SceneLayers currentScene;
	/// <summary>
	/// Reference units per screen pixel, recomputed by AdjustTouchPoint before every hit test.
	/// </summary>
	float adjustWidth;
	float adjustHeight;

	//編集可能なシーンオブジェクト
	public Scene fadingMask;
	public Scene thankYou;
	public Scene informationWindow;

	//他
	public float fadingAlpha = 0f;
	public float overWrapAlpha = 0f;
	public float fadeTime;
	public float counter = 0f;

	//非表示にしているゲームオブジェクト
	private SpriteRenderer baseSprite;
	private SpriteRenderer ol1Sprite;
	private SpriteRenderer ol2Sprite;
	private SpriteRenderer ol3Sprite;
	private SpriteRenderer ol4Sprite;
	private SpriteRenderer ol5Sprite;
	private SpriteRenderer ol6Sprite;
	private SpriteRenderer ol7Sprite;
	private SpriteRenderer ol8Sprite;
	private SpriteRenderer ol9Sprite;
	private SpriteRenderer fadingSprite;
	private SpriteRenderer thankYouSprite;
	private SpriteRenderer informationSprite;
	private SpriteRenderer endSceneSprite;
	/// <summary>
	/// Found by name in Start. EndEndAnime slides it into view, and EndLoop swaps its sprite during
	/// the ending.
	/// </summary>
	private GameObject endScene;
	private GameObject infoBase;


	//編集可能なボタンオブジェクト
	public Button leftButton;
	public Button rightButton;

	//編集可能なアラートオブジェクト
	public Scene alert;
	
	// 非表示にしているボタオブジェクト
	private Image leftButtonImage;
	private Image rightButtonImage;
	
	//非表示にしているアラートオブジェクト
	private Image alertImage;

	//共通変数
	float time;
	public float fadetime;

	//アイテム
	public Item[] item;
	/// <summary>
	/// The seven item-bar slots, each holding an itemName. When eight or more items are owned, slot
	/// 7 holds the right arrow on page one and slot 1 the left arrow on page two.
	/// </summary>
	public ItemBox itemBox1;
	public ItemBox itemBox2;
    public ItemBox itemBox3;
    public ItemBox itemBox4;
    public ItemBox itemBox5;
    public ItemBox itemBox6;
    public ItemBox itemBox7;

	//アイテムイメージ
	public Image itemBoxImage1;
	public Image itemBoxImage2;
	public Image itemBoxImage3;
	public Image itemBoxImage4;
	public Image itemBoxImage5;
	public Image itemBoxImage6;
	public Image itemBoxImage7;
	/// <summary>
	/// Icon images of the bar slots, fetched in Start and refreshed by DisplayItems and ClearItems.
	/// </summary>
	Image itemImage1;
	Image itemImage2;
	Image itemImage3;
	Image itemImage4;
	Image itemImage5;
	Image itemImage6;
	Image itemImage7;

	//前後のアイテムブロック
	public Item blankItem;
	/// <summary>
	/// Paging entries. Their itemName values have to be "LeftArrow" and "RightArrow" to match the
	/// checks in OnItemBox1Clicked and OnItemBox7Clicked.
	/// </summary>
	public Item leftArrow;
	public Item rightArrow;

	//所有アイテム
	public Item[] ownItem;
	/// <summary>
	/// true shows page one, with owned items 0 to 5 and the right arrow; false shows page two.
	/// </summary>
	bool itemBoxPage;		//PREV or NEXT

	bool informationMode;	//ゲーム説明文を表示している場合はtrue
	public int informationStatus; //0:MENU 1:HOWTO 2:LANGUAGE ...
	/// <summary>
	/// Page of the how-to screen, 0 to 4.
	/// </summary>
	public int howtoPage;

	//MAP用
	string baseStr;
	string ol1Str;
	string ol2Str;
	string ol3Str;
	string ol4Str;
	string ol5Str;
	string ol6Str;
	string ol7Str;
	string ol8Str;
	string ol9Str;

	//シーン用
	string photoImg0;
	string photoImg1;
	string photoImg2;
	string photoImg3;
	string photoImg4;
	string photoImg5;
	string photoImg6;
	string photoImg7;
	string photoImg8;

	//gadget
	public bool sceneLook;
	public bool itemLook;
	/// <summary>
	/// gadgetTrigger counts hammer hits on the 1S wall. Both triggers are reset to 0 by Return from
	/// a close-up.
	/// </summary>
	public int gadgetTrigger;
	public int gadgetTrigger2;
	/// <summary>
	/// tipsNum is the tips page. 0 is the opening page, nowTips is the hint picked in CheckAction,
	/// and the hint plus 100 is its answer page. The general close path leaves it at -1.
	/// </summary>
	public int tipsNum;
	public int nowTips;
	/// <summary>
	/// true while that screw is still in its lid. The letters are the wall (N, E, S, W) and the
	/// side (R or L). Once both screws of a wall are out, LidAnime removes that wall's lid.
	/// </summary>
	public bool screwNR;
	public bool screwNL;
    public bool screwER;
    public bool screwEL;
    public bool screwSR;
    public bool screwSL;
    public bool screwWR;
    public bool screwWL;
	/// <summary>
	/// true while the dark circle on that wall is still covered by its lid.
	/// </summary>
	public bool lidN;
	public bool lidE;
	public bool lidS;
	public bool lidW;
	/// <summary>
	/// true while that puzzle is unsolved. darkBoxLock is the colour dials of DARKBOX, drawerLock
	/// the four-digit LOCK, nankinLock the padlock opened with REDKEY, and treeRingsLock the ring
	/// dial.
	/// </summary>
	public bool darkBoxLock;
	public bool drawerLock;
	public bool nankinLock;
	public bool treeRingsLock;
    /// <summary>
    /// Progress flags that play sets to true and LoadData restores. They cover door power in 1N and
    /// in 2S, the opened shelf, the placed square, the cut tree and the finished circuit.
    /// </summary>
    public bool doorPowerGadget;
    public bool doorPower2Gadget;
    public bool shelfGadget;
    public bool squareGadget;
    public bool treeGadget;
    public bool screwGadget;
	/// <summary>
	/// wallBroken switches 1S to the broken-wall sprite. endGadget makes the wall-break sequence
	/// start only once.
	/// </summary>
	public bool wallBroken;
    public bool endGadget;

	//system
	public int num1;
    public int num2;
    public int num3;
    public int num4;
    /// <summary>
    /// DARKBOX colour dials, cycling 1 to 4. They are reset to 1 on start and whenever item view is
    /// closed.
    /// </summary>
    public int colorNum1;
	public int colorNum2;
	public int colorNum3;
	public int colorNum4;
	/// <summary>
	/// Plus and minus screws in hand. Unscrewing lid screws raises them and filling circuit holes
	/// lowers them. When a count reaches 0, the matching SCREW or SCREW_MINUS item is disposed.
	/// </summary>
	public int amtPlus;
	public int amtMinus;
	/// <summary>
	/// Each hole holds one of NONE, PLUS, MINUSY or MINUST. SetScene draws hole1 on layer 1 through
	/// hole5 on layer 5.
	/// </summary>
	public int hole1;
    public int hole2;
    public int hole3;
    public int hole4;
    public int hole5;

	/// <summary>
	/// Shared door state of both rooms, one of CLOSED, HALF or FULL. It is changed only at the end
	/// of DoorAnime.
	/// </summary>
	public int doorOpen;

	//Sound
	AudioSource airLockSound;
	AudioSource breakSound;
    AudioSource cameraSound;
    AudioSource clickSound;
    AudioSource doorCloseSound;
    AudioSource lockedDoorSound;
    AudioSource drawerSound;
    AudioSource gameSound;
    AudioSource gadgetSound;
    AudioSource getSound;
    AudioSource hammerSound;
    AudioSource dropSound;
    AudioSource metallicSound;
    AudioSource moveSound;
    AudioSource popBgmSound;
    AudioSource sceneChangeSound;
    AudioSource screwSound;
    AudioSource searchSound;
    AudioSource shelfOpenSound;
    AudioSource shortSound;
    AudioSource treeCutSound;
    AudioSource unlockSound;
    AudioSource unlock2Sound;
    AudioSource warpSound;
    AudioSource move2Sound;
    AudioSource keyChainSound;


	//touch position
    TouchPoint allPos;				//NOT PLUS
    TouchPoint windowClosePos;		//NOT PLUS
    TouchPoint titlePos;			//NOT PLUS
    TouchPoint howtoPos;			//NOT PLUS
    TouchPoint languagePos;			//NOT PLUS
    TouchPoint windowAllPos;		//NOT PLUS
    TouchPoint japanesePos;			//NOT PLUS
    TouchPoint englishPos;			//NOT PLUS
    TouchPoint morePos;				//NOT PLUS
    TouchPoint resultPos;			//NOT PLUS
    TouchPoint centerPos;
    TouchPoint doorPos;
    TouchPoint doorBottomPos;
    TouchPoint floorPos;
    TouchPoint color1Pos;
    TouchPoint color2Pos;
    TouchPoint color3Pos;
    TouchPoint color4Pos;
    TouchPoint screwRPos;
    TouchPoint screwLPos;
    TouchPoint leftPos;
    TouchPoint rightPos;
    TouchPoint hole1Pos;
	TouchPoint hole2Pos;
    TouchPoint hole3Pos;
    TouchPoint hole4Pos;
    TouchPoint hole5Pos;
    TouchPoint drawer1Pos;
	TouchPoint drawer2Pos;
	TouchPoint drawer3Pos;
    TouchPoint birdYPos;
    TouchPoint shelf1Pos;
    TouchPoint shelf2Pos;
    TouchPoint shelf3Pos;
    TouchPoint shelf4Pos;
    TouchPoint cuppieBoxPos;
    TouchPoint buttonPos;
    TouchPoint num1Pos;
    TouchPoint num2Pos;
    TouchPoint num3Pos;
    TouchPoint num4Pos;
    TouchPoint treePos;
    TouchPoint floorTreePos;
    TouchPoint potPos;
    TouchPoint treeMidPos;
    TouchPoint treeInPos;
    TouchPoint nankinPos;

	//初期処理
    void Start()
    {
		//Maio.Start()の呼び出し前にイベントハンドラを登録
        Maio.OnInitialized += () =>
        {
            Debug.Log("Maio.OnInitialized");

            //スマホ: 初期化が完了
            //PC: 初期化完了AND準備可能
        };

        // These handlers only log; no game state reacts to maio events. The hint flow instead
        // polls Maio.CanShow when it needs an ad.
        Maio.OnChangedCanShow += (string zoneId, bool newValue) =>
        {
            Debug.Log(string.Format("Maio.OnChangedCanShow('{0}', {1})", zoneId, newValue));

            //このゾーンの準備可否が切り替わった
        };

        Maio.OnStartAd += (string zoneId) =>
        {
            Debug.Log(string.Format("Maio.OnStartAd('{0}')", zoneId));

            //広告の開始
        };

        Maio.OnFinishedAd += (string zoneId, int playtime, bool skipped, string rewardParam) =>
        {
            Debug.Log(string.Format("Maio.OnFinishedAd('{0}', {1}, {2}, '{3}')", zoneId, playtime, skipped, rewardParam));

            //広告の完了(終了状態を問わない)
        };
        
        Maio.OnClickedAd += (string zoneId) =>
        {
            Debug.Log(string.Format("Maio.OnClickedAd('{0}')", zoneId));

            //広告タップ。
        };
        
        Maio.OnClosedAd += (string zoneId) =>
        {
            Debug.Log(string.Format("Maio.OnClosedAd('{0}')", zoneId));

            //広告のクローズ
        };

        Maio.OnFailed += (string zoneId, Maio.FailReason reason) =>
        {
            Debug.Log(string.Format("Maio.OnFailed('{0}', {1}", zoneId, reason));
            //何らかのエラーが発生しました
        };

		

        // SDKを初期化します。
        Maio.Start(MEDIA_ID);

		//INFOにて表示・非表示にする変数(OBJECTタイプ)を取得する処理
		baseSprite = currentScene.baseLayer.GetComponent<SpriteRenderer>();
		// The order in Start matters. Renderers, sounds and touch rectangles are fetched first,
		// then LoadData restores the flags. SwitchButtons(true) runs the first SetScene, and only
		// after that are the view fields reset.
		ol1Sprite = currentScene.overLay1.GetComponent<SpriteRenderer>();
		ol2Sprite = currentScene.overLay2.GetComponent<SpriteRenderer>();
		ol3Sprite = currentScene.overLay3.GetComponent<SpriteRenderer>();
		ol4Sprite = currentScene.overLay4.GetComponent<SpriteRenderer>();
		ol5Sprite = currentScene.overLay5.GetComponent<SpriteRenderer>();
		ol6Sprite = currentScene.overLay6.GetComponent<SpriteRenderer>();
		ol7Sprite = currentScene.overLay7.GetComponent<SpriteRenderer>();
		ol8Sprite = currentScene.overLay8.GetComponent<SpriteRenderer>();
		ol9Sprite = currentScene.overLay9.GetComponent<SpriteRenderer>();
		fadingSprite = fadingMask.GetComponent<SpriteRenderer>();
		thankYouSprite = thankYou.GetComponent<SpriteRenderer>();
		informationSprite = informationWindow.GetComponent<SpriteRenderer>();
		endScene = GameObject.Find("EndScene");
		// Requires objects named EndScene and INFOBASE in the loaded scene. GameObject.Find
		// returns null otherwise, and the following member access would throw.
		endSceneSprite = endScene.GetComponent<SpriteRenderer>();
		infoBase = GameObject.Find("INFOBASE");


		//INFOにて表示・非表示にするボタン(BUTTONタイプ)を取得する処理
		leftButtonImage = leftButton.GetComponent<Image>();
		rightButtonImage = rightButton.GetComponent<Image>();
		
		//INFOにて表示・非表示にするシーン(SCENEタイプ)を取得する処理
		alertImage = alert.GetComponent<Image>();

		//初期化処理
		fadingAlpha = 0f;
		// The thank-you image starts fully transparent; EndAnimeNext fades it in at the ending.
		thankYouSprite.material.color = new Color(1f, 1f, 1f, 0f);
		informationWindow.gameObject.SetActive(false);
		infoBase.gameObject.SetActive(false);
		disabledUI = false;
		informationMode = false;
		
		// アイテムイメージ画像関係の取得
		itemImage1 = itemBoxImage1.GetComponent<Image>();
		itemImage2 = itemBoxImage2.GetComponent<Image>();
		itemImage3 = itemBoxImage3.GetComponent<Image>();
		itemImage4 = itemBoxImage4.GetComponent<Image>();
		itemImage5 = itemBoxImage5.GetComponent<Image>();
		itemImage6 = itemBoxImage6.GetComponent<Image>();
		itemImage7 = itemBoxImage7.GetComponent<Image>();

		//Sound初期化
		SetSound();

		//touch position初期化
		AdjustTouchPoint();
		// SetPos uses only the reference constants; AdjustTouchPoint is called again inside every
		// CheckTouchPos anyway.
		SetPos();

		//セーブデータのロード
		LoadData();

		//ボタンの表示・無効
		SwitchButtons(true);

		//フラグや初期化
		ClearSelectedItemBox();	//アイテム未選択
		ClearAlert();			//アラートなし

		itemBoxPage = true;		//左のアイテム欄表示
		informationMode = false;
		howtoPage = 0;
		
		gotItem = false;
		endFlag = false;


		// These resets come after LoadData, so a saved close-up or item view is dropped. Play
		// always resumes in the room view of the saved direction.
		currentItemName = hotItemName = "BLANK";
		sceneLook = itemLook = false;
		
		gadgetTrigger = gadgetTrigger2 = 0;
		
		sceneName = "BLANK";
        itemMode = false;

		colorNum1 = colorNum2 = colorNum3 = colorNum4 = 1;

        num1 = num2 = num3 = num4 = 0;
       
	    // The photo is not part of the save, so every start begins without one.
	    photoImg0 = photoImg1 = photoImg2 = photoImg3 = photoImg4 = photoImg5 = photoImg6 = photoImg7 = photoImg8 = "BLANK";
		
		//エントリー表示
		StartCoroutine(EntryProcedure());
    }

	//エントリー
	IEnumerator EntryProcedure()
	{
		//最初のシーンを白く表示
		fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
		
		//シーンの表示
		SetScene();

		
		//0.3秒間見せてからフェードイン
		yield return new WaitForSeconds(0.3f);
		
		//シーン変更の音出し
		sceneChangeSound.Play();

		// Fades the white mask out over 0.2 s. SetScene has already drawn the restored view
		// beneath it during the 0.3 s hold.
		StartCoroutine(FadeIn(0.2f));
	}

	//クリックが押されたら、表示する画像を変える
	void Update()
	{
		// Acts when button 0 is released. With Unity's default touch-to-mouse simulation, a
		// one-finger tap arrives here too. Each tap takes one path: the information window when it
		// is open, otherwise CheckAction unless input is disabled.
		if (Input.GetMouseButtonUp(0))
		{
			touchPos = Input.mousePosition;
			Debug.Log("X= " + touchPos.x + " Y= " + touchPos.y);

			if (informationMode)
			{
				//INFORMATION表示中
				if (tipsNum < 0)
				{
					// A negative tipsNum is left by the general close path in CheckInformation.
					// The first tap after the window reopens only resets tipsNum to 0 and redraws;
					// it is not tested against any hit area.
					tipsNum = 0;
					DisplayInformation();
				}
				else
				{
					CheckInformation();
				}
			}
			else if (!disabledUI)
			{
				//Chaper1通常 or エンド画面
				CheckAction();
			}
		}
	}

	//AD-----------------
	private void Awake()
	{
		// Awake runs before Start, so an interstitial is already loading while the scene sets
		// itself up. OnInformationButtonClicked requests a new one each time the window opens.
		RequestInterstitial();
	}

	void OnApplicationQuit()
	{
		// The background music is stopped and every flag written before the application exits.
		popBgmSound.Stop();

		//ゲーム終了時には必ず変数内容を保存しておく
		SaveData();
	}

	//Interstitial表示処理------------
	public void RequestInterstitial()
	{
		//無料AD
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		
		// The previous ad, closed or never shown, is destroyed. A new ad is then created and
		// loaded.
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
		
		// The handler is attached to each new instance, because the previous one has just been
		// destroyed.
		interstitial = new InterstitialAd(adUnitId);
		request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		
		//クローズしたかどうかのフラグをOFF
		interstitial.OnAdClosed += HandleAdClosed;
		// Cleared after subscribing, so the flag always refers to the ad just requested.
		is_close_interstitial = false;
	}
	
	/// <summary>
	/// Raised by the ad SDK when the user closes the interstitial. This marks the ad as closed.
	/// </summary>
	void HandleAdClosed(object sender, System.EventArgs e)
	{
		is_close_interstitial = true;
	}

	//一瞬だけ操作停止
	IEnumerator MomentStop()
	{
		// Blocks input for 0.3 s without drawing anything, unlike MomentAnime.
		disabledUI = true;
		yield return new WaitForSeconds(0.3f);
		disabledUI = false;
	}


	//右ボタンクリック処理
	public void OnGoRightButtonClicked()
	{
		if (disabledUI) return;
		
		searchSound.Play();
		
		// Turns clockwise, N to E to S to W to N, keeping the room digit; for example "2W" becomes
		// "2N". Any other letter is left unchanged.
		string dir = directionName.Substring(1, 1);
		
		if (dir == "N")
		{
			dir = "E";
		}
		else if (dir == "E")
		{
			dir = "S";
		}
		else if (dir == "S")
		{
			dir = "W";
		}
		else if (dir == "W")
		{
			dir = "N";
		}
		// Leaving a view drops its alternate state, so the bird pose in 2N starts over.
		sceneLook = false;
		directionName = directionName.Substring(0, 1) + dir;
		
		SetScene();
	}
	
	//左ボタンクリック処理
	public void OnGoLeftButtonClicked()
	{
		if (disabledUI) return;
		
		searchSound.Play();

		
		// Turns counter-clockwise; for example "1N" becomes "1W".
		string dir = directionName.Substring(1, 1);
		
		if (dir == "N")
		{
			dir = "W";
		}
		else if (dir == "W")
		{
			dir = "S";
		}
		else if (dir == "S")
		{
			dir = "E";
		}
		else if (dir == "E")
		{
			dir = "N";
		}
		sceneLook = false;
		directionName = directionName.Substring(0, 1) + dir;
		
		SetScene();
	}
	
	//戻るボタンクリック処理
	public void OnReturnButtonClicked()
	{
		if (disabledUI) return;
		
		// In item view, Return closes the item and resets the DARKBOX dials. In a close-up it
		// returns to the room and resets every dial and the hammer counter, so a half-entered LOCK
		// or TREERINGS code is lost.
		if (itemMode)
		{
			hotItemName = currentItemName = "BLANK";
			colorNum1 = colorNum2 = colorNum3 = colorNum4 = 1;
			itemMode = false;
			itemLook = false;
			ClearSelectedItemBox();
		}
		else
		{
			//手動で戻す場合には、操作を解除しておく
			gadgetTrigger = gadgetTrigger2 = 0;
			num1 = num2 = num3 = num4 = 0;
			sceneLook = false;
			sceneName = "BLANK";	
		}
		// Checked on every Return. Once the circuit is done and all four lids are off, both screw
		// items are disposed, the counts zeroed and the result saved.
		if (screwGadget && (!lidN) && (!lidE) && (!lidW) && (!lidS))
		{
			SetItemStatus("SCREW", DISPOSED, true);
            SetItemStatus("SCREW_MINUS", DISPOSED, true);
            amtPlus = amtMinus = 0;
			ClearSelectedItemBox();
			SaveData();
		}
		
		searchSound.Play();

		// Redraws; with sceneName back at "BLANK" this also swaps the return button for the turn
		// arrows.
		SetScene();
	}

	//画像設定処理------------------
	public void SetScene()
	{
		// Rebuilds the view from state alone. Every layer is cleared and every path reset to
		// "BLANK". One branch then picks paths: item view with Item/ paths, room view with Room/
		// added at the end, or close-up with CloseUp/ added at the end. Only non-BLANK paths are
		// loaded, so any layer a branch leaves alone stays empty.
		for (int i = 0; i <= 9; i++)
		{
			ClearSceneImage(i);
		}
		
		baseStr = ol1Str = ol2Str = ol3Str = ol4Str = ol5Str = ol6Str = ol7Str = ol8Str = ol9Str = "BLANK";
		
		if (itemMode)
		{
			//Item画面
			baseStr = "Item/" + currentItemName;

			// With the camera opened, the photo paths already carry their prefixes, so they go
			// straight to layers 0 to 8 with the frame on layer 9. Without a photo, the base is
			// ETC/DARK.
			if ((currentItemName == "CAMERA") && itemLook)
			{
				if (photoImg0 == "BLANK")
				{
					baseStr = "ETC/DARK";
				}
				else
				{
					baseStr = photoImg0;
				}

				ol1Str = photoImg1;
				ol2Str = photoImg2;
				ol3Str = photoImg3;
				ol4Str = photoImg4;
				ol5Str = photoImg5;
				ol6Str = photoImg6;
				ol7Str = photoImg7;
				ol8Str = photoImg8;
				ol9Str = "Item/PHOTOFRAME";

			}

			// The closed box draws its four dials as DARKBOX1_n to DARKBOX4_n; for example
			// colorNum1 = 2 loads Item/DARKBOX1_2. The opened box shows the driver inside until
			// DRIVER leaves ORIGIN.
			if (currentItemName == "DARKBOX")
			{
				if (itemLook)
				{
					if (GetItemStatus("DRIVER") == ORIGIN)
					{
						//DRIVER無し
						ol1Str = "Item/DARKBOX_OPEN_DRIVER";
					}
					else
					{
						ol1Str = "Item/DARKBOX_OPEN";
					}
				}
				else
				{
					ol2Str = "Item/DARKBOX1_" + colorNum1;
					ol3Str = "Item/DARKBOX2_" + colorNum2;
					ol4Str = "Item/DARKBOX3_" + colorNum3;
					ol5Str = "Item/DARKBOX4_" + colorNum4;		
				}
			}
			if (currentItemName == "DRIVER")
			{
				if (itemLook)
				{
					baseStr = "Item/DRIVER2";
				}
			}
			if (currentItemName == "DRIVER_MINUS")
			{
				if (itemLook)
				{
					baseStr = "Item/DRIVER_MINUS2";
				}
			}

			if (currentItemName =="MAGICHAND")
			{
				if (itemLook)
				{
					baseStr = "Item/MAGICHAND2";
				}
			}
			// The count picks the sprite; for example amtPlus 3 loads Item/SCREW3, and SCREW_MINUS
			// does the same with amtMinus.
			if (currentItemName == "SCREW")
			{
				ol1Str = "Item/SCREW" + amtPlus;
			}
			if (currentItemName == "SCREW_MINUS")
			{
				ol1Str = "Item/SCREW_MINUS" + amtMinus;
			}	
		}
		else if(sceneName == "BLANK")
		{
			//FIRST ROOM
			baseStr = directionName;

			// The view key is the default sprite. Each direction then swaps in a variant by
			// doorOpen, the lid flags and the status of items that lie in that view.
			if (directionName == "1N")
			{
				// While CLOSED, a powered door shows the button sprite, and otherwise the
				// uncovered circle once lidN is off. An open door shows one sprite while HEAD is
				// in ORIGIN and another once it is taken.
				switch(doorOpen)
				{
					case CLOSED:
						if (doorPowerGadget)
						{
							baseStr = "1N_BTN";
						}
						else if (!lidN)
						{
							baseStr = "1N_CIRCLEOPEN";
						}
					break;
					case HALF:
					case FULL:
					if(GetItemStatus("HEAD") == ORIGIN)
					{
						baseStr = "1N_OPEN9";
					}
					else
					{
						baseStr = "1N_END";
					}	
					break;
					default:
					break;
				}
			}
			else if(directionName == "1E")
			{
				// In 1E, the uncovered circle has separate sprites for each door state, with and
				// without the AXEHEAD still in it. The half-open door adds the bird overlay while
				// BIRD_C is in ORIGIN.
				switch(doorOpen)
				{
					case CLOSED:
						if(!lidE)
						{
							if(GetItemStatus("AXEHEAD") == ORIGIN)
							{
								baseStr = "1E_CIRCLEOPEN_AXEHEAD";
							}
							else
							{
								baseStr = "1E_CIRCLEOPEN";
							}
						}
					break;
					case HALF:
						if(!lidE)
						{
							if(GetItemStatus("AXEHEAD") == ORIGIN)
							{
								baseStr = "1E_OPEN_CIRCLEOPEN_AXEHEAD";
							}
							else
							{
								baseStr = "1E_OPEN_CIRCLEOPEN";
							}
						}
						else
						{
							baseStr = "1E_OPEN";
						}
						if(GetItemStatus("BIRD_C") == ORIGIN)
						{
							ol1Str = "1E_OPEN_BIRD";
						}
					break;
					case FULL:
						if(!lidE)
						{
							if(GetItemStatus("AXEHEAD") == ORIGIN)
							{
								baseStr = "1E_FULLOPEN_CIRCLEOPEN_AXEHEAD";
							}
							else
							{
								baseStr = "1E_FULLOPEN_CIRCLEOPEN";
							}
						}
						else
						{
							baseStr = "1E_FULLOPEN";
						}
						//右下の鳥はnoimage
					break;
					default:
					break;
				}	
			}
			else if(directionName == "1W")
			{
				// In 1W the box on the floor takes priority while CLOSED. In HALF with the padlock
				// on, the bird overlay is written to the same layer after the circle, so it wins
				// when both apply.
				switch(doorOpen)
				{
					case CLOSED:
						if(GetItemStatus("DARKBOX") == ORIGIN)
						{
							baseStr = "1W_BOX";
						}
						else if(!lidW)
						{
							if(GetItemStatus("AXESTICK") == ORIGIN)
							{
								baseStr = "1W_CIRCLEOPEN_AXESTICK";
							}
							else
							{
								baseStr = "1W_CIRCLEOPEN";
							}
						}
					break;
					case HALF:
						if(nankinLock)
						{
							baseStr = "1W_OPEN";
							if(!lidW)
							{
								if(GetItemStatus("AXESTICK") == ORIGIN)
								{
									ol1Str = "1W_OPEN_CIRCLEOPEN_AXESTICK";
								}
								else
								{
									ol1Str = "1W_OPEN_CIRCLEOPEN";
								}
							}
							if(GetItemStatus("BIRD_M") == ORIGIN)
							{
								ol1Str = "1W_OPEN_BIRD";
							}
						}
						else
						{
							if(GetItemStatus("HEAD") == ORIGIN)
							{
								baseStr = "1W_OPEN_LOCK";
							}
							else
							{
								baseStr = "1W_OPEN_HEADLOCK";
							}
						}
					break;
					case FULL:
						if(nankinLock)
						{
							baseStr = "1W_FULLOPEN_HEADLOCK";
						}
						else
						{
							if(GetItemStatus("HEAD") == ORIGIN)
							{
								baseStr = "1W_FULLOPEN_HEAD";
							}
							else
							{
								baseStr = "1W_FULLOPEN_LOCK";
							}
						}
						if(!lidW)
						{
							if(GetItemStatus("AXESTICK") == ORIGIN)
							{
								ol1Str = "1W_FULLOPEN_CIRCLEOPEN_AXESTICK";
							}
							else
							{
								ol1Str = "1W_FULLOPEN_CIRCLEOPEN";
							}
						}
					break;
					default:
					break;
				}
			}
			else if(directionName == "1S")
			{
				// A broken wall overrides every door state in 1S.
				if(wallBroken)
				{
					baseStr = "WALLANIME14";
				}
				else
				{
					switch(doorOpen)
					{
						case CLOSED:
						if(!lidS)
						{
							if(GetItemStatus("SQUARE") == ORIGIN)
							{
								baseStr = "1S_CIRCLEOPEN_SQUARE";
							}
							else
							{
								baseStr = "1S_CIRCLEOPEN";
							}		
						}
						break;
						
						case HALF:
						if(!lidS)
						{
							if(GetItemStatus("SQUARE") == ORIGIN)
							{
								baseStr = "1S_CIRCLEOPEN_SQUARE";
							}
							else
							{
								baseStr = "1S_CIRCLEOPEN";
							}
						}
						break;
						
						case FULL:
						baseStr = "1S_FULLOPEN";
						break;
						default:
						break;
					}
				}
			}

			//2TH ROOM
			if(directionName == "2N")
			{
				// The second room's checks form their own if-chain, so a 1-room key passes through
				// them unchanged.
				if(GetItemStatus("BIRD_Y") == ORIGIN)
				{
					baseStr = "2N_BIRD";
				}
			}
			else if(directionName == "2E")
			{
				if(treeGadget)
				{
					if(GetItemStatus("STICK") == ORIGIN)
					{
						baseStr = "2E_TREECUT";
					}
					else
					{
						baseStr = "2E_NOTREE";
					}
				}
			}
			else if(directionName == "2W")
			{
				if(shelfGadget)
				{
					if(GetItemStatus("DRIVER_MINUS") == ORIGIN)
					{
						baseStr = "2W_COLOR_DRIVER";
					}
					else
					{
						baseStr = "2W_COLOR";
					}
				}
				else
				{
					// On the 2W wall, each bird in a shelf slot adds its own overlay: BIRD_M on
					// layer 1, C on 2, G on 3 and Y on 4. The suffix is the slot, so BIRD_C at
					// PLACED3 loads Room/2W_C3.
					switch (GetItemStatus("BIRD_M"))
					{
						case PLACED:
							ol1Str = "2W_M1";
						break;
						case PLACED2:
							ol1Str = "2W_M2";
						break;
						case PLACED3:
							ol1Str = "2W_M3";
						break;
						case PLACED4:
							ol1Str = "2W_M4";
						break;
						default:
						break;
					}
					switch (GetItemStatus("BIRD_C"))
					{
						case PLACED:
							ol2Str = "2W_C1";
						break;
						case PLACED2:
							ol2Str = "2W_C2";
						break;
						case PLACED3:
							ol2Str = "2W_C3";
						break;
						case PLACED4:
							ol2Str = "2W_C4";
						break;
						default:
						break;
					}
					switch (GetItemStatus("BIRD_G"))
					{
						case PLACED:
							ol3Str = "2W_G1";
						break;
						case PLACED2:
							ol3Str = "2W_G2";
						break;
						case PLACED3:
							ol3Str = "2W_G3";
						break;
						case PLACED4:
							ol3Str = "2W_G4";
						break;
						default:
						break;
					}
					switch (GetItemStatus("BIRD_Y"))
					{
						case PLACED:
							ol4Str = "2W_Y1";
						break;
						case PLACED2:
							ol4Str = "2W_Y2";
						break;
						case PLACED3:
							ol4Str = "2W_Y3";
						break;
						case PLACED4:
							ol4Str = "2W_Y4";
						break;
						default:
						break;
					}
				}
			}
			else if(directionName == "2S")
			{
				// 2S shows the power button once doorPower2Gadget is set. While HALF without the
				// square, it shows the uncovered circle with or without SQUARE still in it.
				switch(doorOpen)
				{
					case CLOSED:
						if(doorPower2Gadget)
						{
							baseStr = "2S_BTN";
						}
					break;
					case HALF:
						if(squareGadget)
						{
							if(doorPower2Gadget)
							{
								baseStr = "2S_BTN";
							}
							else
							{
								baseStr = "2S_BTNR";
							}
						}
						else if(!lidS)
						{
							if(GetItemStatus("SQUARE") == ORIGIN)
							{
								baseStr = "2S_CIRCLEOPEN_SQUARE";
							}
							else
							{
								baseStr = "2S_CIRCLEOPEN";
							}
						}
					break;
					case FULL:
						if(GetItemStatus("HEAD") == ORIGIN)
						{
							baseStr = "2S_OPEN9";
						}
						else
						{
							baseStr = "2S_END";
						}
					break;
					default:
					break;
				}
			}
			// The prefix is added only to used layers, so the "BLANK" test below still recognises
			// empty ones.
			if(baseStr != "BLANK") baseStr = "Room/" + baseStr;
			if(ol1Str != "BLANK") ol1Str = "Room/" + ol1Str;
			if(ol2Str != "BLANK") ol2Str = "Room/" + ol2Str;
			if(ol3Str != "BLANK") ol3Str = "Room/" + ol3Str;
			if(ol4Str != "BLANK") ol4Str = "Room/" + ol4Str;
			if(ol5Str != "BLANK") ol5Str = "Room/" + ol5Str;
			if(ol6Str != "BLANK") ol6Str = "Room/" + ol6Str;
			if(ol7Str != "BLANK") ol7Str = "Room/" + ol7Str;
			if(ol8Str != "BLANK") ol8Str = "Room/" + ol8Str;
			if(ol9Str != "BLANK") ol9Str = "Room/" + ol9Str;
		}
		else
		{
			//CloseUp
			baseStr = sceneName;

			// The panel sprite is chosen in every case, whatever japanMode and Maio.CanShow
			// return.
			if(sceneName == "BIRD_O")
			{
				if(japanMode && Maio.CanShow())
				{
					baseStr = "BIRD_O_PANEL";
				}

				baseStr = "BIRD_O_PANEL";
			}
			
			// Closed rings draw three dial sprites from num1 to num3; for example num1 = 6 loads
			// CloseUp/IN6. Once opened, the key shows until REDKEY leaves ORIGIN.
			if(sceneName == "TREERINGS")
			{
				if(sceneLook)
				{
					if(GetItemStatus("REDKEY") == ORIGIN)
					{
						baseStr = "TREERINGS_OPEN_KEY";
					}
					else
					{
						baseStr = "TREERINGS_OPEN";
					}
				}
				else
				{
					ol1Str = "IN" + num1;
					ol2Str = "MID" + num2;
					ol3Str = "OUT" + num3;
				}
			}
			// The shelf close-up mirrors the 2W wall: open with or without the minus driver, or
			// one overlay per bird keyed by slot.
			if(sceneName == "SHELF")
			{
				if(shelfGadget)
				{
					if(GetItemStatus("DRIVER_MINUS") == ORIGIN)
					{
						//DRIVERなし
						baseStr = "SHELF_COLOR_OPEN_DRIVER";
					}
					else
					{
						baseStr = "SHELF_COLOR_OPEN";
					}
			
				}
				else
				{
					switch (GetItemStatus("BIRD_M"))
					{
						case PLACED:
							ol1Str = "SHELF_M1";
						break;
						case PLACED2:
							ol1Str = "SHELF_M2";
						break;
						case PLACED3:
							ol1Str = "SHELF_M3";
						break;
						case PLACED4:
							ol1Str = "SHELF_M4";
						break;
						default:
						break;
					}
					switch (GetItemStatus("BIRD_C"))
					{
						case PLACED:
							ol2Str = "SHELF_C1";
						break;
						case PLACED2:
							ol2Str = "SHELF_C2";
						break;
						case PLACED3:
							ol2Str = "SHELF_C3";
						break;
						case PLACED4:
							ol2Str = "SHELF_C4";
						break;
						default:
						break;
					}
					switch (GetItemStatus("BIRD_G"))
					{
						case PLACED:
							ol3Str = "SHELF_G1";
						break;
						case PLACED2:
							ol3Str = "SHELF_G2";
						break;
						case PLACED3:
							ol3Str = "SHELF_G3";
						break;
						case PLACED4:
							ol3Str = "SHELF_G4";
						break;
						default:
						break;
					}
					switch (GetItemStatus("BIRD_Y"))
					{
						case PLACED:
							ol4Str = "SHELF_Y1";
						break;
						case PLACED2:
							ol4Str = "SHELF_Y2";
						break;
						case PLACED3:
							ol4Str = "SHELF_Y3";
						break;
						case PLACED4:
							ol4Str = "SHELF_Y4";
						break;
						default:
						break;
					}
				}
			}
			// Each dark circle draws its lid and any screw still in place. The PLUS or MINUS
			// sprite of each screw matches the driver CheckAction demands for it.
			if(sceneName == "DARKCIRCLE_N")
			{
				if(lidN)
				{
					ol1Str = "DARKCIRCLE_LID";
				}
				if(screwNR)
				{
					ol2Str = "PLUS_R";
				}
				if(screwNL)
				{
					ol3Str = "PLUS_L";
				}	
			}
			if(sceneName == "DARKCIRCLE_E")
			{
				if(GetItemStatus("AXEHEAD") == ORIGIN)
				{
					baseStr = "DARKCIRCLE_E_AXEHEAD";
				}
				if(lidE)
				{
					ol1Str = "DARKCIRCLE_LID";
				}
				if(screwER)
				{
					ol2Str = "MINUS_R";
				}
				if(screwEL)
				{
					ol3Str = "PLUS_L";
				}
			}
			if(sceneName == "DARKCIRCLE_W")
			{
				if(GetItemStatus("AXESTICK") == ORIGIN)
				{
					baseStr = "DARKCIRCLE_W_AXESTICK";
				}
				if(lidW)
				{
					ol1Str = "DARKCIRCLE_LID";
				}
				if(screwWR)
				{
					ol2Str = "PLUS_R";
				}
				if(screwWL)
				{
					ol3Str = "MINUS_L";
				}
			}
			if(sceneName == "DARKCIRCLE_S")
			{
				if(GetItemStatus("SQUARE") == ORIGIN)
				{
					baseStr = "DARKCIRCLE_S_SQUARE";
				}
				if(lidS)
				{
					ol1Str = "DARKCIRCLE_LID";
				}
				if(screwSR)
				{
					ol2Str = "MINUS_R";
				}
				if(screwSL)
				{
					ol3Str = "MINUS_L";
				}
			}
			if(sceneName == "FLOOR")
			{
				if(GetItemStatus("DARKBOX") == ORIGIN)
				{
					baseStr = "FLOOR_DARKBOX";
				}
			}
			if(sceneName == "DRAWER2")
			{
				if(GetItemStatus("BIRD_G") == ORIGIN)
				{
					baseStr = "DRAWER2_BIRD";
				}	
			}
			if(sceneName == "DRAWER3OPEN")
			{
				if(GetItemStatus("MAGICHAND") == ORIGIN)
				{
					baseStr = "DRAWER3OPEN_HAND";
				}	
			}
			// Four digit sprites; for example num3 = 4 loads CloseUp/NUM3_4.
			if(sceneName == "LOCK")
			{
				ol1Str = "NUM1_" + num1;
				ol2Str = "NUM2_" + num2;
				ol3Str = "NUM3_" + num3;
				ol4Str = "NUM4_" + num4;
			}
			if(sceneName == "HEADLOCK")
			{
				if(nankinLock)
				{
					baseStr = "HEADLOCK_LOCK";
				}
				else
				{
					if(GetItemStatus("HEAD") == ORIGIN)
					{
						baseStr = "HEADLOCK_HEAD";
					}
				}	
			}
			if(sceneName == "FRAME_E")
			{
				if(GetItemStatus("CAMERA") == ORIGIN)
				{
					baseStr = "FRAME_E_CAMERA";
				}
			}
			if(sceneName == "DOOR_W_BOTTOM")
			{
				if(GetItemStatus("BIRD_M") == ORIGIN)
				{
					baseStr = "DOOR_W_BOTTOM_BIRD";
				}
			}
			if(sceneName == "DOOR_E_BOTTOM")
			{
				if(GetItemStatus("BIRD_C") == ORIGIN)
				{
					baseStr = "DOOR_E_BOTTOM_BIRD";
				}
			}
			
			// Each hole draws the overlay for its content on its own layer; NONE leaves the layer
			// empty.
			if(sceneName == "CIRCUIT")
			{
				switch (hole1)
				{
					case PLUS:
						ol1Str = "CIRCUIT_PLUS1";
						break;
					case MINUST:
						ol1Str = "CIRCUIT_MINUST1";
						break;
					case MINUSY:
						ol1Str = "CIRCUIT_MINUSY1";
						break;
					default:
						break;
				}
				
				switch (hole2)
				{
					case PLUS:
						ol2Str = "CIRCUIT_PLUS2";
						break;
					case MINUST:
						ol2Str = "CIRCUIT_MINUST2";
						break;
					case MINUSY:
						ol2Str = "CIRCUIT_MINUSY2";
						break;
					default:
						break;
				}
				switch (hole3)
				{
					case PLUS:
						ol3Str = "CIRCUIT_PLUS3";
						break;
					case MINUST:
						ol3Str = "CIRCUIT_MINUST3";
						break;
					case MINUSY:
						ol3Str = "CIRCUIT_MINUSY3";
						break;
					default:
						break;
				}
				switch (hole4)
				{
					case PLUS:
						ol4Str = "CIRCUIT_PLUS4";
						break;
					case MINUST:
						ol4Str = "CIRCUIT_MINUST4";
						break;
					case MINUSY:
						ol4Str = "CIRCUIT_MINUSY4";
						break;
					default:
						break;
				}
				switch (hole5)
				{
					case PLUS:
						ol5Str = "CIRCUIT_PLUS5";
						break;
					case MINUST:
						ol5Str = "CIRCUIT_MINUST5";
						break;
					case MINUSY:
						ol5Str = "CIRCUIT_MINUSY5";
						break;
					default:
						break;
				}
			}
			if(baseStr != "BLANK") baseStr = "CloseUp/" + baseStr;
			if(ol1Str != "BLANK") ol1Str = "CloseUp/" + ol1Str;
			if(ol2Str != "BLANK") ol2Str = "CloseUp/" + ol2Str;
			if(ol3Str != "BLANK") ol3Str = "CloseUp/" + ol3Str;
			if(ol4Str != "BLANK") ol4Str = "CloseUp/" + ol4Str;
			if(ol5Str != "BLANK") ol5Str = "CloseUp/" + ol5Str;
			if(ol6Str != "BLANK") ol6Str = "CloseUp/" + ol6Str;
			if(ol7Str != "BLANK") ol7Str = "CloseUp/" + ol7Str;
			if(ol8Str != "BLANK") ol8Str = "CloseUp/" + ol8Str;
			if(ol9Str != "BLANK") ol9Str = "CloseUp/" + ol9Str;
		}
		// Resources.Load returns null for a path that does not exist, so a wrong name simply
		// leaves that layer empty.
		if(baseStr != "BLANK") SetSceneImage(baseStr, 0);
		if(ol1Str != "BLANK") SetSceneImage(ol1Str, 1);
		if(ol2Str != "BLANK") SetSceneImage(ol2Str, 2);
		if(ol3Str != "BLANK") SetSceneImage(ol3Str, 3);
		if(ol4Str != "BLANK") SetSceneImage(ol4Str, 4);
		if(ol5Str != "BLANK") SetSceneImage(ol5Str, 5);
		if(ol6Str != "BLANK") SetSceneImage(ol6Str, 6);
		if(ol7Str != "BLANK") SetSceneImage(ol7Str, 7);
		if(ol8Str != "BLANK") SetSceneImage(ol8Str, 8);
		if(ol9Str != "BLANK") SetSceneImage(ol9Str, 9);

		
		// The pickup sound is tied to the redraw, so it plays once per GotItemProcedure no matter
		// how many redraws follow.
		if (gotItem)
		{
			getSound.Play();
			gotItem = false;
		}
		Debug.Log("BASE=" + baseStr);
		// Arrows or return button, then the item bar, both rebuilt from the state this redraw
		// used.
		ChangeDirectionButton();
		DisplayItems();
		// Frees sprites that the swapped layers no longer reference.
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Dispatches one tap: item view first, then the room view by directionName, then the close-up
	/// by sceneName. Branches that only change sceneName or a flag fall through to the tail, which
	/// plays searchSound for taps inside allPos and redraws. Branches that redraw themselves or
	/// start a coroutine return, so the tail does not draw over an animation.
	/// </summary>
	public void CheckAction()
	{
		//アイテム画面
		if (itemMode)
		{
			//カメラ			
			if (currentItemName == "CAMERA")
			{
				// Any tap in allPos toggles between the camera and its stored photo.
				if (CheckTouchPos(allPos))
				{
					if (itemLook)
					{
						itemLook = false;
					}
					else
					{
						itemLook = true;
					}
				}
			}

			if (currentItemName == "AXEHEAD")
			{
				// Combining works from either half: inspecting AXEHEAD with AXESTICK selected, or
				// the reverse, disposes both and grants AXE.
				if (CheckTouchPos(allPos) && (hotItemName == "AXESTICK"))
				{
					SetItemStatus("AXEHEAD", DISPOSED, true);
					SetItemStatus("AXESTICK", DISPOSED, true);
					GotItemProcedure("AXE", true);
					return;
				}
			}

			if (currentItemName == "AXESTICK")
			{
				if (CheckTouchPos(allPos) && (hotItemName == "AXEHEAD"))
				{
					SetItemStatus("AXEHEAD", DISPOSED, true);
					SetItemStatus("AXESTICK", DISPOSED, true);
					GotItemProcedure("AXE", true);
					return;
				}
			}

			if (currentItemName == "HEAD")
			{
				if (CheckTouchPos(allPos) && (hotItemName == "STICK"))
				{
					// Making the HAMMER from either half also disposes CAMERA.
					SetItemStatus("HEAD", DISPOSED, true);
					SetItemStatus("STICK", DISPOSED, true);
					SetItemStatus("CAMERA", DISPOSED, true);
					GotItemProcedure("HAMMER", true);
					return;
				}
			}

			if (currentItemName == "STICK")
			{
				if (CheckTouchPos(allPos) && (hotItemName == "HEAD"))
				{
					SetItemStatus("HEAD", DISPOSED, true);
					SetItemStatus("STICK", DISPOSED, true);
					SetItemStatus("CAMERA", DISPOSED, true);
					GotItemProcedure("HAMMER", true);
					return;
				}
			}

			//DARKBOX
			if (currentItemName == "DARKBOX")
			{
				if (CheckTouchPos(allPos))
				{
					// Each dial tap advances it 1, 2, 3, 4, 1 and redraws. After any tap,
					// including one outside the dials, the code checks for 2, 3, 1, 4 and starts
					// DarkBoxAnime.
					if (darkBoxLock)
					{
						if (CheckTouchPos(color1Pos))
						{
							colorNum1++;
							if (colorNum1 >= 5)
							{
								colorNum1 = 1;
							}
							clickSound.Play();
							SetScene();
						}
						else if (CheckTouchPos(color2Pos))
						{
							colorNum2++;
							if (colorNum2 >= 5)
							{
								colorNum2 = 1;
							}
							clickSound.Play();
							SetScene();
						}
						else if (CheckTouchPos(color3Pos))
						{
							colorNum3++;
							if (colorNum3 >= 5)
							{
								colorNum3 = 1;
							}
							clickSound.Play();
							SetScene();
						}
						else if (CheckTouchPos(color4Pos))
						{
							colorNum4++;
							if (colorNum4 >= 5)
							{
								colorNum4 = 1;
							}
							clickSound.Play();
							SetScene();
						}
			
						if (colorNum1 == 2 && colorNum2 == 3 && colorNum3 == 1 && colorNum4 == 4)
						{
							StartCoroutine(DarkBoxAnime());
							return;
						}
					}
					else
					{
						// Unlocked box: the first tap opens it. A second tap takes the driver,
						// which disposes the box, or closes the box if the driver is already gone.
						if(itemLook)
						{
							if (GetItemStatus("DRIVER") == ORIGIN)
							{
								SetItemStatus("DARKBOX", DISPOSED, true);
								GotItemProcedure("DRIVER", true);
							}
							else
							{
								itemLook = false;
								shelfOpenSound.Play();
							}
						}
						else
						{
							itemLook = true;
							shelfOpenSound.Play();
						}
					}
				}
			}
			//DRIVER
			if (currentItemName == "DRIVER")
			{
				if (CheckTouchPos(allPos))
				{
					if (itemLook)
					{
						itemLook = false;
					}
					else
					{
						itemLook = true;
					}
				}
			}
			if (currentItemName == "DRIVER_MINUS")
			{
				if (CheckTouchPos(allPos))
				{
					if (itemLook)
					{
						itemLook = false;
					}
					else
					{
						itemLook = true;
					}
				}
			}

			if (currentItemName == "MAGICHAND")
			{
				if (CheckTouchPos(allPos))
				{
					if (itemLook)
					{
						itemLook = false;
					}
					else
					{
						itemLook = true;
					}
					// The hand redraws itself and returns, so the tail does not repeat the redraw.
					clickSound.Play();
					SetScene();
					return;
				}
			}
		}
		else
		{
			// With the camera selected, any tap in allPos in the room or a close-up takes a photo
			// before any other hit test.
			if (hotItemName == "CAMERA")
			{
				if(CheckTouchPos(allPos))
				{
					StartCoroutine(CameraFlashAnime());
					return;
				}
			}
			
			//シーン
			if (sceneName == "BLANK")
			{
				//FIRST ROOM
				if (directionName == "1N")
				{
					if(CheckTouchPos(doorPos))
					{
						// While CLOSED the door opens the north circle until power is on. Once the
						// door is open it leads to 2N, the other room.
						switch(doorOpen)
						{
							case CLOSED:
							if(!doorPowerGadget)
							{
								sceneName = "DARKCIRCLE_N";
							}
							break;
							
							case HALF:
                            case FULL:
                            directionName = "2N";
                            searchSound.Play();
                            SetScene();
                            return;
							
							default:
							break;
						}
					}
					else
                    {
                        // The area left of the door works the door once power is on, but only
                        // while HEAD is still in ORIGIN. The area to the right opens the bird
                        // close-up.
                        if(CheckTouchPos(leftPos) && doorPowerGadget && GetItemStatus("HEAD") == ORIGIN)
                        {
                            StartCoroutine(DoorAnime());
                            return;
                        }
                        if(CheckTouchPos(rightPos))
						{
                        	sceneName = "BIRD_O";
                    	}
					}
				}
				else if (directionName == "1E")
				{
					if(CheckTouchPos(doorPos))
					{
						switch(doorOpen)
						{
							case CLOSED:
							if(GetItemStatus("AXEHEAD") == ORIGIN)
							{
								sceneName = "DARKCIRCLE_E";
							}
							break;
							
							case HALF:
							// doorBottomPos is a sub-area of doorPos, so it is tested first and
							// only while BIRD_C is still there. The rest of the door opens
							// WALLNUMBER while drawerLock holds.
							if(CheckTouchPos(doorBottomPos) && GetItemStatus("BIRD_C") == ORIGIN)
							{
								sceneName = "DOOR_E_BOTTOM";
							}
							else if (drawerLock)
							{
								sceneName = "WALLNUMBER";
							}
							break;
							
							case FULL:
							//なし
							break;
							default:
							break;
						}	
					}
					if(CheckTouchPos(leftPos))
					{
						if(GetItemStatus("CAMERA") == ORIGIN)
						{
							sceneName = "FRAME_E";
						}
					}
				}
				else if (directionName == "1S")
				{
					if(CheckTouchPos(doorPos))
					{
						switch(doorOpen)
						{
							case CLOSED:
							if(GetItemStatus("SQUARE") == ORIGIN)
							{
								sceneName = "DARKCIRCLE_S";
							}
							break;
							
							case HALF:
							if(GetItemStatus("SQUARE") == ORIGIN)
							{
								sceneName = "DARKCIRCLE_S";
							}
							break;
							
							case FULL:
							//ハンマーを装備している時
							if (hotItemName == "HAMMER")
							{
								// Hammer taps 1 to 3 shake the wall, moving gadgetTrigger from 0
								// to 3. The fourth tap starts WallAnime, and endGadget keeps it
								// from starting twice. Without the hammer, the open door leads to
								// TARGET while the rings are locked.
								if (gadgetTrigger < 3)
								{
									StartCoroutine(MomentAnime("Room/1S_MOVE", 0.3f));
									Handheld.Vibrate();
									breakSound.Play();
									gadgetTrigger++;
									return;
								}
								else if (!endGadget)
								{
									endGadget = true;
									StartCoroutine(WallAnime());
									return;
								}
							}
							else if(treeRingsLock)
							{
								sceneName = "TARGET";
							}
							break;
							default:
							break;
						}
					}
				}
				else if (directionName == "1W")
				{
					if(CheckTouchPos(doorPos))
					{
						switch(doorOpen)
						{
							case CLOSED:
							if(GetItemStatus("AXESTICK") == ORIGIN)
							{
								sceneName = "DARKCIRCLE_W";
							}
							break;
							
							case HALF:
							if(CheckTouchPos(doorBottomPos) && GetItemStatus("HEAD") == ORIGIN)
							{
								sceneName = "DOOR_W_BOTTOM";
							}
							else
							{
								sceneName = "DARKCIRCLE_W";
							}
							break;
							
							case FULL:
							if(GetItemStatus("HEAD") == ORIGIN)
							{
								sceneName = "HEADLOCK";
							}
							break;
							
							
							default:
							break;
						}
					}
					// Both tests run after the door test, so the last matching assignment to
					// sceneName decides the close-up.
					if(CheckTouchPos(floorPos) && GetItemStatus("DARKBOX") == ORIGIN)
					{
						sceneName = "FLOOR";
					}
					else if(CheckTouchPos(leftPos) && GetItemStatus("CAMERA") == ORIGIN)
					{
						sceneName = "FRAME_W";
					}
					
				}
				
				//2TH ROOM
				if (directionName == "2N")
				{

					// Without the magic hand, tapping the bird toggles sceneLook and flashes one
					// of two move frames. With the hand selected, the hand is used up and the bird
					// is taken.
					if (CheckTouchPos(birdYPos))
					{
						if(GetItemStatus("BIRD_Y") == ORIGIN)
						{
							//スプリングローダーで取る
							if (hotItemName == "MAGICHAND")
							{
								SetItemStatus("MAGICHAND", DISPOSED , true);
								GotItemProcedure("BIRD_Y", true);
								return;
							}
							else
							{
								if (sceneLook)
								{
									sceneLook = false;
									StartCoroutine(MomentAnime("Room/2N_MOVE1", 0.3f));
									move2Sound.Play();
									return;
								}
								else
								{
									sceneLook = true;
									StartCoroutine(MomentAnime("Room/2N_MOVE2", 0.3f));
									move2Sound.Play();
									return;
								}
							}
						}
					}
				}
				else if (directionName == "2E")
				{
					if(treeGadget)
					{
						if(CheckTouchPos(floorTreePos) && GetItemStatus("STICK") == ORIGIN)
						{
							GotItemProcedure("STICK", true);
							return;
						}
						if(CheckTouchPos(potPos) && GetItemStatus("REDKEY") == ORIGIN)
						{
							// The rings always open from the pot at 2-2-2, whatever was dialled
							// before.
							num1 = num2 = num3 = 2; //6.3.1
							sceneName = "TREERINGS";
						}
					}
					else
					{
						if (CheckTouchPos(drawer1Pos) && GetItemStatus("BIRD_G") == ORIGIN)
						{
							sceneName = "DRAWER1";
						}
						else if (CheckTouchPos(drawer2Pos) && GetItemStatus("BIRD_G") == ORIGIN)
						{
							sceneName = "DRAWER2";
						}
						else if (CheckTouchPos(drawer3Pos) && GetItemStatus("MAGICHAND") == ORIGIN)
						{
							// The third drawer opens LOCK while drawerLock holds, and otherwise
							// opens directly with its own redraw.
							if (drawerLock)
							{
								sceneName = "LOCK";
							}
							else
							{
								sceneName = "DRAWER3OPEN";
								drawerSound.Play();
								SetScene();
								return;
							}
						}
						else if(CheckTouchPos(treePos) && hotItemName == "AXE")
						{
							StartCoroutine(TreeAnime());
							return;
						}
					}
				}
				else if (directionName == "2W")
				{
					//中央
					if (CheckTouchPos(centerPos))
					{
						if(GetItemStatus("DRIVER_MINUS") == ORIGIN)
						{
							sceneName = "SHELF";
						}
					}
				}
				else if (directionName == "2S")
				{
					if(CheckTouchPos(doorPos))
					{
						// The 2S door leads back to 1S, the first room.
						directionName = "1S";
						searchSound.Play();
						SetScene();
						return;
					}
					else if(CheckTouchPos(leftPos))
					{
						if(!screwGadget)
						{
							sceneName = "CIRCUIT";
						}		
					}
					else if(CheckTouchPos(rightPos))
					{
						// Placing SQUARE sets squareGadget. If the circuit is already finished,
						// this is the second of the two steps and DoorPower2Anime runs; otherwise
						// only a save follows. Once placed, the same area works the door while
						// power is on and HEAD is in ORIGIN.
						if(squareGadget)
						{
							if(doorPower2Gadget && GetItemStatus("HEAD") == ORIGIN)
							{
								StartCoroutine(DoorAnime());
								return;
							}
						}
						else
						{
							if(hotItemName == "SQUARE")
							{
								SetItemStatus("SQUARE", DISPOSED, true);
								squareGadget = true;
								clickSound.Play();
								SetScene();
								if(screwGadget)
								{
									StartCoroutine(DoorPower2Anime());
								}
								else
								{
									SaveData();
								}
								return;
							}
						}	
					}
				}
			}
			//シーン操作中------
			else
			{
				//headlock
				if(sceneName == "HEADLOCK")
				{
					// The padlock opens only with REDKEY selected; after that, the head is taken
					// with any tap.
					if(nankinLock)
					{
						//南京錠の場合
						if(CheckTouchPos(nankinPos))
						{
							if(hotItemName == "REDKEY")
							{
								nankinLock = false;
								keyChainSound.Play();
								SetItemStatus("REDKEY", DISPOSED, true);
								SaveData();
								SetScene();
								return;
							}
						}
					}
					else
					{
						if(CheckTouchPos(allPos))
						{
							if(GetItemStatus("HEAD") == ORIGIN)
							{
								GotItemProcedure("HEAD", true);
								return;
							}
						}
					}
				}
					

				if(sceneName == "BIRD_O")
				{
					//textを表示
					if (CheckTouchPos(allPos) && japanMode && Maio.CanShow())
					{
						// The hint is the first unmet step in a fixed order, giving nowTips 1 to
						// 10; for example, with the box solved and door power off it is 2. The
						// prompt is offered only in Japanese mode and only when maio has an ad
						// ready.
						tipsNum = 0;
						searchSound.Play();
						if(darkBoxLock)
						{
							nowTips = 1;
						}
						else if(!doorPowerGadget)
						{
							nowTips = 2;
						}
						else if(drawerLock)
						{
							nowTips = 3;
						}
						else if(GetItemStatus("BIRD_M") == ORIGIN || GetItemStatus("BIRD_C") == ORIGIN || GetItemStatus("BIRD_G") == ORIGIN || GetItemStatus("BIRD_Y") == ORIGIN)
						{
							nowTips = 4;
						}
						else if(!shelfGadget)
						{
							nowTips = 5;
						}
						else if(!screwGadget)
						{
							nowTips = 6;
						}
						else if(GetItemStatus("SQUARE") != DISPOSED)
						{
							nowTips = 7;
						}
						else if(!treeGadget)
						{
							nowTips = 8;
						}
						else if(treeRingsLock)
						{
							nowTips = 9;
						}
						else
						{
							nowTips = 10;
						}
						ShowAlert(TIPS_SELECT);
						return;
					}
				}

				if (sceneName == "SHELF")
				{
					if (shelfGadget)
					{
						if (CheckTouchPos(cuppieBoxPos))
						{
							if(GetItemStatus("DRIVER_MINUS") == ORIGIN)
							{
								GotItemProcedure("DRIVER_MINUS", true);
								return;
							}
						}
					}
					else
					{
						// Tapping a slot first returns whichever bird occupies it to OWNED,
						// checking C, G, Y, then M. It then drops the selected bird there. A bird
						// taken from another slot leaves it because its status is overwritten.
						// With nothing selected, the tap just empties the slot.
						if (CheckTouchPos(shelf1Pos))
						{
							bool flag = false;
							
							if(GetItemStatus("BIRD_C") == PLACED)
							{
								flag = true;
								SetItemStatus("BIRD_C", OWNED, false);
							}
							else if(GetItemStatus("BIRD_G") == PLACED)
							{
								flag = true;
								SetItemStatus("BIRD_G", OWNED, false);
							}
							else if(GetItemStatus("BIRD_Y") == PLACED)
							{
								flag = true;
								SetItemStatus("BIRD_Y", OWNED, false);
							}
							else if(GetItemStatus("BIRD_M") == PLACED)
							{
								flag = true;
								SetItemStatus("BIRD_M", OWNED, false);
							}
							
							if(hotItemName == "BIRD_M")
							{
								SetItemStatus("BIRD_M", PLACED, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_C")
							{
								SetItemStatus("BIRD_C", PLACED, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_G")
							{
								SetItemStatus("BIRD_G", PLACED, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_Y")
							{
								SetItemStatus("BIRD_Y", PLACED, true);
								dropSound.Play();
							}
							else if(flag)
							{
								flag = false;
								dropSound.Play();
							}
							SetScene();
							SaveData();
						}
						else if (CheckTouchPos(shelf2Pos))
						{
							// Slots 2 to 4 repeat the slot 1 rules with PLACED2 to PLACED4.
							bool flag = false;
							
							if(GetItemStatus("BIRD_C") == PLACED2)
							{
								flag = true;
								SetItemStatus("BIRD_C", OWNED, false);
							}
							else if(GetItemStatus("BIRD_G") == PLACED2)
							{
								flag = true;
								SetItemStatus("BIRD_G", OWNED, false);
							}
							else if(GetItemStatus("BIRD_Y") == PLACED2)
							{
								flag = true;
								SetItemStatus("BIRD_Y", OWNED, false);
							}
							else if(GetItemStatus("BIRD_M") == PLACED2)
							{
								flag = true;
								SetItemStatus("BIRD_M", OWNED, false);
							}
							
							if(hotItemName == "BIRD_M")
							{
								SetItemStatus("BIRD_M", PLACED2, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_C")
							{
								SetItemStatus("BIRD_C", PLACED2, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_G")
							{
								SetItemStatus("BIRD_G", PLACED2, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_Y")
							{
								SetItemStatus("BIRD_Y", PLACED2, true);
								dropSound.Play();
							}
							else if(flag)
							{
								flag = false;
								dropSound.Play();
							}
							SetScene();
							SaveData();
						}
						else if (CheckTouchPos(shelf3Pos))
						{
							bool flag = false;
							
							if(GetItemStatus("BIRD_C") == PLACED3)
							{
								flag = true;
								SetItemStatus("BIRD_C", OWNED, false);
							}
							else if(GetItemStatus("BIRD_G") == PLACED3)
							{
								flag = true;
								SetItemStatus("BIRD_G", OWNED, false);
							}
							else if(GetItemStatus("BIRD_Y") == PLACED3)
							{
								flag = true;
								SetItemStatus("BIRD_Y", OWNED, false);
							}
							else if(GetItemStatus("BIRD_M") == PLACED3)
							{
								flag = true;
								SetItemStatus("BIRD_M", OWNED, false);
							}
							
							if(hotItemName == "BIRD_M")
							{
								SetItemStatus("BIRD_M", PLACED3, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_C")
							{
								SetItemStatus("BIRD_C", PLACED3, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_G")
							{
								SetItemStatus("BIRD_G", PLACED3, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_Y")
							{
								SetItemStatus("BIRD_Y", PLACED3, true);
								dropSound.Play();
							}
							else if(flag)
							{
								flag = false;
								dropSound.Play();
							}
							SetScene();
							SaveData();
						}
						else if (CheckTouchPos(shelf4Pos))
						{
							bool flag = false;
							
							if(GetItemStatus("BIRD_C") == PLACED4)
							{
								flag = true;
								SetItemStatus("BIRD_C", OWNED, false);
							}
							else if(GetItemStatus("BIRD_G") == PLACED4)
							{
								flag = true;
								SetItemStatus("BIRD_G", OWNED, false);
							}
							else if(GetItemStatus("BIRD_Y") == PLACED4)
							{
								flag = true;
								SetItemStatus("BIRD_Y", OWNED, false);
							}
							else if(GetItemStatus("BIRD_M") == PLACED4)
							{
								flag = true;
								SetItemStatus("BIRD_M", OWNED, false);
							}
							
							if(hotItemName == "BIRD_M")
							{
								SetItemStatus("BIRD_M", PLACED4, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_C")
							{
								SetItemStatus("BIRD_C", PLACED4, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_G")
							{
								SetItemStatus("BIRD_G", PLACED4, true);
								dropSound.Play();
							}
							else if(hotItemName == "BIRD_Y")
							{
								SetItemStatus("BIRD_Y", PLACED4, true);
								dropSound.Play();
							}
							else if(flag)
							{
								flag = false;
								dropSound.Play();
							}
							SetScene();
							SaveData();
						}
						// Checked after every tap in the closed shelf: BIRD_Y, C, M and G in slots
						// 1 to 4 start ShelfAnime.
						if ((GetItemStatus("BIRD_Y") == PLACED) && (GetItemStatus("BIRD_C") == PLACED2) && (GetItemStatus("BIRD_M") == PLACED3) && (GetItemStatus("BIRD_G") == PLACED4) && (!shelfGadget))
						{
							StartCoroutine(ShelfAnime());
							return;
						}
					}
				}
				if (sceneName == "TREERINGS")
				{
					if (treeRingsLock)
					{
						// Three areas cycle the rings, each 0 to 7 and back to 0: treeInPos moves
						// num1, treeMidPos num2, and any other tap in allPos num3. treeInPos lies
						// inside treeMidPos, so it is tested first. The rings open at 6-3-1, but
						// only once doorPower2Gadget is set.
						if (CheckTouchPos(treeInPos))
						{
							clickSound.Play();
							num1++;
							if (num1 > 7)
							{
								num1 = 0;
							}
							SetScene();
							if((num1 == 6) && (num2 == 3) && (num3 == 1) && (doorPower2Gadget == true))
							{
								StartCoroutine(TreeRingsAnime());
							}
							return;
						}
						else if (CheckTouchPos(treeMidPos))
						{
							clickSound.Play();
							num2++;
							if (num2 > 7)
							{
								num2 = 0;
							}
							SetScene();
							if((num1 == 6) && (num2 == 3) && (num3 == 1) && (doorPower2Gadget == true))
							{
								StartCoroutine(TreeRingsAnime());
							}
							return;
						}
						else if (CheckTouchPos(allPos))
						{
							clickSound.Play();
							num3++;
							if (num3 > 7)
							{
								num3 = 0;
							}
							SetScene();
							if((num1 == 6) && (num2 == 3) && (num3 == 1) && (doorPower2Gadget == true))
							{
								StartCoroutine(TreeRingsAnime());
							}
							return;
						}
					}
					else
					{
						//アイテムが手に入ったら次のシーンへ
						if (CheckTouchPos(allPos))
						{
							if(sceneLook)
							{
								if(GetItemStatus("REDKEY") == ORIGIN)
								{
									GotItemProcedure("REDKEY", true);
									return;
								}
							}
							else
							{
								shelfOpenSound.Play();
								sceneLook = true;
								SetScene();
								return;
							}
						}
					}
				}
				if (sceneName == "LOCK")
				{
					// The button flashes LOCK_ON and, at 4-5-4-3, starts DrawerAnime. Digit taps
					// advance 0 to 9 and back to 0, then fall through to the tail redraw.
					if (CheckTouchPos(buttonPos))
					{
						clickSound.Play();
						StartCoroutine(MomentAnime("CloseUp/LOCK_ON", 0.3f));
						if (num1 == 4 && num2 == 5 && num3 == 4 && num4 == 3)
						{
						    StartCoroutine(DrawerAnime());
						}
						return;
					}
					else if (CheckTouchPos(num1Pos))
					{
						clickSound.Play();
						num1++;
						if (num1 > 9)
						{
							num1 = 0;
						}
					}
					else if (CheckTouchPos(num2Pos))
					{
						clickSound.Play();
						num2++;
						if (num2 > 9)
						{
							num2 = 0;
						}
					}
					else if (CheckTouchPos(num3Pos))
					{
						clickSound.Play();
						num3++;
						if (num3 > 9)
						{
							num3 = 0;
						}
					}
					else if (CheckTouchPos(num4Pos))
					{
						clickSound.Play();
						num4++;
						if (num4 > 9)
						{
							num4 = 0;
						}
					}
				}
                
				// With SCREW selected, an empty hole takes a plus screw for one from amtPlus, a
				// minus screw is swapped for it, and a plus screw is taken back. With SCREW_MINUS
				// selected, an empty hole gets MINUSY, MINUSY turns to MINUST, MINUST is taken
				// out, and a plus screw is swapped. With nothing selected, a screw is taken out,
				// except that MINUSY turns to MINUST. Example: amtMinus 2, minus into an empty
				// hole gives MINUSY and amtMinus 1, then MINUST, then NONE and 2.
				if (sceneName == "CIRCUIT" && !screwGadget)
				{
					//上下のキーで穴にプラス（朱）かマイナス（青）
					if (CheckTouchPos(hole1Pos))
					{
						if (hotItemName == "SCREW")
						{
							switch (hole1)
							{
								case NONE: //0
									amtPlus--;
									hole1 = PLUS;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
									hole1 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtPlus--;
								amtMinus++;
								hole1 = PLUS;
								clickSound.Play();
								break;
								case MINUSY: //2
									amtPlus--;
								amtMinus++;
								hole1 = PLUS;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else if (hotItemName == "SCREW_MINUS")
						{
							switch (hole1)
							{
								case NONE: //0
									amtMinus--;
									hole1 = MINUSY;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
								amtMinus--;
								hole1 = MINUSY;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole1 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole1 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else
						{
							switch (hole1)
							{
								case NONE: //0
								break;
								case PLUS: //1
									amtPlus++;
									hole1 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole1 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole1 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						//plusもminusも0に
						if ((amtPlus <= 0) && (GetItemStatus("SCREW") != DISPOSED))
						{
							// A count at 0 or below is clamped and its item disposed; a positive
							// count sets OWNED again. Both calls pass clearSelect true, so a tap
							// on a hole usually drops the selected screw and it has to be picked
							// again.
							amtPlus = 0;
							SetItemStatus("SCREW", DISPOSED, true);
						}
						else if (amtPlus > 0)
						{
							SetItemStatus("SCREW", OWNED, true);
						}
						if ((amtMinus <= 0) && (GetItemStatus("SCREW_MINUS") != DISPOSED))
						{
							amtMinus = 0;
							SetItemStatus("SCREW_MINUS", DISPOSED, true);
						}
						else if (amtMinus > 0)
						{
							SetItemStatus("SCREW_MINUS", OWNED, true);
						}
						SetScene();
						SaveData();

						// The finished circuit is MINUST, MINUST, PLUS, MINUSY, PLUS in holes 1 to
						// 5. It sets screwGadget once, and if SQUARE is already placed
						// DoorPower2Anime follows.
						if ((hole1 == MINUST) && (hole2 == MINUST) && (hole3 == PLUS) && (hole4 == MINUSY) && (hole5 == PLUS) && (screwGadget == false))
						{
							screwGadget = true;
							StartCoroutine(ShortAnime());
								
							if (squareGadget == true)
							{
								StartCoroutine(DoorPower2Anime());
							}
							else
							{
								SaveData();
							}
						}
						return;
					}
					else if (CheckTouchPos(hole2Pos))
					{
						// Holes 2 to 5 repeat the hole1 rules on their own field and check the
						// same finished pattern.
						if (hotItemName == "SCREW")
						{
							switch (hole2)
							{
								case NONE: //0
									amtPlus--;
									hole2 = PLUS;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
									hole2 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtPlus--;
								amtMinus++;
								hole2 = PLUS;
								clickSound.Play();
								break;
								case MINUSY: //2
									amtPlus--;
								amtMinus++;
								hole2 = PLUS;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else if (hotItemName == "SCREW_MINUS")
						{
							switch (hole2)
							{
								case NONE: //0
									amtMinus--;
									hole2 = MINUSY;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
								amtMinus--;
								hole2 = MINUSY;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole2 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole2 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else
						{
							switch (hole2)
							{
								case NONE: //0
								break;
								case PLUS: //1
									amtPlus++;
									hole2 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole2 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole2 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						//plusもminusも0に
						if ((amtPlus <= 0) && (GetItemStatus("SCREW") != DISPOSED))
						{
							amtPlus = 0;
							SetItemStatus("SCREW", DISPOSED, true);
						}
						else if (amtPlus > 0)
						{
							SetItemStatus("SCREW", OWNED, true);
						}
						if ((amtMinus <= 0) && (GetItemStatus("SCREW_MINUS") != DISPOSED))
						{
							amtMinus = 0;
							SetItemStatus("SCREW_MINUS", DISPOSED, true);
						}
						else if (amtMinus > 0)
						{
							SetItemStatus("SCREW_MINUS", OWNED, true);
						}
						SetScene();
						SaveData();

						if ((hole1 == MINUST) && (hole2 == MINUST) && (hole3 == PLUS) && (hole4 == MINUSY) && (hole5 == PLUS) && (screwGadget == false))
						{
							screwGadget = true;
							StartCoroutine(ShortAnime());
								
							if (squareGadget == true)
							{
								StartCoroutine(DoorPower2Anime());
							}
							else
							{
								SaveData();
							}
						}
						return;
					}
					else if (CheckTouchPos(hole3Pos))
					{
						if (hotItemName == "SCREW")
						{
							switch (hole3)
							{
								case NONE: //0
									amtPlus--;
									hole3 = PLUS;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
									hole3 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtPlus--;
								amtMinus++;
								hole3 = PLUS;
								clickSound.Play();
								break;
								case MINUSY: //2
									amtPlus--;
								amtMinus++;
								hole3 = PLUS;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else if (hotItemName == "SCREW_MINUS")
						{
							switch (hole3)
							{
								case NONE: //0
									amtMinus--;
									hole3 = MINUSY;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
								amtMinus--;
								hole3 = MINUSY;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole3 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole3 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else
						{
							switch (hole3)
							{
								case NONE: //0
								break;
								case PLUS: //1
									amtPlus++;
									hole3 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole3 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole3 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						//plusもminusも0に
						if ((amtPlus <= 0) && (GetItemStatus("SCREW") != DISPOSED))
						{
							amtPlus = 0;
							SetItemStatus("SCREW", DISPOSED, true);
						}
						else if (amtPlus > 0)
						{
							SetItemStatus("SCREW", OWNED, true);
						}
						if ((amtMinus <= 0) && (GetItemStatus("SCREW_MINUS") != DISPOSED))
						{
							amtMinus = 0;
							SetItemStatus("SCREW_MINUS", DISPOSED, true);
						}
						else if (amtMinus > 0)
						{
							SetItemStatus("SCREW_MINUS", OWNED, true);
						}
						SetScene();
						SaveData();

						if ((hole1 == MINUST) && (hole2 == MINUST) && (hole3 == PLUS) && (hole4 == MINUSY) && (hole5 == PLUS) && (screwGadget == false))
						{
							screwGadget = true;
							StartCoroutine(ShortAnime());
							
							if (squareGadget == true)
							{
								StartCoroutine(DoorPower2Anime());
							}
							else
							{
								SaveData();
							}
						}
						return;
					}
					else if (CheckTouchPos(hole4Pos))
					{
						if (hotItemName == "SCREW")
						{
							switch (hole4)
							{
								case NONE: //0
									amtPlus--;
									hole4 = PLUS;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
									hole4 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtPlus--;
								amtMinus++;
								hole4 = PLUS;
								clickSound.Play();
								break;
								case MINUSY: //2
									amtPlus--;
								amtMinus++;
								hole4 = PLUS;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else if (hotItemName == "SCREW_MINUS")
						{
							switch (hole4)
							{
								case NONE: //0
									amtMinus--;
									hole4 = MINUSY;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
								amtMinus--;
								hole4 = MINUSY;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole4 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole4 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else
						{
							switch (hole4)
							{
								case NONE: //0
								break;
								case PLUS: //1
									amtPlus++;
									hole4 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole4 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole4 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						//plusもminusも0に
						if ((amtPlus <= 0) && (GetItemStatus("SCREW") != DISPOSED))
						{
							amtPlus = 0;
							SetItemStatus("SCREW", DISPOSED, true);
						}
						else if (amtPlus > 0)
						{
							SetItemStatus("SCREW", OWNED, true);
						}
						if ((amtMinus <= 0) && (GetItemStatus("SCREW_MINUS") != DISPOSED))
						{
							amtMinus = 0;
							SetItemStatus("SCREW_MINUS", DISPOSED, true);
						}
						else if (amtMinus > 0)
						{
							SetItemStatus("SCREW_MINUS", OWNED, true);
						}
						SetScene();
						SaveData();

						if ((hole1 == MINUST) && (hole2 == MINUST) && (hole3 == PLUS) && (hole4 == MINUSY) && (hole5 == PLUS) && (screwGadget == false))
						{
							screwGadget = true;
							StartCoroutine(ShortAnime());	
							if (squareGadget == true)
							{
								StartCoroutine(DoorPower2Anime());
							}
							else
							{
								SaveData();
							}
						}
						return;
					}
					else if (CheckTouchPos(hole5Pos))
					{
						if (hotItemName == "SCREW")
						{
							switch (hole5)
							{
								case NONE: //0
									amtPlus--;
									hole5 = PLUS;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
									hole5 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtPlus--;
								amtMinus++;
								hole5 = PLUS;
								clickSound.Play();
								break;
								case MINUSY: //2
									amtPlus--;
								amtMinus++;
								hole5 = PLUS;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else if (hotItemName == "SCREW_MINUS")
						{
							switch (hole5)
							{
								case NONE: //0
									amtMinus--;
									hole5 = MINUSY;
								clickSound.Play();
								break;
								case PLUS: //1
									amtPlus++;
								amtMinus--;
								hole5 = MINUSY;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole5 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole5 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						else
						{
							switch (hole5)
							{
								case NONE: //0
								break;
								case PLUS: //1
									amtPlus++;
									hole5 = NONE;
								clickSound.Play();
								break;
								case MINUST: //3
									amtMinus++;
									hole5 = NONE;
								clickSound.Play();
								break;
								case MINUSY: //2
									hole5 = MINUST;
								clickSound.Play();
								break;
								default:
								break;
							}
						}
						//plusもminusも0に
						if ((amtPlus <= 0) && (GetItemStatus("SCREW") != DISPOSED))
						{
							amtPlus = 0;
							SetItemStatus("SCREW", DISPOSED, true);
						}
						else if (amtPlus > 0)
						{
							SetItemStatus("SCREW", OWNED, true);
						}
						if ((amtMinus <= 0) && (GetItemStatus("SCREW_MINUS") != DISPOSED))
						{
							amtMinus = 0;
							SetItemStatus("SCREW_MINUS", DISPOSED, true);
						}
						else if (amtMinus > 0)
						{
							SetItemStatus("SCREW_MINUS", OWNED, true);
						}
						SetScene();
						SaveData();

						if ((hole1 == MINUST) && (hole2 == MINUST) && (hole3 == PLUS) && (hole4 == MINUSY) && (hole5 == PLUS) && (screwGadget == false))
						{
							screwGadget = true;
							StartCoroutine(ShortAnime());
							
							if (squareGadget == true)
							{
								StartCoroutine(DoorPower2Anime());
							}
							else
							{
								SaveData();
							}
						}
						return;
					}
				}
				if(sceneName == "DRAWER2")
				{
					//アイテムが手に入ったら次のシーンへ
					if (CheckTouchPos(allPos) && GetItemStatus("BIRD_G") == ORIGIN)
					{
						// Pickup close-ups: one tap in the area takes the item while it is still
						// in ORIGIN and switches to its item view.
						GotItemProcedure("BIRD_G", true);
					}
				}
				if(sceneName == "DRAWER3OPEN")
				{
					//アイテムが手に入ったら次のシーンへ
					if (CheckTouchPos(allPos) && GetItemStatus("MAGICHAND") == ORIGIN)
					{
						GotItemProcedure("MAGICHAND", true);
					}
				}
				if(sceneName == "DOOR_W_BOTTOM")
				{
					//鳥が手に入ったら次へ
					if (CheckTouchPos(allPos) && GetItemStatus("BIRD_M") == ORIGIN)
					{
						GotItemProcedure("BIRD_M", true);
					}
				}
				if(sceneName == "DOOR_E_BOTTOM")
				{
					if (CheckTouchPos(allPos) && GetItemStatus("BIRD_C") == ORIGIN)
					{
						GotItemProcedure("BIRD_C", true);
					}
				}
				if(sceneName == "FLOOR")
				{
					//アイテムが手に入ったら次のシーンへ
					if (CheckTouchPos(allPos) && GetItemStatus("DARKBOX") == ORIGIN)
					{
						GotItemProcedure("DARKBOX", true);
					}
				}
				if(sceneName == "FRAME_E")
				{
					//アイテムが手に入ったら次のシーンへ
					if (CheckTouchPos(centerPos) && GetItemStatus("CAMERA") == ORIGIN)
					{
						// The camera is taken only with a tap in centerPos, not anywhere in
						// allPos.
						GotItemProcedure("CAMERA", true);
					}
				}
				if(sceneName == "DARKCIRCLE_N")
				{
					if (lidN)
					{
						// A removed screw goes to the hand. The screw item is marked OWNED with
						// clearSelect false, so the driver stays selected for the second screw.
						// When the wall's other screw is already out, LidAnime removes the lid.
						if (CheckTouchPos(screwRPos) && hotItemName == "DRIVER" && screwNR == true)
						{
							screwSound.Play();
							screwNR = false;
							amtPlus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwNL == false)
							{
								StartCoroutine(LidAnime());
							}
							return;
						}
						else if (CheckTouchPos(screwLPos) && hotItemName == "DRIVER" && screwNL == true)
						{
							screwSound.Play();
							screwNL = false;
							amtPlus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwNR == false)
							{
								StartCoroutine(LidAnime());
							}
							//SCREW　LEFT
							return;
						}
					}
					else if (CheckTouchPos(centerPos))
					{
						// With the north lid off, the centre switches on door power once, through
						// DoorPowerAnime.
						if(doorPowerGadget == false)
						{
							gameSound.Play();
							StartCoroutine(MomentAnime("CloseUp/DARKCIRCLE_N_ON", 0.3f));
							StartCoroutine(DoorPowerAnime());
							return;
						}
					}
				}

				if(sceneName == "DARKCIRCLE_E")
				{
					if (lidE)
					{
						// The east wall mixes screw types: the right screw needs DRIVER_MINUS and
						// the left needs DRIVER.
						if (CheckTouchPos(screwRPos) && hotItemName == "DRIVER_MINUS" && screwER == true)
						{
							screwSound.Play();
							screwER = false;
							amtMinus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwEL == false)
							{
								StartCoroutine(LidAnime());
							}
							return;
						}
						else if (CheckTouchPos(screwLPos) && hotItemName == "DRIVER" && screwEL == true)
						{
							screwSound.Play();
							screwEL = false;
							amtPlus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwER == false)
							{
								StartCoroutine(LidAnime());
							}
							//SCREW　LEFT
							return;
						}
					}
					else if(CheckTouchPos(allPos))
					{
						//アイテムが手に入ったら次のシーンへ
						if(GetItemStatus("AXEHEAD") == ORIGIN)
						{
							GotItemProcedure("AXEHEAD", true);
							return;
						}
					}
				}


				if(sceneName == "DARKCIRCLE_S")
				{
					if (lidS)
					{
						// The south wall takes the minus driver on both sides.
						if (CheckTouchPos(screwRPos) && hotItemName == "DRIVER_MINUS" && screwSR == true)
						{
							screwSound.Play();
							screwSR = false;
							amtMinus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwSL == false)
							{
								StartCoroutine(LidAnime());
							}
							return;
						}
						else if (CheckTouchPos(screwLPos) && hotItemName == "DRIVER_MINUS" && screwSL == true)
						{
							screwSound.Play();
							screwSL = false;
							amtMinus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwSR == false)
							{
								StartCoroutine(LidAnime());
							}
							//SCREW　LEFT
							return;
						}
					}
					else if (CheckTouchPos(allPos))
					{
						//アイテムが手に入ったら次のシーンへ
						if(GetItemStatus("SQUARE") == ORIGIN)
						{
							GotItemProcedure("SQUARE", true);
							return;
						}
					}
				}
				
				
				if (sceneName == "DARKCIRCLE_W")
				{
					if (lidW)
					{
						// The west wall mirrors the east: the right screw needs DRIVER and the
						// left needs DRIVER_MINUS.
						if (CheckTouchPos(screwRPos) && hotItemName == "DRIVER" && screwWR == true)
						{
							screwSound.Play();
							screwWR = false;
							amtPlus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwWL == false)
							{
								StartCoroutine(LidAnime());
							}
							return;
						}
						else if (CheckTouchPos(screwLPos) && hotItemName == "DRIVER_MINUS" && screwWL == true)
						{
							screwSound.Play();
							screwWL = false;
							amtMinus++;
							if (amtPlus >= 1 && GetItemStatus("SCREW") != OWNED)
							{
								SetItemStatus("SCREW", OWNED ,false);
							}
							if (amtMinus >= 1 && GetItemStatus("SCREW_MINUS") != OWNED)
							{
								SetItemStatus("SCREW_MINUS", OWNED ,false);
							}
							SetScene();
							SaveData();
							if (screwWR == false)
							{
								StartCoroutine(LidAnime());
							}
							//SCREW　LEFT
							return;
						}
					}
					else if (CheckTouchPos(allPos))
					{
						//アイテムが手に入ったら次のシーンへ
						if(GetItemStatus("AXESTICK") == ORIGIN)
						{
							GotItemProcedure("AXESTICK", true);
							return;
						}
					}
				}
			}
		}



		// Reached only when no branch returned. Every tap in allPos sounds, and the view is
		// redrawn from the updated state.
		if(CheckTouchPos(allPos))
		{
			searchSound.Play();
		}
		SetScene();
	}

	//FIRST-------------
	IEnumerator CameraFlashAnime()
	{
		// A white flash fades over 0.5 s: alpha = time / 0.5 falls from 1, and the loop ends once
		// it turns negative, about 30 frames at 60 fps.
		disabledUI = true;

		cameraSound.Play();

		time = fadetime = 0.5f;
		fadingAlpha = 1f;
		fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
		fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		while (fadingAlpha >= 0f)
		{
			time -= Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			fadingAlpha = (time / fadetime);
			fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		}

		disabledUI = false;

		// The photo is taken after the flash from the paths of the last SetScene. Layer 9 is not
		// copied because it holds the frame.
		photoImg0 = photoImg1 = photoImg2 = photoImg3 = photoImg4 = photoImg5 = photoImg6 = photoImg7 = photoImg8 = "BLANK";

		photoImg0 = baseStr;
		photoImg1 = ol1Str;
		photoImg2 = ol2Str;
		photoImg3 = ol3Str;
		photoImg4 = ol4Str;
		photoImg5 = ol5Str;
		photoImg6 = ol6Str;
		photoImg7 = ol7Str;
		photoImg8 = ol8Str;
		

		ClearSelectedItemBox();
		SaveData();
		SetScene();
	}
	IEnumerator TreeAnime()
	{
		disabledUI = true;
		Handheld.Vibrate();
		treeCutSound.Play();

		time = fadetime = 0.5f;
		fadingAlpha = 1f;
		fadingSprite.sprite = Resources.Load<Sprite>("ETC/BROWN");
		// The cut tree is drawn straight onto the base under the brown mask. The closing SetScene
		// then shows the cut tree with or without the stick.
		SetSceneImage("Room/2E_TREECUT", 0);
		treeGadget = true;
		fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		yield return new WaitForSeconds(0.5f);
		while (fadingAlpha >= 0f)
		{
			time -= Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			fadingAlpha = (time / fadetime);
			fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		}
		disabledUI = false;

		SetItemStatus("AXE", DISPOSED, true);
		SaveData();
		SetScene();
	}
	IEnumerator ShortAnime()
	{
		// Only a delayed sound; it runs next to DoorPower2Anime when both apply.
		yield return new WaitForSeconds(0.3f);
		shortSound.Play();
	}

	IEnumerator WallAnime()
	{
		disabledUI = true;
		Handheld.Vibrate();
		breakSound.Play();

		// Frames go to layer 8 above the scene. The last frame is also copied to layer 0, so it
		// stays once layer 8 is cleared. Timing: 15 frames 0.01 s apart (each wait lasts at least
		// one frame), a 2 s hold, the final break, then 2 s before EndAnime. Input stays blocked
		// from here on.
		SetSceneImage("Room/1S_MOVE", 8);

		yield return new WaitForSeconds(0.3f);
		SetScene();

		yield return new WaitForSeconds(0.6f);
		warpSound.Play();
		SetSceneImage("Anime/WALLANIME00", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME01", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME02", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME03", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME04", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME05", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME06", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME07", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME08", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME09", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME10", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME11", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME12", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME13", 8);

		yield return new WaitForSeconds(0.01f);
		SetSceneImage("Anime/WALLANIME14", 8);

		yield return new WaitForSeconds(2f);

		Handheld.Vibrate();
		breakSound.Play();

		SetSceneImage("Anime/WALLANIME15", 8);
		SetSceneImage("Anime/WALLANIME15", 0);
		wallBroken = true;

		yield return new WaitForSeconds(2f);
		ClearSceneImage(8);
		EndAnime();
	}

	IEnumerator DoorAnime()
	{
		disabledUI = true;

		gameSound.Play();

		// The button frame is chosen by directionName, so this coroutine serves 1N and, for any
		// other direction, 2S.
		if(directionName == "1N")
		{
			SetSceneImage("Room/1N_BTN_ON", 8);
		}
		else
		{
			SetSceneImage("Room/2S_BTN_ON", 8);
		}
		yield return new WaitForSeconds(0.3f);

		ol8Sprite.sprite = null;
		airLockSound.Play();
		if(directionName == "1N")
		{
			// Closing plays frames 9 down to 1 and opening plays 1 up to 9, 0.05 s apart. The last
			// frame is also written to layer 0 so the end state stays after layer 8 is cleared.
			if(doorOpen == HALF || doorOpen == FULL)
			{
				yield return new WaitForSeconds(0.3f);
				SetSceneImage("Room/1N_OPEN9", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN8", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN7", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN6", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN5", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN4", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN3", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN2", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN1", 8);
				SetSceneImage("Room/1N_OPEN1", 0);
				yield return new WaitForSeconds(0.05f);
				ClearSceneImage(8);
			}
			else
			{
				yield return new WaitForSeconds(0.3f);
				SetSceneImage("Room/1N_OPEN1", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN2", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN3", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN4", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN5", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN6", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN7", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN8", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/1N_OPEN9", 8);
				SetSceneImage("Room/1N_OPEN9", 0);
				yield return new WaitForSeconds(0.05f);
				ClearSceneImage(8);
			}
		}
		else
		{
			if(doorOpen == FULL)
			{
				yield return new WaitForSeconds(0.3f);
				SetSceneImage("Room/2S_OPEN9", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN8", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN7", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN6", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN5", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN4", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN3", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN2", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN1", 8);
				SetSceneImage("Room/2S_OPEN1", 0);
				yield return new WaitForSeconds(0.05f);
				ClearSceneImage(8);
			}
			else
			{
				yield return new WaitForSeconds(0.3f);
				SetSceneImage("Room/2S_OPEN1", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN2", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN3", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN4", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN5", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN6", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN7", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN8", 8);
				yield return new WaitForSeconds(0.05f);
				SetSceneImage("Room/2S_OPEN9", 8);
				SetSceneImage("Room/2S_OPEN9", 0);
				yield return new WaitForSeconds(0.05f);
				ClearSceneImage(8);
			}
		}
		disabledUI = false;

		// doorOpen changes only after the animation, because SetScene picks the door sprite from
		// it. Example: 2S at HALF plays frames 1 to 9 and becomes FULL.
		if(directionName == "1N")
		{
			if(doorOpen == HALF || doorOpen == FULL)
			{
				doorOpen = CLOSED;
				
			}
			else
			{
				doorOpen = HALF;

			}
		}
		else
		{
			if(doorOpen == FULL)
			{
				doorOpen = HALF;

				
			}
			else
			{
				doorOpen = FULL;
				
			}
		}

		ClearSelectedItemBox();
		SetScene();
		SaveData();
	}

	IEnumerator DrawerAnime()
	{
		// Blocks input for 1 s, then clears drawerLock and opens the drawer close-up directly.
		disabledUI = true;
		yield return new WaitForSeconds(0.5f);
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		drawerSound.Play();

		drawerLock = false;
		sceneName = "DRAWER3OPEN";
		SetScene();
		SaveData();
	}
	IEnumerator TreeRingsAnime()
	{
		disabledUI = true;
		yield return new WaitForSeconds(0.5f);
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		shelfOpenSound.Play();

		treeRingsLock = false;
		sceneLook = true;
		SetScene();
		SaveData();
	}
	IEnumerator ShelfAnime()
	{
		disabledUI = true;
		yield return new WaitForSeconds(1f);
		time = fadetime = 0.2f;
		fadingAlpha = 1f;
		fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
		// SHELF_COLOR goes to layer 5, above the four bird overlays on layers 1 to 4, while the
		// white mask fades over 0.2 s.
		SetSceneImage("CloseUp/SHELF_COLOR", 5);
		sceneChangeSound.Play();
		fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		yield return new WaitForSeconds(0.5f);
		while (fadingAlpha >= 0f)
		{
			time -= Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			fadingAlpha = (time / fadetime);
			fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		}
		yield return new WaitForSeconds(1f);
		gadgetSound.Play();
		yield return new WaitForSeconds(1f);
		disabledUI = false;
		shelfOpenSound.Play();
		shelfGadget = true;
		SetScene();
		SaveData();
	}
	IEnumerator DoorPowerAnime()
	{
		disabledUI = true;
		// Sets the flag first and returns to the 1N room view, drawing the uncovered circle
		// directly. After 1 s it redraws to show the powered button.
		doorPowerGadget = true;
		yield return new WaitForSeconds(0.5f);
		sceneName = "BLANK";
		SetSceneImage("Room/1N_CIRCLEOPEN", 0);
		yield return new WaitForSeconds(1f);
		disabledUI = false;
		sceneChangeSound.Play();
		SetScene();
		SaveData();
	}
	IEnumerator DoorPower2Anime()
	{
		// Runs when both the circuit and the square are done, from whichever came second. It
		// returns to the room, turns 2S power on and disposes any leftover screws.
		disabledUI = true;
		
		yield return new WaitForSeconds(0.3f);
		sceneName = "BLANK";
		SetScene();
		yield return new WaitForSeconds(0.6f);
		disabledUI = false;
		sceneChangeSound.Play();
		doorPower2Gadget = true;
		SetItemStatus("SCREW", DISPOSED, true);
		SetItemStatus("SCREW_MINUS", DISPOSED, true);
		amtPlus = 0;
		amtMinus = 0;
		ClearSelectedItemBox();
		SetScene();
		SaveData();
	}
	IEnumerator DarkBoxAnime()
	{
		disabledUI = true;
		yield return new WaitForSeconds(0.5f);
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.7f);
		disabledUI = false;
		shelfOpenSound.Play();

		// Solving the dials opens the box at once, so the next tap can take the driver.
		darkBoxLock = false;
		itemLook = true;
		SetScene();
		SaveData();
	}
	IEnumerator LidAnime()
	{
		disabledUI = true;
		yield return new WaitForSeconds(0.7f);
		metallicSound.Play();
		// The wall comes from directionName, which keeps the room direction while a close-up is
		// open.
		if (directionName == "1N")
		{
			lidN = false;
		}
		else if (directionName == "1E")
		{
			lidE = false;
		}
		else if (directionName == "1W")
		{
			lidW = false;
		}
		else if (directionName == "1S")
		{
			lidS = false;
		}
		// DRIVER is used up once all four plus screws (NR, NL, EL, WR) are out, and DRIVER_MINUS
		// once all four minus screws (SR, SL, ER, WL) are out.
		if (screwNR == false && screwNL == false && screwEL == false && screwWR == false && GetItemStatus("DRIVER") != DISPOSED)
		{
			SetItemStatus("DRIVER", DISPOSED, true);
		}
		if (screwSR == false && screwSL == false && screwER == false && screwWL == false && GetItemStatus("DRIVER_MINUS") != DISPOSED)
		{
			SetItemStatus("DRIVER_MINUS", DISPOSED, true);
		}
		disabledUI = false;
		SetScene();
		SaveData();
	}

	//chapter1終了処理
	void EndAnime()
	{
		// disabledUI stays true from here on. With endFlag set, ChangeDirectionButton no longer
		// restores the arrows, and chapterNum 2 is written by the next SaveData.
		disabledUI = true;
		chapterNum = 2;
		endFlag = true;
		endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE");
		thankYouSprite.sprite = Resources.Load<Sprite>("ETC/THANKYOU");

		StartCoroutine(EndAnimeNext());
	}

	IEnumerator EndAnimeNext()
	{
		// EndEndAnime runs alongside: the end scene slides up while the music starts at 0.5 s and
		// the thank-you image fades in over 2 s from 2.5 s.
		StartCoroutine(EndEndAnime());
		
		yield return new WaitForSeconds(0.5f);
		
		popBgmSound.Play();
		
		yield return new WaitForSeconds(2f);
		
		time = 0f;
		fadetime = 2f;
		float thankYouAlpha = 0f;
		// Alpha climbs as time / 2 and the loop ends once it passes 1.
		while (thankYouAlpha <= 1f)
		{
			time += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			thankYouAlpha = (time / fadetime);
			thankYouSprite.material.color = new Color(1f, 1f, 1f, thankYouAlpha);
		}
		
		yield return new WaitForSeconds(3f);
		
		// About 3 s after the fade, only the information button returns, giving the way out
		// through the info window.
		informationButton.gameObject.SetActive(true);
	}

	IEnumerator EndEndAnime()
	{	
		// Hides every control; then EndLoop starts cycling the end images.
		SwitchButtons(false);
		StartCoroutine(EndLoop());

		Vector3 pos = endScene.transform.position;
		// Moves up 200 units per second and snaps to y = -20; from y = -220 it takes about 1 s. If
		// it already starts at or above -20, it does not move.
		while (pos.y < -20f)
		{
			yield return new WaitForSeconds(Time.deltaTime);
			pos.y += 200f * Time.deltaTime;
			if (pos.y >= -20f)
			{
				pos.y = -20f;
			}
			endScene.transform.position = pos;
		}
	}
	IEnumerator EndLoop()
	{
		int lp = 0;

		// Shows ENDSCENE2 to 5, one every 3 s, for 50 rounds (600 s in all), then shows ENDSCENE
		// again.
		while (lp < 50)
		{
			yield return new WaitForSeconds(3f);
			endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE2");
			
			yield return new WaitForSeconds(3f);
			endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE3");
			
			yield return new WaitForSeconds(3f);
			endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE4");
			
			yield return new WaitForSeconds(3f);
			endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE5");
			lp++;
		}
		
		yield return new WaitForSeconds(3f);
		endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE");
	}

	//瞬間表示
	IEnumerator MomentAnime(string imgName, float tm)
	{
		// Shows a frame on layer 8 for tm seconds, then SetScene clears and redraws. Input stays
		// enabled meanwhile.
		SetSceneImage(imgName, 8);
		yield return new WaitForSeconds(tm);
		SetScene();
	}

	//ALERT表示
	public void ShowAlert(int num)
	{
		// Shows the yes/no pair over the hint prompt and hides the normal controls. disabledUI
		// keeps scene taps out until a button is chosen.
		alertNum = num;
		rightButton.gameObject.SetActive(true);
		leftButton.gameObject.SetActive(true);
		alertImage.gameObject.SetActive(true);
		SwitchButtons(false);
		
		disabledUI = true;

		switch(num)
		{	
			case TIPS_SELECT:
				alertImage.sprite = Resources.Load<Sprite>("ETC/TIPSSELECT_J");
				rightButtonImage.sprite = Resources.Load<Sprite>("ETC/NO_J");
				leftButtonImage.sprite = Resources.Load<Sprite>("ETC/YES_J");
			break;
			case TIPS_ERROR:
				alertImage.sprite = Resources.Load<Sprite>("ETC/TIPSSELECT_J");
				rightButtonImage.sprite = Resources.Load<Sprite>("ETC/NO_J");
				leftButtonImage.sprite = Resources.Load<Sprite>("ETC/YES_J");
			break;
			default:
			break;

		}

	}

	public void ClearAlert()
	{
		
		rightButton.gameObject.SetActive(false);
		leftButton.gameObject.SetActive(false);
		alertImage.gameObject.SetActive(false);

		// SwitchButtons(true) also redraws the scene.
		disabledUI = false;
		
		SwitchButtons(true);
	}


	public void OnLeftButtonClicked()
	{
		searchSound.Play();

		// Yes on the hint prompt opens the tips window.
		switch(alertNum)
		{	
			case TIPS_SELECT:
				//ボタンを消す
				ShowTips();
			break;
			case TIPS_ERROR:
			break;
			default:
			break;
		}
	}
	public void OnRightButtonClicked()
	{
		searchSound.Play();

		switch(alertNum)
		{	
			// No closes the prompt and leaves the bird close-up for the room view.
			case TIPS_SELECT:
				ClearAlert();
				sceneName = "BLANK";
				SetScene();
			break;
			case TIPS_ERROR:
			break;
			default:
			break;
		}
	}

	
	//Visible=true or Invisible=false
	void SwitchButtons(bool visible)
	{
		// buttonStat records the last choice and is saved. Showing also redraws, and the redraw's
		// ChangeDirectionButton then hides either the arrows or the return button again.
		if(visible)
		{
			buttonStat = true;
			//ボタン表示
			goRightButton.gameObject.SetActive(true);
			goLeftButton.gameObject.SetActive(true);
			returnButton.gameObject.SetActive(true);
			itemBox1.gameObject.SetActive(true);
			itemBox2.gameObject.SetActive(true);
			itemBox3.gameObject.SetActive(true);
			itemBox4.gameObject.SetActive(true);
			itemBox5.gameObject.SetActive(true);
			itemBox6.gameObject.SetActive(true);
			itemBox7.gameObject.SetActive(true);
			itemBoxImage1.gameObject.SetActive(true);
			itemBoxImage2.gameObject.SetActive(true);
			itemBoxImage3.gameObject.SetActive(true);
			itemBoxImage4.gameObject.SetActive(true);
			itemBoxImage5.gameObject.SetActive(true);
			itemBoxImage6.gameObject.SetActive(true);
			itemBoxImage7.gameObject.SetActive(true);
			informationButton.gameObject.SetActive(true);
			SetScene();
		}
		else
		{
			buttonStat = false;
			//ボタンを消す
			goRightButton.gameObject.SetActive(false);
			goLeftButton.gameObject.SetActive(false);
			returnButton.gameObject.SetActive(false);
			itemBox1.gameObject.SetActive(false);
			itemBox2.gameObject.SetActive(false);
			itemBox3.gameObject.SetActive(false);
			itemBox4.gameObject.SetActive(false);
			itemBox5.gameObject.SetActive(false);
			itemBox6.gameObject.SetActive(false);
			itemBox7.gameObject.SetActive(false);
			itemBoxImage1.gameObject.SetActive(false);
			itemBoxImage2.gameObject.SetActive(false);
			itemBoxImage3.gameObject.SetActive(false);
			itemBoxImage4.gameObject.SetActive(false);
			itemBoxImage5.gameObject.SetActive(false);
			itemBoxImage6.gameObject.SetActive(false);
			itemBoxImage7.gameObject.SetActive(false);
			informationButton.gameObject.SetActive(false);
		}
	}

	//指定レイヤーの表示画像をクリアする
	void ClearSceneImage(int i)
	{
		// An index outside 0 to 9 is ignored.
		switch (i)
		{
			case 0:
				baseSprite.sprite = null;
				break;
			case 1:
				ol1Sprite.sprite = null;
				break;
			case 2:
				ol2Sprite.sprite = null;
				break;
			case 3:
				ol3Sprite.sprite = null;
				break;
			case 4:
				ol4Sprite.sprite = null;
				break;
			case 5:
				ol5Sprite.sprite = null;
				break;
			case 6:
				ol6Sprite.sprite = null;
				break;
			case 7:
				ol7Sprite.sprite = null;
				break;
			case 8:
				ol8Sprite.sprite = null;
				break;
			case 9:
				ol9Sprite.sprite = null;
				break;
		}
	}

	//指定レイヤーに画像をセットする
    void SetSceneImage(string imgName, int i)
	{
		// A missing path loads null, which empties the layer.
		Sprite spr = Resources.Load<Sprite>(imgName);
		switch (i)
		{
			case 0:
				baseSprite.sprite = spr;
				break;
			case 1:
				ol1Sprite.sprite = spr;
				break;
			case 2:
				ol2Sprite.sprite = spr;
				break;
			case 3:
				ol3Sprite.sprite = spr;
				break;
			case 4:
				ol4Sprite.sprite = spr;
				break;
			case 5:
				ol5Sprite.sprite = spr;
				break;
			case 6:
				ol6Sprite.sprite = spr;
				break;
			case 7:
				ol7Sprite.sprite = spr;
				break;
			case 8:
				ol8Sprite.sprite = spr;
				break;
			case 9:
				ol9Sprite.sprite = spr;
				break;
		}
	}

	//アイテムを入手した時の処理
	void GotItemProcedure(string str, bool snd)
	{
		// Switches to item view of the new item. gotItem is set before SetItemStatus because that
		// call's SetScene plays the pickup sound.
		gotItem = snd;
		Debug.Log("CHk");
		currentItemName = str;

		hotItemName = "BLANK";

		itemMode = true;
		SetItemStatus(str, OWNED, true);
	}
	
	//アイテムステータスをセットし、表示を変更する
	public void SetItemStatus(string itemName, int val, bool clearSelect)
	{
		// Updates the first item with a matching name, then redraws and saves. An unknown name
		// changes nothing but still redraws and saves. Callers rely on this redraw to show a
		// status change at once.
		for (int i = 0; i < item.Length; i++)
		{
			if (item[i].itemName == itemName)
			{
				item[i].itemStatus = val;
				if (clearSelect)
				{
					hotItemName = "BLANK";
					ClearSelectedItemBox();
				}
				
				SetScene();
				SaveData();
				return;
			}
		}
		SetScene();
		SaveData();
	}

	//FADEIN時のゲーム画面処理
	IEnumerator FadeIn(float tm)
	{
		// The mask fades from 1 over tm seconds; the loop ends once alpha turns negative, then
		// input is allowed again.
		disabledUI = true;
		time = fadetime = tm;
		fadingAlpha = 1f;
		fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		while (fadingAlpha >= 0f)
		{
			time -= Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			fadingAlpha = (time / fadetime);
			fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
		}
		disabledUI = false;
	}

	//指定したitemのstatus値を返すfunction
	int GetItemStatus(string str)
	{
		// An unknown name reads as ORIGIN.
		for (int i = 0; i < item.Length; i++)
		{
			if (item[i].itemName == str)
			{
				return item[i].itemStatus;
			}
		}
		return ORIGIN;
	}

	//場所によって、「左が移動」「左は戻る」「右が移動」「右が戻る」のとなることもあーる
	void ChangeDirectionButton()
	{
		//終了直前ならば何もしない
		if (endFlag) return;

		// The room view shows the turn arrows; item view and close-ups show only Return.
		if (sceneName == "BLANK" && (!itemMode))
		{
			//通常シーンでアイテム画面ではない場合
			goRightButton.gameObject.SetActive(true);
			goLeftButton.gameObject.SetActive(true);
			returnButton.gameObject.SetActive(false);
		}
		else
		{
			goRightButton.gameObject.SetActive(false);
			goLeftButton.gameObject.SetActive(false);
			returnButton.gameObject.SetActive(true);
		}
	}

	//タッチした場所が枠内かどうか
	bool CheckTouchPos(TouchPoint touchPoint)
	{
		// A null rectangle becomes an empty one at the origin, which no tap can hit because the
		// bounds are strict.
		if (touchPoint == null)
		{
			touchPoint = new TouchPoint(0, 0, 0, 0);
		}

		touchPos = Input.mousePosition;

		AdjustTouchPoint();

		// Example on 720x1280: a tap at pixel (360, 640) scales to (300, 512) and is tested
		// strictly inside the rectangle's start and end, so a tap exactly on an edge misses.
		if (touchPos.y * adjustHeight > touchPoint.startPoint.y && touchPos.y * adjustHeight < touchPoint.endPoint.y && touchPos.x * adjustWidth > touchPoint.startPoint.x && touchPos.x * adjustWidth < touchPoint.endPoint.x)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	void AdjustTouchPoint()
	{
		//画面サイズからadjustWidth・adjustHeightを計算しなおす
		// Reference-units-per-pixel factors. On a 720x1280 screen, adjustWidth = 600 / 720 ≈ 0.833
		// and adjustHeight = 1024 / 1280 = 0.8.
		adjustWidth = refWidth / Screen.width;
		adjustHeight = refHeight / Screen.height;
	}

	//文字列をboolに
	bool StrToBool(string str)
	{
		// Only the exact text "True", as written by bool.ToString, is true. A missing key reads as
		// an empty string and gives false.
		if (str == "True")
		{
			return true;
		}
		return false;
	}

	//ITEMBOXのレイヤ処理
	public void OnItemBox1Clicked()
	{
		// The first tap selects the item for use on the scene, and a second tap on the same box
		// opens it in item view. Selecting any box first clears every selection. The left arrow
		// switches back to page one.
		if (itemBox1.itemName == "BLANK" || disabledUI) return;
		
		searchSound.Play();
		if (itemBox1.itemName == "LeftArrow")
		{
			itemBoxPage = true;
			hotItemName = "BLANK";
			ClearSelectedItemBox();
			SetScene();
		}
		else
		{
			if (itemBox1.isSelected)
			{
				itemBox1.isSelected = false;
				itemLook = false;
				DisplayCurrentItem();
			}
			else
			{
				ClearSelectedItemBox();
				itemBox1.isSelected = true;
				hotItemName = itemBox1.itemName;
			}
		}
	}
	public void OnItemBox2Clicked()
	{
		// Same select-then-inspect behaviour as box 1, without arrow handling.
		if (itemBox2.itemName == "BLANK" || disabledUI) return;

		searchSound.Play();

		if (itemBox2.isSelected)
		{
			itemBox2.isSelected = false;
			itemLook = false;
			DisplayCurrentItem();
		}
		else
		{
			ClearSelectedItemBox();
			itemBox2.isSelected = true;
			hotItemName = itemBox2.itemName;
		}
	}
	public void OnItemBox3Clicked()
	{
		if (itemBox3.itemName == "BLANK" || disabledUI) return;

		searchSound.Play();

		if (itemBox3.isSelected)
		{
			itemBox3.isSelected = false;
			itemLook = false;
			DisplayCurrentItem();
		}
		else
		{
			ClearSelectedItemBox();
			itemBox3.isSelected = true;
			hotItemName = itemBox3.itemName;
		}
	}
	public void OnItemBox4Clicked()
	{
		if (itemBox4.itemName == "BLANK" || disabledUI) return;

		searchSound.Play();

		if (itemBox4.isSelected)
		{
			itemBox4.isSelected = false;
			itemLook = false;
			DisplayCurrentItem();
		}
		else
		{
			ClearSelectedItemBox();
			itemBox4.isSelected = true;
			hotItemName = itemBox4.itemName;
		}
	}
	public void OnItemBox5Clicked()
	{
		if (itemBox5.itemName == "BLANK" || disabledUI) return;

		searchSound.Play();

		if (itemBox5.isSelected)
		{
			itemBox5.isSelected = false;
			itemLook = false;
			DisplayCurrentItem();
		}
		else
		{
			ClearSelectedItemBox();
			itemBox5.isSelected = true;
			hotItemName = itemBox5.itemName;
		}
	}
	public void OnItemBox6Clicked()
	{
		if (itemBox6.itemName == "BLANK" || disabledUI) return;

		searchSound.Play();

		if (itemBox6.isSelected)
		{
			itemBox6.isSelected = false;
			itemLook = false;
			DisplayCurrentItem();
		}
		else
		{
			ClearSelectedItemBox();
			itemBox6.isSelected = true;
			hotItemName = itemBox6.itemName;
		}
	}
	public void OnItemBox7Clicked()
	{
		if (itemBox7.itemName == "BLANK" || disabledUI) return;

		searchSound.Play();

		// The right arrow switches to page two; otherwise this box works like the others.
		if (itemBox7.itemName == "RightArrow")
		{
			itemBoxPage = false;
			hotItemName = "BLANK";
			ClearSelectedItemBox();
			SetScene();
		}
		else
		{
			if (itemBox7.isSelected)
			{
				itemBox7.isSelected = false;
				itemLook = false;
				DisplayCurrentItem();
			}
			else
			{
				ClearSelectedItemBox();
				itemBox7.isSelected = true;
				hotItemName = itemBox7.itemName;
			}
		}
	}
	
	

	//現在のアイテムを表示するように切り替える
	void DisplayCurrentItem()
	{
		//プレイヤーがアイテムを選択して、
		currentItemName = hotItemName;

		// The selection is consumed: the item moves into view and no item stays selected.
		hotItemName = "BLANK";

		itemMode = true;
		SetScene();
		SaveData();
	}

	//選択中のアイテムボタン（選択することによって対象物に使われるアイテム）をクリアする
	public void ClearSelectedItemBox()
	{
		// Clears every box flag and the selected name together, so both stay in step.
		itemBox1.isSelected = itemBox2.isSelected = itemBox3.isSelected = itemBox4.isSelected = itemBox5.isSelected = itemBox6.isSelected = itemBox7.isSelected = false;
		hotItemName = "BLANK";
	}


	//ownItemを空にする
	void ClearOwnItems()
	{
		// Every slot points to the same blankItem.
		for (int i = 0; i < ownItem.Length; i++)
		{
			ownItem[i] = blankItem;
		}
	}

	//プレイヤーの所有アイテムを確認する
	void ListUpOwnItems()
	{
		//////所持しているItemのボタン（上限7個）を表示する
		ClearOwnItems();
		//プレイヤーが持っているアイテムをownItem[]に並び替えて代入する
		for (int i = 0; i < item.Length; i++)
		{
			// Packs OWNED items into the first free slots in item[] order. Placed birds and
			// disposed items are left out, and an owned item beyond the array's length is not
			// shown.
			if (item[i].itemStatus == OWNED)
			{
				for (int j = 0; j < ownItem.Length; j++)
				{
					//アイテムがあるなら追加
					if (ownItem[j].itemName == "BLANK")
					{
						//新アイテム
						ownItem[j] = item[i];
						break;
					}
				}
			}
		}
	}

	void ClearItems()
	{
		// Every box is reset to blank before DisplayItems fills it.
		itemBox1.itemName = blankItem.itemName;
		itemBox2.itemName = blankItem.itemName;
		itemBox3.itemName = blankItem.itemName;
		itemBox4.itemName = blankItem.itemName;
		itemBox5.itemName = blankItem.itemName;
		itemBox6.itemName = blankItem.itemName;
		itemBox7.itemName = blankItem.itemName;
		itemImage1.sprite = blankItem.itemImageSmall;
		itemImage2.sprite = blankItem.itemImageSmall;
		itemImage3.sprite = blankItem.itemImageSmall;
		itemImage4.sprite = blankItem.itemImageSmall;
		itemImage5.sprite = blankItem.itemImageSmall;
		itemImage6.sprite = blankItem.itemImageSmall;
		itemImage7.sprite = blankItem.itemImageSmall;
	}
	public void DisplayItems()
	{
		ListUpOwnItems();

		ClearItems();

		// A non-blank ownItem[7] means eight or more owned items. With nine items, page one shows
		// items 0 to 5 and the right arrow; page two shows the left arrow, items 6 to 8 and three
		// blanks.
		if (ownItem[7].itemName == "BLANK")
		{
			//7個以下なら表示
			itemBox1.itemName = ownItem[0].itemName;
			itemBox2.itemName = ownItem[1].itemName;
			itemBox3.itemName = ownItem[2].itemName;
			itemBox4.itemName = ownItem[3].itemName;
			itemBox5.itemName = ownItem[4].itemName;
			itemBox6.itemName = ownItem[5].itemName;
			itemBox7.itemName = ownItem[6].itemName;
			itemImage1.sprite = ownItem[0].itemImageSmall;
			itemImage2.sprite = ownItem[1].itemImageSmall;
			itemImage3.sprite = ownItem[2].itemImageSmall;
			itemImage4.sprite = ownItem[3].itemImageSmall;
			itemImage5.sprite = ownItem[4].itemImageSmall;
			itemImage6.sprite = ownItem[5].itemImageSmall;
			itemImage7.sprite = ownItem[6].itemImageSmall;
		}
		else
		{
			if (itemBoxPage)
			{
				itemBox1.itemName = ownItem[0].itemName;
				itemBox2.itemName = ownItem[1].itemName;
				itemBox3.itemName = ownItem[2].itemName;
				itemBox4.itemName = ownItem[3].itemName;
				itemBox5.itemName = ownItem[4].itemName;
				itemBox6.itemName = ownItem[5].itemName;
				itemBox7.itemName = rightArrow.itemName;
				itemImage1.sprite = ownItem[0].itemImageSmall;
				itemImage2.sprite = ownItem[1].itemImageSmall;
				itemImage3.sprite = ownItem[2].itemImageSmall;
				itemImage4.sprite = ownItem[3].itemImageSmall;
				itemImage5.sprite = ownItem[4].itemImageSmall;
				itemImage6.sprite = ownItem[5].itemImageSmall;
				itemImage7.sprite = rightArrow.itemImageSmall;
			}
			else
			{
				itemBox1.itemName = leftArrow.itemName;
				itemBox2.itemName = ownItem[6].itemName;
				itemBox3.itemName = ownItem[7].itemName;
				itemBox4.itemName = ownItem[8].itemName;
				itemBox5.itemName = ownItem[9].itemName;
				itemBox6.itemName = ownItem[10].itemName;
				itemBox7.itemName = ownItem[11].itemName;
				itemImage1.sprite = leftArrow.itemImageSmall;
				itemImage2.sprite = ownItem[6].itemImageSmall;
				itemImage3.sprite = ownItem[7].itemImageSmall;
				itemImage4.sprite = ownItem[8].itemImageSmall;
				itemImage5.sprite = ownItem[9].itemImageSmall;
				itemImage6.sprite = ownItem[10].itemImageSmall;
				itemImage7.sprite = ownItem[11].itemImageSmall;
			}
		}
	}

	//アイテムステータスを選択してセーブデータに格納する
	void SaveItemData(string str)
	{
		// The key is the item name; an unknown name writes nothing.
		for (int i = 0; i < item.Length; i++)
		{
			if (str == item[i].itemName)
			{
				PlayerPrefs.SetInt(str, item[i].itemStatus);
				break;
			}
		}
	}
	void LoadItemData(string str)
	{
		// A missing key reads as 0, which is ORIGIN, and every item with that name is updated.
		for (int i = 0; i < item.Length; i++)
		{
			if (str == item[i].itemName)
			{
				item[i].itemStatus = PlayerPrefs.GetInt(str);
			}
		}
	}

	//インフォメーション画面の表示
	public void OnInformationButtonClicked()
	{
		// Opens on the cover page and hides the scene controls. It also requests a new
		// interstitial for when the window closes and saves the current state.
		searchSound.Play();
		informationMode = true;
		informationStatus = COVER;

		DisplayInformation();

		informationWindow.gameObject.SetActive(true);
		infoBase.gameObject.SetActive(true);

		SwitchButtons(false);

		RequestInterstitial();

		popBgmSound.Play();

		SaveData();
	
	}

	//フィールド上のTIPS画面の表示
	public void ShowTips()
	{
		searchSound.Play();
		ClearAlert();
		
		// The maio ad is shown if ready, then the tips window opens on its opening page.
		if (Maio.CanShow())
		{
			Maio.Show();
		}
		
		informationMode = true;
		tipsNum = 0;
		informationStatus = TIPS;

		DisplayInformation();
		informationWindow.gameObject.SetActive(true);
		infoBase.gameObject.SetActive(true);

		SwitchButtons(false);

		SaveData();

	}

	void CheckInformation()
	{
		//閉じるボタンを押したら閉じる
		if (CheckTouchPos(windowClosePos) && informationStatus != HOWTO)
		{
			searchSound.Play();

			// After the ending, the music keeps playing.
			if(!endFlag) popBgmSound.Stop();

			informationMode = false;

			disabledUI = false;

			informationWindow.gameObject.SetActive(false);
			infoBase.gameObject.SetActive(false);
			tipsNum = -1;

			//endFlagがfalseなら
			if(!endFlag)
			{
				SwitchButtons(true);
			}
			else
			{
				informationButton.gameObject.SetActive(true);
			}

			//google AD event
			if (interstitial.IsLoaded() && informationStatus != TIPS)
			{
				interstitial.Show();
			}

			return;
		}

		switch (informationStatus)
		{
		 	case COVER:
				Debug.Log("INFO");
				if (CheckTouchPos(titlePos))
				{
					searchSound.Play();
					// Loads the Title scene; the state was already saved when the window opened.
					SceneManager.LoadScene("Title");
				}
				else if (CheckTouchPos(howtoPos))
				{
					searchSound.Play();
					howtoPage = 0;
					informationStatus = HOWTO;
					DisplayInformation();
				}
				else if (CheckTouchPos(languagePos))
				{
					searchSound.Play();
					informationStatus = LANGUAGE;
					DisplayInformation();
				}
				else if (CheckTouchPos(morePos))
				{
					searchSound.Play();
						// Opens an external page.
						Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
				}
				break;
			case HOWTO://HOWTO
				if (CheckTouchPos(windowAllPos))
				{
					searchSound.Play();
					// Five pages, 0 to 4; the fifth tap goes back to COVER.
					howtoPage++;
					if (howtoPage >= 5)
					{
						howtoPage = 0;
						informationStatus = COVER;
					}
					DisplayInformation();	
				}
				break;
			case LANGUAGE://LANGUAGE
				if (CheckTouchPos(japanesePos))
				{
					searchSound.Play();
					// The language is saved at once and takes effect on the next how-to page and
					// hint prompt.
					japanMode = true;
					SaveData();
					informationStatus = COVER;
					DisplayInformation();
				}
				else if (CheckTouchPos(englishPos))
				{
					searchSound.Play();
					japanMode = false;
					SaveData();
					informationStatus = COVER;
					DisplayInformation();
				}

				break;
			case TIPS://TIPS
				if (tipsNum == 0)
				{
					if (CheckTouchPos(windowClosePos))
					{
						searchSound.Play();

						popBgmSound.Stop();
				
						informationMode = false;
						disabledUI = false;
						informationWindow.gameObject.SetActive(false);
						infoBase.gameObject.SetActive(false);
						tipsNum = 0;

						//endFlagがfalseなら
						if(!endFlag)
						{
							SwitchButtons(true);
						}
						else
						{
							informationButton.gameObject.SetActive(true);
						}
					}
					else if (CheckTouchPos(windowAllPos))
					{
						searchSound.Play();
						// From the opening page, a tap shows the hint picked earlier in nowTips.
						if (tipsNum == 0)
						{
							tipsNum = nowTips;
						}
						DisplayInformation();
					}
				}
				else
				{
					if (CheckTouchPos(windowClosePos))
					{
						popBgmSound.Stop();

						searchSound.Play();

						informationMode = false;
						disabledUI = false;
						informationWindow.gameObject.SetActive(false);
						infoBase.gameObject.SetActive(false);
						tipsNum = 0;

						//endFlagがfalseなら
						if(!endFlag)
						{
							SwitchButtons(true);
						}
						else
						{
							informationButton.gameObject.SetActive(true);
						}
					}
					else if (CheckTouchPos(resultPos))
					{
						// Only hints 1, 3, 5, 6 and 9 have an answer page, at tipsNum + 100; for
						// example tip 3 loads Tips/TIPS103.
						if(tipsNum == 1 || tipsNum == 3 || tipsNum == 5 || tipsNum == 6 || tipsNum == 9)
						{
							searchSound.Play();
							tipsNum += 100;
							DisplayInformation();
						}	
					}
				}
				break;
			default:
				break;
		}
	}
	void DisplayInformation()
	{
		Debug.Log("tipsNum =" + tipsNum);

		// Keeps scene handlers blocked while the window is up; the close paths clear it.
		disabledUI = true;
		
		switch (informationStatus)
		{
			// HOW TO PLAY
			case COVER:
				informationSprite.sprite = Resources.Load<Sprite>("ETC/INFOLIST");
				break;

			case HOWTO:
				if(japanMode)
				{
					switch (howtoPage)
					{
						case 0:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW1_J");
							break;
						case 1:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW2_J");
							break;
						case 2:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW3_J");
							break;
						case 3:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW4_J");
							break;
						case 4:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW5_J");
							break;
					}
				}
				else
				{
					switch (howtoPage)
					{
						case 0:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW1");
							break;
						case 1:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW2");
							break;
						case 2:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW3");
							break;
						case 3:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW4");
							break;
						case 4:
							informationSprite.sprite = Resources.Load<Sprite>("ETC/HOW5");
							break;
					}
				}
				break;
			//LANGUAGE
			case LANGUAGE:
				informationSprite.sprite = Resources.Load<Sprite>("ETC/SELECTLANGUAGE");
				break;

			//TIPS
			case TIPS:
				if (tipsNum == 0)
				{
					informationSprite.sprite = Resources.Load<Sprite>("Tips/TIPS0");
				}
				else
				{
					// tipsNum n loads Tips/TIPSn.
					informationSprite.sprite = Resources.Load<Sprite>("Tips/TIPS" + tipsNum);
				}
				break;
			
			default:
			break;
		}
	}

	//ゲーム開始時にチャプター番号をロードし、ない時はチャプター番号を1に初期化し、セーブデータを作る
	public void LoadData()
	{
		//-------------------------
		
		chapterNum = PlayerPrefs.GetInt("CHAPTERNUM", 0);
		// Read before the fresh-install check, so the language choice counts in both branches.
		japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));

		// On a fresh install nothing else is read. The flags keep their serialized values, and
		// SaveData writes them as the first save.
		if (chapterNum == 0)
		{
			//なければ1に初期化しデータを作成
			chapterNum = 1;
			SaveData();
			return;
		}
		else
		{

			//--------------------
			
			LoadItemData("AXE");
			// Only these 19 names are restored. An item not listed here keeps its serialized
			// status, and SaveData writes the same list.
			LoadItemData("AXEHEAD");
			LoadItemData("AXESTICK");
			LoadItemData("BIRD_C");
			LoadItemData("BIRD_G");
			LoadItemData("BIRD_M");
			LoadItemData("BIRD_Y");
			LoadItemData("CAMERA");
			LoadItemData("DARKBOX");
			LoadItemData("DRIVER_MINUS");
			LoadItemData("DRIVER");
			LoadItemData("HAMMER");
			LoadItemData("HEAD");
			LoadItemData("MAGICHAND");
			LoadItemData("REDKEY");
			LoadItemData("SCREW_MINUS");
			LoadItemData("SCREW");
			LoadItemData("SQUARE");
			LoadItemData("STICK");

			screwNR = StrToBool(PlayerPrefs.GetString("SCREWNR"));
			screwNL = StrToBool(PlayerPrefs.GetString("SCREWNL"));
			screwER = StrToBool(PlayerPrefs.GetString("SCREWER"));
			screwEL = StrToBool(PlayerPrefs.GetString("SCREWEL"));
			screwSR = StrToBool(PlayerPrefs.GetString("SCREWSR"));
			screwSL = StrToBool(PlayerPrefs.GetString("SCREWSL"));
			screwWR = StrToBool(PlayerPrefs.GetString("SCREWWR"));
			screwWL = StrToBool(PlayerPrefs.GetString("SCREWWL"));
			lidN = StrToBool(PlayerPrefs.GetString("LIDN"));
			lidE = StrToBool(PlayerPrefs.GetString("LIDE"));
			lidS = StrToBool(PlayerPrefs.GetString("LIDS"));
			lidW = StrToBool(PlayerPrefs.GetString("LIDW"));
			
			darkBoxLock = StrToBool(PlayerPrefs.GetString("DARKBOXLOCK"));
			drawerLock = StrToBool(PlayerPrefs.GetString("DRAWERLOCK"));
			nankinLock = StrToBool(PlayerPrefs.GetString("NANKINLOCK"));
			
			doorPowerGadget = StrToBool(PlayerPrefs.GetString("DOORPOWERGADGET"));
			doorPower2Gadget = StrToBool(PlayerPrefs.GetString("DOORPOWER2GADGET"));
			shelfGadget = StrToBool(PlayerPrefs.GetString("SHELFGADGET"));
			squareGadget = StrToBool(PlayerPrefs.GetString("SQUAREGADGET"));
			treeGadget = StrToBool(PlayerPrefs.GetString("TREEGADGET"));
			screwGadget = StrToBool(PlayerPrefs.GetString("SCREWGADGET"));
			wallBroken = StrToBool(PlayerPrefs.GetString("WALLBROKEN"));
			treeRingsLock = StrToBool(PlayerPrefs.GetString("TREERINGSLOCK"));
			endGadget = StrToBool(PlayerPrefs.GetString("ENDGADGET"));
			
			amtPlus = PlayerPrefs.GetInt("AMTPLUS");
			amtMinus = PlayerPrefs.GetInt("AMTMINUS");
			hole1 = PlayerPrefs.GetInt("HOLE1");
			hole2 = PlayerPrefs.GetInt("HOLE2");
			hole3 = PlayerPrefs.GetInt("HOLE3");
			hole4 = PlayerPrefs.GetInt("HOLE4");
			hole5 = PlayerPrefs.GetInt("HOLE5");
		
			doorOpen = PlayerPrefs.GetInt("DOOROPEN");
			// Both are restored, but Start then resets sceneName to "BLANK".
			directionName = PlayerPrefs.GetString("DIRECTION");
			sceneName = PlayerPrefs.GetString("SCENE");
			chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
			endFlag = StrToBool(PlayerPrefs.GetString("ENDFLAG"));
			buttonStat = StrToBool(PlayerPrefs.GetString("BUTTONSTAT"));
		}
	}
	
	//ゲーム終了時のデータ保存
	public void SaveData()
	{	
		//アイテムを(1)所有・(2)配置、（９）無しを保存
		SaveItemData("AXE");
		// Key names must match those LoadData reads exactly. Item statuses go in as ints, and
		// flags as "True" or "False" text.
		SaveItemData("AXEHEAD");
		SaveItemData("AXESTICK");
		SaveItemData("BIRD_C");
		SaveItemData("BIRD_G");
		SaveItemData("BIRD_M");
		SaveItemData("BIRD_Y");
		SaveItemData("CAMERA");
		SaveItemData("DARKBOX");
		SaveItemData("DRIVER_MINUS");
		SaveItemData("DRIVER");
		SaveItemData("HAMMER");
		SaveItemData("HEAD");
		SaveItemData("MAGICHAND");
		SaveItemData("REDKEY");
		SaveItemData("SCREW_MINUS");
		SaveItemData("SCREW");
		SaveItemData("SQUARE");
		SaveItemData("STICK");
		
		PlayerPrefs.SetString("SCREWNR", screwNR.ToString());
		PlayerPrefs.SetString("SCREWNL", screwNL.ToString());
		PlayerPrefs.SetString("SCREWER", screwER.ToString());
		PlayerPrefs.SetString("SCREWEL", screwEL.ToString());
		PlayerPrefs.SetString("SCREWSR", screwSR.ToString());
		PlayerPrefs.SetString("SCREWSL", screwSL.ToString());
		PlayerPrefs.SetString("SCREWWR", screwWR.ToString());
		PlayerPrefs.SetString("SCREWWL", screwWL.ToString());
		PlayerPrefs.SetString("LIDN", lidN.ToString());
		PlayerPrefs.SetString("LIDE", lidE.ToString());
		PlayerPrefs.SetString("LIDS", lidS.ToString());
		PlayerPrefs.SetString("LIDW", lidW.ToString());

		PlayerPrefs.SetString("DARKBOXLOCK", darkBoxLock.ToString());
		PlayerPrefs.SetString("DRAWERLOCK", drawerLock.ToString());
		PlayerPrefs.SetString("NANKINLOCK", nankinLock.ToString());
		
		PlayerPrefs.SetString("DOORPOWERGADGET", doorPowerGadget.ToString());
		PlayerPrefs.SetString("DOORPOWER2GADGET", doorPower2Gadget.ToString());
		PlayerPrefs.SetString("SHELFGADGET", shelfGadget.ToString());
		PlayerPrefs.SetString("SQUAREGADGET", squareGadget.ToString());
		PlayerPrefs.SetString("TREEGADGET", treeGadget.ToString());
		PlayerPrefs.SetString("SCREWGADGET", screwGadget.ToString());
		PlayerPrefs.SetString("WALLBROKEN", wallBroken.ToString());
		PlayerPrefs.SetString("TREERINGSLOCK", treeRingsLock.ToString());
		
		PlayerPrefs.SetString("ENDGADGET", endGadget.ToString());
		

		PlayerPrefs.SetInt("AMTPLUS", amtPlus);
		PlayerPrefs.SetInt("AMTMINUS", amtMinus);
		PlayerPrefs.SetInt("HOLE1", hole1);
		PlayerPrefs.SetInt("HOLE2", hole2);
		PlayerPrefs.SetInt("HOLE3", hole3);
		PlayerPrefs.SetInt("HOLE4", hole4);
		PlayerPrefs.SetInt("HOLE5", hole5);

		PlayerPrefs.SetInt("DOOROPEN", doorOpen);
		PlayerPrefs.SetString("DIRECTION", directionName);
		PlayerPrefs.SetString("SCENE", sceneName);
		
		PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);

		// Saved on every call, so a language change survives even without other progress.
		PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());
		PlayerPrefs.SetString("ENDFLAG", endFlag.ToString());
		PlayerPrefs.SetString("BUTTONSTAT", buttonStat.ToString());

	}
	void SetSound()
	{
		//Sound
    	AudioSource[] audioSources = GetComponents<AudioSource>();
		
		// Needs at least 26 AudioSource components on this GameObject. Each sound is bound by its
		// position in the array GetComponents returns, so reordering the components reassigns the
		// sounds.
		airLockSound = audioSources[0];
		breakSound = audioSources[1];
		cameraSound = audioSources[2];
		clickSound = audioSources[3];
		doorCloseSound = audioSources[4];
		lockedDoorSound = audioSources[5];
		drawerSound = audioSources[6];
		gameSound = audioSources[7];
		gadgetSound = audioSources[8];
		getSound = audioSources[9];
		hammerSound = audioSources[10];
		dropSound = audioSources[11];
		metallicSound = audioSources[12];
		moveSound = audioSources[13];
		popBgmSound = audioSources[14];
		sceneChangeSound = audioSources[15];
		screwSound = audioSources[16];
		searchSound = audioSources[17];
		shelfOpenSound = audioSources[18];
		shortSound = audioSources[19];
		treeCutSound = audioSources[20];
		unlockSound = audioSources[21];
		unlock2Sound = audioSources[22];
		warpSound = audioSources[23];
		move2Sound = audioSources[24];
		keyChainSound = audioSources[25];
	}
	void SetPos()
	{
    	// Coordinates are in the 600x1024 reference units that CheckTouchPos compares against;
    	// refWidth and refHeight stand for the full extent.
    	allPos = new TouchPoint(0f, 410f, refWidth, refHeight);
    	windowClosePos = new TouchPoint(430f, 830f, 850f, 930f);
    	titlePos = new TouchPoint(160f, 680f, 300f, 830f);
    	howtoPos = new TouchPoint(160f, 530f, 300f, 680f);
		morePos = new TouchPoint(300f, 530f, 440f, 680f);
    	languagePos = new TouchPoint(300f, 680f, 440f, 830f);
    	windowAllPos = new TouchPoint(60f, 290f, 540f, 930f);
    	japanesePos = new TouchPoint(120f, 610f, 480f, 760f);
    	englishPos = new TouchPoint(120f, 460f, 480f, 610f);
    	resultPos = new TouchPoint(100f, 350f, 300f, 500f);

    	centerPos = new TouchPoint(150f, 600f, 450f, 800f);
    	doorPos = new TouchPoint(240f, 490f, 360f, 740f);
    	doorBottomPos = new TouchPoint(240f, 490f, 360f, 610f);
    	floorPos = new TouchPoint(360f, 460f, 460f, 540f);
    	color1Pos = new TouchPoint(80f, 650f, 190f, 770f);
    	color2Pos = new TouchPoint(190f, 650f, 300f, 770f);
    	color3Pos = new TouchPoint(300f, 650f, 410f, 770f);
    	color4Pos = new TouchPoint(410f, 650f, 520f, 770f);
    	screwRPos = new TouchPoint(480f, 630f, refWidth, 780f);
    	screwLPos = new TouchPoint(0f, 630f, 120f, 780f);
    	leftPos = new TouchPoint(0f, 490f, 240f, 740f);
    	rightPos = new TouchPoint(360f, 490f, refWidth, 740f);
    	// The five holes sit in two rows, two holes above and three below.
    	hole1Pos = new TouchPoint(150f, 760f, 250f, 880f);
    	hole2Pos = new TouchPoint(350f, 760f, 450f, 880f);
    	hole3Pos = new TouchPoint(150f, 560f, 250f, 680f);
    	hole4Pos = new TouchPoint(250f, 560f, 350f, 680f);
    	hole5Pos = new TouchPoint(350f, 560f, 450f, 680f);
    	drawer1Pos = new TouchPoint(170f, 630f, 330f, 790f);
		drawer2Pos = new TouchPoint(415f, 630f, 550f, 730f);
 		drawer3Pos = new TouchPoint(290f, 500f, 430f, 630f);
    	birdYPos = new TouchPoint(220f, 750f, 380f, 950f);
    	// The shelf slots are adjacent bands sharing their edges (970, 840, 710, 580, 450).
    	// Because the test is strict, a tap exactly on a shared edge hits neither slot.
    	shelf1Pos = new TouchPoint(180f, 840f, 420f, 970f);
    	shelf2Pos = new TouchPoint(180f, 710f, 420f, 840f);
    	shelf3Pos = new TouchPoint(180f, 580f, 420f, 710f);
    	shelf4Pos = new TouchPoint(180f, 450f, 420f, 580f);
    	cuppieBoxPos = new TouchPoint(420f, 600f, 530f, 820f);
    	buttonPos = new TouchPoint(0f, 660f, 160f, 790f);
    	// The lock button and the four digits tile one row side by side, so each tap maps to
    	// exactly one of them.
    	num1Pos = new TouchPoint(160f, 660f, 265f, 790f);
    	num2Pos = new TouchPoint(265f, 660f, 370f, 790f);
    	num3Pos = new TouchPoint(370f, 660f, 475f, 790f);
    	num4Pos = new TouchPoint(475f, 660f, 580f, 790f);
    	treePos = new TouchPoint(70f, 590f, 190f, 1020f);
    	floorTreePos = new TouchPoint(0f, 420f, refWidth, 530f);
    	potPos = new TouchPoint(120f, 490f, 240f, 600f);
    	// treeInPos lies inside treeMidPos, which is why CheckAction tests it first.
    	treeMidPos = new TouchPoint(100f, 520f, 500f, 920f);
    	treeInPos = new TouchPoint(210f, 625f, 390f, 810f);
    	nankinPos = new TouchPoint(390f, 610f, 560f, 800f);
	}
}
