/*
 * Draws the main menu with Unity's immediate-mode GUI and switches between three screens: the
 * start screen, the level grid and the sound options. Awake computes every on-screen rectangle
 * once from the screen size at that moment. OnGUI draws the background, then exactly one screen
 * chosen by the two Is...Active flags, which the menu's own buttons set and clear. Level progress
 * is read from the PlayerPrefs key "completed". The options screen flips the static Enabled flags
 * that MusicPlayer and SoundPlayer read.
 */
using UnityEngine;

/// <summary>
/// MusicPlayer on the same object supplies the music that the options screen turns on and off.
/// </summary>
[RequireComponent(typeof(MusicPlayer))]
[RequireComponent(typeof(AudioSource))]

public class MainMenu : MonoBehaviour 
{

    public bool LevelChange; // показывать ли выбор уровней при нажатии кнопки "Играть"
    public bool LockedLevels; // есть ли закрытые уровни
    public bool BannerShow; // показывать ли баннер "Академия"

    /// <summary>
    /// Options takes precedence: OnGUI checks this flag first, so if both flags are set only the
    /// options screen is drawn.
    /// </summary>
    public bool IsOptionsWidowActive;
    public bool IsLevelChooseWindowActive;

	public Texture2D MainMenuBackground; 
	public Texture2D MainMenuTitle;
	/// <summary>
	/// Level k is drawn in levelsRects[k], and clicking it loads scene index k+1.
	/// </summary>
	public Texture2D[] Levels;// текстуры заставок при выборе уровней
	public Texture2D LockedButton; // текстура закрытого уровня
	public Texture2D CloseButton; // выход из игры
	public Texture2D Banner;

	public Texture2D MusicButtonOn;
	public Texture2D SoundButtonOn;
	public Texture2D MusicButtonOff;
	public Texture2D SoundButtonOff;
	public Texture2D BackButton;
	public Texture2D OptionsButton;
	public Texture2D PlayButtonRu;
	public Texture2D PlayButtonEn;
	private Texture2D PlayButton;

    public float LevelButtonSizeCoeff = 1f; //размер кнопки выбора уровня в долях от стандартного размера кнопки
    public int LevelChooseColumns = 3; // размер сетки кнопок выбора уровней (столбцы)
    public int LevelChooseRows = 1; // размер сетки кнопок выбора уровней (строки)

	private float defaultButtonSizeX;
	private float defaultButtonSizeY;

	private float levelButtonSizeX;
	private float levelButtonSizeY;

    private float bannerSizeX;
    private float bannerSizeY;
    private Rect bannerRect;

	private Rect fullScreen;
	private Rect titleScreen;
	
	private Rect centerButton;
	private Rect centerLeftButton;
	private Rect centerRightButton;
	
	private Rect leftTopButton;
	private Rect rightTopButton;
	
	private Rect[] levelsRects;

	private Rect playRect;
		
// ----------------

	void Awake()
	{
        // The "completed" key is only seeded when levels can be locked, and DrawLevelChoose only
        // reads it in that case.
        if (LockedLevels)    
            InitProgress();
		InitElements();
	}
	
