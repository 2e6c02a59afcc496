/*
 * Draws an immediate-mode interface over a globe scene: a bottom banner, corner labels, a
 * scrollable list of map objects, a pause button, pause, win and game-over screens, and a
 * description panel on the right half. Awake registers the component as the static instance, finds
 * the GlobeCameraController, sizes the layout and picks language-specific texts and title prefabs.
 * Each OnGUI call recomputes the layout, then draws one screen chosen by Win, then GameOver, then
 * IsGameMenuActive, falling back to the normal play screen. Picking a list entry moves the camera
 * through the controller and opens that object's description; a quick tap on the right half closes
 * it. The menu screens set Time.timeScale, and Resume or Awake puts it back to 1.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity adds the three listed components to the GameObject whenever this one is added, and will
/// not let them be removed while it is attached.
/// </summary>
[RequireComponent(typeof(MusicPlayer), typeof(SoundPlayer), typeof(AudioSource))]
public class UserInterface : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if several instances exist, the last one to wake is the one other code
    /// reaches.
    /// </summary>
    public static UserInterface instance;

    /// <summary>
    /// Read only in Awake, where it keeps the device screen from dimming for the whole session.
    /// </summary>
    public bool AccelerationControl;
    public bool LeftUpInfo;
    public bool CenterInfo;
    /// <summary>
    /// When set, the game-over title gets the stored OldScores value appended once, at the moment
    /// it is instantiated.
    /// </summary>
    public bool ShowOldScores;
    /// <summary>
    /// When set, each OnWin call writes LevelNumber as completed progress if it is higher than the
    /// saved value.
    /// </summary>
    public bool CompletedLevelStore;

    public string LeftUpText;
    public string CenterText;

    /// <summary>
    /// Set by the pause button and cleared by Resume; it only takes effect when neither Win nor
    /// GameOver is set.
    /// </summary>
    public bool IsGameMenuActive;
    public bool IsEndGameMenuActive;

    /// <summary>
    /// Win is checked before GameOver in OnGUI, so if both are set the win screen is the one drawn.
    /// </summary>
    public bool Win;
    public bool GameOver;

    /// <summary>
    /// Flipped by the top-left button and cleared after an entry is picked; while true the object
    /// list is drawn.
    /// </summary>
    public bool ObjectChoose;

    /// <summary>
    /// Treated as a build index: Restart loads it, Next Level loads LevelNumber + 1, and
    /// SaveProgress stores it as the completed level.
    /// </summary>
    public int LevelNumber = 1;
    public int OldScores;

    /// <summary>
    /// Title prefabs in two languages; InitButtons keeps one of each pair, and OnWin or OnGameOver
    /// instantiates it once.
    /// </summary>
    public GUIText GameOverRu;
    public GUIText GameOverEn;
    public GUIText YouWinRu;
    public GUIText YouWinEn;

    public Texture2D PlayButton;
    public Texture2D NextLevelButton;
    public Texture2D CloseButton;

    public Texture2D PauseButton;
    public Texture2D MenuButton;
    public Texture2D RestartButton;

    public Texture2D Banner;

    /// <summary>
    /// Each of these scales is applied to Time.timeScale on every OnGUI call while its screen is
    /// showing, not once on entry.
    /// </summary>
    public float PauseTimeScale;
    public float WinTimeScale;
    public float GameOverTimeScale;

    public Texture2D TopLeftButton;
    public Texture2D LocationButton;

    /// <summary>
    /// Overwritten by InitElements on every OnGUI call, so values set in the Inspector do not last
    /// past Awake.
    /// </summary>
    public float defaultButtonSizeX;
    public float defaultButtonSizeY;
    public float bannerSizeX;
    public float bannerSizeY;
    /// <summary>
    /// Threshold in seconds: a press shorter than this counts as a quick tap, both in Update and in
    /// DrawToolTip.
    /// </summary>
    private float fastTapDelay = 0.3f;
    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads; when false the banner
    /// size becomes zero and panels extend to the bottom of the screen.
    /// </summary>
    public static bool BannerShow = true;

    /// <summary>
    /// Layout rectangles in screen pixels, all rebuilt by InitElements from the current screen
    /// size.
    /// </summary>
    private Rect centerButton;
    private Rect centerLeftButton;
    private Rect centerRightButton;
    private Rect centerDownButton;
    private Rect leftTopButton;
    private Rect rightTopButton;
    private Rect bannerRect;
    private Rect fullScreen;

    private Rect leftup_position;
    private Rect centerup_position;

    /// <summary>
    /// gameOver and youWin hold the prefabs chosen for the current language; the Title fields hold
    /// the instantiated copies, and their null checks stop a new copy from being made on every
    /// OnGUI call.
    /// </summary>
    private GUIText gameOver;
    private Object gameOverTitle;
    private GUIText youWin;
    private Object youWinTitle;
    private GUIStyle text_style;

    /// <summary>
    /// Found once in Awake; its MapObjs and MapObjsNames lists are read in parallel by the same
    /// index i, so they must match in length and order.
    /// </summary>
    private GlobeCameraController gcc;

    #region ObjectChooser
    public Vector2 scrollPosition = new Vector2();
    public Vector2 toolTipScrollPosition = new Vector2();
    public bool showToolTip;
    public string toolTipMessage;
    /// <summary>
    /// Keyed by the English object names that the controller reports, with values in the system
    /// language; ShowToolTip indexes it directly, so a name with no entry throws
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<string, string> discriptions;

    /// <summary>
    /// Update writes fastTapTimer and fastTap while the button is held; time holds the Time.time of
    /// the last press seen by DrawToolTip.
    /// </summary>
    float fastTapTimer;
    bool fastTap;
    float time;
    #endregion

    /// <summary>
    /// The Init calls must run before the first OnGUI, which reads text_style, the layout
    /// rectangles, the chosen prefabs and the descriptions.
    /// </summary>
    private void Awake()
    {
        instance = this;
        gcc = (GlobeCameraController)FindObjectOfType(typeof(GlobeCameraController));

        // Only the sleep timeout changes here; nothing else reads this flag.
        if (AccelerationControl)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        // Time.timeScale persists across scene loads in Unity, and the menu buttons load scenes
        // while a pause, win or game-over scale is still applied, so it is reset on every start.
        Time.timeScale = 1f;

        InitTextStyle();
        InitElements();
        InitButtons();
        InitDiscriptions();
    }

    /// <summary>
    /// Runs once, so the language is fixed at startup; Dictionary.Add throws on a repeated key, so
    /// each name may appear only once per branch.
    /// </summary>
    private void InitDiscriptions()
    {
        discriptions = new Dictionary<string, string>();
        // A Russian system language gets the Russian texts; every other language falls back to
        // English. The keys are the same in both branches.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            discriptions.Add("Africa", "Африка — второй по площади континент после Евразии, расположенный к югу от Средиземного и Красного морей, к востоку от Атлантического океана и к западу от Индийского океана.Площадь Африки с островами составляет около 30,3 млн км², покрывая, таким образом, 6 % общей площади поверхности Земли. На территории Африки расположены 54 государства, 5 непризнанных государств и 5 зависимых территорий (островных).Население Африки составляет около 985 млн человек. Население Африки растет быстрее, чем где бы то ни было на Земле. К 2025 году ожидается, что население достигнет 1 млрд 355 млн чел. Рельеф Африки большей частью равнинный. На севере-западе расположены Атласские горы, в Сахаре — нагорья Ахаггар и Тибести. На востоке — Эфиопское нагорье, к югу от него - Большой Африканский Рифт (разлом) и вулкан Килиманджаро (5895 м), высочайшая точка материка. На юге расположены Капские и Драконовы горы.В Африке расположена самая длинная река в мире — Нил, текущая с юга на север. Другие крупнейшие реки — Нигер на западе, Конго в центральной Африке и реки Замбези, Лимпопо и Оранжевая на юге. Крупнейшее озеро — Виктория. Другие крупные озёра — Ньяса и Танганьика, расположенные в литосферных разломах. Они вытянуты с севера на юг.");
            discriptions.Add("Antarctica", "Антарктида ( противоположность Арктике) — шестой, открытый последним по счету, материк на крайнем юге нашей планеты. Площадь континента составляет около 14 107 000 км² (из них шельфовые ледники — 930 000 км², острова — 75 500 км²).  Средняя высота над уровнем моря: 2300 м (самый высокий материк).Антарктида, вместе с простирающейся вокруг неё областью является всемирным природным заповедником. Континент расположен на самом юге Земли, центр Антарктиды примерно совпадает с южным географическим полюсом. Антарктиду омывают воды Южного океана. Антарктида была открыта 16 (28) января 1820 года русской экспедицией под руководством Фаддея Беллинсгаузена и Михаила Лазарева.Территория Антарктиды делится на географические площади и области, открываемые годами ранее различными путешественниками. Официальный список земель Антарктиды: Земля Королевы Мод, Земля Уилкса, Земля Виктории, Земля Мэри Бэрд, Земля Элсуорта, Земля Котса, Земля Эндерби. Крайней северной точкой континента является мыс Прайм-Хед (англ.)Высочайшая вершина: г. Винсон (Vinson), 5140 м. Население исследовательских станций от 1000 чел. зимой до 4000 чел. летом 6, население российских станций от 135 чел. зимой до 353 летом (2006). Постояннодействующие антарктические полярные станции - 37 станций.");
            discriptions.Add("Asia", "Азия — самая большая часть света, образует вместе с Европой материк Евразию. Азию омывают на севере - Северный Ледовитый, на востоке - Тихий, на юге - Индийский океаны, на юго-западе - моря Атлантического океана (Средиземное, Эгейское, Мраморное, Чёрное и Азовское). Берингов пролив отделяет Азию от Северной Америки. Суэцкий канал и Красное море отделяют Азию от Африки. Граница между Азией и Европой условна и проходит по восточной стороне Уральских гор и по рекам Кума и Маныч, по Каспийскому, Азовскому, Черному, Мраморному морям, проливу Босфор и Дарданеллы.Рельеф континентальной части Азии и островов занимают в основном горы и плоскогорья. На юге расположены крупнейшие горные системы – Гиндукуш, Памир, Тянь-Шань, Тибетское нагорье, Гималаи. На севере и северо-востоке находятся Среднесибирское плоскогорье, Становое нагорье, хребет Черского, Верхоянский хребет, Срединный хребет, горы Алтая. На востоке - Большой и Малый Хинган, Сихотэ-Алинь. С запада Азию ограждают горы Кавказа и Уральские горы.Площадь Азии вместе с островами составляет около 43,4 млн км². Население Азии составляет около 3 млрд 934 млн чел. (2005)1, или 60.4 % всего населения Земли. В Азии находится самое многонаселенное государство мира - Китай. Самая высокая точка Азии и всего мира - Эверест или Джомолунгма - 8840 м.В Азии находится самое глубокое в мире озеро - Байкал. Максимальная глубина в средней части котловины - 1620 м. Крупнейшее в мире озеро также находится в Азии - Каспийское море. Его площадь около 371 кв. км. Самая длинная река Азии и континента Евразии - Янцзы или Чанцзян (кит. Янцзы - \"голубая река\", Чанцзян - \"длинная река\") - 5800 км. (по другим данным 6300 км).");
            discriptions.Add("Australia", "Aвстралия , официально Австралийский Союз  — государство в Южном полушарии, занимающее материк Австралия, остров Тасмания и несколько других островов Индийского и Тихого океанов; является шестым государством по площади в мире. Австралия является одной из развитых стран, являясь тринадцатой по размеру экономикой в мире, и имеет шестое место в мире по ВВП в расчёте на душу населения. Военные расходы Австралии являются двенадцатыми по размеру в мире. Со вторым по величине индексом развития человеческого потенциала Австралиязанимает высокое место во многих сферах, таких как качество жизни, здоровье, образование, экономическая свобода, защита гражданских свобод и политических прав. Одно из самыхнекоррумпированных государств мира. \nСтолица: Канберра. \nПлощадь: 7692024 км², из них площадь австралийского материка около 7 млн 623 тыс. км², острова Тасмания 68401 км²Население: 22 млн 561 тыс. чел. (оценка на 30.06.2010), 75% – горожане .Основные народы: англоязычные австралийцы 95%, аборигены 5% Государственный язык: английский, языки аборигенов применяются в делах администрации только врайонах их компактного проживания (штаты Южная Австралия, Квинсленд и Северная территория).Государственный строй: конституционная монархия; федеративное государствоДенежная единица: австралийский доллар.");
            discriptions.Add("Europe", "Европа – это часть света, представляющая собой западную часть материка Евразия, омываемую Атлантическим океаном и его морями, а также частично Северным Ледовитым океаном и его морями – Норвежским, Баренцевым и Карским. К Европе также относят острова Великобритания, Исландия, Ирландия, Сицилия, Сардиния, Корсика, Крит, Зеландия, архипелаги Шпицберген, Земля Франца-Иосифа, Новая Земля, острова Эгейского моря,Балеарские острова, Азорские острова, Фарерские острова, остров Мальта и окружающие его более мелкие острова.К Европе относят страны с общностью природных и климатических условий. От Африки Европу отделяет Средиземное море, бо́льшая часть островов относится к Европе. На востоке границей служат Эгейское и Мраморное моря, причем часть Турции к западу от пролива Босфор и Мраморного моря находится в Европе, в то время как азиатская часть этой страны и Кавказ отделены от Европы Черным морем.Площадь Европы 10 млн. 080 тыс. км², из них площадь островов составляет около 730 тыс. км². Наибольшая абсолютная высота – гора Монблан (4807 м);Наименьшая абсолютная высота – уровень Каспийского моря (-27 м);Крупнейший остров – Великобритания (229885 км²); Крупнейшее озеро – Ладожское (17700 км²); Самая длинная река – Волга (3530 км).");
            discriptions.Add("North america", "Северная Америка— один из 6 материков планеты Земля, расположенный в северном полушарии. Северная Америка омывается Тихим, Атлантическим и Северным Ледовитым океанами. Считается, что Америка была названа в честь итальянского путешественника Америго Веспуччи немецкими картографами Мартином Вальдземюллером и Матиасом Рингманом.Площадь материка с островами 24,25 млн км². К островам Северной Америки относятся Гренландия (2,176 млн км²), Канадский Арктический архипелаг, Вест-Индия, Алеутские острова и другие.Население Северной Америки составляет более 500 млн человек. Коренное (индейцы, алеуты, эскимосы) относится к монголоидной расе. Большинство населения - выходцы из Европы. Потомки завезенных из Африки рабов составляют более 20 млн человек, много смешанного населения.Крупнейшая речная система Миссисипи с Миссури и притоками. Знамениты американские Великие озера: Верхнее, Мичиган, Гурон, Эри, Онтарио. Государства: Канада, США и Мексика. В Центральной Америке - несколько маленьких государств, составляющих вместе с государствами Южной Америки Латинскую Америку.");
            discriptions.Add("South america", "Южная Америка, материк, площадь - 18,13 млн км2. Соединяется с Северной Америкой Панамским перешейком. Омывается Тихим и Атлантическим океанами, берега изрезаны слабо, только на Юге много островов. Самый большой залив - Ла-Плата. Часты землетрясения и извержения вулканов (Чимборасо, Котопахи). Месторождения нефти, газа расположены в северной и центральной части материка, рудные месторождения на Бразильском плоскогорье. Велики запасы золота. Климат. Самый влажный из материков. Высокие горы обуславливают разнообразие климатов, наличие высотной поясности. Население. Более 250 млн человек. Испанская и португальская колонизация и завезенные африканцы привели к очень пестрому этническому составу. Коренные жители - индейцы (монголоидная раса), создавшие древние цивилизации (инки).Большинство населения говорит на испанском и португальском языках, поэтому Южную Америку вместе с Центральной называют Латинской. Население тяготеет к побережьям, особенно Атлантическому.");
        }
        else
        {
            discriptions.Add("Africa", "Africa is the second-largest continent in the world in both area and population. The continent, is bounded by the Mediterranean Sea, the Red Sea, the Indian Ocean, and the Atlantic Ocean. It is divided in half almost equally by the Equator. The continent includes the islands of Cape Verde, Madagascar, Mauritius, Seychelles, and Comoros.The origin of the name “Africa” is greatly disputed by scholars. Most believe it stems from words used by the Phoenicians, Greeks, and Romans. Important words include the Egyptian word Afru-ika, meaning “Motherland”; the Greek word aphrike, meaning “without cold”; and the Latin word aprica, meaning “sunny.”Area: about 30 244 000 km2 (11 700 000 mi2) including its adjacent islands it covers about 20 percent of Earth's total land area.Population: 1,072 million human inhabitants, about 15 %of the world's population.Highest Point: Mount Kilimanjaro - Uhuru Peak on the volcano Kibo, 5 895 m (19 340 ft) in Tanzania.Largest Lake: Lake Victoria or Victoria Nyanza; 68 870 sq. km.Longest River: Nile; 6 695 km.Languages of Africa: about thousand languages classified in four major language families: Afro-Asiatic (e.g. Berber lang), Nilo-Saharan, Niger-Congo (Bantu), and Khoi-San.");
            discriptions.Add("Antarctica", "Antarctica is a land of extremes: it is the coldest and driest continent on Earth and has the highest average elevation. As the fifth largest continent in the world (14.0 million km2 (5.4 million sq mi)), Antarctica is also the most Southern, overlying the \"South Pole\". Antarctic region is surrounded by the Southern Ocean. About 98% of Antarctica is covered by ice.Antarctica is a desert. The region's moisture is all tied up in frigid seawater and the huge sheets, shelves, and packs of ice which cover nearly all of the continent plus surrounding waters. There is little snowfall here, and even less rain. The temperature in Antarctica has reached −89 °C (−129 °F). For tourists, Antarctica is accessible only during the austral summer season from November to March, during which sea ice melts enough to allow access, coastal temperatures can rise up to highs of 14°C (57°F) and there are twenty four hours of daylight. During the winter the sea is impassable. Temperatures can fall to -40°C/F and there are twenty four hours of darkness. There are no permanent human residents, but anywhere from 1,000 to 5,000 people reside throughout the year at the research stations scattered across the continent. Antarctica is notable for being the only continent with no significant land plant life and no native land mammals, reptiles, or amphibians. (There are no polar bears; they are only at the North Pole.) However its shoreline serves as nesting ground for many species of migratory birds and penguins, and the Southern Ocean surrounding it is home to many fish and marine mammals, including whales.Although myths and speculation about a Terra Australis (\"Southern Land\") date back to antiquity, the first confirmed sighting of the continent is commonly accepted to have occurred in 1820 by the Russian expedition of Fabian Gottlieb von Bellingshausen and Mikhail Lazarev on Vostok and Mirny.");
            discriptions.Add("Asia", "Asia is the largest continent in the world in both, area and population, constituting nearly one-third of the landmass, lying entirely north of the equator except for some Southeast Asian islands. It is connected to Africa by the Isthmus of Suez and borders Europe (part of the same landmass) along the Ural Mountains and across the Caspian Sea.Area: about 49 700,000 km² (19,189,277 sq mi) it covers about 60 percent of Earth's total land area.Population: more than 4 billion human inhabitants (4,157 million), about 60 percent of the world's population. 1,33 billion of these people live in China. Seven out of ten of the most populated countries are in Asia (2010).Highest Point: Sagarmatha (Chomolungma; known as Mount Everest) 8,848m (29,028 ft) Nepal. Largest Lake: Caspian Sea (salt lake) 371 000 km² (143 250 sq mi), Ozero Baykal, Lake Baikal 31 500 km² in Siberia is the world's largest freshwater lake by volume.Longest River: Yangtze, 6,380 km (3,964 mi).Languages of Asia: Arabic, Chinese, Hindi, Japanese, Korean, Malay, Russian, Thai, Turkic, Vietnamese and other.");
            discriptions.Add("Australia", "The \"continent\" of Australia the Commonwealth of Australia is a country comprising the mainland of the Australian continent, the island of Tasmania, and numerous smaller islands.It is the world's sixth-largest country by total area. Neighbouring countries include Indonesia, East Timor and Papua New Guinea to the north; the Solomon Islands, Vanuatu and New Caledonia to the north-east; and New Zealand to the south-east.Australia is a highly developed country and one of the wealthiest. Australia's military expenditure is the world's 13th-largest. With the second-highest human development index globally, Australia ranks highly in many international comparisons of national performance, such as quality of life, health, education, economic freedom, and the protection of civil liberties and political rights.Area: 8 600,000 km2 (3 300,000 mi2)Population: 37 millionHighest Point: Puncak Jaya (Carstensz Pyramid 4884 m/16 023 ft), Papua Province, IndonesiaLargest Lake: Lake Eyre, Australia (if there is some water)Longest River: Murray-Darling river system 3750 km (2300 mi)");
            discriptions.Add("Europe", "Europe continent covers the area of 10 million km2 (8 876 000 mi2). There are 739 million people in its population. The 2 Highest Points of Europe are 1. El'brus in Russia, (5 642 m/18 510 ft.);  2. Mont Blanc, France-Italy: 4 807m (15 771 ft.).Largest lake of Europe is Lake Balaton, Hungary, largest lake of Central Europe, 592 km2. Longest Rivers: 1. Volga (3,690 km (2,293 miles), 2. Danube 2850 km (1770 miles). Languages of Europe: English, French, German, Greek, Italian, Spanish, Portuguese, Nordic Languages, East European languages. It is 1 one of the world's 7 continents. Europe is bordered by the Arctic Ocean to the north, the Atlantic Ocean to the west, the Mediterranean Sea to the south, and the Black Sea and connected waterways to the southeast. Europe is the planet's 6th largest continent and it includes 47 countries and assorted dependencies, islands and territories. In exacting geographic definitions, Europe is really not a continent, but part of the peninsula of Eurasia which includes all of Europe and Asia. However, it's still widely referred to as an individual continent. This continent takes 2% of the Earth's surface, and about 6.8% of its land area.");
            discriptions.Add("North america", "North America, the planet’s 3rd largest continent, includes 23 countries and dozens of possessions and territories. It contains all Caribbean and Central America countries, Bermuda, Canada, Mexico, the United States of America, as well as Greenland - the world’s largest island. Positioned in the planet's northern and western hemispheres, it's bordered in the north by the Arctic Ocean, in the east by the Atlantic Ocean, in the southeast by the Caribbean Sea and Gulf of Mexico, and in the west by the Pacific Ocean.North America covers an area of about 24,709,000 square kilometers (9,540,000 square miles). As of July 2008, its population was estimated at nearly 529 million people across 23 independent states. North America is the third-largest continent in area, following Asia and Africa, and the fourth in population after Asia, Africa, and Europe.The Great Plains of North America slope east from the Rockies and extend to the edge of the Canadian Shield and the western edges of the Appalachians. Mississippi River System: It is the major river of North America and the United States at (2,339 miles) (3,765 km) in length. It flows from northwestern Minnesota south to the Gulf of Mexico, just below the city of New Orleans. It is a significant transportation artery and when combined with its major tributaries (the Missouri and Ohio rivers) it becomes the third largest river system in the world at (3,877 miles) (6,236 km) in length.Highest Point: Mt McKinley in Alaska, 20,322 ft (6,194m)Lowest Point: Death Valley in California, -282 ft (-86m) below sea level");
            discriptions.Add("South america", "South America, the planet's 4th largest continent, includes 13 independent countries and 3 major territories; the Falkland Islands, Galapagos Islands and French Guiana. The continent contains the world's highest waterfall, Angel Falls in Venezuela; the largest river (by volume), the Amazon River; the longest mountain range, the Andes, and the driest place on earth, the Atacama Desert in Chile. In addition, it includes the largest rainforest, the Amazon Rainforest; the highest capital city, La Paz, Bolivia; the highest commercially navigable lake in the world, Lake Titicaca; and, excluding research stations in Antarctica, the world's southernmost permanently inhabited community, Puerto Toro, Chile.Area: 17,840,000 km2 (6,890,000 sq mi)Population: 387,489,196 (2011)Portuguese and Spanish are the most spoken languages in South America (with around 192 million speakers each). Dutch is the official language of Suriname; English is the official language of Guyana, although there are at least 12 other languages spoken in the country, including Hindi, Arabic, and various indigenous languages. English is also spoken in the Falkland Islands. French is the official language of the French overseas department of French Guiana");
        }
    }

    /// <summary>
    /// Turns a controller-supplied English name into its display label. Names the switch does not
    /// list, and every name on a non-Russian system, are returned unchanged, so only the label
    /// shown is translated while lookups keep the English key.
    /// </summary>
    private string GetButtonName(string enName)
    {
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            switch (enName)
            {
                case "Africa":
                    return "Африка";
                case "Antarctica":
                    return "Антарктида";
                case "Asia":
                    return "Азия";
                case "Australia":
                    return "Австралия";
                case "Europe":
                    return "Европа";
                case "North america":
                    return "Северная америка";
                case "South america":
                    return "Южная америка";
                default:
                    return enName;
            }
        }
        return enName;
    }

    /// <summary>
    /// Built only in Awake, so unlike the layout it does not follow later screen size changes. The
    /// font size is one eighth of the shorter screen side: on a 480x800 screen that is 480 / 8 =
    /// 60.
    /// </summary>
    private void InitTextStyle()
    {
        float widthOfWinScreen = Mathf.Min(Screen.width, Screen.height);
        text_style = new GUIStyle();
        text_style.fontStyle = FontStyle.Bold;
        text_style.fontSize = (int)(widthOfWinScreen / 8f);
        text_style.normal.textColor = Color.white;
    }

    /// <summary>
    /// Sizes everything from the shorter screen side so portrait and landscape give the same button
    /// size. On 480x800: buttons are 80x80, and centerButton sits at (200, 360); centerLeftButton
    /// at x = 200 - 80 - 40 = 80; centerRightButton at x = 200 + 80 + 40 = 320. This leaves half a
    /// button of gap on each side.
    /// </summary>
    private void InitElements()
    {
        float widthOfWinScreen = Mathf.Min(Screen.width, Screen.height);
        defaultButtonSizeX = widthOfWinScreen / 6f;
        defaultButtonSizeY = widthOfWinScreen / 6f;

        if (BannerShow == true)
        {
            bannerSizeX = Screen.width;
            // Keeps a 320:50 ratio against the shorter side, so on 480x800 the banner is 480 wide
            // and 75 high.
            bannerSizeY = widthOfWinScreen * 50 / 320;
        }
        else
        {
            bannerSizeX = 0;
            bannerSizeY = 0;
        }

        // Anchored to the bottom edge; with BannerShow false it collapses to a zero-size rectangle
        // at the bottom.
        bannerRect = new Rect(0, Screen.height - bannerSizeY, bannerSizeX, bannerSizeY);
        fullScreen = new Rect(0, 0, Screen.width, Screen.height);

        centerButton = new Rect((Screen.width / 2) - (defaultButtonSizeX / 2), (Screen.height / 2) - (defaultButtonSizeY / 2), defaultButtonSizeX, defaultButtonSizeY);
        centerLeftButton = new Rect(centerButton.x - defaultButtonSizeX - (defaultButtonSizeX / 2), centerButton.y, defaultButtonSizeX, defaultButtonSizeY);
        centerRightButton = new Rect(centerButton.x + centerButton.width + (defaultButtonSizeX / 2), centerButton.y, defaultButtonSizeX, defaultButtonSizeY);

        leftTopButton = new Rect(10, 10, defaultButtonSizeX, defaultButtonSizeY);
        rightTopButton = new Rect(Screen.width - defaultButtonSizeX, 10, defaultButtonSizeX, defaultButtonSizeY);

        // The left label is inset by an eighth of a button from the top-left corner. The center
        // label starts an eighth of a button left of the screen's midline.
        leftup_position = new Rect(defaultButtonSizeX / 8, defaultButtonSizeY / 8, defaultButtonSizeX, defaultButtonSizeY);
        centerup_position = new Rect(Screen.width / 2 - (defaultButtonSizeX / 8), defaultButtonSizeY / 8, defaultButtonSizeX, defaultButtonSizeY);
    }

    /// <summary>
    /// Chooses the title prefabs once, by the same language test as the descriptions. The pair
    /// chosen here is what OnWin and OnGameOver instantiate.
    /// </summary>
    private void InitButtons()
    {
        if (Application.systemLanguage.Equals(SystemLanguage.Russian))
        {
            gameOver = GameOverRu;
            youWin = YouWinRu;
        }
        else
        {
            gameOver = GameOverEn;
            youWin = YouWinEn;
        }
    }

    /// <summary>
    /// The normal play screen. Later GUI calls draw on top of earlier ones, so the chooser and
    /// pause button lie over the banner and labels.
    /// </summary>
    private void DrawCommonInfo()
    {
        if (BannerShow == true)
            GUI.DrawTexture(bannerRect, Banner);
        if (LeftUpInfo == true)
            GUI.Label(leftup_position, LeftUpText, text_style);
        if (CenterInfo == true)
            GUI.Label(centerup_position, CenterText, text_style);

        DrawObjectChooser();
        DrawPauseButton();
    }

    /// <summary>
    /// The toggle is half a button high at the top-left corner. Toggling also resets the scroll
    /// offset, so the list always reopens at its top.
    /// </summary>
    private void DrawObjectChooser()
    {
        if (GUI.Button(new Rect(0, 0, defaultButtonSizeX, defaultButtonSizeY / 2), TopLeftButton, new GUIStyle()))
        {
            ObjectChoose = !ObjectChoose;
            scrollPosition = Vector2.zero;
        }

        if (ObjectChoose)
        {
            // The panel is two buttons plus 30 pixels wide and runs from below the toggle to the
            // top of the banner.
            GUI.Box(new Rect(0, defaultButtonSizeY / 2, defaultButtonSizeX * 2 + 30, Screen.height - bannerSizeY - defaultButtonSizeY / 2), string.Empty);
            // The content height is one button plus 5 pixels per entry. With 7 entries and
            // 80-pixel buttons that is 7 * 85 = 595, against a view of 800 - 75 - 40 - 1 = 684 on
            // a 480x800 screen, so no scrolling is needed. The vertical scrollbar is always shown.
            scrollPosition = GUI.BeginScrollView(new Rect(0, defaultButtonSizeY / 2, defaultButtonSizeX * 2 + 30, Screen.height - bannerSizeY - defaultButtonSizeY / 2 - 1),
                scrollPosition,
                new Rect(0, 0, defaultButtonSizeX * 2 + 10, gcc.MapObjs.Count * (defaultButtonSizeY + 5)), false, true);

            // Drags are applied by hand, only for exactly one finger and only left of the list's
            // right edge. Touch coordinates grow upward, so moving the finger up raises the offset
            // and the list follows the finger.
            if (Input.touches.Length == 1)
            {
                if (Input.touches[0].position.x < defaultButtonSizeX * 2 + 10)
                {
                    scrollPosition += new Vector2(0, Input.touches[0].deltaPosition.y);
                }
            }
            // Rows are spaced one button plus 5 pixels apart. Each clickable row is a texture
            // button with the text label drawn over the same rectangle.
            for (int i = 0; i < gcc.MapObjs.Count; i++)
            {
                if (GUI.Button(new Rect(5, 5 + i * (defaultButtonSizeY + 5), defaultButtonSizeX * 2, defaultButtonSizeY), LocationButton, new GUIStyle()))
                {
                    // A click moves the camera to the object, opens its description and closes the
                    // list. The description lookup uses the English name, which must be a key in
                    // discriptions.
                    gcc.MoveTo(gcc.MapObjs[i]);
                    ShowToolTip(gcc.MapObjsNames[i]);
                    ObjectChoose = false;
                }

                // Only the displayed text is translated; the label's font size is one sixth of a
                // button, 13 for 80-pixel buttons.
                string buttonName = GetButtonName(gcc.MapObjsNames[i]);
                GUI.Label(new Rect(5, 5 + i * (defaultButtonSizeY + 5), defaultButtonSizeX * 2, defaultButtonSizeY),
                    buttonName,
                    new GUIStyle
                    {
                        wordWrap = true,
                        alignment = TextAnchor.MiddleCenter,
                        fontSize = (int)(defaultButtonSizeX / 6),
                        normal = new GUIStyleState
                        {
                            textColor = Color.black
                        }
                    });
            }
            GUI.EndScrollView();
        }
    }

    /// <summary>
    /// Public entry point that opens the description panel for an English object name and starts
    /// from its top. It also asks the controller to switch the object's material and resets the
    /// controller's material timer.
    /// </summary>
    public void ShowToolTip(string objName)
    {


        toolTipMessage = discriptions[objName];
        showToolTip = true;
        toolTipScrollPosition = Vector2.zero;
        gcc.SetMaterial(objName);
        gcc.materialTimer = 0;
    }

    /// <summary>
    /// Called on every OnGUI call while Win is set, so SaveProgress and the time scale are applied
    /// repeatedly. The title is created only on the first call.
    /// </summary>
    private void OnWin()
    {
        if (CompletedLevelStore)
        {
            SaveProgress();
        }
        Time.timeScale = WinTimeScale;
        if (youWinTitle == null)
            youWinTitle = Instantiate(youWin);
        if (GUI.Button(centerLeftButton, MenuButton, new GUIStyle()))
        {
            // The menu button loads build index 0. Restart reloads LevelNumber.
            Application.LoadLevel(0);
        }
        if (GUI.Button(centerButton, RestartButton, new GUIStyle()))
        {
            Application.LoadLevel(LevelNumber);
        }
        // The short-circuit && keeps the Next Level button from being drawn at all when no later
        // scene exists. With 5 scenes, level 3 shows it because 4 < 5, while level 4 does not.
        if ((LevelNumber + 1 < Application.levelCount) && GUI.Button(centerRightButton, NextLevelButton, new GUIStyle()))
        {
            Application.LoadLevel(LevelNumber + 1);
        }
    }

    /// <summary>
    /// Same flow as OnWin but with no progress save and no Next Level button.
    /// </summary>
    private void OnGameOver()
    {
        Time.timeScale = GameOverTimeScale;
        if (gameOverTitle == null)
        {
            gameOverTitle = Instantiate(gameOver);
            // The record suffix is added only when the title is created, so it is not appended
            // again on later OnGUI calls.
            if (ShowOldScores)
            {
                GUIText guiText = gameOverTitle as GUIText;
                guiText.text += "\n (Record: " + OldScores + ")";
            }
        }

        if (GUI.Button(centerLeftButton, MenuButton, new GUIStyle()))
        {
            Application.LoadLevel(0);
        }
        if (GUI.Button(centerButton, RestartButton, new GUIStyle()))
        {
            Application.LoadLevel(LevelNumber);
        }
    }

    /// <summary>
    /// Keeps the highest completed level: GetInt returns 0 when the key is absent. With 2 stored
    /// and LevelNumber 3 it writes 3; with LevelNumber 1 it writes nothing.
    /// </summary>
    private void SaveProgress()
    {
        int completed = PlayerPrefs.GetInt("completed");
        if (completed < LevelNumber)
        {
            PlayerPrefs.SetInt("completed", LevelNumber);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The pause screen. The pause scale is reapplied on every OnGUI call while the menu is open,
    /// so only Resume lifts it.
    /// </summary>
    private void DrawMenu()
    {
        Time.timeScale = PauseTimeScale;
        if (GUI.Button(centerLeftButton, MenuButton, new GUIStyle()))
        {   //MENU
            Application.LoadLevel(0);
        }
        if (GUI.Button(centerButton, RestartButton, new GUIStyle()))
        {   //RESTART
            Application.LoadLevel(LevelNumber);
        }
        if (GUI.Button(centerRightButton, PlayButton, new GUIStyle()))
        {   //RESUME
            // Resume restores normal speed and clears the flag, so the next OnGUI call draws the
            // play screen again.
            Time.timeScale = 1f;
            IsGameMenuActive = false;
        }
    }

    /// <summary>
    /// Only sets the flag; the pause scale is applied by DrawMenu on the following OnGUI call.
    /// </summary>
    private void DrawPauseButton()
    {
        if (GUI.Button(rightTopButton, PauseButton, new GUIStyle()))
        {
            IsGameMenuActive = true;
        }
    }

    /// <summary>
    /// Times how long the primary button or touch has been held while the description is open.
    /// fastTap is false whenever nothing is held or no description is shown.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            fastTapTimer = 0;
        }
        if (Input.GetMouseButton(0))
        {
            if (showToolTip)
            {
                // While held, fastTap stays true until the accumulated time passes fastTapDelay.
                // It is then false for one frame as the timer resets, and true again as timing
                // restarts from zero.
                if (fastTapTimer > (fastTapDelay))
                {
                    fastTap = false;
                    fastTapTimer = 0;
                }
                else
                {
                    fastTap = true;
                    fastTapTimer += Time.smoothDeltaTime;
                }
            }
            else
                fastTap = false;
        }
        else
            fastTap = false;
    }

    /// <summary>
    /// Description font size, one part in 5.1 of a button: 80 / 5.1 = 15.69, truncated to 15.
    /// </summary>
    private int fontSize
    {
        get
        {
            return (int)(defaultButtonSizeX / 5.1f);
        }
    }

    /// <summary>
    /// Draws the description in a scroll view over the right half of the screen, above the banner.
    /// The content is two buttons taller than the screen, so it can always be scrolled.
    /// </summary>
    private void DrawToolTip()
    {

        toolTipScrollPosition = GUI.BeginScrollView(new Rect((Screen.width / 2), 0, (Screen.width / 2), Screen.height - bannerSizeY - 1), toolTipScrollPosition, new Rect((Screen.width / 2), 0, Screen.width / 2 - defaultButtonSizeX, Screen.height + defaultButtonSizeY * 2), false, true);
        // Same hand-applied drag as the object list, but only for a single touch on the right half
        // of the screen.
        if (Input.touches.Length == 1)
        {
            if (Input.touches[0].position.x > Screen.width / 2)
            {
                toolTipScrollPosition += new Vector2(0, Input.touches[0].deltaPosition.y);
            }
        }

        // A release counts as a closing tap only when it lands on the right half within
        // fastTapDelay of the press. A press at 10.0 s and release at 10.2 s closes the panel,
        // while a release at 10.5 s is treated as a drag and leaves it open. Closing also resets
        // the controller's ignoreTimer.
        if (Input.GetMouseButtonDown(0))
        {
            time = Time.time;
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (Input.mousePosition.x > Screen.width / 2 && (Time.time - time) < (fastTapDelay))
            {
                showToolTip = false;
                gcc.ignoreTimer = 0;
            }
        }

        // Draws the default button skin behind the text as the panel's background; its click
        // result is not acted on.
        if (GUI.Button(new Rect((Screen.width / 2), 0, (Screen.width / 2) - 10, Screen.height + defaultButtonSizeY * 2), string.Empty))
        {
        }

        GUI.Label(new Rect((Screen.width / 2) + 5, 5, (Screen.width / 2) - 20, Screen.height - bannerSizeY - 10),
                    toolTipMessage,
                    new GUIStyle
                    {
                        wordWrap = true,
                        alignment = TextAnchor.UpperLeft,
                        fontSize = fontSize,
                        normal = new GUIStyleState
                        {
                            textColor = Color.white
                        }
                    });
        GUI.EndScrollView();
    }

    /// <summary>
    /// Unity may call OnGUI more than once per frame, once for each GUI event. Rebuilding the
    /// layout here keeps every rectangle in step with the current screen size, for example after a
    /// rotation.
    /// </summary>
    private void OnGUI()
    {
        InitElements();

        // Only one of these four screens is drawn per call, in this order of priority.
        if (Win)
            OnWin();
        else if (GameOver)
            OnGameOver();
        else if (IsGameMenuActive)
            DrawMenu();
        else
            DrawCommonInfo();

        // Drawn last so it lies on top, and independently of the chain above, so an open
        // description stays visible over the pause, win or game-over screens.
        if (showToolTip)
        {
            DrawToolTip();
        }
    }
}
