/*
 * Runs the game's front end as one Unity component: a loading screen, a home screen and
 * sub-screens that slide in for marble choice, world choice, settings and a six-step how-to-play
 * guide, all redrawn in OnGUI with immediate-mode GUI calls. Almost every motion is an iTween
 * ValueTo tween that calls a private method by name with the current value. Completion callbacks
 * switch the current scene or clear the _sceneInTransition flag, and every button checks that flag
 * before acting. Screen history lives in the _precScenes stack, counted by _precSceneIdx, and
 * OnGUI, MoveXScene and SceneBackComplete all read its top. Coins, marble unlocks, world states,
 * slider positions and the last unlock day persist in PlayerPrefs, and worlds move from locked to
 * qrcode to open by coin purchase, a code scan or the timed check in checkSbloccoMondoTime.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Gestice il menu del gioco.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MerabiglieStart : MonoBehaviour
{
	//----------------------------------------------------------------------------
	// PUBLIC PROPERTIES
	//----------------------------------------------------------------------------
	public const float SCENA_EXIT_POS = 120;

	/// <summary>
	/// Assigned to GUI.skin at the top of every OnGUI call when IRSetup.IS_HD is true. It must
	/// define every named style OnGUI asks for, such as btnGioca, btnSceltaBiglia0 to
	/// btnSceltaBiglia4, btnSceltaMondoQR1 to btnSceltaMondoQR4 and btnThumbSlider.
	/// </summary>
	public GUISkin guiSkin2048;

	/// <summary>
	/// Skin used when IRSetup.IS_HD is false. OnGUI asks for styles by the same names in both
	/// cases, so this skin needs the same set of named styles as the HD skin.
	/// </summary>
	public GUISkin guiSkin1024;

	/// <summary>
	/// Played through the required AudioSource when a menu button is pressed and when a slider drag
	/// ends in Update. Every use checks for null, so an unassigned clip only silences the clicks.
	/// </summary>
	public AudioClip buttonSound;

	/// <summary>
	/// Played once for each star that HideStellaInfo removes in step 2 of the guide.
	/// </summary>
	public AudioClip bonusSound;

	/// <summary>
	/// Played once for each coin that HideMonetaInfo removes in step 3 of the guide.
	/// </summary>
	public AudioClip moneteSound;

	/// <summary>
	/// PlayerPrefs key for the effects slider, stored as a fraction from 0 to 1.
	/// SaveSliderSettingsValue and ReadSliderSettingsValue also compare their argument to this
	/// string to decide whether to apply the fraction to the AudioSource volume.
	/// </summary>
	public const string SETTINGS_EFFECTS_VOLUME = "EffectsVolume";

	/// <summary>
	/// PlayerPrefs key for the music slider fraction. This class saves the fraction and reads it
	/// back to place the thumb, and applies it to no volume itself.
	/// </summary>
	public const string SETTINGS_MUSIC_VOLUME = "MusicVolume";

	/// <summary>
	/// PlayerPrefs int key for the coin total. ReadSavedScores loads it into _totaleMonete, and
	/// every marble or world purchase writes it again.
	/// </summary>
	public const string SETTINGS_STATUS_MONETE = "Monete";

	/// <summary>
	/// Prefix of the per-world keys. The world number 1 to 4 is appended, giving Mondi_1 to
	/// Mondi_4. Each value has the form state|score, where state is one of the STATUS_MONDO_
	/// constants, and a missing key reads as locked|0.
	/// </summary>
	public const string SETTINGS_STATUS_MONDI = "Mondi_";

	/// <summary>
	/// Prefix of the per-marble unlock keys, numbered 1 to 4. Values are the strings True or False,
	/// and any stored text other than False counts as unlocked when read.
	/// </summary>
	public const string SETTINGS_STATUS_BIGLIE = "Biglie_";

	/// <summary>
	/// PlayerPrefs key for the day of the last world unlock, an eight-digit yyyyMMdd string. An
	/// empty value means no unlock yet: checkSbloccoMondoTime then grants total unlock, and
	/// doLoadGame stamps today on first play.
	/// </summary>
	public const string SETTINGS_DATE_LAST_SBLOCCO = "LastSblocco";

	/// <summary>
	/// Set only by checkSbloccoMondoTime. When true, OnGUI draws every world card as open with its
	/// stored score and lets it be played, but the stored states in PlayerPrefs stay untouched.
	/// </summary>
	public static bool SBLOCCO_TOTALE = false;

	/// <summary>
	/// Loaded from the Credits key in Awake and set when the scanner returns the app-wide code.
	/// While true, the credits button is drawn and presses on the home logo are no longer counted.
	/// </summary>
	public static bool SBLOCCO_CREDITS;

	/// <summary>
	/// When true, checkSbloccoMondoTime grants total unlock at once, every marble counts as
	/// unlocked, the leaderboard button is hidden and the level video is skipped. No code in this
	/// class assigns it.
	/// </summary>
	public static bool SBLOCCO_TOTALE_FESTIVAL;

	/// <summary>
	/// Key holding True or False. True means the 15-day conversion to qrcode has already run, so
	/// later checks only repeat the alert. A successful world scan writes False, so a new countdown
	/// starts from the new unlock day.
	/// </summary>
	public const string SETTINGS_SHOW_ALERT_SBLOCCO_15GG = "AlertSblocco";

	public const string SETTINGS_PRIMO_TIRO = "PrimoTiro";

	/// <summary>
	/// Key storing whether credits are unlocked, as True or False; onScannerMessage writes True
	/// after the app-wide code.
	/// </summary>
	public const string SETTINGS_CREDITS = "Credits";

	/// <summary>
	/// State of a world that must first be bought with coins; its card shows the coin price and the
	/// days left before the free conversion.
	/// </summary>
	public const string STATUS_MONDO_LOCKED = "locked";

	/// <summary>
	/// State of a world that is bought or converted but not yet scanned; its card shows the QR
	/// panel and a scan button.
	/// </summary>
	public const string STATUS_MONDO_QRCODE = "qrcode";

	/// <summary>
	/// State of a playable world; its card shows the score stored after the bar and a play button.
	/// </summary>
	public const string STATUS_MONDO_OPEN = "open";

	//----------------------------------------------------------------------------
	// CONSTANT PROPERTIES
	//----------------------------------------------------------------------------
	private float MAX_THUMB_SETTINGS_VALUE;
	
	/// <summary>
	/// Left limit of both slider thumbs, as a pixel offset from the screen center. It is paired
	/// with MAX_THUMB_SETTINGS_VALUE, and Awake sets the two to 60 and 226 times
	/// IRClass.guiRatioFit, doubled on HD. With a ratio of 1, the thumbs move from 60 to 226 on
	/// standard screens and from 120 to 452 on HD.
	/// </summary>
	private float MIN_THUMB_SETTINGS_VALUE;
	
	/// <summary>
	/// Final y of the play button once the home screen is shown. The other home buttons use literal
	/// targets inside ExitLoadingComplete.
	/// </summary>
	private const float yGiocaBtnToGo = 32;
	
	/* data d'inizio controllo per sblocco totale */
	private const string DATA_SBLOCCO_TOTALE = "20130725";
	
	/* giorni da aspettare per avere la sblocco totale dei mondi */
	private const int GIORNI_SBLOCCO_MONDO = 15;
	
	/// <summary>
	/// Key passed to FlurryAgent.onStartSession in Start.
	/// </summary>
	private const string FLURRY_ANDROID_APP_ID = "YOUR_FLURRY_API_KEY";

	/* IDs delle leaderboard*/
	public const string LEADERBOARD_CONI = "f1V";
	public const string LEADERBOARD_STECCHI = "f1m";
	public const string LEADERBOARD_GHIACCIO = "f1o";
	public const string LEADERBOARD_COPPE = "f1k";
	public const string LEADERBOARD_TOP_SCORES = "ffD";

	//----------------------------------------------------------------------------
	// PRIVATE PROPERTIES
	//----------------------------------------------------------------------------
	private GUIStyle _blankStyle = new GUIStyle();
	
	/// <summary>
	/// Alpha of the loading background. doLoadComplete tweens it from 1 to 0, and any value below 1
	/// also makes OnGUI draw the parallax home backdrop underneath.
	/// </summary>
	private float _alphaSfondoBkg = 1;
	
	/// <summary>
	/// Background rectangle from IRClass.positionCenter in Crop mode. Both parallax strips and the
	/// home cover are drawn from its position and size.
	/// </summary>
	private Rect _bkgPos;
	
	/// <summary>
	/// Only its width and height are read. They give the second parallax strip a 937 by 1536 source
	/// size times guiRatioCrop, halved on non-HD; with a ratio of 1 on non-HD that is 468.5 by 768.
	/// </summary>
	private Rect _bkgParallax2Pos;

	/// <summary>
	/// Vertical offset of the loading text. The bar background is drawn 7 units below it and the
	/// progress strip 6.9 units below it. doLoadComplete tweens it from 28 to 60 so all three slide
	/// together.
	/// </summary>
	private float _yLoadingInit = 28;

	/// <summary>
	/// Like the other home button offsets below, it starts at y 70, and ExitLoadingComplete tweens
	/// each one to its own target after loading.
	/// </summary>
	private float _yGiocaBtn = 70;
	
	private float _yCreditsBtn = 70;
	
	private float _yClassificheBtn = 70;
	
	private float _yFBBtn = 70;
	
	private float _yTWBtn = 70;
	
	private float _yInfoBtn = 70;
	
	/// <summary>
	/// Unlike the other home buttons, the settings button has a fixed x of 26. doOpenSettings
	/// tweens it down to 70, and doBack brings it back to 37.2.
	/// </summary>
	private float _ySettingsBtn = 70;

	/// <summary>
	/// Back button y: 70 hides it and 37.2 shows it. Every sub-screen raises it when it opens, and
	/// doBack lowers it only when the screen coming back is home.
	/// </summary>
	private float _yBackBtn = 70;

	/// <summary>
	/// y of the coin box. It follows the back button with 0.15 seconds of extra delay when shown
	/// and 0.1 seconds when hidden.
	/// </summary>
	private float _yBoxMonete = 70;

	/// <summary>
	/// Horizontal offset of the marble-choice screen. It starts at SCENA_EXIT_POS, and MoveXScene
	/// moves it between 120, 0 and -120 as screens slide.
	/// </summary>
	private float _xScenaSceltaBiglie = SCENA_EXIT_POS;
	
	/// <summary>
	/// Unlock flags for marbles 1 to 4 at indices 0 to 3. Marble 0, the standard one, has no flag
	/// and can always be chosen.
	/// </summary>
	private bool[] _biglieSblocco = new bool[4];

	private float _xScenaSettings = SCENA_EXIT_POS;

	private float _xScenaInfo = SCENA_EXIT_POS;

	/// <summary>
	/// Guide step on screen, from 1 to 6; goToStepInfo and AlphaTitoloCurrentStepInfoAppearComplete
	/// change it.
	/// </summary>
	private int _currStepInfo = 1;

	/// <summary>
	/// y of the finger over the weak-shot box. While step 1 is shown it loops from 19 down to 10.
	/// </summary>
	private float _yDitoDeboleInfo = 19;

	/// <summary>
	/// y of the finger over the strong-shot box. While step 1 is shown it loops from 21 down to 9,
	/// twice as fast as the weak finger.
	/// </summary>
	private float _yDitoForteInfo = 21;

	private float _alphaDitoDeboleInfo = 1;

	private float _alphaDitoForteInfo = 1;

	/// <summary>
	/// Alpha of the current step's title. It fades to 0 and back to 1 while the guide changes step.
	/// </summary>
	private float _alphaTitoloCurrStepInfo = 1;

	/// <summary>
	/// x of the marble that rolls over the stars in step 2, relative to the step. Each pass goes
	/// from -17 to 17.
	/// </summary>
	private float _xScenaBigliaStelleAnimataInfo = -17.0f;

	private float _xScenaBigliaMoneteAnimataInfo = -17.0f;

	/// <summary>
	/// Stars still visible in step 2. OnGUI draws the left star only at 3, the middle one at 2 or
	/// more and the right one at 1 or more, so counting down from 3 removes them from left to
	/// right.
	/// </summary>
	private int _showNumStelleInfo = 3;

	/// <summary>
	/// Coins still visible in step 3, counted down and drawn the same way as the stars.
	/// </summary>
	private int _showNumMoneteInfo = 3;

	private float _alphaBigliaStelleInfo = 1;

	private float _alphaBigliaMoneteInfo = 1;

	private float _xScenaSceltaMondi = SCENA_EXIT_POS;

	/// <summary>
	/// Selected world card, from 1 to 4. The video loading view in OnGUI also uses it to choose
	/// which world image to show.
	/// </summary>
	private int _currMondoIdx = 1;

	/// <summary>
	/// Cached state|score values of worlds 1 to 4 at indices 0 to 3. ReadSavedScores refreshes
	/// them, and OnGUI splits each one on every pass.
	/// </summary>
	private string[] _mondiSblocco = new string[4];
	
	/// <summary>
	/// History of screens left behind, with _precSceneIdx as its count. Each forward move pushes
	/// one entry and SceneBackComplete pops one. The array has room for 10 entries.
	/// </summary>
	private Scene[] _precScenes = new Scene[10];

	/// <summary>
	/// Screen being shown. Its default is INIT, the first enum value, and ExitLoadingComplete sets
	/// it to HOME.
	/// </summary>
	private Scene _currentScene;
	
	private int _precSceneIdx = 0;

	/// <summary>
	/// Set when a tween-driven change begins and cleared by that change's completion callback.
	/// Every menu button and the full-screen overlay button ignore clicks while it is true.
	/// </summary>
	private bool _sceneInTransition = false;
	
	/// <summary>
	/// In-memory copy of the stored last unlock day. It stays empty until a scan, or doLoadGame on
	/// first play, sets it.
	/// </summary>
	private string _dataUltimoSblocco = string.Empty;

	/// <summary>
	/// Set on mouse down in the carousel and guide screens and cleared on every mouse up in Update.
	/// </summary>
	private bool _isDraggingSection;

	/// <summary>
	/// Mouse x recorded with that press.
	/// </summary>
	private float _startDragPosition;

	/******************* LOADING / HOME ***********************/
	private Texture _screenBkg;
	private Texture _logo;
	private Texture _loadingText;
	private Texture _loadingBkg;
	private Texture _loadingProgress;
	/// <summary>
	/// Horizontal scroll of the progress strip inside its clip group. Tweens move it from 0 to
	/// about -100 and restart it while loading goes on.
	/// </summary>
	private float _xLoading;
	private Texture _sfondoParallax1;
	private Texture _sfondoParallax2;
	private Texture _backcover;
	private Texture _logoGlow;
	private Texture _btnGiocaUp;
	private Texture _btnClassificheUp;
	private Texture _btnFBUp;
	private Texture _btnTWUp;
	private Texture _btnInfoUp;
	private Texture _btnSettingsUp;
	private Texture _btnBackUp;
	private Texture _btnCreditsUp;
	private Texture _boxMonete;
	/// <summary>
	/// Shared offset of both parallax strips. LoopParallax sweeps it back and forth between 0 and
	/// its negative end.
	/// </summary>
	private float _xSfondoParallax;
	/// <summary>
	/// Offset of the logo and the home buttons. MoveXScene moves it to -120 when home is left and
	/// back to 0 on return.
	/// </summary>
	private float _xScenaHome;

	/******************* ALERT ***********************/
	private Texture _alertPanel;
	private Texture _alertMsg;
	private Texture _alertKOIcon;
	private Texture _alertOKIcon;
	private Texture _vela_sfondo;
	private Texture _noMoneteMsg;
	private Texture _sbloccoMerabigliaMsg;
	private Texture _acquistoMondoMsg;
	private Texture _sbloccoMondoMsg;
	private Texture _sbloccoMondo15ggMsg;
	private Texture _errorQRCodeMsg;
	private Texture _errorQRCodeAppMsg;
	/// <summary>
	/// Scale of the alert or credits panel, from 0 to 1. Both panels use it.
	/// </summary>
	private float _scaleAlert;
	/// <summary>
	/// Alpha of the full-screen veil behind the alert or credits panel.
	/// </summary>
	private float _alphaAloneAlert;
	/// <summary>
	/// Alpha of the icon, message and logos on the panel. ShowAlert starts it only after the veil
	/// has faded in.
	/// </summary>
	private float _alphaContentAlert;

	/******************* SCELTA BIGLIA ***********************/
	private Texture _titoloSceltaBiglia;
	private Texture _biglia0SceltaBiglia;
	private Texture _biglia1SceltaBiglia;
	private Texture _biglia2SceltaBiglia;
	private Texture _biglia3SceltaBiglia;
	private Texture _biglia4SceltaBiglia;
	private Texture _frecciaSceltaBigliaDx;
	private Texture _frecciaSceltaBigliaSx;
	/// <summary>
	/// Marble carousel index, from 0 to 4, where 0 is the standard marble.
	/// </summary>
	private int _currBigliaSceltaIdx;
	/// <summary>
	/// Index the carousel is moving to. It equals _currBigliaSceltaIdx when the carousel is at
	/// rest, so OnGUI then draws one card.
	/// </summary>
	private int _stepSceltaBigliaToGo;
	/// <summary>
	/// Per-card x offsets. During a step only the outgoing and the incoming card move, and
	/// doOpenSceltaBiglie resets all five to 0.
	/// </summary>
	private float _xScenaStep0SceltaBiglia;
	private float _xScenaStep1SceltaBiglia;
	private float _xScenaStep2SceltaBiglia;
	private float _xScenaStep3SceltaBiglia;
	private float _xScenaStep4SceltaBiglia;

	/******************* SETTINGS ***********************/
	private Texture _panSettings;
	private Texture _thumbSliderSettings;
	/// <summary>
	/// Set while a thumb is held by its RepeatButton. The mouse-up code in Update clears it and
	/// saves the slider.
	/// </summary>
	private bool _isDraggingSettingsEffetti;
	private bool _isDraggingSettingsMusica;
	/// <summary>
	/// Thumb offsets in pixels from the screen center, kept between the MIN and MAX thumb values.
	/// </summary>
	private float _xThumbSliderEffetti;
	private float _xThumbSliderMusica;

	/******************* INFO ***********************/
	private Texture _panInfo;
	private Texture _frecciaInfoDx;
	private Texture _frecciaInfoSx;
	private Texture _ditoInfo;
	private Texture _testoInfoStep1;
	private Texture _testoInfoStep2;
	private Texture _testoInfoStep3;
	private Texture _testoInfoStep4;
	private Texture _testoInfoStep5;
	private Texture _testoInfoStep6;
	private Texture _boxInfoTiroDebole;
	private Texture _boxInfoTiroForte;
	private Texture _boxInfoLungo;
	private Texture _boxInfoStellina;
	private Texture _boxInfoMoneta;
	private Texture _boxInfoBiglia;
	private Texture _boxInfoStep4;
	private Texture _boxInfoStep5;
	private Texture _boxInfoStep6;
	private float _xScenaStep1Info;
	private float _xScenaStep2Info;
	private float _xScenaStep3Info;
	private float _xScenaStep4Info;
	private float _xScenaStep5Info;
	private float _xScenaStep6Info;
	/// <summary>
	/// Guide step being moved to; it equals _currStepInfo when no change is running.
	/// </summary>
	private int _stepInfoToGo;

	/******************* SCELTA MONDO ***********************/
	private Texture _titoloSceltaMondo;
	private Texture _mondo1SceltaMondo;
	private Texture _mondo2SceltaMondo;
	private Texture _mondo3SceltaMondo;
	private Texture _mondo4SceltaMondo;
	private Texture _panPuntiSceltaMondo;
	private Texture _panQRCodeSceltaMondo;
	private Texture _frecciaSceltaMondoDx;
	private Texture _frecciaSceltaMondoSx;
	private Texture _logoSmall;
	/// <summary>
	/// World card being moved to. OnGUI draws both it and _currMondoIdx while a step runs.
	/// </summary>
	private int _stepSceltaMondoToGo;
	private float _xScenaStep1SceltaMondo;
	private float _xScenaStep2SceltaMondo;
	private float _xScenaStep3SceltaMondo;
	private float _xScenaStep4SceltaMondo;

	/// <summary>
	/// Draws the digits for prices, scores and the coin total, and gives the text widths used to
	/// center them.
	/// </summary>
	private IRFontManager _fontManager;

	/******************* CREDITS ***********************/
	private Texture _panCredits;
	private Texture _btnCyletro;
	private Texture _btnBottega;
	private Texture _btnFenveRex;

	/// <summary>
	/// Coin price of marbles 1 to 4, at indices 0 to 3.
	/// </summary>
	private int[] MONETE_SBLOCCO_BIGLIA = {200,200,200,200};

	/// <summary>
	/// Coin price of worlds 1 to 4, at indices 0 to 3. A purchase moves the world to qrcode, not
	/// straight to open.
	/// </summary>
	private int[] MONETE_SBLOCCO_MONDO = {1500,1500,1500,1500};
	
	/// <summary>
	/// Expected scan text of each world, indexed by world number minus 1. onScannerMessage compares
	/// the scanned text to the entry for the world being scanned.
	/// </summary>
	private string[] MONDI_QR_CODE = {"0247 mondo coni", "0158 mondo stecchi", "0961 mondo ghiaccio", "0351 mondo coppe"};

	/// <summary>
	/// Coin total read from PlayerPrefs. Each purchase subtracts the price and writes the total
	/// back at once.
	/// </summary>
	private int _totaleMonete = 0;
	
	/// <summary>
	/// Days left before locked worlds become qrcode worlds. checkSbloccoMondoTime computes it, and
	/// OnGUI draws it under each locked card; it stays 0 until first computed.
	/// </summary>
	private int _giorniRiamentiSblocco;

	/// <summary>
	/// World being scanned, from 1 to 4, or 0 for the app-wide code. onScannerMessage resets it to
	/// 0 after each reply.
	/// </summary>
	private int _mondoInScanning = 0;

	/// <summary>
	/// Counts the OnGUI passes in which the home logo is held. On release, Update starts the
	/// app-wide scan if the count is above 100, and then sets it back to 0.
	/// </summary>
	private int _contaHomeBtnPress = 0;

	/// <summary>
	/// Lets the 15-day alert show once per resume. It is cleared after the alert shows and set
	/// again in OnApplicationPause.
	/// </summary>
	private bool _showAlert15GG = true;

	/// <summary>
	/// Makes OnApplicationPause start at most one extra date-check coroutine per run.
	/// </summary>
	private bool _isPrimaVolta = true;
	
	/************************ FLURRY ************************/
	private FlurryAgent _FlurryAgent;

	/************************** HEYZAP **********************/
	private bool _showHeyzapInstallSplash = false;
	private string _iosAppStoreId = "YOUR_APP_STORE_ID";
	private string _iosUrlScheme = "merabiglie://merabiglie";


	//----------------------------------------------------------------------------
	// UNITY CALL BACK METHODS
	//----------------------------------------------------------------------------

	private void Awake ()
	{
		// Turning off useGUILayout skips the GUI layout pass; the drawing code uses only explicit
		// rectangles.
		useGUILayout = false;

		// IRClass supplies the GUI ratios and placement helpers read from here on, so it is
		// initialised before any of them.
		IRClass.init();
		
		// The thumb limits must be set before ReadSliderSettingsValue below turns the saved
		// fractions into offsets, because it maps fractions onto this range.
		MIN_THUMB_SETTINGS_VALUE = 60 * IRClass.guiRatioFit;
		MAX_THUMB_SETTINGS_VALUE = 226 * IRClass.guiRatioFit;

		// Non-HD sizes elsewhere in this class are halved, and HD doubles the thumb limits to
		// match.
		if(IRSetup.IS_HD)
		{
			MIN_THUMB_SETTINGS_VALUE *= 2;
			MAX_THUMB_SETTINGS_VALUE *= 2;
		}

		_bkgPos = IRClass.positionCenter(IRSetup.NATIVE_SIZE, IRClass.ShowMethod.Crop);
		
		_screenBkg = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/sfondo") as Texture;
		
		_loadingText = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/scritta_loading") as Texture;
		_loadingBkg = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/base_loading") as Texture;
		_loadingProgress = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/caricamento") as Texture;
		_logo = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/logo") as Texture;
		_logoGlow = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/logo_glow") as Texture;
		_sfondoParallax1 = Resources.Load(IRSetup.RESOURCES_FOLDER + "sfondo_parallax_1") as Texture;
		_sfondoParallax2 = Resources.Load(IRSetup.RESOURCES_FOLDER + "sfondo_parallax_2") as Texture;
		// Second parallax strip size: the 937 by 1536 source scaled by guiRatioCrop, with a factor
		// of 0.5 when not HD.
		_bkgParallax2Pos = new Rect(0, 0, 937*IRClass.guiRatioCrop*((!IRSetup.IS_HD)?0.5f:1), 1536*IRClass.guiRatioCrop*((!IRSetup.IS_HD)?0.5f:1));
		_backcover = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/sfondo_home") as Texture;

		_btnGiocaUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/btn_gioca_up") as Texture;
		_btnClassificheUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/btn_classifiche_up") as Texture;
		_btnFBUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/btn_facebook_up") as Texture;
		_btnTWUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/btn_twitter_up") as Texture;
		_btnInfoUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/btn_info_up") as Texture;
		_btnSettingsUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/btn_settings_up") as Texture;
		_btnBackUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/btn_back_up") as Texture;
		
		_boxMonete = Resources.Load(IRSetup.RESOURCES_FOLDER + "box_monete") as Texture;
		
		_fontManager = new IRFontManager("font", "InGameGUI");

		// First pass of the loading-bar scroll, from 0 to -101 over 2 seconds.
		// ResetLoadingProgress then keeps restarting it while the scene is INIT or a level video
		// is pending.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -101, "time", 2, "onupdate", "MoveLoadingProgress", "oncomplete", "ResetLoadingProgress"));

		// Restores both thumb offsets. The effects read also sets the AudioSource volume.
		_xThumbSliderEffetti = ReadSliderSettingsValue(SETTINGS_EFFECTS_VOLUME);
		_xThumbSliderMusica = ReadSliderSettingsValue(SETTINGS_MUSIC_VOLUME);

		// Loads coins, world states and marble flags into memory before the first OnGUI pass reads
		// them.
		ReadSavedScores();

		// Any stored text other than False, True included, counts as credits unlocked.
		SBLOCCO_CREDITS = (PlayerPrefs.GetString(SETTINGS_CREDITS, "False")=="False")?false:true;

		HeyzapLib.load(_showHeyzapInstallSplash, _iosAppStoreId);

		// Starts the unlock-date check. If it keeps running, it starts itself again every 600
		// seconds.
		StartCoroutine(checkSbloccoMondoTime());

		// The loading screen hands over almost at once. What the user sees as loading is the
		// length of the tweens that doLoadComplete starts.
		StartCoroutine(playLoading());
	}
	
	/// <summary>
	/// Yields for 0.0002 seconds, which resumes on a later frame, then calls doLoadComplete to
	/// start the exit from the loading screen.
	/// </summary>
	private IEnumerator playLoading()
	{
		yield return new WaitForSeconds(0.0002f);

		doLoadComplete();
	}

	//----------------------------------------------------------------------------

	private void Start()
	{
		// The Flurry agent is created here, after Awake, and OnApplicationQuit ends the session on
		// this same instance.
		_FlurryAgent = new FlurryAgent();
		_FlurryAgent.onStartSession(FLURRY_ANDROID_APP_ID);
		_FlurryAgent.logEvent("Application is opened");
		_FlurryAgent.onPageView();
	}
	
	//----------------------------------------------------------------------------

	public void OnApplicationQuit()
	{
		_FlurryAgent.onEndSession();
	}

	//----------------------------------------------------------------------------

	void ReadSavedScores()
	{
		/******** PUNTEGGI ******/
		_totaleMonete = PlayerPrefs.GetInt(SETTINGS_STATUS_MONETE, 0);
		// Fills _totaleMonete, _mondiSblocco and _biglieSblocco from PlayerPrefs. Awake calls it,
		// and so does each method that writes world or marble state to PlayerPrefs without
		// updating the arrays itself. The keys run from 1 to 4 while the arrays are indexed from 0
		// to 3, and a world never written reads as locked|0.
		for(int i=1;i<5;i++)
		{
			_mondiSblocco[i-1] = PlayerPrefs.GetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_LOCKED+"|0");
			_biglieSblocco[i-1] = (PlayerPrefs.GetString(SETTINGS_STATUS_BIGLIE+i, "False")=="False")?false:true;
		}
	}
	
	//----------------------------------------------------------------------------

	IEnumerator checkSbloccoMondoTime()
	{
		// Sets SBLOCCO_TOTALE and runs the 15-day countdown. Festival mode, a today after
		// DATA_SBLOCCO_TOTALE, or no stored unlock day each give total unlock, and the coroutine
		// then ends. Otherwise it may show the alert, convert the remaining worlds to qrcode or
		// compute the days left, then waits 600 seconds and starts a fresh copy of itself.
		if(!SBLOCCO_TOTALE_FESTIVAL)
		{
			_dataUltimoSblocco = PlayerPrefs.GetString(SETTINGS_DATE_LAST_SBLOCCO, string.Empty);

			DateTime dToday = System.DateTime.Now;
			// yyyyMMdd strings have fixed width with the year first, then month, then day, so
			// ordinal string comparison gives the same order as the dates.
			string today = dToday.ToString("yyyyMMdd");

			// Strictly after the cut-off day. On the cut-off day itself the comparison returns 0
			// and the else branch runs.
			if(today.CompareTo(DATA_SBLOCCO_TOTALE)>0)
			{
				SBLOCCO_TOTALE = true;
			}
			else
			{
				// Trim makes a value of only spaces count as empty.
				if(_dataUltimoSblocco.Trim()!=string.Empty)
				{
					// Checks worlds 1 to 4 in order and stops at the first one stored as open. A
					// value that does not split into exactly two parts is passed over.
					bool tuttiSbloccati = true;
					for(int i=1;i<5;i++)
					{
						string datiMondo = PlayerPrefs.GetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_LOCKED+"|0");
						string[] statusMondoSplit = datiMondo.Split('|');

						if(statusMondoSplit!=null && statusMondoSplit.Length==2 && statusMondoSplit[0].Equals(STATUS_MONDO_OPEN))
						{
							tuttiSbloccati = false;
							break;
						}
					}

					// A world stored as open was found, so total unlock stays off and the
					// countdown logic below runs.
					if(!tuttiSbloccati)
					{
						SBLOCCO_TOTALE = false;

						// True once the conversion has already happened.
						bool alertSblocco = (PlayerPrefs.GetString(SETTINGS_SHOW_ALERT_SBLOCCO_15GG, "False")=="False")?false:true;
						// After the conversion the alert repeats, but only once per resume,
						// controlled by _showAlert15GG.
						if(alertSblocco && _showAlert15GG)
						{
							if(_sbloccoMondo15ggMsg==null)
							{
								_sbloccoMondo15ggMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/alert_sblocco_mondo_15gg_msg") as Texture;
							}
							ShowAlert(_sbloccoMondo15ggMsg);

							_showAlert15GG = false;
						}
						else if(!alertSblocco)
						{
							// The stored day is parsed by position, so it must have exactly the
							// yyyyMMdd form written elsewhere in this class. Any other text makes
							// Int32.Parse or the DateTime constructor throw, and that stops this
							// coroutine.
							int anno = Int32.Parse(_dataUltimoSblocco.Substring(0,4));
							int mese = Int32.Parse(_dataUltimoSblocco.Substring(4,2));
							int giorno = Int32.Parse(_dataUltimoSblocco.Substring(6,2));
							
							DateTime d = new DateTime(anno, mese, giorno);
							// The deadline is the unlock day plus GIORNI_SBLOCCO_MONDO days.
							d = d.AddDays(GIORNI_SBLOCCO_MONDO);

							string thatDay = d.ToString("yyyyMMdd");
							// True on or after the deadline day, comparing yyyyMMdd strings.
							if(today.CompareTo(thatDay)>=0)
							{
								for(int i=1;i<5;i++)
								{
									string datiMondo = PlayerPrefs.GetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_LOCKED+"|0");
									string[] statusMondoSplit = datiMondo.Split('|');
									
									// Each world not yet open becomes qrcode and keeps its score,
									// so it then needs a scan but no coins.
									if(statusMondoSplit!=null && statusMondoSplit.Length==2 && !statusMondoSplit[0].Equals(STATUS_MONDO_OPEN))
									{
										PlayerPrefs.SetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_QRCODE+"|"+statusMondoSplit[1]);
										
										_mondiSblocco[i-1] = STATUS_MONDO_QRCODE+"|"+statusMondoSplit[1];
									}
								}
								
								// Marks the conversion as done, so later runs only repeat the
								// alert.
								PlayerPrefs.SetString(SETTINGS_SHOW_ALERT_SBLOCCO_15GG, "True");

								if(_sbloccoMondo15ggMsg==null)
								{
									_sbloccoMondo15ggMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/alert_sblocco_mondo_15gg_msg") as Texture;
								}
								ShowAlert(_sbloccoMondo15ggMsg);

								_showAlert15GG = false;
							}
							else
							{
								// d was moved to the deadline above, so it is rebuilt as the
								// unlock day at midnight before measuring elapsed time.
								d = new DateTime(anno, mese, giorno);
								
								TimeSpan deltaTime = dToday - d;
								// Days left are 15 minus the elapsed days rounded to the nearest
								// whole day. Example: the unlock day at midnight and now 4 days
								// and 18 hours later gives TotalDays 4.75, which rounds to 5, so
								// 10 days remain.
								_giorniRiamentiSblocco = GIORNI_SBLOCCO_MONDO - Convert.ToInt32(deltaTime.TotalDays);
							}
						}

						// Waits 600 seconds and then starts a new coroutine of this method as this
						// one ends, so the check repeats for as long as this branch is reached.
						yield return new WaitForSeconds(600);
						StartCoroutine(checkSbloccoMondoTime());
					}
					else
					{
						// No world is stored as open, so total unlock is granted.
						SBLOCCO_TOTALE = true;
					}
				}
				else
				{
					// No unlock day is stored yet, so total unlock is granted.
					SBLOCCO_TOTALE = true;
				}
			}
		}
		else
		{
			SBLOCCO_TOTALE = true;
		}
	}

	//----------------------------------------------------------------------------
	
	private void OnApplicationPause(bool pauseStatus)
	{
		// Runs only when called with false, the resume case, and lets the 15-day alert show again.
		if(!pauseStatus)
		{
			_showAlert15GG = true;
			// At most one extra check per run, and only while neither total unlock nor credits are
			// set.
			if(!SBLOCCO_TOTALE && !SBLOCCO_CREDITS && _isPrimaVolta)
			{
				_isPrimaVolta = false;
				StartCoroutine(checkSbloccoMondoTime());
			}
		}
	}

	//----------------------------------------------------------------------------

	private void MoveLoadingProgress(float val)
	{
		// onupdate target of the loading-bar tween; iTween calls it by name with each new value.
		_xLoading = val;
	}
	
	/// <summary>
	/// oncomplete target of the loading-bar tween. It snaps the scroll back to 0 and starts another
	/// 2-second pass to -99 while the scene is still INIT or a level video is pending, which makes
	/// the bar loop without end. Once HOME is reached with no video pending, the loop stops.
	/// </summary>
	private void ResetLoadingProgress()
	{
		_xLoading = 0;

		if(_currentScene == Scene.INIT || _videoPromoIsShowing)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -99, "time", 2, "onupdate", "MoveLoadingProgress", "oncomplete", "ResetLoadingProgress"));
		}
	}
	
	//----------------------------------------------------------------------------

	private void OnGUI()
	{
		// The whole menu is redrawn here on every GUI event. In video mode only the loading view
		// is drawn and the method returns. Otherwise the overlay click-catcher comes first, then
		// the backdrop, the current and outgoing screens and the home buttons, and the alert and
		// credits layers are drawn last so they sit on top.
		if(IRSetup.IS_HD)
		{
			// HD
			GUI.skin = guiSkin2048;
		}
		else
		{
			GUI.skin = guiSkin1024;
		}

		// A level video is pending: this draws the loading bar, the chosen world at 80 percent
		// size and the small logo, with no buttons. Textures that ExitLoadingComplete dropped are
		// reloaded here on demand.
		if(_videoPromoIsShowing)
		{
			if(_loadingText==null)
			{
				_loadingText = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/scritta_loading") as Texture;
			}
			GUI.DrawTexture(IRClass.positionCenter(_loadingText, IRClass.ShowMethod.Fit, new PointClass(0, 30)), _loadingText);

			if(_loadingBkg==null)
			{
				_loadingBkg = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/base_loading") as Texture;
			}
			GUI.DrawTexture(IRClass.positionCenter(_loadingBkg, IRClass.ShowMethod.Fit, new PointClass(0, 38)), _loadingBkg);

			if(_loadingProgress==null)
			{
				_loadingProgress = Resources.Load(IRSetup.RESOURCES_FOLDER + "Loading/caricamento") as Texture;
			}
			// Slot of the progress strip. The group opened next clips everything drawn inside it
			// to this rectangle.
			Rect loadingProgressPos = IRClass.positionCenter(_loadingProgress, IRClass.ShowMethod.Fit, new PointClass(0, 37.9f));
			
			// Inside the group the strip is drawn twice, the second copy one scaled texture width
			// further right. As _xLoading moves left, the second copy fills the space the first
			// one leaves.
			GUI.BeginGroup(loadingProgressPos);
			GUI.DrawTexture(new Rect(
				_xLoading,
				0,
				loadingProgressPos.width,
				loadingProgressPos.height
				), _loadingProgress);
			
			GUI.DrawTexture(new Rect(
				_xLoading+_loadingProgress.width*IRClass.guiRatioFit,
				0,
				loadingProgressPos.width,
				loadingProgressPos.height
				), _loadingProgress);
			GUI.EndGroup();
			
			// Shows the world picked on the world-choice screen, whose textures are still loaded
			// at this point.
			if(_currMondoIdx==1)
			{
				Rect mondo1SceltaMondoPos = IRClass.positionCenter(new SizeClass(_mondo1SceltaMondo.width*0.8f, _mondo1SceltaMondo.height*0.8f), IRClass.ShowMethod.Fit, new PointClass(0, -4));
				GUI.DrawTexture(mondo1SceltaMondoPos, _mondo1SceltaMondo);
			}
			else if(_currMondoIdx==2)
			{
				Rect mondo2SceltaMondoPos = IRClass.positionCenter(new SizeClass(_mondo2SceltaMondo.width*0.8f, _mondo2SceltaMondo.height*0.8f), IRClass.ShowMethod.Fit, new PointClass(0, -4));
				GUI.DrawTexture(mondo2SceltaMondoPos, _mondo2SceltaMondo);
			}
			else if(_currMondoIdx==3)
			{
				Rect mondo3SceltaMondoPos = IRClass.positionCenter(new SizeClass(_mondo3SceltaMondo.width*0.8f, _mondo3SceltaMondo.height*0.8f), IRClass.ShowMethod.Fit, new PointClass(0, -4));
				GUI.DrawTexture(mondo3SceltaMondoPos, _mondo3SceltaMondo);
			}
			else if(_currMondoIdx==4)
			{
				Rect mondo4SceltaMondoPos = IRClass.positionCenter(new SizeClass(_mondo4SceltaMondo.width*0.8f, _mondo4SceltaMondo.height*0.8f), IRClass.ShowMethod.Fit, new PointClass(0, -4));
				GUI.DrawTexture(mondo4SceltaMondoPos, _mondo4SceltaMondo);
			}

			if(_logoSmall==null)
			{
				_logoSmall = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/logo_small") as Texture;
			}
			GUI.DrawTexture(IRClass.positionCenter(_logoSmall, IRClass.ShowMethod.Fit, new PointClass(0, -34)), _logoSmall);

			return;
		}
		else
		{
			// While an alert or the credits panel is up, a full-screen empty button is drawn
			// before every other control and takes the click first. Clicks are ignored while the
			// panel is still opening or closing.
			if(_alertPanel!=null || _panCredits!=null)
			{
				if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty) && !_sceneInTransition)
				{
					// Stays empty for a plain alert, so any click on an alert reaches the close
					// branch below.
					Rect pos = new Rect(0, 0, 0, 0);
					if(_panCredits!=null)
					{
						pos = IRClass.positionCenter(new SizeClass(_panCredits.width*_scaleAlert, _panCredits.height*_scaleAlert), IRClass.ShowMethod.Fit);
					}

					// GUI y grows downward while Input.mousePosition y grows upward, hence
					// Screen.height minus the mouse y. Any click on an alert closes it, and so
					// does a click outside the credits panel.
					if(_alertPanel!=null || !pos.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
					{
						// Consumes the event so no later control in this pass handles it.
						Event.current.Use();

						HideAlert();
					}
					else
					{
						//LOGO FENVEREX
						Rect btnFenveRexPos = IRClass.positionCenter(_btnFenveRex, IRClass.ShowMethod.Fit, new PointClass(19.5f, -2));
						// A click inside the credits panel is tested against each logo rectangle
						// in turn. A hit plays the click sound and opens that logo's link.
						if(btnFenveRexPos.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
						{
							Event.current.Use();

							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}
							Application.OpenURL("http://www.studio-one.example");
						}
						else
						{
							//LOGO CYLETRO
							Rect btnCyletroPos = IRClass.positionCenter(_btnCyletro, IRClass.ShowMethod.Fit, new PointClass(-20.2f, -2));
							if(btnCyletroPos.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
							{
								Event.current.Use();

								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								Application.OpenURL("http://www.agency-two.example");
							}
							else
							{
								//LOGO BOTTEGA
								Rect btnBottegaPos = IRClass.positionCenter(_btnBottega, IRClass.ShowMethod.Fit, new PointClass(0, -2));
								if(btnBottegaPos.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
								{
									Event.current.Use();
									
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}
									Application.OpenURL("http://www.illustrator-three.example");
								}
							}
						}
					}
				}
			}
			else if(!SBLOCCO_CREDITS)
			{
				// Before credits are unlocked, and while no panel is up, holding the home logo
				// counts passes in _contaHomeBtnPress. Update uses the count at release to start
				// the app-wide scan.
				if(_currentScene == Scene.HOME)
				{
					// RepeatButton returns true on each pass while the button is held, not once
					// per press, so the count grows with hold time.
					if(GUI.RepeatButton(IRClass.positionCenter(_logo, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome, -13)), string.Empty))
					{
						_contaHomeBtnPress++;
					}
				}
			}

			// The home backdrop appears as soon as the loading background starts to fade. The two
			// strips are drawn side by side and shifted by _xSfondoParallax, with the cover and
			// the glowing logo on top.
			if(_alphaSfondoBkg<1)
			{
				GUI.DrawTexture(new Rect(_bkgPos.x+_xSfondoParallax, _bkgPos.y, _bkgPos.width, _bkgPos.height), _sfondoParallax1);

				GUI.DrawTexture(new Rect(_bkgPos.x+_xSfondoParallax+_bkgPos.width, _bkgPos.y, _bkgParallax2Pos.width, _bkgParallax2Pos.height), _sfondoParallax2);

				GUI.DrawTexture(_bkgPos, _backcover);
				
				GUI.DrawTexture(IRClass.positionCenter(_logoGlow, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome, -13.5f)), _logoGlow);
			}
			
			// Loading view: the loading background fades with _alphaSfondoBkg over the backdrop,
			// and the text and bar move down with _yLoadingInit.
			if(_currentScene == Scene.INIT)
			{
				// GUI.color tints everything drawn after it, so each faded draw is followed by a
				// reset to opaque white.
				GUI.color = new Color(1, 1, 1, _alphaSfondoBkg);
				GUI.DrawTexture(_bkgPos, _screenBkg);
				GUI.color = new Color(1, 1, 1, 1);
				
				GUI.DrawTexture(IRClass.positionCenter(_logo, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome, -13)), _logo);
				
				GUI.DrawTexture(IRClass.positionCenter(_loadingText, IRClass.ShowMethod.Fit, new PointClass(0, _yLoadingInit)), _loadingText);
				
				Rect loadingBkgPos = IRClass.positionCenter(_loadingBkg, IRClass.ShowMethod.Fit, new PointClass(0, _yLoadingInit+7));
				GUI.DrawTexture(loadingBkgPos, _loadingBkg);
				
				Rect loadingProgressPos = IRClass.positionCenter(_loadingProgress, IRClass.ShowMethod.Fit, new PointClass(0, _yLoadingInit+6.9f));

				GUI.BeginGroup(loadingProgressPos);
					GUI.DrawTexture(new Rect(
						_xLoading,
						0,
						loadingProgressPos.width,
						loadingProgressPos.height
						), _loadingProgress);
					
					GUI.DrawTexture(new Rect(
						_xLoading+_loadingProgress.width*IRClass.guiRatioFit,
						0,
						loadingProgressPos.width,
						loadingProgressPos.height
						), _loadingProgress);
				GUI.EndGroup();
			}
			else
			{
				// After loading, the logo follows _xScenaHome. Each sub-screen block below is
				// drawn when it is current or on top of the history, so during a slide both the
				// leaving and the entering screen appear.
				GUI.DrawTexture(IRClass.positionCenter(_logo, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome, -13)), _logo);
				
				// _precSceneIdx is at least 1 here, because ExitLoadingComplete pushes INIT before
				// the scene stops being INIT.
				if(_currentScene == Scene.SCELTA_BIGLIA || _precScenes[_precSceneIdx-1]==Scene.SCELTA_BIGLIA)
				{
					GUI.DrawTexture(IRClass.positionCenter(_titoloSceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie, -28)), _titoloSceltaBiglia);

					// Each card is drawn when it is the current card or the target of a carousel
					// step.
					if(_currBigliaSceltaIdx==0 || _stepSceltaBigliaToGo==0)
					{
						// The standard marble needs no unlock, so its button goes straight to
						// world choice.
						Rect btn0SceltaBigliaPos = IRClass.positionCenter(_biglia0SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep0SceltaBiglia, 0));
						// The button call comes first in each condition so the button is still
						// drawn when the click is ignored. A click counts only with no transition
						// running and no alert or credits panel up.
						if(GUI.Button(btn0SceltaBigliaPos, string.Empty, "btnSceltaBiglia0") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
						{
							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}
							
							doSceltaMondo(CustomTypes.Biglie.STANDARD);
						}
					}

					if(_currBigliaSceltaIdx==1 || _stepSceltaBigliaToGo==1)
					{
						// An unlocked marble, or festival mode, goes to world choice. Otherwise a
						// locked style is drawn, and pressing it tries a coin purchase.
						if(_biglieSblocco[0] || SBLOCCO_TOTALE_FESTIVAL)
						{
							Rect btn1SceltaBigliaPos = IRClass.positionCenter(_biglia1SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep1SceltaBiglia, -0.1f));
							if(GUI.Button(btn1SceltaBigliaPos, string.Empty, "btnSceltaBiglia1") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doSceltaMondo(CustomTypes.Biglie.CONI);
							}
						}
						else
						{
							Rect btnBlocco1SceltaBigliaPos = IRClass.positionCenter(_biglia1SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep1SceltaBiglia, -0.1f));
							if(GUI.Button(btnBlocco1SceltaBigliaPos, string.Empty, "btnSceltaBigliaBlocco1") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}

								// Too few coins brings up the warning alert. Example: 150 coins
								// against the price of 200 shows the alert, while 200 coins buys
								// the marble and leaves 0.
								if(_totaleMonete<MONETE_SBLOCCO_BIGLIA[0])
								{
									if(_noMoneteMsg==null)
									{
										_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
									}
									ShowAlert(_noMoneteMsg, true);
								}
								else
								{
									doSbloccaBiglia(1);
								}
							}

							// Price label: a box sized from the text width and the font line
							// height is placed one unit right of the card offset and 9 units down,
							// and the text is drawn at its corner.
							Rect monetaSbloccoBigliaMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_BIGLIA[0]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaBiglie+_xScenaStep1SceltaBiglia+1), 9f));
							_fontManager.drawText(""+MONETE_SBLOCCO_BIGLIA[0], new PointClass(monetaSbloccoBigliaMonetePos.x, monetaSbloccoBigliaMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}

					// Cards 2 to 4 follow the same pattern, each with its own unlock flag, price,
					// style name and vertical offset.
					if(_currBigliaSceltaIdx==2 || _stepSceltaBigliaToGo==2)
					{
						if(_biglieSblocco[1] || SBLOCCO_TOTALE_FESTIVAL)
						{
							Rect btn2SceltaBigliaPos = IRClass.positionCenter(_biglia2SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep2SceltaBiglia, 1.6f));
							if(GUI.Button(btn2SceltaBigliaPos, string.Empty, "btnSceltaBiglia2") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doSceltaMondo(CustomTypes.Biglie.STECCHI);
							}
						}
						else
						{
							Rect btnBlocco2SceltaBigliaPos = IRClass.positionCenter(_biglia2SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep2SceltaBiglia, 1.6f));
							if(GUI.Button(btnBlocco2SceltaBigliaPos, string.Empty, "btnSceltaBigliaBlocco2") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								if(_totaleMonete<MONETE_SBLOCCO_BIGLIA[1])
								{
									if(_noMoneteMsg==null)
									{
										_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
									}
									ShowAlert(_noMoneteMsg, true);
								}
								else
								{
									doSbloccaBiglia(2);
								}
							}

							Rect monetaSbloccoBigliaMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_BIGLIA[1]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaBiglie+_xScenaStep2SceltaBiglia+1), 9.5f));
							_fontManager.drawText(""+MONETE_SBLOCCO_BIGLIA[1], new PointClass(monetaSbloccoBigliaMonetePos.x, monetaSbloccoBigliaMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}

					if(_currBigliaSceltaIdx==3 || _stepSceltaBigliaToGo==3)
					{
						if(_biglieSblocco[2] || SBLOCCO_TOTALE_FESTIVAL)
						{
							Rect btn3SceltaBigliaPos = IRClass.positionCenter(_biglia3SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep3SceltaBiglia, 0));
							if(GUI.Button(btn3SceltaBigliaPos, string.Empty, "btnSceltaBiglia3") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doSceltaMondo(CustomTypes.Biglie.GHIACCIO);
							}
						}
						else
						{
							Rect btnBlocco3SceltaBigliaPos = IRClass.positionCenter(_biglia3SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep3SceltaBiglia, 0));
							if(GUI.Button(btnBlocco3SceltaBigliaPos, string.Empty, "btnSceltaBigliaBlocco3") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								if(_totaleMonete<MONETE_SBLOCCO_BIGLIA[2])
								{
									if(_noMoneteMsg==null)
									{
										_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
									}
									ShowAlert(_noMoneteMsg, true);
								}
								else
								{
									doSbloccaBiglia(3);
								}
							}

							Rect monetaSbloccoBigliaMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_BIGLIA[2]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaBiglie+_xScenaStep3SceltaBiglia+1), 9.5f));
							_fontManager.drawText(""+MONETE_SBLOCCO_BIGLIA[2], new PointClass(monetaSbloccoBigliaMonetePos.x, monetaSbloccoBigliaMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}

					if(_currBigliaSceltaIdx==4 || _stepSceltaBigliaToGo==4)
					{
						if(_biglieSblocco[3] || SBLOCCO_TOTALE_FESTIVAL)
						{
							Rect btn4SceltaBigliaPos = IRClass.positionCenter(_biglia4SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep4SceltaBiglia, 1.6f));
							if(GUI.Button(btn4SceltaBigliaPos, string.Empty, "btnSceltaBiglia4") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doSceltaMondo(CustomTypes.Biglie.COPPE);
							}
						}
						else
						{
							Rect btnBlocco4SceltaBigliaPos = IRClass.positionCenter(_biglia4SceltaBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+_xScenaStep4SceltaBiglia, 1.6f));
							if(GUI.Button(btnBlocco4SceltaBigliaPos, string.Empty, "btnSceltaBigliaBlocco4") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								if(_totaleMonete<MONETE_SBLOCCO_BIGLIA[3])
								{
									if(_noMoneteMsg==null)
									{
										_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
									}
									ShowAlert(_noMoneteMsg, true);
								}
								else
								{
									doSbloccaBiglia(4);
								}
							}

							Rect monetaSbloccoBigliaMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_BIGLIA[3]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaBiglie+_xScenaStep4SceltaBiglia+1), 9.5f));
							_fontManager.drawText(""+MONETE_SBLOCCO_BIGLIA[3], new PointClass(monetaSbloccoBigliaMonetePos.x, monetaSbloccoBigliaMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}
					
					// The next arrow works up to index 3. At the last card it is drawn at 60
					// percent alpha with no button.
					if(_currBigliaSceltaIdx<4)
					{
						Rect btnFrecciaDxPos = IRClass.positionCenter(_frecciaSceltaBigliaDx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+30, 0));
						if(GUI.Button(btnFrecciaDxPos, string.Empty, "btnFrecciaDxSmall") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
						{
							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}

							doShowNextSceltaBiglia();
						}
					}
					else
					{
						GUI.color = new Color(1, 1, 1, 0.6f);
						GUI.DrawTexture(IRClass.positionCenter(_frecciaSceltaBigliaDx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie+30, 0)), _frecciaSceltaBigliaDx);
						GUI.color = new Color(1, 1, 1, 1);
					}
					
					// The previous arrow works from index 1, since the standard marble at index 0
					// is the first card.
					if(_currBigliaSceltaIdx>0)
					{
						Rect btnFrecciaSxPos = IRClass.positionCenter(_frecciaSceltaBigliaSx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie-30, 0));
						if(GUI.Button(btnFrecciaSxPos, string.Empty, "btnFrecciaSxSmall") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
						{
							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}

							doShowPrevSceltaBiglia();
						}
					}
					else
					{
						GUI.color = new Color(1, 1, 1, 0.6f);
						GUI.DrawTexture(IRClass.positionCenter(_frecciaSceltaBigliaSx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaBiglie-30, 0)), _frecciaSceltaBigliaSx);
						GUI.color = new Color(1, 1, 1, 1);
					}
				}
				
				// World-choice screen, drawn like the marble screen when it is current or on top
				// of the history.
				if(_currentScene == Scene.SCELTA_MONDO || _precScenes[_precSceneIdx-1]==Scene.SCELTA_MONDO)
				{
					GUI.DrawTexture(IRClass.positionCenter(_titoloSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi, -28)), _titoloSceltaMondo);
					
					if(_currMondoIdx==1 || _stepSceltaMondoToGo==1)
					{
						// The stored value is split into state and score. With SBLOCCO_TOTALE set
						// the state is ignored and the card is drawn as open, with its stored
						// score.
						string[] datiMondo = _mondiSblocco[0].Split('|');
						if(!SBLOCCO_TOTALE && !datiMondo[0].Equals(STATUS_MONDO_OPEN))
						{
							// Bought but unscanned world: the QR panel and a scan button for this
							// world. A state other than the three constants draws no card.
							if(datiMondo[0].Equals(STATUS_MONDO_QRCODE))
							{
								GUI.DrawTexture(IRClass.positionCenter(_panQRCodeSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep1SceltaMondo-15, 0)), _panQRCodeSceltaMondo);

								Rect mondo1SceltaMondoPos = IRClass.positionCenter(_mondo1SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep1SceltaMondo+17, -0.2f));
								if(GUI.Button(mondo1SceltaMondoPos, string.Empty, "btnSceltaMondoQR1") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									doScanQRCode(1);
								}
							}
							else if(datiMondo[0].Equals(STATUS_MONDO_LOCKED))
							{
								// Locked world: a purchase button, the coin price and the days
								// left before the free conversion.
								Rect mondo1SceltaMondoPos = IRClass.positionCenter(_mondo1SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep1SceltaMondo, -0.2f));
								if(GUI.Button(mondo1SceltaMondoPos, string.Empty, "btnSceltaMondoBlocco1") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									if(_totaleMonete<MONETE_SBLOCCO_MONDO[0])
									{
										if(_noMoneteMsg==null)
										{
											_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
										}
										ShowAlert(_noMoneteMsg, true);
									}
									else
									{
										doAcquistoMondo(1);
									}
								}

								Rect monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_MONDO[0]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep1SceltaMondo+2), -0.5f));
								_fontManager.drawText(""+MONETE_SBLOCCO_MONDO[0], new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);

								// Countdown label from _giorniRiamentiSblocco; it shows 0 until
								// checkSbloccoMondoTime has computed it.
								monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+_giorniRiamentiSblocco), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep1SceltaMondo-6.5f), 19.5f));
								_fontManager.drawText(""+_giorniRiamentiSblocco, new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
							}
						}
						else
						{
							// Open world: the score panel and a play button that starts the level
							// video.
							GUI.DrawTexture(IRClass.positionCenter(_panPuntiSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep1SceltaMondo-15, -4)), _panPuntiSceltaMondo);
							
							Rect mondo1SceltaMondoPos = IRClass.positionCenter(_mondo1SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep1SceltaMondo+12, -0.2f));
							if(GUI.Button(mondo1SceltaMondoPos, string.Empty, "btnSceltaMondo1") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doShowLevelVideo(CustomTypes.Mondi.CONI);
							}

							// The score is centered in a box as wide as seven nines, moved right
							// by half the width difference times the fit ratio. Example: a box
							// width of 70, a text width of 30 and a ratio of 1 give a shift of 20.
							Rect puntiSceltaMondoPos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth("9999999"), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep1SceltaMondo-16), -2.5f));
							_fontManager.drawText(datiMondo[1], new PointClass(puntiSceltaMondoPos.x+(_fontManager.getTextWidth("9999999")-_fontManager.getTextWidth(datiMondo[1]))*IRClass.guiRatioFit*0.5f, puntiSceltaMondoPos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}

					// Worlds 2 to 4 repeat the same three-state layout with their own array entry,
					// prices and slightly different label offsets.
					if(_currMondoIdx==2 || _stepSceltaMondoToGo==2)
					{
						string[] datiMondo = _mondiSblocco[1].Split('|');
						if(!SBLOCCO_TOTALE && !datiMondo[0].Equals(STATUS_MONDO_OPEN))
						{
							if(datiMondo[0].Equals(STATUS_MONDO_QRCODE))
							{
								GUI.DrawTexture(IRClass.positionCenter(_panQRCodeSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep2SceltaMondo-15, 0)), _panQRCodeSceltaMondo);

								Rect mondo2SceltaMondoPos = IRClass.positionCenter(_mondo2SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep2SceltaMondo+17, -0.2f));
								if(GUI.Button(mondo2SceltaMondoPos, string.Empty, "btnSceltaMondoQR2") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									doScanQRCode(2);
								}
							}
							else if(datiMondo[0].Equals(STATUS_MONDO_LOCKED))
							{
								Rect mondo2SceltaMondoPos = IRClass.positionCenter(_mondo2SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep2SceltaMondo, -0.2f));
								if(GUI.Button(mondo2SceltaMondoPos, string.Empty, "btnSceltaMondoBlocco2") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									if(_totaleMonete<MONETE_SBLOCCO_MONDO[1])
									{
										if(_noMoneteMsg==null)
										{
											_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
										}
										ShowAlert(_noMoneteMsg, true);
									}
									else
									{
										doAcquistoMondo(2);
									}
								}

								Rect monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_MONDO[1]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep2SceltaMondo+2), 0));
								_fontManager.drawText(""+MONETE_SBLOCCO_MONDO[1], new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);

								monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+_giorniRiamentiSblocco), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep2SceltaMondo-6.5f), 20));
								_fontManager.drawText(""+_giorniRiamentiSblocco, new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
							}
						}
						else
						{
							GUI.DrawTexture(IRClass.positionCenter(_panPuntiSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep2SceltaMondo-15, -4)), _panPuntiSceltaMondo);
							
							Rect mondo2SceltaMondoPos = IRClass.positionCenter(_mondo2SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep2SceltaMondo+12, -0.2f));
							if(GUI.Button(mondo2SceltaMondoPos, string.Empty, "btnSceltaMondo2") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doShowLevelVideo(CustomTypes.Mondi.STECCHI);
							}

							Rect puntiSceltaMondoPos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth("9999999"), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep2SceltaMondo-16), -2.5f));
							_fontManager.drawText(datiMondo[1], new PointClass(puntiSceltaMondoPos.x+(_fontManager.getTextWidth("9999999")-_fontManager.getTextWidth(datiMondo[1]))*IRClass.guiRatioFit*0.5f, puntiSceltaMondoPos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}

					if(_currMondoIdx==3 || _stepSceltaMondoToGo==3)
					{
						string[] datiMondo = _mondiSblocco[2].Split('|');
						if(!SBLOCCO_TOTALE && !datiMondo[0].Equals(STATUS_MONDO_OPEN))
						{
							if(datiMondo[0].Equals(STATUS_MONDO_QRCODE))
							{
								GUI.DrawTexture(IRClass.positionCenter(_panQRCodeSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep3SceltaMondo-15, 0)), _panQRCodeSceltaMondo);

								Rect mondo3SceltaMondoPos = IRClass.positionCenter(_mondo3SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep3SceltaMondo+17, -0.2f));
								if(GUI.Button(mondo3SceltaMondoPos, string.Empty, "btnSceltaMondoQR3") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									doScanQRCode(3);
								}
							}
							else if(datiMondo[0].Equals(STATUS_MONDO_LOCKED))
							{
								Rect mondo3SceltaMondoPos = IRClass.positionCenter(_mondo3SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep3SceltaMondo, -0.2f));
								if(GUI.Button(mondo3SceltaMondoPos, string.Empty, "btnSceltaMondoBlocco3") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									if(_totaleMonete<MONETE_SBLOCCO_MONDO[2])
									{
										if(_noMoneteMsg==null)
										{
											_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
										}
										ShowAlert(_noMoneteMsg, true);
									}
									else
									{
										doAcquistoMondo(3);
									}
								}

								Rect monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_MONDO[2]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep3SceltaMondo+2), 1));
								_fontManager.drawText(""+MONETE_SBLOCCO_MONDO[2], new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);

								monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+_giorniRiamentiSblocco), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep3SceltaMondo-6.5f), 21));
								_fontManager.drawText(""+_giorniRiamentiSblocco, new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
							}
						}
						else
						{
							GUI.DrawTexture(IRClass.positionCenter(_panPuntiSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep3SceltaMondo-16, -4)), _panPuntiSceltaMondo);
							
							Rect mondo3SceltaMondoPos = IRClass.positionCenter(_mondo3SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep3SceltaMondo+17, -0.2f));
							if(GUI.Button(mondo3SceltaMondoPos, string.Empty, "btnSceltaMondo3") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doShowLevelVideo(CustomTypes.Mondi.GHIACCIO);
							}

							Rect puntiSceltaMondoPos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth("9999999"), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep3SceltaMondo-16), -2.5f));
							_fontManager.drawText(datiMondo[1], new PointClass(puntiSceltaMondoPos.x+(_fontManager.getTextWidth("9999999")-_fontManager.getTextWidth(datiMondo[1]))*IRClass.guiRatioFit*0.5f, puntiSceltaMondoPos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}

					if(_currMondoIdx==4 || _stepSceltaMondoToGo==4)
					{
						string[] datiMondo = _mondiSblocco[3].Split('|');
						if(!SBLOCCO_TOTALE && !datiMondo[0].Equals(STATUS_MONDO_OPEN))
						{
							if(datiMondo[0].Equals(STATUS_MONDO_QRCODE))
							{
								GUI.DrawTexture(IRClass.positionCenter(_panQRCodeSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep4SceltaMondo-15, 0)), _panQRCodeSceltaMondo);

								Rect mondo4SceltaMondoPos = IRClass.positionCenter(_mondo4SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep4SceltaMondo+17, -0.2f));
								if(GUI.Button(mondo4SceltaMondoPos, string.Empty, "btnSceltaMondoQR4") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									doScanQRCode(4);
								}
							}
							else if(datiMondo[0].Equals(STATUS_MONDO_LOCKED))
							{
								Rect mondo4SceltaMondoPos = IRClass.positionCenter(_mondo4SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep4SceltaMondo, -0.2f));
								if(GUI.Button(mondo4SceltaMondoPos, string.Empty, "btnSceltaMondoBlocco4") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
								{
									if(buttonSound!=null)
									{
										audio.PlayOneShot(buttonSound);
									}

									if(_totaleMonete<MONETE_SBLOCCO_MONDO[3])
									{
										if(_noMoneteMsg==null)
										{
											_noMoneteMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_no_monete_msg") as Texture;
										}
										ShowAlert(_noMoneteMsg, true);
									}
									else
									{
										doAcquistoMondo(4);
									}
								}

								Rect monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+MONETE_SBLOCCO_MONDO[3]), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep4SceltaMondo+2), 0));
								_fontManager.drawText(""+MONETE_SBLOCCO_MONDO[3], new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);

								monetaSbloccoMondoMonetePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth(""+_giorniRiamentiSblocco), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep4SceltaMondo-6.5f), 20));
								_fontManager.drawText(""+_giorniRiamentiSblocco, new PointClass(monetaSbloccoMondoMonetePos.x, monetaSbloccoMondoMonetePos.y), IRClass.ShowMethod.Fit, 0.0f);
							}
						}
						else
						{
							GUI.DrawTexture(IRClass.positionCenter(_panPuntiSceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep4SceltaMondo-16, -4)), _panPuntiSceltaMondo);
							
							Rect mondo4SceltaMondoPos = IRClass.positionCenter(_mondo4SceltaMondo, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+_xScenaStep4SceltaMondo+17, -0.2f));
							if(GUI.Button(mondo4SceltaMondoPos, string.Empty, "btnSceltaMondo4") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
							{
								if(buttonSound!=null)
								{
									audio.PlayOneShot(buttonSound);
								}
								
								doShowLevelVideo(CustomTypes.Mondi.COPPE);
							}

							Rect puntiSceltaMondoPos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth("9999999"), _fontManager.getLineHeight()), IRClass.ShowMethod.Fit, new PointClass((_xScenaSceltaMondi+_xScenaStep4SceltaMondo-16), -2.5f));
							_fontManager.drawText(datiMondo[1], new PointClass(puntiSceltaMondoPos.x+(_fontManager.getTextWidth("9999999")-_fontManager.getTextWidth(datiMondo[1]))*IRClass.guiRatioFit*0.5f, puntiSceltaMondoPos.y), IRClass.ShowMethod.Fit, 0.0f);
						}
					}
					
					// World arrows work within 1 to 4 like the marble arrows, but sit 45 units
					// from the center instead of 30.
					if(_currMondoIdx<4)
					{
						Rect btnFrecciaDxPos = IRClass.positionCenter(_frecciaSceltaMondoDx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+45, 0));
						if(GUI.Button(btnFrecciaDxPos, string.Empty, "btnFrecciaDxSmall") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
						{
							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}

							doShowNextSceltaMondo();
						}
					}
					else
					{
						GUI.color = new Color(1, 1, 1, 0.6f);
						GUI.DrawTexture(IRClass.positionCenter(_frecciaSceltaMondoDx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi+45, 0)), _frecciaSceltaMondoDx);
						GUI.color = new Color(1, 1, 1, 1);
					}
					
					// The previous arrow is live from world 2, so world 1 has only a dimmed arrow.
					if(_currMondoIdx>1)
					{
						Rect btnFrecciaSxPos = IRClass.positionCenter(_frecciaSceltaMondoSx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi-45, 0));
						if(GUI.Button(btnFrecciaSxPos, string.Empty, "btnFrecciaSxSmall") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
						{
							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}

							doShowPrevSceltaMondo();
						}
					}
					else
					{
						GUI.color = new Color(1, 1, 1, 0.6f);
						GUI.DrawTexture(IRClass.positionCenter(_frecciaSceltaMondoSx, IRClass.ShowMethod.Fit, new PointClass(_xScenaSceltaMondi-45, 0)), _frecciaSceltaMondoSx);
						GUI.color = new Color(1, 1, 1, 1);
					}
				}
				
				// Settings is drawn only while it is current, so it is not drawn while sliding out
				// on the way back.
				if(_currentScene == Scene.SETTINGS)
				{
					GUI.DrawTexture(IRClass.positionCenter(_panSettings, IRClass.ShowMethod.Fit, new PointClass(_xScenaSettings, -7)), _panSettings);
					
					Rect btnThumbSliderEffettiPos = IRClass.positionCenter(_thumbSliderSettings, IRClass.ShowMethod.Fit, new PointClass(_xScenaSettings, -8.4f));
					// The thumb is drawn at the centered position plus its stored offset.
					btnThumbSliderEffettiPos.x += _xThumbSliderEffetti;
					// Pressing the thumb starts a drag. The drag continues until mouse up in
					// Update, even if the pointer leaves the thumb.
					if(GUI.RepeatButton(btnThumbSliderEffettiPos, string.Empty, "btnThumbSlider") && !_sceneInTransition)
					{
						_isDraggingSettingsEffetti = true;
					}
					
					if(_isDraggingSettingsEffetti)
					{
						// The offset follows the pointer measured from the screen center and is
						// clamped. Example with limits 60 and 226: a pointer 300 px right of
						// center gives 226, and one 10 px right of center gives 60.
						_xThumbSliderEffetti = Input.mousePosition.x-(Screen.width*0.5f);
						if(_xThumbSliderEffetti < MIN_THUMB_SETTINGS_VALUE)
						{
							_xThumbSliderEffetti = MIN_THUMB_SETTINGS_VALUE;
						}
						else if(_xThumbSliderEffetti>MAX_THUMB_SETTINGS_VALUE)
						{
							_xThumbSliderEffetti = MAX_THUMB_SETTINGS_VALUE;
						}
					}
					
					// The music thumb sits 15.8 units below the effects thumb and is handled the
					// same way.
					btnThumbSliderEffettiPos = IRClass.positionCenter(_thumbSliderSettings, IRClass.ShowMethod.Fit, new PointClass(_xScenaSettings, 7.4f));
					btnThumbSliderEffettiPos.x += _xThumbSliderMusica;
					if(GUI.RepeatButton(btnThumbSliderEffettiPos, string.Empty, "btnThumbSlider") && !_sceneInTransition)
					{
						_isDraggingSettingsMusica = true;
					}
					
					if(_isDraggingSettingsMusica)
					{
						_xThumbSliderMusica = Input.mousePosition.x-(Screen.width*0.5f);
						if(_xThumbSliderMusica < MIN_THUMB_SETTINGS_VALUE)
						{
							_xThumbSliderMusica = MIN_THUMB_SETTINGS_VALUE;
						}
						else if(_xThumbSliderMusica>MAX_THUMB_SETTINGS_VALUE)
						{
							_xThumbSliderMusica = MAX_THUMB_SETTINGS_VALUE;
						}
					}
				}
				
				// Guide screen: the panel and the current step. During a change both the current
				// step and the target step are drawn.
				if(_currentScene == Scene.INFO || _precScenes[_precSceneIdx-1]==Scene.INFO)
				{
					GUI.DrawTexture(IRClass.positionCenter(_panInfo, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo-0.5f, -18)), _panInfo);
					
					if(_currStepInfo==1 || _stepInfoToGo==1)
					{
						// Only the current step shows its title, faded by
						// _alphaTitoloCurrStepInfo. The target's title appears once it becomes
						// current.
						if(_currStepInfo==1)
						{
							GUI.color = new Color(1, 1, 1, _alphaTitoloCurrStepInfo);
							GUI.DrawTexture(IRClass.positionCenter(_testoInfoStep1, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo, -16)), _testoInfoStep1);
							GUI.color = new Color(1, 1, 1, 1);
						}
						
						Rect boxInfoTiroDeboleStep1Pos = IRClass.positionCenter(_boxInfoTiroDebole, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep1Info-18, 16));
						GUI.DrawTexture(boxInfoTiroDeboleStep1Pos, _boxInfoTiroDebole);
						
						Rect boxInfoTiroForteStep1Pos = IRClass.positionCenter(_boxInfoTiroForte, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep1Info+18, 16));
						GUI.DrawTexture(boxInfoTiroForteStep1Pos, _boxInfoTiroForte);

						// Each finger fades through its own alpha at the end of every press loop.
						GUI.color = new Color(1, 1, 1, _alphaDitoDeboleInfo);
						Rect ditoDeboleInfoStep1Pos = IRClass.positionCenter(_ditoInfo, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep1Info-10, _yDitoDeboleInfo));
						GUI.DrawTexture(ditoDeboleInfoStep1Pos, _ditoInfo);
						GUI.color = new Color(1, 1, 1, 1);

						GUI.color = new Color(1, 1, 1, _alphaDitoForteInfo);
						Rect ditoForteInfoStep1Pos = IRClass.positionCenter(_ditoInfo, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep1Info+27, _yDitoForteInfo));
						GUI.DrawTexture(ditoForteInfoStep1Pos, _ditoInfo);
						GUI.color = new Color(1, 1, 1, 1);
					}
					
					if(_currStepInfo==2 || _stepInfoToGo==2)
					{
						if(_currStepInfo==2)
						{
							GUI.color = new Color(1, 1, 1, _alphaTitoloCurrStepInfo);
							GUI.DrawTexture(IRClass.positionCenter(_testoInfoStep2, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo, -15)), _testoInfoStep2);
							GUI.color = new Color(1, 1, 1, 1);
						}
						
						Rect boxInfoLungoStep2Pos = IRClass.positionCenter(_boxInfoLungo, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep2Info, 13));
						GUI.DrawTexture(boxInfoLungoStep2Pos, _boxInfoLungo);
						// Three star slots, emptied from left to right as _showNumStelleInfo falls
						// from 3 to 0.
						if(_showNumStelleInfo==3)
						{
							Rect boxInfoStellina1Step2Pos = IRClass.positionCenter(_boxInfoStellina, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep2Info-5, 13));
							GUI.DrawTexture(boxInfoStellina1Step2Pos, _boxInfoStellina);
						}
						if(_showNumStelleInfo>=2)
						{
							Rect boxInfoStellina2Step2Pos = IRClass.positionCenter(_boxInfoStellina, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep2Info+7, 13));
							GUI.DrawTexture(boxInfoStellina2Step2Pos, _boxInfoStellina);
						}
						if(_showNumStelleInfo>=1)
						{
							Rect boxInfoStellina3Step2Pos = IRClass.positionCenter(_boxInfoStellina, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep2Info+19, 13));
							GUI.DrawTexture(boxInfoStellina3Step2Pos, _boxInfoStellina);
						}

						// The rolling marble is drawn over the stars and fades at the end of each
						// pass.
						GUI.color = new Color(1, 1, 1, _alphaBigliaStelleInfo);
						Rect boxInfoBigliaStep2Pos = IRClass.positionCenter(_boxInfoBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep2Info+_xScenaBigliaStelleAnimataInfo, 13));
						GUI.DrawTexture(boxInfoBigliaStep2Pos, _boxInfoBiglia);
						GUI.color = new Color(1, 1, 1, 1);
					}

					if(_currStepInfo==3 || _stepInfoToGo==3)
					{
						if(_currStepInfo==3)
						{
							GUI.color = new Color(1, 1, 1, _alphaTitoloCurrStepInfo);
							GUI.DrawTexture(IRClass.positionCenter(_testoInfoStep3, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo, -15)), _testoInfoStep3);
							GUI.color = new Color(1, 1, 1, 1);
						}
						
						Rect boxInfoLungoStep3Pos = IRClass.positionCenter(_boxInfoLungo, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep3Info, 13));
						GUI.DrawTexture(boxInfoLungoStep3Pos, _boxInfoLungo);
						// Coin slots, emptied the same way as the stars but slightly closer
						// together.
						if(_showNumMoneteInfo==3)
						{
							Rect boxInfoMoneta1Step3Pos = IRClass.positionCenter(_boxInfoMoneta, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep3Info-3, 13));
							GUI.DrawTexture(boxInfoMoneta1Step3Pos, _boxInfoMoneta);
						}
						if(_showNumMoneteInfo>=2)
						{
							Rect boxInfoMoneta2Step3Pos = IRClass.positionCenter(_boxInfoMoneta, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep3Info+7, 13));
							GUI.DrawTexture(boxInfoMoneta2Step3Pos, _boxInfoMoneta);
						}
						if(_showNumMoneteInfo>=1)
						{
							Rect boxInfoMoneta3Step3Pos = IRClass.positionCenter(_boxInfoMoneta, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep3Info+17, 13));
							GUI.DrawTexture(boxInfoMoneta3Step3Pos, _boxInfoMoneta);
						}

						GUI.color = new Color(1, 1, 1, _alphaBigliaMoneteInfo);
						Rect boxInfoBigliaStep3Pos = IRClass.positionCenter(_boxInfoBiglia, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep3Info+_xScenaBigliaMoneteAnimataInfo, 13));
						GUI.DrawTexture(boxInfoBigliaStep3Pos, _boxInfoBiglia);
						GUI.color = new Color(1, 1, 1, 1);
					}
					
					if(_currStepInfo==4 || _stepInfoToGo==4)
					{
						if(_currStepInfo==4)
						{
							GUI.color = new Color(1, 1, 1, _alphaTitoloCurrStepInfo);
							GUI.DrawTexture(IRClass.positionCenter(_testoInfoStep4, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo, -15)), _testoInfoStep4);
							GUI.color = new Color(1, 1, 1, 1);
						}
						
						Rect boxInfoStep4Pos = IRClass.positionCenter(_boxInfoStep4, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep4Info, 13));
						GUI.DrawTexture(boxInfoStep4Pos, _boxInfoStep4);
					}

					if(_currStepInfo==5 || _stepInfoToGo==5)
					{
						if(_currStepInfo==5)
						{
							GUI.color = new Color(1, 1, 1, _alphaTitoloCurrStepInfo);
							GUI.DrawTexture(IRClass.positionCenter(_testoInfoStep5, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo, -15)), _testoInfoStep5);
							GUI.color = new Color(1, 1, 1, 1);
						}
						
						Rect boxInfoStep5Pos = IRClass.positionCenter(_boxInfoStep5, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep5Info, 13));
						GUI.DrawTexture(boxInfoStep5Pos, _boxInfoStep5);
					}

					if(_currStepInfo==6 || _stepInfoToGo==6)
					{
						if(_currStepInfo==6)
						{
							GUI.color = new Color(1, 1, 1, _alphaTitoloCurrStepInfo);
							GUI.DrawTexture(IRClass.positionCenter(_testoInfoStep6, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo, -15)), _testoInfoStep6);
							GUI.color = new Color(1, 1, 1, 1);
						}
						
						Rect boxInfoStep6Pos = IRClass.positionCenter(_boxInfoStep6, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+_xScenaStep6Info, 13));
						GUI.DrawTexture(boxInfoStep6Pos, _boxInfoStep6);
					}

					// The next arrow is live below step 6 and is dimmed while a change to step 6
					// runs.
					if(_currStepInfo<6 && _stepInfoToGo!=6)
					{
						Rect btnFrecciaDxPos = IRClass.positionCenter(_frecciaInfoDx, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+40, -16));
						if(GUI.Button(btnFrecciaDxPos, string.Empty, "btnFrecciaDx") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
						{
							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}

							doShowInfoNextStep();
						}
					}
					else
					{
						GUI.color = new Color(1, 1, 1, 0.6f);
						GUI.DrawTexture(IRClass.positionCenter(_frecciaInfoDx, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo+40, -16)), _frecciaInfoDx);
						GUI.color = new Color(1, 1, 1, 1);
					}
					
					// The previous arrow is live above step 1 and is dimmed while a change to step
					// 1 runs.
					if(_currStepInfo>1 && _stepInfoToGo!=1)
					{
						Rect btnFrecciaSxPos = IRClass.positionCenter(_frecciaInfoSx, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo-39.5f, -16));
						if(GUI.Button(btnFrecciaSxPos, string.Empty, "btnFrecciaSx") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
						{
							if(buttonSound!=null)
							{
								audio.PlayOneShot(buttonSound);
							}

							doShowInfoPrevStep();
						}
					}
					else
					{
						GUI.color = new Color(1, 1, 1, 0.6f);
						GUI.DrawTexture(IRClass.positionCenter(_frecciaInfoSx, IRClass.ShowMethod.Fit, new PointClass(_xScenaInfo-39.5f, -16)), _frecciaInfoSx);
						GUI.color = new Color(1, 1, 1, 1);
					}
				}
			
				// Home buttons are drawn in every scene after loading. Most follow _xScenaHome and
				// slide away with the home screen, while the settings and back buttons use fixed x
				// and move vertically instead.
				Rect btnGiocaUpPos = IRClass.positionCenter(_btnGiocaUp, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome, _yGiocaBtn));
				if(GUI.Button(btnGiocaUpPos, string.Empty, "btnGioca") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
				{
					if(buttonSound!=null)
					{
						audio.PlayOneShot(buttonSound);
					}
					doOpenSceltaBiglie();
				}

				// The leaderboard button is hidden in festival mode.
				if(!SBLOCCO_TOTALE_FESTIVAL)
				{
					Rect btnClassificheUpPos = IRClass.positionCenter(_btnClassificheUp, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome-26, _yClassificheBtn));
					if(GUI.Button(btnClassificheUpPos, string.Empty, "btnClassifiche") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
					{
						if(buttonSound!=null)
						{
							audio.PlayOneShot(buttonSound);
						}
						
						HeyzapLib.showLeaderboards();
					}
				}

				Rect btnFBUpPos = IRClass.positionCenter(_btnFBUp, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome-26, _yFBBtn));
				if(GUI.Button(btnFBUpPos, string.Empty, "btnFB") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
				{
					if(buttonSound!=null)
					{
						audio.PlayOneShot(buttonSound);
					}
					Application.OpenURL("http://facebook.com/examplebrand");
				}
				
				Rect btnTWUpPos = IRClass.positionCenter(_btnTWUp, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome-26, _yTWBtn));
				if(GUI.Button(btnTWUpPos, string.Empty, "btnTW") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
				{
					if(buttonSound!=null)
					{
						audio.PlayOneShot(buttonSound);
					}
					Application.OpenURL("https://twitter.com/examplebrand");
				}

				Rect btnInfoUpPos = IRClass.positionCenter(_btnInfoUp, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome+26, _yInfoBtn));
				if(GUI.Button(btnInfoUpPos, string.Empty, "btnInfo") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
				{
					if(buttonSound!=null)
					{
						audio.PlayOneShot(buttonSound);
					}
					
					doOpenInfo();
				}

				// With its fixed x of 26, the settings button stays in place as home slides away;
				// doOpenSettings moves it down to y 70 instead.
				Rect btnSettingsPos = IRClass.positionCenter(_btnSettingsUp, IRClass.ShowMethod.Fit, new PointClass(26, _ySettingsBtn));
				if(GUI.Button(btnSettingsPos, string.Empty, "btnSettings") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
				{
					if(buttonSound!=null)
					{
						audio.PlayOneShot(buttonSound);
					}
					
					doOpenSettings();
				}

				// The credits button appears only after credits are unlocked, and its texture
				// loads on first draw.
				if(SBLOCCO_CREDITS)
				{
					if(_btnCreditsUp==null)
					{
						_btnCreditsUp = Resources.Load(IRSetup.RESOURCES_FOLDER + "btn_credits_up") as Texture;
					}
				
					Rect btnCreditsUpPos = IRClass.positionCenter(_btnCreditsUp, IRClass.ShowMethod.Fit, new PointClass(_xScenaHome, _yCreditsBtn));
					if(GUI.Button(btnCreditsUpPos, string.Empty, "btnCredits") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
					{
						ShowCredits();
					}
				}

				// The back button and the coin total appear on every screen except home.
				if(_currentScene != Scene.HOME)
				{
					Rect btnBackUpPos = IRClass.positionCenter(_btnBackUp, IRClass.ShowMethod.Fit, new PointClass(-26, _yBackBtn));
					if(GUI.Button(btnBackUpPos, string.Empty, "btnBack") && !_sceneInTransition && _alertPanel==null && _panCredits==null)
					{
						if(buttonSound!=null)
						{
							audio.PlayOneShot(buttonSound);
						}

						doBack();
					}

					GUI.DrawTexture(IRClass.positionCenter(_boxMonete, IRClass.ShowMethod.Fit, new PointClass(0, _yBoxMonete)), _boxMonete);

					// The coin count is centered in a box sized for six digits at 80 percent. The
					// small y lift and the text scale differ between standard and HD screens.
					Rect totaleMoneteCollezionatePos = IRClass.positionCenter(new SizeClass(_fontManager.getTextWidth("999999")*0.8f, _fontManager.getLineHeight()*0.8f), IRClass.ShowMethod.Fit, new PointClass(4, _yBoxMonete-((!IRSetup.IS_HD)?0.3f:1)));
					_fontManager.drawText(""+_totaleMonete, new PointClass(totaleMoneteCollezionatePos.x+(_fontManager.getTextWidth("999999")-_fontManager.getTextWidth(""+_totaleMonete))*IRClass.guiRatioFit*0.5f, totaleMoneteCollezionatePos.y), IRClass.ShowMethod.Fit, (!IRSetup.IS_HD)?0.8f:0.9f);
				}
			}
		}

		// Alert layer, drawn after the menu: a veil over the whole screen, then the panel at
		// _scaleAlert, then the icon and message at _alphaContentAlert.
		if(_alertPanel!=null)
		{
			if(_vela_sfondo==null)
			{
				_vela_sfondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "InGameGUI/vela_sfondo") as Texture;
			}
			GUI.color = new Color(1, 1, 1, _alphaAloneAlert);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _vela_sfondo);
			GUI.color = new Color(1, 1, 1, 1);
			
			Rect alertPanelPos = IRClass.positionCenter(new SizeClass(_alertPanel.width*_scaleAlert, _alertPanel.height*_scaleAlert), IRClass.ShowMethod.Fit);
			GUI.DrawTexture(alertPanelPos, _alertPanel);
			
			GUI.color = new Color(1, 1, 1, _alphaContentAlert);

			// ShowAlert leaves at most one of the two icons set, so only one is drawn.
			if(_alertKOIcon!=null)
			{
				GUI.DrawTexture(IRClass.positionCenter(_alertKOIcon, IRClass.ShowMethod.Fit, new PointClass(0, -9)), _alertKOIcon);
			}
			
			if(_alertOKIcon!=null)
			{
				GUI.DrawTexture(IRClass.positionCenter(_alertOKIcon, IRClass.ShowMethod.Fit, new PointClass(0, -9)), _alertOKIcon);
			}
			
			if(_alertMsg!=null)
			{
				GUI.DrawTexture(IRClass.positionCenter(_alertMsg, IRClass.ShowMethod.Fit, new PointClass(0, 6)), _alertMsg);
			}
			
			GUI.color = new Color(1, 1, 1, 1);
		}

		// The credits panel uses the same veil, scale and alpha values as the alert.
		if(_panCredits!=null)
		{
			if(_vela_sfondo==null)
			{
				_vela_sfondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "InGameGUI/vela_sfondo") as Texture;
			}
			GUI.color = new Color(1, 1, 1, _alphaAloneAlert);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _vela_sfondo);
			GUI.color = new Color(1, 1, 1, 1);
			
			Rect panCreditsPos = IRClass.positionCenter(new SizeClass(_panCredits.width*_scaleAlert, _panCredits.height*_scaleAlert), IRClass.ShowMethod.Fit);
			GUI.DrawTexture(panCreditsPos, _panCredits);
			
			// Logo buttons use _blankStyle, so only their textures show. Clicks on the same spots
			// are also hit-tested at the top of OnGUI.
			GUI.color = new Color(1, 1, 1, _alphaContentAlert);

			//LOGO CYLETRO
			if(_btnCyletro != null && GUI.Button(IRClass.positionCenter(_btnCyletro, IRClass.ShowMethod.Fit, new PointClass(-20.2f, -2)), _btnCyletro, _blankStyle))
			{
				if(buttonSound!=null)
				{
					audio.PlayOneShot(buttonSound);
				}
				Application.OpenURL("http://www.agency-two.example");
			}
			
			//LOGO BOTTEGA
			if(_btnBottega != null && GUI.Button(IRClass.positionCenter(_btnBottega, IRClass.ShowMethod.Fit, new PointClass(0, -2)), _btnBottega, _blankStyle))
			{
				if(buttonSound!=null)
				{
					audio.PlayOneShot(buttonSound);
				}
				Application.OpenURL("http://www.illustrator-three.example");
			}

			//LOGO FENVEREX
			if(_btnFenveRex!=null && GUI.Button(IRClass.positionCenter(_btnFenveRex, IRClass.ShowMethod.Fit, new PointClass(19.5f, -2)), _btnFenveRex, _blankStyle))
			{
				if(buttonSound!=null)
				{
					audio.PlayOneShot(buttonSound);
				}
				Application.OpenURL("http://www.studio-one.example");
			}
			
			GUI.color = new Color(1, 1, 1, 1);
		}
	}

	//----------------------------------------------------------------------------

	private void doSbloccaBiglia(int numBiglia)
	{
		// Buys marble numBiglia, from 1 to 4: subtracts its price, writes the new total and the
		// True flag, updates the cache and shows the unlock alert. Every caller checks the total
		// against the price first. Example: 350 coins and a price of 200 leave 150.
		_totaleMonete -= MONETE_SBLOCCO_BIGLIA[numBiglia-1];
		PlayerPrefs.SetInt(SETTINGS_STATUS_MONETE, _totaleMonete);
		PlayerPrefs.SetString(SETTINGS_STATUS_BIGLIE+numBiglia, "True");

		_biglieSblocco[numBiglia-1] = true;
		
		if(_sbloccoMerabigliaMsg==null)
		{
			_sbloccoMerabigliaMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaBiglia/alert_sblocco_merabiglia_msg") as Texture;
		}
		ShowAlert(_sbloccoMerabigliaMsg);
	}
	
	//----------------------------------------------------------------------------
	
	private void doAcquistoMondo(int numMondo)
	{
		// Buys world numMondo, from 1 to 4: spends its price and stores qrcode|0, so the world
		// still needs its code scan and any old score is replaced by 0.
		_totaleMonete -= MONETE_SBLOCCO_MONDO[numMondo-1];
		PlayerPrefs.SetInt(SETTINGS_STATUS_MONETE, _totaleMonete);
		PlayerPrefs.SetString(SETTINGS_STATUS_MONDI+numMondo, STATUS_MONDO_QRCODE+"|0");
		
		_mondiSblocco[numMondo-1] = STATUS_MONDO_QRCODE+"|0";
		
		if(_acquistoMondoMsg==null)
		{
			_acquistoMondoMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/alert_acquisto_mondo_msg") as Texture;
		}
		ShowAlert(_acquistoMondoMsg);
	}
	
	//----------------------------------------------------------------------------

	private void Update ()
	{
		// On release this saves any slider being dragged, with the click sound, and ends all
		// drags. If the home logo was held for more than 100 GUI passes, it then starts the
		// app-wide scan.
		if(Input.GetMouseButtonUp(0))
		{
			if(_isDraggingSettingsEffetti)
			{
				if(buttonSound!=null)
				{
					audio.PlayOneShot(buttonSound);
				}

				SaveSliderSettingsValue(SETTINGS_EFFECTS_VOLUME, _xThumbSliderEffetti);
			}
			
			if(_isDraggingSettingsMusica)
			{
				if(buttonSound!=null)
				{
					audio.PlayOneShot(buttonSound);
				}

				SaveSliderSettingsValue(SETTINGS_MUSIC_VOLUME, _xThumbSliderMusica);
			}

			_isDraggingSettingsEffetti = false;
			_isDraggingSettingsMusica = false;
			_isDraggingSection = false;

			// The counter is reset on every release, so passes from separate presses never add up.
			if(_contaHomeBtnPress>100)
			{
				doScanQRCode(0);
			}
			_contaHomeBtnPress = 0;
		}
		
		// Press positions are recorded only on the marble, world and guide screens.
		if(_currentScene == Scene.SCELTA_BIGLIA || _currentScene == Scene.SCELTA_MONDO || _currentScene == Scene.INFO)
		{
			if(Input.GetMouseButtonDown(0))
			{
				_isDraggingSection = true;
				_startDragPosition = Input.mousePosition.x;
			}
		}
	}

	//----------------------------------------------------------------------------
	// EXCECUTE METHODS
	//----------------------------------------------------------------------------

	private void SaveSliderSettingsValue(string sliderType, float val)
	{
		// Turns the thumb offset into a fraction of the track from 0 to 1 and stores it; the
		// effects fraction also becomes the AudioSource volume. The offset comes from the field
		// that sliderType names. Example with limits 60 and 226: an offset of 143 saves (143 - 60)
		// / 166 = 0.5.
		float offset = 0;
		if(sliderType==SETTINGS_EFFECTS_VOLUME)
		{
			offset = _xThumbSliderEffetti;
		}
		else if(sliderType==SETTINGS_MUSIC_VOLUME)
		{
			offset = _xThumbSliderMusica;
		}

		float savedVal = (offset - MIN_THUMB_SETTINGS_VALUE)/(MAX_THUMB_SETTINGS_VALUE - MIN_THUMB_SETTINGS_VALUE);
		PlayerPrefs.SetFloat(sliderType, savedVal);
		
		if(sliderType==SETTINGS_EFFECTS_VOLUME)
		{
			audio.volume = savedVal;
		}
		
		// Writes PlayerPrefs to storage at once instead of waiting for the app to quit.
		PlayerPrefs.Save();
	}
	
	//----------------------------------------------------------------------------

	private float ReadSliderSettingsValue(string sliderType)
	{
		// Reverse of the save: the fraction times the track length, plus the left limit. A slider
		// never saved defaults to 0.5, the middle of the track; with limits 60 and 226 that is
		// 143.
		float savedVal = PlayerPrefs.GetFloat(sliderType, 0.5f);

		if(sliderType==SETTINGS_EFFECTS_VOLUME)
		{
			audio.volume = savedVal;
		}

		return savedVal*(MAX_THUMB_SETTINGS_VALUE - MIN_THUMB_SETTINGS_VALUE)+MIN_THUMB_SETTINGS_VALUE;
	}

	//----------------------------------------------------------------------------

	private void doLoadComplete()
	{
		// Starts the exit from loading: the background fades over 1.7 seconds, the loading text
		// slides down from 0.5 seconds and its end calls ExitLoadingComplete, and the parallax
		// loop starts at 1 second. The flag blocks input until the home buttons finish arriving.
		_sceneInTransition = true;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 1.7f, "onupdate", "HideLoadingBackground", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yLoadingInit, "to", 60, "delay", 0.5f, "onupdate", "MoveYLoadingText", "oncomplete", "ExitLoadingComplete", "easetype", "easeinoutback"));

		// The parallax end is the negative of background width plus second strip width minus
		// screen width. Example: 1200 + 468 - 1024 gives -644, where the second strip's right edge
		// meets the screen's right edge if the background starts at x 0.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -1*(_bkgPos.width+_bkgParallax2Pos.width-Screen.width), "delay", 1, "time", 20, "onupdate", "MoveParallax", "oncomplete", "LoopParallax", "easetype", "linear"));
	}

	private void MoveParallax(float val)
	{
		_xSfondoParallax = val;
	}

	/// <summary>
	/// Makes the parallax go back and forth: after each 20-second linear sweep it waits half a
	/// second and sweeps the other way. It picks the direction from whether the offset ended below
	/// 0.
	/// </summary>
	private void LoopParallax()
	{
		if(_xSfondoParallax<0)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", _xSfondoParallax, "to", 0, "delay", 0.5f, "time", 20, "onupdate", "MoveParallax", "oncomplete", "LoopParallax", "easetype", "linear"));
		}
		else
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -1*(_bkgPos.width+_bkgParallax2Pos.width-Screen.width), "delay", 0.5f, "time", 20, "onupdate", "MoveParallax", "oncomplete", "LoopParallax", "easetype", "linear"));
		}
	}
	
	private void HideLoadingBackground(float val)
	{
		_alphaSfondoBkg = val;
	}

	private void MoveYLoadingText(float val)
	{
		_yLoadingInit = val;
	}

	/// <summary>
	/// Drops the loading textures, switches to HOME and pushes INIT, so reads of the history top
	/// never go below index 0. It then slides the home buttons up with staggered delays.
	/// </summary>
	private void ExitLoadingComplete()
	{
		_screenBkg = null;
		_loadingText = null;
		_loadingProgress = null;
		
		_currentScene = Scene.HOME;
		_precScenes[_precSceneIdx++] = Scene.INIT;
		iTween.ValueTo(gameObject, iTween.Hash("from", _yGiocaBtn, "to", yGiocaBtnToGo, "time", 0.8f, "onupdate", "MoveYGiocaButton", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yCreditsBtn, "to", 45, "delay", 0.5f, "time", 0.8f, "onupdate", "MoveYCreditsButton", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yClassificheBtn, "to", 13.2f, "delay", 0.2f, "time", 1, "onupdate", "MoveYClassificheButton", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yFBBtn, "to", 25.2f, "delay", 0.37f, "time", 1, "onupdate", "MoveYFBButton", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yTWBtn, "to", 37.2f, "delay", 0.54f, "time", 1, "onupdate", "MoveYTWButton", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yInfoBtn, "to", 24.4f, "delay", 0.27f, "time", 1.2f, "onupdate", "MoveYInfoButton", "easetype", "easeinoutback"));
		// The settings button ends last, at 0.44 + 1.2 = 1.64 seconds; the others end at 0.8, 1.2,
		// 1.3, 1.37, 1.47 and 1.54 seconds. Its completion is therefore the right point to let
		// input back in.
		iTween.ValueTo(gameObject, iTween.Hash("from", _ySettingsBtn, "to", 37.2f, "delay", 0.44f, "time", 1.2f, "onupdate", "MoveYSettingsButton", "oncomplete", "SceneShowComplete", "easetype", "easeinoutback"));
	}

	private void MoveYGiocaButton(float val)
	{
		_yGiocaBtn = val;
	}

	private void MoveYCreditsButton(float val)
	{
		_yCreditsBtn = val;
	}

	private void MoveYClassificheButton(float val)
	{
		_yClassificheBtn = val;
	}

	private void MoveYFBButton(float val)
	{
		_yFBBtn = val;
	}

	private void MoveYTWButton(float val)
	{
		_yTWBtn = val;
	}

	private void MoveYInfoButton(float val)
	{
		_yInfoBtn = val;
	}

	private void MoveYSettingsButton(float val)
	{
		_ySettingsBtn = val;
	}

	//----------------------------------------------------------------------------

	private void doOpenSceltaBiglie()
	{
		// Loads the marble-screen textures, pushes HOME and resets the carousel to the standard
		// marble with all offsets at 0. Home then slides out and this screen slides in, while the
		// back button and coin box rise.
		_sceneInTransition = true;

		_titoloSceltaBiglia = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaBiglia/titolo") as Texture;
		_biglia0SceltaBiglia = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaBiglia/biglia_standard_up") as Texture;
		_biglia1SceltaBiglia = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaBiglia/biglia_coni_up") as Texture;
		_biglia2SceltaBiglia = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaBiglia/biglia_stecchi_up") as Texture;
		_biglia3SceltaBiglia = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaBiglia/biglia_ghiaccio_up") as Texture;
		_biglia4SceltaBiglia = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaBiglia/biglia_coppe_up") as Texture;
		_frecciaSceltaBigliaDx = Resources.Load(IRSetup.RESOURCES_FOLDER + "freccia_dx_small_up") as Texture;
		_frecciaSceltaBigliaSx = Resources.Load(IRSetup.RESOURCES_FOLDER + "freccia_sx_small_up") as Texture;

		_precScenes[_precSceneIdx++] = Scene.HOME;
		_currentScene = Scene.SCELTA_BIGLIA;
		_currBigliaSceltaIdx = 0;
		_stepSceltaBigliaToGo = 0;
		
		_xScenaStep0SceltaBiglia = 0;
		_xScenaStep1SceltaBiglia = 0;
		_xScenaStep2SceltaBiglia = 0;
		_xScenaStep3SceltaBiglia = 0;
		_xScenaStep4SceltaBiglia = 0;

		// MoveXScene drives both screens from this one value, going from 0 to -120.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -SCENA_EXIT_POS, "time", 1, "onupdate", "MoveXScene", "easetype", "easeinoutback"));
		// This tween ends at 1.7 seconds, after the 1-second slide, and its completion lets input
		// back in.
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBackBtn, "to", 37.2f, "delay", 0.5f, "time", 1.2f, "onupdate", "MoveYBackButton", "oncomplete", "SceneShowComplete", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBoxMonete, "to", 37.5f, "delay", 0.65f, "time", 1.2f, "onupdate", "MoveYBoxMonete", "easetype", "easeinoutback"));
	}

	private void MoveYBoxMonete(float val)
	{
		_yBoxMonete = val;
	}

	/// <summary>
	/// Sets the target to the next card, capped at 4. The current card then slides out to the left
	/// while the target comes in from the right.
	/// </summary>
	private void doShowNextSceltaBiglia()
	{
		_sceneInTransition = true;
		
		_stepSceltaBigliaToGo = _currBigliaSceltaIdx;
		_stepSceltaBigliaToGo++;
		if(_stepSceltaBigliaToGo>4)
		{
			_stepSceltaBigliaToGo=4;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -SCENA_EXIT_POS, "time", 1, "onupdate", "MoveXSceneStepSceltaBigliaSx", "oncomplete", "MoveSceneStepSceltaBigliaComplete", "easetype", "easeinoutback"));
	}
	
	/// <summary>
	/// Sets the target to the previous card, floored at 0. The value runs from -120 to 0, so the
	/// current card leaves to the right and the target comes in from the left.
	/// </summary>
	private void doShowPrevSceltaBiglia()
	{
		_sceneInTransition = true;
		
		_stepSceltaBigliaToGo = _currBigliaSceltaIdx;
		_stepSceltaBigliaToGo--;
		if(_stepSceltaBigliaToGo<0)
		{
			_stepSceltaBigliaToGo=0;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", -SCENA_EXIT_POS, "to", 0, "time", 1, "onupdate", "MoveXSceneStepSceltaBigliaDx", "oncomplete", "MoveSceneStepSceltaBigliaComplete", "easetype", "easeinoutback"));
	}

	/// <summary>
	/// One tween value moves two cards: the current card sits at val and the target at val + 120.
	/// Halfway, val -60 puts the current card at -60 and the target at 60. At the end they are at
	/// -120 and 0.
	/// </summary>
	private void MoveXSceneStepSceltaBigliaSx(float val)
	{
		if(_currBigliaSceltaIdx==0)
		{
			_xScenaStep0SceltaBiglia = val;
		}
		else if(_currBigliaSceltaIdx==1)
		{
			_xScenaStep1SceltaBiglia = val;
		}
		else if(_currBigliaSceltaIdx==2)
		{
			_xScenaStep2SceltaBiglia = val;
		}
		else if(_currBigliaSceltaIdx==3)
		{
			_xScenaStep3SceltaBiglia = val;
		}
		else if(_currBigliaSceltaIdx==4)
		{
			_xScenaStep4SceltaBiglia = val;
		}
		
		if(_stepSceltaBigliaToGo==0)
		{
			_xScenaStep0SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_stepSceltaBigliaToGo==1)
		{
			_xScenaStep1SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_stepSceltaBigliaToGo==2)
		{
			_xScenaStep2SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_stepSceltaBigliaToGo==3)
		{
			_xScenaStep3SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_stepSceltaBigliaToGo==4)
		{
			_xScenaStep4SceltaBiglia = SCENA_EXIT_POS+val;
		}
	}
	
	/// <summary>
	/// Mirror of the left slide: as val runs from -120 to 0, the current card moves from 0 to 120
	/// and the target from -120 to 0.
	/// </summary>
	private void MoveXSceneStepSceltaBigliaDx(float val)
	{
		if(_currBigliaSceltaIdx==0)
		{
			_xScenaStep0SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_currBigliaSceltaIdx==1)
		{
			_xScenaStep1SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_currBigliaSceltaIdx==2)
		{
			_xScenaStep2SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_currBigliaSceltaIdx==3)
		{
			_xScenaStep3SceltaBiglia = SCENA_EXIT_POS+val;
		}
		else if(_currBigliaSceltaIdx==4)
		{
			_xScenaStep4SceltaBiglia = SCENA_EXIT_POS+val;
		}
		
		if(_stepSceltaBigliaToGo==0)
		{
			_xScenaStep0SceltaBiglia = val;
		}
		else if(_stepSceltaBigliaToGo==1)
		{
			_xScenaStep1SceltaBiglia = val;
		}
		else if(_stepSceltaBigliaToGo==2)
		{
			_xScenaStep2SceltaBiglia = val;
		}
		else if(_stepSceltaBigliaToGo==3)
		{
			_xScenaStep3SceltaBiglia = val;
		}
		else if(_stepSceltaBigliaToGo==4)
		{
			_xScenaStep4SceltaBiglia = val;
		}
	}

	/// <summary>
	/// Makes the target the current card and lets input back in; the outgoing card's offset stays
	/// where the slide left it.
	/// </summary>
	private void MoveSceneStepSceltaBigliaComplete()
	{
		_sceneInTransition = false;
		_currBigliaSceltaIdx = _stepSceltaBigliaToGo;
	}
	
	/// <summary>
	/// Stores the chosen marble in SelectionsClass, resets the world carousel to world 1, loads its
	/// textures and pushes the marble screen, so going back returns there.
	/// </summary>
	private void doSceltaMondo(CustomTypes.Biglie bigliaSel)
	{
		_sceneInTransition = true;
		
		SelectionsClass.bigliaScelta = bigliaSel;
		
		// The target is also set to 1, so only the first card is drawn until the user steps.
		_currMondoIdx = 1;
		
		_stepSceltaMondoToGo = 1;
		
		_xScenaStep1SceltaMondo = 0;
		_xScenaStep2SceltaMondo = 0;
		_xScenaStep3SceltaMondo = 0;
		_xScenaStep4SceltaMondo = 0;
		
		_titoloSceltaMondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/titolo") as Texture;
		_mondo1SceltaMondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/mondo_coni_up") as Texture;
		_mondo2SceltaMondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/mondo_stecchi_up") as Texture;
		_mondo3SceltaMondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/mondo_ghiaccio_up") as Texture;
		_mondo4SceltaMondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/mondo_coppe_up") as Texture;
		_panPuntiSceltaMondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/panel_punti") as Texture;
		_panQRCodeSceltaMondo = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/panel_qrcode") as Texture;
		_frecciaSceltaMondoDx = Resources.Load(IRSetup.RESOURCES_FOLDER + "freccia_dx_small_up") as Texture;
		_frecciaSceltaMondoSx = Resources.Load(IRSetup.RESOURCES_FOLDER + "freccia_sx_small_up") as Texture;
	
		_precScenes[_precSceneIdx++] = _currentScene;
		_currentScene = Scene.SCELTA_MONDO;

		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -SCENA_EXIT_POS, "time", 1, "onupdate", "MoveXScene", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBackBtn, "to", 37.2f, "delay", 0.5f, "time", 1.2f, "onupdate", "MoveYBackButton", "oncomplete", "SceneShowComplete", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBoxMonete, "to", 37.5f, "delay", 0.65f, "time", 1.2f, "onupdate", "MoveYBoxMonete", "easetype", "easeinoutback"));
	}

	/// <summary>
	/// Next world, capped at 4, sliding the current card out to the left.
	/// </summary>
	private void doShowNextSceltaMondo()
	{
		_sceneInTransition = true;
		
		_stepSceltaMondoToGo = _currMondoIdx;
		_stepSceltaMondoToGo++;
		if(_stepSceltaMondoToGo>4)
		{
			_stepSceltaMondoToGo=4;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -SCENA_EXIT_POS, "time", 1, "onupdate", "MoveXSceneStepSceltaMondoSx", "oncomplete", "MoveSceneStepSceltaMondoComplete", "easetype", "easeinoutback"));
	}
	
	/// <summary>
	/// Previous world, floored at 1, sliding the current card out to the right.
	/// </summary>
	private void doShowPrevSceltaMondo()
	{
		_sceneInTransition = true;
		
		_stepSceltaMondoToGo = _currMondoIdx;
		_stepSceltaMondoToGo--;
		if(_stepSceltaMondoToGo<1)
		{
			_stepSceltaMondoToGo=1;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", -SCENA_EXIT_POS, "to", 0, "time", 1, "onupdate", "MoveXSceneStepSceltaMondoDx", "oncomplete", "MoveSceneStepSceltaMondoComplete", "easetype", "easeinoutback"));
	}
	
	/// <summary>
	/// Same two-card arithmetic as the marble carousel, for worlds 1 to 4: the current card at val
	/// and the target at val + 120.
	/// </summary>
	private void MoveXSceneStepSceltaMondoSx(float val)
	{
		if(_currMondoIdx==1)
		{
			_xScenaStep1SceltaMondo = val;
		}
		else if(_currMondoIdx==2)
		{
			_xScenaStep2SceltaMondo = val;
		}
		else if(_currMondoIdx==3)
		{
			_xScenaStep3SceltaMondo = val;
		}
		else if(_currMondoIdx==4)
		{
			_xScenaStep4SceltaMondo = val;
		}
		
		if(_stepSceltaMondoToGo==1)
		{
			_xScenaStep1SceltaMondo = SCENA_EXIT_POS+val;
		}
		else if(_stepSceltaMondoToGo==2)
		{
			_xScenaStep2SceltaMondo = SCENA_EXIT_POS+val;
		}
		else if(_stepSceltaMondoToGo==3)
		{
			_xScenaStep3SceltaMondo = SCENA_EXIT_POS+val;
		}
		else if(_stepSceltaMondoToGo==4)
		{
			_xScenaStep4SceltaMondo = SCENA_EXIT_POS+val;
		}
	}
	
	/// <summary>
	/// Reverse slide for worlds: the current card moves from 0 to 120 and the target from -120 to
	/// 0.
	/// </summary>
	private void MoveXSceneStepSceltaMondoDx(float val)
	{
		if(_currMondoIdx==1)
		{
			_xScenaStep1SceltaMondo = SCENA_EXIT_POS+val;
		}
		else if(_currMondoIdx==2)
		{
			_xScenaStep2SceltaMondo = SCENA_EXIT_POS+val;
		}
		else if(_currMondoIdx==3)
		{
			_xScenaStep3SceltaMondo = SCENA_EXIT_POS+val;
		}
		else if(_currMondoIdx==4)
		{
			_xScenaStep4SceltaMondo = SCENA_EXIT_POS+val;
		}
		
		if(_stepSceltaMondoToGo==1)
		{
			_xScenaStep1SceltaMondo = val;
		}
		else if(_stepSceltaMondoToGo==2)
		{
			_xScenaStep2SceltaMondo = val;
		}
		else if(_stepSceltaMondoToGo==3)
		{
			_xScenaStep3SceltaMondo = val;
		}
		else if(_stepSceltaMondoToGo==4)
		{
			_xScenaStep4SceltaMondo = val;
		}
	}

	/// <summary>
	/// Makes the target world current and lets input back in.
	/// </summary>
	private void MoveSceneStepSceltaMondoComplete()
	{
		_sceneInTransition = false;
		_currMondoIdx = _stepSceltaMondoToGo;
	}
	
	private void MoveYBackButton(float val)
	{
		_yBackBtn = val;
	}

	/// <summary>
	/// Slides back: MoveXScene runs from -120 to 0, which brings the history top in from the left
	/// and sends the current screen right, and SceneBackComplete then pops the history. The back
	/// button and coin box drop to 70 only when the screen coming back is home. The settings button
	/// returns to 37.2, and its end at 1.7 seconds lets input back in.
	/// </summary>
	private void doBack()
	{
		_sceneInTransition = true;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", -SCENA_EXIT_POS, "to", 0, "time", 1, "onupdate", "MoveXScene", "oncomplete", "SceneBackComplete", "easetype", "easeinoutback"));
		if(_precScenes[_precSceneIdx-1] == Scene.HOME)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 37.2f, "to", 70, "time", 1, "onupdate", "MoveYBackButton", "easetype", "easeinoutback"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 37.5f, "to", 70, "delay", 0.1f, "time", 1, "onupdate", "MoveYBoxMonete", "easetype", "easeinoutback"));
		}
		iTween.ValueTo(gameObject, iTween.Hash("from", _ySettingsBtn, "to", 37.2f, "delay", 0.5f, "time", 1.2f, "onupdate", "MoveYSettingsButton", "oncomplete", "SceneShowComplete", "easetype", "easeinoutback"));
	}

	private void SceneShowComplete()
	{
		_sceneInTransition = false;
	}
	
	/// <summary>
	/// Frees the leaving screen's textures, then pops the history: the top becomes current and its
	/// slot is reset to INIT. If the new screen is not home, the back button and coin box are
	/// tweened to their shown positions again, and that completion also clears the flag.
	/// </summary>
	private void SceneBackComplete()
	{
		if(_currentScene == Scene.SCELTA_BIGLIA)
		{
			_titoloSceltaBiglia = null;
			_biglia0SceltaBiglia = null;
			_biglia1SceltaBiglia = null;
			_biglia2SceltaBiglia = null;
			_biglia3SceltaBiglia = null;
			_biglia4SceltaBiglia = null;
			_frecciaSceltaBigliaDx = null;
			_frecciaSceltaBigliaSx = null;
			// The next visit to the marble screen starts at the standard card.
			_currBigliaSceltaIdx = 0;
		}
		else if(_currentScene == Scene.SETTINGS)
		{
			_panSettings = null;
			_thumbSliderSettings = null;
		}
		else if(_currentScene == Scene.INFO)
		{
			_panInfo = null;
			_frecciaInfoDx = null;
			_frecciaInfoSx = null;
			_ditoInfo = null;
			_boxInfoTiroDebole = null;
			_boxInfoTiroForte = null;
			_boxInfoLungo = null;
			_boxInfoStellina = null;
			_boxInfoMoneta = null;
			_boxInfoBiglia = null;
			_boxInfoStep4 = null;
			_boxInfoStep5 = null;
			_boxInfoStep6 = null;
			_testoInfoStep1 = null;
			_testoInfoStep2 = null;
			_testoInfoStep3 = null;
			_testoInfoStep4 = null;
			_testoInfoStep5 = null;
		}
		else if(_currentScene == Scene.SCELTA_MONDO)
		{
			_titoloSceltaMondo = null;
			_mondo1SceltaMondo = null;
			_mondo2SceltaMondo = null;
			_mondo3SceltaMondo = null;
			_mondo4SceltaMondo = null;
			_panPuntiSceltaMondo = null;
			_panQRCodeSceltaMondo = null;
			_frecciaSceltaMondoDx = null;
			_frecciaSceltaMondoSx = null;
		}
		
		// Pop example: after home, marble choice and world choice the stack holds INIT, HOME,
		// SCELTA_BIGLIA with a count of 3. Going back makes SCELTA_BIGLIA current and leaves INIT,
		// HOME with a count of 2.
		_currentScene = _precScenes[_precSceneIdx-1];
		_precScenes[_precSceneIdx-1] = Scene.INIT;
		_precSceneIdx--;

		// Back in a sub-screen, the back button and coin box stay visible.
		if(_currentScene != Scene.HOME)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", _yBackBtn, "to", 37.2f, "delay", 0.5f, "time", 1.2f, "onupdate", "MoveYBackButton", "oncomplete", "SceneShowComplete", "easetype", "easeinoutback"));
			iTween.ValueTo(gameObject, iTween.Hash("from", _yBoxMonete, "to", 37.5f, "delay", 0.65f, "time", 1.2f, "onupdate", "MoveYBoxMonete", "easetype", "easeinoutback"));
		}
	}
	
	/// <summary>
	/// Loads the settings panel and thumb, pushes the current screen and slides it out. The
	/// settings button moves down to y 70, and the end of that 1-second tween lets input back in.
	/// </summary>
	private void doOpenSettings()
	{
		_sceneInTransition = true;
		
		_panSettings = Resources.Load(IRSetup.RESOURCES_FOLDER + "Settings/settings") as Texture;
		_thumbSliderSettings = Resources.Load(IRSetup.RESOURCES_FOLDER + "Settings/thumb_slider_up") as Texture;

		_precScenes[_precSceneIdx++] = _currentScene;
		_currentScene = Scene.SETTINGS;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -SCENA_EXIT_POS, "time", 1, "onupdate", "MoveXScene", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBackBtn, "to", 37.2f, "delay", 0.5f, "time", 1.2f, "onupdate", "MoveYBackButton", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBoxMonete, "to", 37.5f, "delay", 0.65f, "time", 1.2f, "onupdate", "MoveYBoxMonete", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 37.2f, "to", 70, "time", 1, "onupdate", "MoveYSettingsButton", "oncomplete", "SceneShowComplete", "easetype", "easeinoutback"));
	}
	
	/// <summary>
	/// Shared slide callback: the history top, which is the screen being left or the one coming
	/// back, gets val, and the current screen gets val + 120. Opening runs val from 0 to -120, so
	/// the old screen leaves to the left and the new one comes in from the right. Going back runs
	/// from -120 to 0, which reverses both moves.
	/// </summary>
	private void MoveXScene(float val)
	{
		if(_precScenes[_precSceneIdx-1]==Scene.HOME)
		{
			_xScenaHome = val;
		}
		else if(_precScenes[_precSceneIdx-1]==Scene.SCELTA_BIGLIA)
		{
			_xScenaSceltaBiglie = val;
		}
		else if(_precScenes[_precSceneIdx-1]==Scene.INFO)
		{
			_xScenaInfo = val;
		}
		else if(_precScenes[_precSceneIdx-1]==Scene.SCELTA_MONDO)
		{
			_xScenaSceltaMondi = val;
		}
		
		if(_currentScene == Scene.SCELTA_BIGLIA)
		{
			_xScenaSceltaBiglie = SCENA_EXIT_POS+val;
		}
		else if(_currentScene == Scene.SETTINGS)
		{
			_xScenaSettings = SCENA_EXIT_POS+val;
		}
		else if(_currentScene == Scene.INFO)
		{
			_xScenaInfo = SCENA_EXIT_POS+val;
		}
		else if(_currentScene == Scene.SCELTA_MONDO)
		{
			_xScenaSceltaMondi = SCENA_EXIT_POS+val;
		}
	}
	
	/// <summary>
	/// Loads every guide texture at once, pushes the current screen and shows step 1 from offset 0
	/// while the screen slides in.
	/// </summary>
	private void doOpenInfo()
	{
		_sceneInTransition = true;
		
		_panInfo = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/pannello_testo") as Texture;
		_frecciaInfoDx = Resources.Load(IRSetup.RESOURCES_FOLDER + "freccia_dx_up") as Texture;
		_frecciaInfoSx = Resources.Load(IRSetup.RESOURCES_FOLDER + "freccia_sx_up") as Texture;
		_ditoInfo = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/hand") as Texture;
		
		_testoInfoStep1 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/testo_step_1") as Texture;
		_boxInfoTiroDebole = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/box_tiro_debole") as Texture;
		_boxInfoTiroForte = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/box_tiro_forte") as Texture;

		_testoInfoStep2 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/testo_step_2") as Texture;
		_boxInfoLungo = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/box_lungo") as Texture;
		_boxInfoStellina = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/stellina") as Texture;
		_boxInfoBiglia = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/biglia") as Texture;

		_testoInfoStep3 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/testo_step_3") as Texture;
		_boxInfoMoneta = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/moneta") as Texture;

		_testoInfoStep4 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/testo_step_4") as Texture;
		_boxInfoStep4 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/box_step_4") as Texture;
		
		_testoInfoStep5 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/testo_step_5") as Texture;
		_boxInfoStep5 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/box_step_5") as Texture;

		_testoInfoStep6 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/testo_step_6") as Texture;
		_boxInfoStep6 = Resources.Load(IRSetup.RESOURCES_FOLDER + "ComeSiGioca/box_step_6") as Texture;

		_precScenes[_precSceneIdx++] = _currentScene;
		_currentScene = Scene.INFO;
		
		_xScenaStep1Info = 0;
		// goToStepInfo(1) also starts the finger loop for the first step.
		goToStepInfo(1);

		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -SCENA_EXIT_POS, "time", 1, "onupdate", "MoveXScene", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBackBtn, "to", 37.2f, "delay", 0.5f, "time", 1.2f, "onupdate", "MoveYBackButton", "oncomplete", "SceneShowComplete", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", _yBoxMonete, "to", 37.5f, "delay", 0.65f, "time", 1.2f, "onupdate", "MoveYBoxMonete", "easetype", "easeinoutback"));
	}
	
	//----------------------------------------------------------------------------

	private void goToStepInfo(int step)
	{
		// Makes step both current and target, resets the star and coin counters, the marble
		// positions and their alphas, then starts the animation loop that step uses. Steps 4 to 6
		// start no animation.
		_currStepInfo = step;
		_stepInfoToGo = step;
		_showNumStelleInfo = 3;
		_showNumMoneteInfo = 3;
		_xScenaBigliaStelleAnimataInfo = -17.0f;
		_xScenaBigliaMoneteAnimataInfo = -17.0f;
		_alphaBigliaStelleInfo = 1;
		_alphaBigliaMoneteInfo = 1;

		if(step==1)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 19, "to", 10, "delay", 0.5f, "time", 0.8f, "onupdate", "MoveYDitoDeboleInfo", "oncomplete", "MoveYDitoDeboleInfoComplete", "easetype", "easeinquad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 21, "to", 9, "delay", 0.5f, "time", 0.4f, "onupdate", "MoveYDitoForteInfo", "oncomplete", "MoveYDitoForteInfoComplete", "easetype", "easeinquad"));
		}
		else if(step==2)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", -17.0f, "to", 17.0f, "delay", 0.5f, "time", 0.9f, "onupdate", "MoveXBigliaStelleInfo", "oncomplete", "MoveXBigliaStelleInfoComplete", "easetype", "easeinquad"));
			_showNumStelleInfo = 3;
			// Three timed removals at 0.8, 1.1 and 1.4 seconds take the stars from 3 to 0 while
			// the marble crosses between 0.5 and 1.4 seconds.
			StartCoroutine(HideStellaInfo(0.8f));
			StartCoroutine(HideStellaInfo(1.1f));
			StartCoroutine(HideStellaInfo(1.4f));
		}
		else if(step==3)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", -17.0f, "to", 17.0f, "delay", 0.5f, "time", 0.9f, "onupdate", "MoveXBigliaMoneteInfo", "oncomplete", "MoveXBigliaMoneteInfoComplete", "easetype", "easeinquad"));
			_showNumMoneteInfo = 3;
			StartCoroutine(HideMonetaInfo(0.8f));
			StartCoroutine(HideMonetaInfo(1.1f));
			StartCoroutine(HideMonetaInfo(1.4f));
		}
	}
	
	/// <summary>
	/// After the wait, removes one star and plays the bonus sound, but only if step 2 is still
	/// current. Once the guide has left the step, removals still pending do nothing.
	/// </summary>
	private IEnumerator HideStellaInfo(float wait)
	{
		yield return new WaitForSeconds(wait);

		if(_currStepInfo == 2)
		{
			_showNumStelleInfo--;
			if(bonusSound!=null)
			{
				audio.PlayOneShot(bonusSound);
			}
		}
	}
	
	/// <summary>
	/// Same as HideStellaInfo for the coins of step 3, with the coin sound.
	/// </summary>
	private IEnumerator HideMonetaInfo(float wait)
	{
		yield return new WaitForSeconds(wait);

		if(_currStepInfo == 3)
		{
			_showNumMoneteInfo--;
			if(moneteSound!=null)
			{
				audio.PlayOneShot(moneteSound);
			}
		}
	}
	
	private void MoveXBigliaStelleInfo(float val)
	{
		_xScenaBigliaStelleAnimataInfo = val;
	}
	
	private void MoveXBigliaMoneteInfo(float val)
	{
		_xScenaBigliaMoneteAnimataInfo = val;
	}

	/// <summary>
	/// End of each marble pass: it fades out over 0.4 seconds and its x resets. A zero-length tween
	/// at 0.9 seconds then restores full alpha and starts a new pass. The checks stop the loop once
	/// the guide textures are freed or the step has changed.
	/// </summary>
	private void MoveXBigliaStelleInfoComplete()
	{
		if(_boxInfoBiglia!=null && _currStepInfo == 2)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.4f, "onupdate", "AlphaBigliaStelleInfo", "oncomplete", "ResetBigliaStelleInfoPosition", "easetype", "easeinquad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "delay", 0.9f, "time", 0f, "onupdate", "AlphaBigliaStelleInfo", "oncomplete", "RestartAnimazioneStelleBigliaInfo", "easetype", "easeinquad"));
		}
	}
	
	private void MoveXBigliaMoneteInfoComplete()
	{
		if(_boxInfoBiglia!=null && _currStepInfo == 3)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.4f, "onupdate", "AlphaBigliaMoneteInfo", "oncomplete", "ResetBigliaMoneteInfoPosition", "easetype", "easeinquad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "delay", 0.9f, "time", 0f, "onupdate", "AlphaBigliaMoneteInfo", "oncomplete", "RestartAnimazioneMoneteBigliaInfo", "easetype", "easeinquad"));
		}
	}
	
	private void ResetBigliaStelleInfoPosition()
	{
		_xScenaBigliaStelleAnimataInfo = -17.0f;
	}
	
	private void ResetBigliaMoneteInfoPosition()
	{
		_xScenaBigliaMoneteAnimataInfo = -17.0f;
	}
	
	/// <summary>
	/// New pass with all three stars shown again, guarded the same way as the pass end.
	/// </summary>
	private void RestartAnimazioneStelleBigliaInfo()
	{
		if(_boxInfoBiglia!=null && _currStepInfo == 2)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", -17.0f, "to", 17.0f, "delay", 0.5f, "time", 0.9f, "onupdate", "MoveXBigliaStelleInfo", "oncomplete", "MoveXBigliaStelleInfoComplete", "easetype", "easeinquad"));

			_showNumStelleInfo = 3;

			StartCoroutine(HideStellaInfo(0.8f));
			StartCoroutine(HideStellaInfo(1.1f));
			StartCoroutine(HideStellaInfo(1.4f));
		}
	}
	
	private void RestartAnimazioneMoneteBigliaInfo()
	{
		if(_boxInfoBiglia!=null && _currStepInfo == 3)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", -17.0f, "to", 17.0f, "delay", 0.5f, "time", 0.9f, "onupdate", "MoveXBigliaMoneteInfo", "oncomplete", "MoveXBigliaMoneteInfoComplete", "easetype", "easeinquad"));

			_showNumMoneteInfo = 3;

			StartCoroutine(HideMonetaInfo(0.8f));
			StartCoroutine(HideMonetaInfo(1.1f));
			StartCoroutine(HideMonetaInfo(1.4f));
		}
	}

	private void AlphaBigliaStelleInfo(float val)
	{
		_alphaBigliaStelleInfo = val;
	}
	
	private void AlphaBigliaMoneteInfo(float val)
	{
		_alphaBigliaMoneteInfo = val;
	}
	
	private void MoveYDitoDeboleInfo(float val)
	{
		_yDitoDeboleInfo = val;
	}
	
	/// <summary>
	/// Loops the weak-shot finger: it fades out in 0.4 seconds, presses again after 0.5 seconds,
	/// and its alpha snaps back to 1 at 0.9 seconds. The loop stops when the guide is closed or
	/// step 1 is left.
	/// </summary>
	private void MoveYDitoDeboleInfoComplete()
	{
		if(_ditoInfo!=null && _currStepInfo == 1)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.4f, "onupdate", "AlphaDitoDeboleInfo", "easetype", "easeinquad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 19, "to", 10, "delay", 0.5f, "time", 0.8f, "onupdate", "MoveYDitoDeboleInfo", "oncomplete", "MoveYDitoDeboleInfoComplete", "easetype", "easeinquad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "delay", 0.9f, "time", 0f, "onupdate", "AlphaDitoDeboleInfo", "easetype", "easeinquad"));
		}
	}
	
	private void AlphaDitoDeboleInfo(float val)
	{
		_alphaDitoDeboleInfo = val;
	}
	
	private void MoveYDitoForteInfo(float val)
	{
		_yDitoForteInfo = val;
	}

	/// <summary>
	/// The strong finger loops the same way, but its next 0.4-second press starts at 0.9 seconds.
	/// </summary>
	private void MoveYDitoForteInfoComplete()
	{
		if(_ditoInfo!=null && _currStepInfo == 1)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.4f, "onupdate", "AlphaDitoForteInfo", "easetype", "easeinquad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 21, "to", 9, "delay", 0.9f, "time", 0.4f, "onupdate", "MoveYDitoForteInfo", "oncomplete", "MoveYDitoForteInfoComplete", "easetype", "easeinquad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "delay", 0.9f, "time", 0f, "onupdate", "AlphaDitoForteInfo", "easetype", "easeinquad"));
		}
	}
	
	private void AlphaDitoForteInfo(float val)
	{
		_alphaDitoForteInfo = val;
	}
	
	/// <summary>
	/// Sets the target to the next step, capped at 6. The title fades over 0.5 seconds while the
	/// steps slide for 1 second; the step itself changes in the fade callbacks, not at the end of
	/// the slide.
	/// </summary>
	private void doShowInfoNextStep()
	{
		_sceneInTransition = true;
	
		_stepInfoToGo = _currStepInfo;
		_stepInfoToGo++;
		if(_stepInfoToGo>6)
		{
			_stepInfoToGo=6;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "AlphaTitoloCurrentStepInfo", "oncomplete", "AlphaTitoloCurrentStepInfoComplete", "easetype", "easeinquad"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -SCENA_EXIT_POS, "time", 1, "onupdate", "MoveXSceneStepInfoSx", "easetype", "easeinoutback"));
	}
	
	/// <summary>
	/// Previous step, floored at 1, with the same title fade and the slide reversed.
	/// </summary>
	private void doShowInfoPrevStep()
	{
		_sceneInTransition = true;
		
		_stepInfoToGo = _currStepInfo;
		_stepInfoToGo--;
		if(_stepInfoToGo<1)
		{
			_stepInfoToGo=1;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "AlphaTitoloCurrentStepInfo", "oncomplete", "AlphaTitoloCurrentStepInfoComplete", "easetype", "easeinquad"));
		iTween.ValueTo(gameObject, iTween.Hash("from", -SCENA_EXIT_POS, "to", 0, "time", 1, "onupdate", "MoveXSceneStepInfoDx", "easetype", "easeinoutback"));
	}
	
	/// <summary>
	/// Same two-panel slide as the carousels, for steps 1 to 6: the current step at val and the
	/// target at val + 120.
	/// </summary>
	private void MoveXSceneStepInfoSx(float val)
	{
		if(_currStepInfo == 1)
		{
			_xScenaStep1Info = val;
		}
		else if(_currStepInfo == 2)
		{
			_xScenaStep2Info = val;
		}
		else if(_currStepInfo == 3)
		{
			_xScenaStep3Info = val;
		}
		else if(_currStepInfo == 4)
		{
			_xScenaStep4Info = val;
		}
		else if(_currStepInfo == 5)
		{
			_xScenaStep5Info = val;
		}
		else if(_currStepInfo == 6)
		{
			_xScenaStep6Info = val;
		}
		
		if(_stepInfoToGo == 1)
		{
			_xScenaStep1Info = SCENA_EXIT_POS+val;
		}
		else if(_stepInfoToGo == 2)
		{
			_xScenaStep2Info = SCENA_EXIT_POS+val;
		}
		else if(_stepInfoToGo == 3)
		{
			_xScenaStep3Info = SCENA_EXIT_POS+val;
		}
		else if(_stepInfoToGo == 4)
		{
			_xScenaStep4Info = SCENA_EXIT_POS+val;
		}
		else if(_stepInfoToGo == 5)
		{
			_xScenaStep5Info = SCENA_EXIT_POS+val;
		}
		else if(_stepInfoToGo == 6)
		{
			_xScenaStep6Info = SCENA_EXIT_POS+val;
		}
	}
	
	/// <summary>
	/// Reverse slide: the current step moves from 0 to 120 and the target from -120 to 0.
	/// </summary>
	private void MoveXSceneStepInfoDx(float val)
	{
		if(_currStepInfo == 1)
		{
			_xScenaStep1Info = SCENA_EXIT_POS+val;
		}
		else if(_currStepInfo == 2)
		{
			_xScenaStep2Info = SCENA_EXIT_POS+val;
		}
		else if(_currStepInfo == 3)
		{
			_xScenaStep3Info = SCENA_EXIT_POS+val;
		}
		else if(_currStepInfo == 4)
		{
			_xScenaStep4Info = SCENA_EXIT_POS+val;
		}
		else if(_currStepInfo == 5)
		{
			_xScenaStep5Info = SCENA_EXIT_POS+val;
		}
		else if(_currStepInfo == 6)
		{
			_xScenaStep6Info = SCENA_EXIT_POS+val;
		}
		
		if(_stepInfoToGo == 1)
		{
			_xScenaStep1Info = val;
		}
		else if(_stepInfoToGo == 2)
		{
			_xScenaStep2Info = val;
		}
		else if(_stepInfoToGo == 3)
		{
			_xScenaStep3Info = val;
		}
		else if(_stepInfoToGo == 4)
		{
			_xScenaStep4Info = val;
		}
		else if(_stepInfoToGo == 5)
		{
			_xScenaStep5Info = val;
		}
		else if(_stepInfoToGo == 6)
		{
			_xScenaStep6Info = val;
		}
	}
	
	private void AlphaTitoloCurrentStepInfo(float val)
	{
		_alphaTitoloCurrStepInfo = val;
	}
	
	/// <summary>
	/// Runs after the 0.5-second fade-out. It fades the title back in starting 0.5 seconds later,
	/// and runs a 0.5-second timing tween whose end makes the target step current. That change
	/// lands about 1 second after the press, together with the end of the slide, so the new title
	/// fades in from 1.0 to 1.5 seconds.
	/// </summary>
	private void AlphaTitoloCurrentStepInfoComplete()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "delay", 0.5f, "time", 0.5f, "onupdate", "AlphaTitoloCurrentStepInfo", "easetype", "easeinquad"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "NothingToDo", "oncomplete", "AlphaTitoloCurrentStepInfoAppearComplete"));
	}
	
	/// <summary>
	/// Empty onupdate target for the timing tween above.
	/// </summary>
	private void NothingToDo(float val)
	{
	}
	
	/// <summary>
	/// Makes the target step current, restarts its animations through goToStepInfo and lets input
	/// back in.
	/// </summary>
	private void AlphaTitoloCurrentStepInfoAppearComplete()
	{
		_currStepInfo = _stepInfoToGo;
		goToStepInfo(_currStepInfo);
		_sceneInTransition = false;
	}
	
	//----------------------------------------------------------------------------

	private void doScanQRCode(int numMondo)
	{
		// Opens the code scanner for world numMondo, from 1 to 4, or for the app-wide code with 0.
		// It subscribes onScannerMessage before the launch so the reply reaches it, and the prompt
		// text names the world.
		EasyCodeScanner.Initialize();
		EasyCodeScanner.OnScannerMessage += onScannerMessage;

		_mondoInScanning = numMondo;

		string nomeMondo = string.Empty;
		string msg = string.Empty;
		if(numMondo == 0)
		{
			msg = "Sblocco app...";
		}
		else
		{
			if(numMondo == 1)
			{
				nomeMondo = "coni";
			}
			else if(numMondo == 2)
			{
				nomeMondo = "stecchi";
			}
			else if(numMondo == 3)
			{
				nomeMondo = "ghiaccio";
			}
			else if(numMondo == 4)
			{
				nomeMondo = "coppe";
			}
			
			msg = "Sblocco mondo "+nomeMondo+"...";
		}

		EasyCodeScanner.launchScanner(false, msg, 64, true);
	}
	
	/// <summary>
	/// Handles one scan result, then unsubscribes and resets _mondoInScanning. With world 0, the
	/// app-wide code opens every world with its score kept, unlocks every marble and unlocks
	/// credits. A matching world code opens that world, and any other text shows a warning alert.
	/// </summary>
	private void onScannerMessage(string data)
	{
		if(_mondoInScanning == 0)
		{
			if(data.Equals("FenveRex"))
			{
				for(int i=1;i<5;i++)
				{
					string datiMondo = PlayerPrefs.GetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_LOCKED+"|0");
					string[] statusMondoSplit = datiMondo.Split('|');
					
					// Keeps each world's score, the part after the bar.
					PlayerPrefs.SetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_OPEN+"|"+statusMondoSplit[1]);
					PlayerPrefs.SetString(SETTINGS_STATUS_BIGLIE+i, "True");
				}

				// Reloads the cached arrays from the values just written.
				ReadSavedScores();

				PlayerPrefs.SetString(SETTINGS_CREDITS, "True");
				PlayerPrefs.SetString(SETTINGS_SHOW_ALERT_SBLOCCO_15GG, "False");
				SBLOCCO_CREDITS = true;
			}
			else
			{
				if(_errorQRCodeAppMsg==null)
				{
					_errorQRCodeAppMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "alert_qrcode_app_error_msg") as Texture;
				}
				ShowAlert(_errorQRCodeAppMsg, true);
			}
		}
		else if(data.Equals(MONDI_QR_CODE[_mondoInScanning-1]))
		{
			// Matching world code: today becomes the new unlock day, every world that is not open
			// goes back to locked|0, the scanned world becomes open|0, and the alert flag is
			// cleared so a new countdown starts.
			DateTime dToday = System.DateTime.Now;
			string today = dToday.ToString("yyyyMMdd");

			PlayerPrefs.SetString(SETTINGS_DATE_LAST_SBLOCCO, today);
			_dataUltimoSblocco = today;

			for(int i=1;i<5;i++)
			{
				string datiMondo = PlayerPrefs.GetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_LOCKED+"|0");
				string[] statusMondoSplit = datiMondo.Split('|');
				
				if(!statusMondoSplit[0].Equals(STATUS_MONDO_OPEN))
				{
					// Worlds in the qrcode state also drop back to locked here and lose their
					// score.
					PlayerPrefs.SetString(SETTINGS_STATUS_MONDI+i, STATUS_MONDO_LOCKED+"|0");
				}
			}
			
			PlayerPrefs.SetString(SETTINGS_STATUS_MONDI+_mondoInScanning, STATUS_MONDO_OPEN+"|0");
			PlayerPrefs.SetString(SETTINGS_SHOW_ALERT_SBLOCCO_15GG, "False");
			ReadSavedScores();

			if(_sbloccoMondoMsg==null)
			{
				_sbloccoMondoMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/alert_sblocco_mondo_msg") as Texture;
			}
			ShowAlert(_sbloccoMondoMsg);
		}
		else
		{
			if(_errorQRCodeMsg==null)
			{
				_errorQRCodeMsg = Resources.Load(IRSetup.RESOURCES_FOLDER + "SceltaMondo/alert_qrcode_error_msg") as Texture;
			}
			ShowAlert(_errorQRCodeMsg, true);
		}
	
		// Unsubscribes after every reply, matching the single subscription made in doScanQRCode.
		EasyCodeScanner.OnScannerMessage -= onScannerMessage;
		_mondoInScanning = 0;
	}

	//----------------------------------------------------------------------------
	private bool _videoPromoIsShowing = false;
	
	/// <summary>
	/// Starts a level: stores the world, switches OnGUI to the loading view and restarts the
	/// progress loop. On a device outside festival mode it plays video1.mp4 to video4.mp4 full
	/// screen and then asks for the level load. In the editor or in festival mode it loads the
	/// level directly.
	/// </summary>
	private void doShowLevelVideo(CustomTypes.Mondi mondoToLoad)
	{
		_sceneInTransition = true;

		SelectionsClass.mondoScelto = mondoToLoad;
		
		_videoPromoIsShowing = true;

		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -101, "time", 2, "onupdate", "MoveLoadingProgress", "oncomplete", "ResetLoadingProgress"));

		if(!Application.isEditor && !SBLOCCO_TOTALE_FESTIVAL)
		{
			string mondoToLoadPath = "video";
			if(mondoToLoad == CustomTypes.Mondi.CONI)
			{
				mondoToLoadPath += "1";
			}
			else if(mondoToLoad == CustomTypes.Mondi.STECCHI)
			{
				mondoToLoadPath += "2";
			}
			else if(mondoToLoad == CustomTypes.Mondi.GHIACCIO)
			{
				mondoToLoadPath += "3";
			}
			else if(mondoToLoad == CustomTypes.Mondi.COPPE)
			{
				mondoToLoadPath += "4";
			}
			
			// Example: COPPE gives video4.mp4.
			mondoToLoadPath += ".mp4";

			Handheld.PlayFullScreenMovie(mondoToLoadPath, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);

			doLoadGame(SelectionsClass.mondoScelto);
		}
		else
		{
			doLoadGame(SelectionsClass.mondoScelto);
		}
	}
	
	//---------------------------------------------------------------------------- 

	public void VideoDonePlaying(string msg)
	{
		// Public entry that takes a message string and only loads the level stored in
		// SelectionsClass.
		doLoadGame(SelectionsClass.mondoScelto);
	}

	//----------------------------------------------------------------------------
	
	private void doLoadGame(CustomTypes.Mondi mondoToLoad)
	{
		// Maps the world to its number and scene name, then loads the scene asynchronously. A
		// world that matches no case leaves the name empty and nothing is loaded.
		int mondoNum = 0;
		if(mondoToLoad == CustomTypes.Mondi.CONI)
		{
			mondoNum = 1;
		}
		else if(mondoToLoad == CustomTypes.Mondi.STECCHI)
		{
			mondoNum = 2;
		}
		else if(mondoToLoad == CustomTypes.Mondi.GHIACCIO)
		{
			mondoNum = 3;
		}
		else if(mondoToLoad == CustomTypes.Mondi.COPPE)
		{
			mondoNum = 4;
		}

		// First play, with no unlock day stored: stamps today and opens this world. After that,
		// checkSbloccoMondoTime no longer takes the empty-date path to total unlock.
		if(_dataUltimoSblocco.Trim()==string.Empty)
		{
			DateTime dToday = System.DateTime.Now;
			string today = dToday.ToString("yyyyMMdd");
			PlayerPrefs.SetString(SETTINGS_DATE_LAST_SBLOCCO, today);
			_dataUltimoSblocco = today;
			PlayerPrefs.SetString(SETTINGS_STATUS_MONDI+mondoNum, STATUS_MONDO_OPEN+"|0");
			
			ReadSavedScores();
		}
		
		string nomeScena = string.Empty;
		if(mondoToLoad == CustomTypes.Mondi.CONI)
		{
			nomeScena = "ScenaConi";
		}
		else if(mondoToLoad == CustomTypes.Mondi.STECCHI)
		{
			nomeScena = "ScenaStecchi";
		}
		else if(mondoToLoad == CustomTypes.Mondi.GHIACCIO)
		{
			nomeScena = "ScenaGhiaccio";
		}
		else if(mondoToLoad == CustomTypes.Mondi.COPPE)
		{
			nomeScena = "ScenaCoppe";
		}
		
		if(nomeScena.Trim() != string.Empty)
		{
			Application.LoadLevelAsync(nomeScena);
		}
	}

	//----------------------------------------------------------------------------

	private void ShowAlert(Texture msg, bool isWarning = false)
	{
		// Shows a message panel: the warning icon when isWarning is true, the info icon otherwise,
		// with the other icon cleared. The panel grows over 0.6 seconds, the veil fades in over
		// 0.4 seconds and the content from 0.4 to 0.6 seconds. Input returns in AlertShowComplete.
		_sceneInTransition = true;

		if(_alertPanel==null)
		{
			_alertPanel = Resources.Load(IRSetup.RESOURCES_FOLDER + "sfondo_alert") as Texture;
		}
		if(isWarning)
		{
			if(_alertKOIcon==null)
			{
				_alertKOIcon = Resources.Load(IRSetup.RESOURCES_FOLDER + "warning_icon") as Texture;
			}
			_alertOKIcon = null;
		}
		else
		{
			if(_alertOKIcon==null)
			{
				_alertOKIcon = Resources.Load(IRSetup.RESOURCES_FOLDER + "info_icon") as Texture;
			}
			_alertKOIcon = null;
		}
		_alertMsg = msg;
		
		// Starts from nothing visible, so the first frame drawn is not at full size.
		_scaleAlert = 0;
		_alphaAloneAlert = 0;
		_alphaContentAlert = 0;

		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1f, "time", 0.6f, "onupdate", "ScaleAlert", "oncomplete", "AlertShowComplete", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1f, "time", 0.4f, "onupdate", "AlphaAloneAlert", "easetype", "easeinquad"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1f, "delay", 0.4f, "time", 0.2f, "onupdate", "AlphaContentAlert", "easetype", "easeinquad"));
	}
	
	private void AlertShowComplete()
	{
		_sceneInTransition = false;
	}
	
	private void ScaleAlert(float val)
	{
		_scaleAlert = val;
	}
	
	private void AlphaAloneAlert(float val)
	{
		_alphaAloneAlert = val;
	}
	
	private void AlphaContentAlert(float val)
	{
		_alphaContentAlert = val;
	}
	
	private void HideAlert()
	{
		// Reverse of ShowAlert, closing within 0.4 seconds. The panel textures stay set until
		// AlertHideComplete, because OnGUI draws the layer for as long as _alertPanel or
		// _panCredits is set.
		_sceneInTransition = true;
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0f, "time", 0.2f, "onupdate", "AlphaContentAlert", "easetype", "easeinquad"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0f, "delay", 0.1f, "time", 0.3f, "onupdate", "ScaleAlert", "oncomplete", "AlertHideComplete", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0f, "delay", 0.1f, "time", 0.2f, "onupdate", "AlphaAloneAlert", "easetype", "easeinquad"));
	}
	
	private void AlertHideComplete()
	{
		// Clearing _alertPanel and _panCredits removes the overlay in OnGUI. The message and logo
		// textures are cleared too, so they are loaded again on next use.
		_sceneInTransition = false;
		
		_alertPanel = null;
		_alertKOIcon = null;
		_alertOKIcon = null;
		_alertMsg = null;
		_sbloccoMerabigliaMsg = null;
		_sbloccoMondoMsg = null;
		_acquistoMondoMsg = null;
		_sbloccoMondo15ggMsg = null;
		_errorQRCodeMsg = null;
		_errorQRCodeAppMsg = null;
		_panCredits = null;
		_btnCyletro = null;
		_btnBottega = null;
		_btnFenveRex = null;
	}
	
	/// <summary>
	/// Loads the credits panel and its three logos, then plays the same grow-in as an alert.
	/// HideAlert also closes it.
	/// </summary>
	private void ShowCredits()
	{
		_sceneInTransition = true;

		if(_panCredits==null)
		{
			_panCredits = Resources.Load(IRSetup.RESOURCES_FOLDER + "panel_credits") as Texture;
		}
		
		if(_btnCyletro==null)
		{
			_btnCyletro = Resources.Load(IRSetup.RESOURCES_FOLDER + "logo_cyletro") as Texture;
		}

		if(_btnBottega==null)
		{
			_btnBottega = Resources.Load(IRSetup.RESOURCES_FOLDER + "logo_bottega") as Texture;
		}

		if(_btnFenveRex==null)
		{
			_btnFenveRex = Resources.Load(IRSetup.RESOURCES_FOLDER + "logo_fenverex") as Texture;
		}
		
		_scaleAlert = 0;
		_alphaAloneAlert = 0;
		_alphaContentAlert = 0;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1f, "time", 0.6f, "onupdate", "ScaleAlert", "oncomplete", "AlertShowComplete", "easetype", "easeinoutback"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1f, "time", 0.4f, "onupdate", "AlphaAloneAlert", "easetype", "easeinquad"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1f, "delay", 0.4f, "time", 0.2f, "onupdate", "AlphaContentAlert", "easetype", "easeinquad"));
	}
	
	//----------------------------------------------------------------------------
	// PRIVATE ENUMS
	//----------------------------------------------------------------------------

	private enum Scene
	{
		/// <summary>
		/// INIT, the default value, marks the loading screen and also fills history slots after
		/// they are popped.
		/// </summary>
		INIT,
		HOME,
		SCELTA_BIGLIA,
		SCELTA_MONDO,
		SETTINGS,
		INFO
	};
}