	private void InitProgress()
	{
		// Seeding 0 opens just the first level, since DrawLevelChoose unlocks every index k <=
		// completed; an existing value is kept.
		if(!PlayerPrefs.HasKey("completed"))
		{
			PlayerPrefs.SetInt("completed",0);
			PlayerPrefs.Save();
		}
	}
	

// ------------------

	
	void InitElements()
	{
		//сначала - расчет размеров элементов
		// размер стандартной квадратной кнопки
		float cell = Mathf.Min(Screen.width, Screen.height) / 8f;
		// One cell is an eighth of the shorter screen side; at 800x480 that is 60 px, and the
		// sizes below are built from it.
		defaultButtonSizeX = cell;
		defaultButtonSizeY = cell;
		// размеры баннера
        bannerSizeX = Screen.width;
        // The banner height is 50/320 of the shorter side, so at 800x480 it is 75 px tall, spans
        // the full width and sits on the bottom edge.
        bannerSizeY =  Mathf.Min(Screen.width, Screen.height) *50f/320;
		
        // координаты элементов в пространстве экрана
        bannerRect = new Rect(0, Screen.height - bannerSizeY, bannerSizeX, bannerSizeY);
		fullScreen=new Rect(0,0,Screen.width,Screen.height);
		// The title starts half a cell from the left, runs to the right edge and stops two cells
		// above the bottom.
		titleScreen=new Rect(defaultButtonSizeX/2,0,Screen.width-defaultButtonSizeX/2,Screen.height-defaultButtonSizeY*2);
		
		
		centerButton=new Rect(Screen.width/2-defaultButtonSizeX/2,Screen.height/2-defaultButtonSizeY/2,defaultButtonSizeX,defaultButtonSizeY);
		// The music and sound toggles sit half a cell left and right of the centered cell; at
		// 800x480 the center is x=370, y=210, so left is x=280 and right is x=460.
		centerLeftButton=new Rect(centerButton.x-defaultButtonSizeX-defaultButtonSizeX/2,centerButton.y,defaultButtonSizeX,defaultButtonSizeY);
		centerRightButton=new Rect(centerButton.x+centerButton.width+defaultButtonSizeX/2,centerButton.y,defaultButtonSizeX,defaultButtonSizeY);
		
		leftTopButton=new Rect(10,10,defaultButtonSizeX,defaultButtonSizeY);
		rightTopButton=new Rect(Screen.width-defaultButtonSizeX-10,10,defaultButtonSizeX,defaultButtonSizeY);
		
		float playButtonSizeX=Mathf.Min(Screen.width,Screen.height)/2f;
		float playButtonSizeY=Mathf.Min(Screen.width,Screen.height)/8f;
		// Half the shorter side wide and one cell tall, lifted 1.5 heights above 55/60 of the
		// screen height; at 800x480 it is 240x60 at x=280, y=350.
		playRect= new Rect(Screen.width/2-playButtonSizeX/2, Screen.height*55f/60 - playButtonSizeY*1.5f, playButtonSizeX,playButtonSizeY);
		// определяем нужный вариант кнопки на русском и английском языке
		if(Application.systemLanguage.Equals(SystemLanguage.Russian))
		{
			PlayButton=PlayButtonRu;
		}
		else
		{
			PlayButton=PlayButtonEn;
		}
		
		// устанавливаем прямоугольники кнопок выбора уровня
		InitLevelButtons();
	}

	private void InitLevelButtons() {
        // With no level textures levelsRects stays null; the draw loops then run zero times and
        // never index it.
        if (Levels.Length>0)
        {
             levelsRects=new Rect[Levels.Length];
	
	         levelButtonSizeX = defaultButtonSizeX * LevelButtonSizeCoeff;
	         levelButtonSizeY = defaultButtonSizeY * LevelButtonSizeCoeff;

			// The grid is centered from LevelChooseColumns and LevelChooseRows, not the level
			// count, with half a cell between buttons; at 800x480, coefficient 1 and 3 columns the
			// step is 90 px and startX is 400-135=265.
			float startX = Screen.width / 2 - LevelChooseColumns * (levelButtonSizeX + defaultButtonSizeX / 2) / 2;
			float startY = Screen.height / 2 - LevelChooseRows * (levelButtonSizeY + defaultButtonSizeY / 2) / 2;
	
			for (int k = 0; k < Levels.Length; k++) {
				// Buttons fill row by row, and levels beyond columns times rows continue on rows
				// below the centered block; LevelChooseColumns must be above zero or these
				// divisions throw.
				int line = k / LevelChooseColumns;
				int column = k % LevelChooseColumns;
				float buttonX = startX + (levelButtonSizeX + defaultButtonSizeX / 2) * (column);
                float buttonY = startY + (levelButtonSizeY + defaultButtonSizeY / 2) * (line);
                levelsRects[k]=new Rect(buttonX, buttonY, levelButtonSizeX, levelButtonSizeY);
            }
        }
	}
	

	
	void DrawBackground()
	{
		GUI.DrawTexture(fullScreen, MainMenuBackground, ScaleMode.StretchToFill);
		
		GUI.DrawTexture(titleScreen, MainMenuTitle, ScaleMode.StretchToFill);
        if (BannerShow)
            GUI.DrawTexture(bannerRect, Banner, ScaleMode.StretchToFill);
	}
	
	void DrawStartMenu()
	{
		// An empty GUIStyle draws just the texture, with no button frame or hover look.
		if (GUI.Button(playRect, PlayButton, new GUIStyle()))
		{
            if (LevelChange)
            {
                IsLevelChooseWindowActive = true;
            }
            else
            {
                // Without the chooser, play always loads scene 1, the same scene as the first
                // level button.
                Application.LoadLevel(1);
            }
           
		}
		
		if (GUI.Button(rightTopButton, CloseButton, new GUIStyle()))
		{
			Application.Quit();
		}
		
		if (GUI.Button(leftTopButton,OptionsButton, new GUIStyle()))
		{
			IsOptionsWidowActive=true;
		}
	}
	
	void DrawLevelChoose()
	{	
        if (LockedLevels)
        {
            // определяем открытые уровни
            int completedLevels=PlayerPrefs.GetInt("completed");
            
            for (int k = 0; k < Levels.Length; k++)
            {
                // Example: completed = 2 makes levels 0, 1 and 2 clickable and draws the rest with
                // LockedButton.
                if (k <= completedLevels)
                {
                    if (GUI.Button(levelsRects[k], Levels[k], new GUIStyle()))
                    {
                        Application.LoadLevel(k+1);
                    }
                }
                else
                {
                    // Locked buttons are still drawn, but their click result is ignored.
                    GUI.Button(levelsRects[k], LockedButton, new GUIStyle());
                }
            }
        }
        else
        {
            for (int k = 0; k < Levels.Length; k++)
            {
                if (GUI.Button(levelsRects[k], Levels[k], new GUIStyle()))
                {
                    Application.LoadLevel(k+1);
                }            
            
            }
        }

		
		if (GUI.Button(rightTopButton, BackButton, new GUIStyle()))
		{
			IsLevelChooseWindowActive=false;
		}
	}
	
	void DrawOptions()
	{
		// MusicPlayer.Update reads the static flag every frame to stop or restart its track; the
		// main camera's AudioSource is switched along with it.
		if(GetMusicButton())
		{
			if(MusicPlayer.Enabled)
			{
				MusicPlayer.Enabled=false;
				Camera.main.audio.enabled=false;
			}
			else
			{
				MusicPlayer.Enabled=true;
				Camera.main.audio.enabled=true;
			}
		}
		// SoundPlayer.Enabled is only checked when a sound starts, so sounds already playing keep
		// going.
		if(GetSoundButton())
		{
			if(SoundPlayer.Enabled)
			{
				SoundPlayer.Enabled=false;
			}
			else
			{
				SoundPlayer.Enabled=true;
			}
		}
		
		if (GUI.Button(rightTopButton, BackButton, new GUIStyle()))
		{
			IsOptionsWidowActive=false;
		}
	}
	
	void OnGUI()
	{
		DrawBackground();
		if(IsOptionsWidowActive)
		{
			DrawOptions();
		}
        else if (IsLevelChooseWindowActive)
		{
			DrawLevelChoose();
		}
		else       
		{
			DrawStartMenu();
		}
	}
	
	/// <summary>
	/// The texture shows the current state; the method only reports the click and DrawOptions does
	/// the toggling.
	/// </summary>
	private bool GetMusicButton()
	{
		if(MusicPlayer.Enabled)
		{
			if (GUI.Button(centerLeftButton, MusicButtonOn, new GUIStyle()))
				return true;
		}
		else
		{
			if (GUI.Button(centerLeftButton, MusicButtonOff, new GUIStyle()))
				return true;
		}
		return false;
	}
	
	private bool GetSoundButton()
	{
		if(SoundPlayer.Enabled)
		{
			if (GUI.Button(centerRightButton, SoundButtonOn, new GUIStyle()))
				return true;
		}
		else
		{
			if (GUI.Button(centerRightButton, SoundButtonOff, new GUIStyle()))
 				return true;
		}
		return false;
	}
}
