// The start: does the engine's part. Builds 1_StartScene and 2_PlayScene as the Unity scenes hold
// them (art and sound as blank placeholders) and runs frames from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds both game scenes from code and runs them from typed commands. Setup registers the two
/// scene builders with Engine.scenes and loads the first. Main then reads stdin lines and hands
/// each to Run. Run either feeds input into Engine's shared fields (key, mouse, axis, touch), sends
/// a message straight to a named object, runs a number of 1/60 s frames, or prints a summary of
/// every object. Every builder starts by replacing root, and the helpers hang their objects under
/// it, so Go, Prefab and Describe always work against the scene built last.
/// </summary>
public static class Example
{
    /// <summary>
    /// Null until the first scene is built at the end of a frame; every builder overwrites it
    /// through NewRoot.
    /// </summary>
    static Transform root;

    public static void Main(string[] args)
    {
        Setup(args);
        string line;
        // The loop ends at end of input or once Application.Quit has set Engine.quit; a command
        // that throws prints its message and the loop goes on with the next line.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                string output = Run(line);
                if (output.Length > 0) Console.WriteLine(output);
            }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    // [--seed N] [--platform Android]; registers the scenes and loads 1_StartScene
    public static void Setup(params string[] args)
    {
        // IndexOf gives -1 when the flag is absent, which leaves the generator unseeded; otherwise
        // the argument after it is parsed as the seed.
        int seed = Array.IndexOf(args, "--seed");
        if (seed >= 0) UnityEngine.Random.seed = int.Parse(args[seed + 1]);
        // Any argument exactly equal to Android selects it, wherever it stands; everything else
        // runs as LinuxPlayer.
        Application.platform = args.Contains("Android") ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        // Clears the shared input state so a second Setup in the same process starts from nothing
        // held down.
        Engine.quit = false;
        Engine.touch = null;
        Engine.axes.Clear();
        Engine.scenes["1_StartScene"] = StartScene;
        Engine.scenes["2_PlayScene"] = PlayScene;
        // LoadLevel only records the name, and the scene is built at the end of the next Frame.
        // The wait of 0.1 s is 6 frames: the first builds the scene and wakes it, and the other
        // five run Start and Update.
        Application.LoadLevel("1_StartScene");
        Run("wait 0.1");
    }

    // one typed command; returns what it shows
    public static string Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless; w[0] is the command and the
        // rest are its arguments.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        switch (w[0])
        {
            case "click":
                // The optional index picks among objects sharing a name, counted in the order
                // Objects lists them; an index past the last match makes ElementAt throw, and Main
                // prints the error.
                Named(w[1], w.Length > 2 ? int.Parse(w[2]) : 0).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                break;
            case "send":
                // A fourth word that parses as an int is sent as that int, any other fourth word
                // as the string, and fewer words send null; "send X M 5" passes 5, "send X M abc"
                // passes "abc".
                object arg = w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : w[3];
                Named(w[1]).SendMessage(w[2], arg, SendMessageOptions.DontRequireReceiver);
                break;
            case "type":
                // Writes straight into the label the UIInput holds instead of simulating keys; all
                // words after the name are rejoined with single spaces.
                Named(w[1]).GetComponent<UIInput>().label.text = string.Join(" ", w.Skip(2));
                break;
            case "key":
                // The key lasts exactly the one frame run here: Frame moves it into the value
                // GetKeyDown reads and clears it.
                Engine.key = Enum.Parse<KeyCode>(w[1]);
                Engine.Frame();
                break;
            case "axis":
                // Axis values stay until set again, unlike key and mouse, and are parsed with the
                // invariant culture, so 0.5 reads the same in any locale.
                Engine.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture);
                break;
            case "mouse":
                // Counts as a left-button press during the single frame run here, with
                // mousePosition set to this point.
                Engine.mouse = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
                Engine.Frame();
                break;
            case "touch":
                // No frame runs here; the touch stays down at that point for every later frame
                // until "touch off" clears it.
                Engine.touch = w[1] == "off" ? null : new Vector2(float.Parse(w[1]), float.Parse(w[2]));
                break;
            case "wait":
                // Seconds become frames at 60 per second, rounded: wait 0.1 runs 6 frames and wait
                // 1 runs 60, stopping early if a frame quits.
                for (int f = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) * 60); f > 0 && !Engine.quit; f--) Engine.Frame();
                break;
            case "show":
                // Objects for which Describe finds nothing to report give null and are left out,
                // one line per remaining object.
                return string.Join("\n", Objects().Select(Describe).Where(s => s != null));
            default:
                return "unknown command: " + w[0];
        }
        return "";
    }

    static IEnumerable<GameObject> Objects() => Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>();
    /// <summary>
    /// Names must match exactly; objects sharing a name are told apart only by their index.
    /// </summary>
    static GameObject Named(string name, int index = 0) => Objects().Where(g => g.name == name).ElementAt(index);

    /// <summary>
    /// Lists the label, slider, texture, toggle, button and audio parts in that fixed order, and
    /// returns null when none is present, so show skips the object.
    /// </summary>
    static string Describe(GameObject g)
    {
        var what = new List<string>();
        var label = g.GetComponent<UILabel>();
        if (label != null) what.Add("label \"" + label.text.Replace("\n", " / ") + "\"");
        var slider = g.GetComponent<UISlider>();
        if (slider != null) what.Add("slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
        var texture = g.GetComponent<UITexture>();
        // With no texture set, the null-conditional leaves the name empty and the line reads
        // "texture ".
        if (texture != null) what.Add("texture " + texture.mainTexture?.name);
        var toggle = g.GetComponent<UIToggle>();
        if (toggle != null) what.Add("toggle " + (toggle.value ? "on" : "off"));
        if (g.GetComponent<UIButton>() != null) what.Add("button");
        var audio = g.GetComponent<AudioSource>();
        if (audio != null) what.Add("audio " + (audio.enabled ? "on" : "off"));
        // World position divided by the root scale gives UI units back: Player, placed at local x
        // -300, sits at world x about -0.833 and prints as -300.
        var at = g.transform.position;
        return what.Count == 0 ? null : g.name + ": " + string.Join(", ", what)
            + " at " + (int)Math.Round(at.x / root.localScale.x) + "," + (int)Math.Round(at.y / root.localScale.y);
    }

    // ---- scene parts ----
    static Transform NewRoot()
    {
        root = new GameObject("UI Root").transform;
        // A scale of 2/720 makes 720 UI units span two world units; every position given to Go
        // below is in those UI units.
        root.localScale = new Vector3(2f / 720, 2f / 720, 2f / 720);
        return root;
    }

    static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // A null parent means the current root; the object's own scale stays 1, so it inherits the
        // root's scale.
        g.transform.parent = parent ?? root;
        g.transform.localScale = Vector3.one;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    // prefabs stay out of the scene; those made at the root carry the UI root's scale
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        // Needs NewRoot to have run first, since it reads root.localScale. The prefab has no
        // parent, so it takes the root's scale directly rather than through a parent.
        var g = new GameObject(name) { tag = tag };
        g.transform.localScale = root.localScale;
        Engine.Prefab(g);
        return g;
    }

    static UILabel Label(string name, Transform parent = null, string text = "")
    {
        var label = Go(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, Transform parent = null, MonoBehaviour target = null, string method = null)
    {
        var button = Go(name, parent).AddComponent<UIButton>();
        // Without a target no delegate is added, so the button is created with an empty onClick
        // list.
        if (target != null) button.onClick.Add(new EventDelegate(target, method));
        return button.gameObject;
    }

    static GameObject TextInput(string name, Transform parent)
    {
        var g = Go(name, parent);
        // The input and the label it reads share one object, which is what the type command writes
        // through.
        g.AddComponent<UIInput>().label = g.AddComponent<UILabel>();
        return g;
    }

    static T Art<T>(GameObject g, string texture) where T : Component, new()
    {
        // Each texture is a named placeholder, and that name is what show prints; the component T
        // is added after it and returned.
        g.AddComponent<UITexture>().mainTexture = new Texture { name = texture };
        return g.AddComponent<T>();
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Music(GameObject g, string clip)
    {
        var audio = g.AddComponent<AudioSource>();
        audio.clip = Clip(clip);
        audio.loop = true;
    }

    /// <summary>
    /// Size is in local units; Engine.Overlap multiplies it by the lossy scale, so a box of 90
    /// under the root covers 90 UI units.
    /// </summary>
    static void Box(GameObject g, float width, float height) => g.AddComponent<Collider>().size = new Vector3(width, height, 1);

    static GameObject Effect(string name, float life = 0)
    {
        var g = Prefab(name);
        var del = Art<CsObjTimeDel>(g, name);
        // The default life of 0 stores float.MaxValue as the limit instead of zero.
        del._timerForDelLim = life > 0 ? life : float.MaxValue;
        return g;
    }

    /// <summary>
    /// Reflection on a public instance field lets numbered fields such as _FarBg1 to _FarBg10 be
    /// filled in loops; a name with no such field makes GetField return null, and SetValue then
    /// throws.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    /// <summary>
    /// Builds twelve textures named ship0 to ship11 on every call, so each scene gets its own set.
    /// </summary>
    static Texture[] Ships() => Enumerable.Range(0, 12).Select(i => new Texture { name = "ship" + i }).ToArray();

    // ---- 1_StartScene ----
    public static void StartScene()
    {
        NewRoot();
        var camera = Go("Main Camera");
        Music(camera, "title_bgm");
        camera.AddComponent<CsCamera>();
        var gm = Go("StartGM").AddComponent<CsStartGM>();
        gm._ADManager = Go("ADManager");
        gm._ADManager.AddComponent<AdManager>();

        Button("StartButton", null, gm, "StartGame");
        Button("ExitButton", null, gm, "ExitGame");
        gm._SoundOff = Button("SoundOffButton", null, gm, "SoundOff");
        gm._SoundOn = Button("SoundOnButton", null, gm, "SoundOn");
        Button("RankButton", null, gm, "MenuRankViewOpen");
        Button("ManualButton", null, gm, "ManualOpen");

        gm._Notice = Go("Notice");
        Label("NoticeLB", gm._Notice.transform, "새 버전이 있습니다");
        Button("UpdateButton", gm._Notice.transform, gm, "GameVersionUpdate");
        // The panel's children are built first and then the panel is deactivated; AwakeTree skips
        // inactive objects, so their scripts get no Awake while the panel is hidden.
        gm._Notice.SetActive(false);

        gm._EventNews = Go("EventNews");
        gm._EventNewsLB = Label("EventNewsLB", gm._EventNews.transform);
        Button("NoticeCloseButton", gm._EventNews.transform, gm, "GameNotiecClose");
        gm._EventNews.SetActive(false);

        gm._gameLoading = Go("GameLoading");
        Label("GameLoadingLB", gm._gameLoading.transform, "Loading...");

        // The manual starts 1500 UI units below centre as well as inactive.
        gm._ManualObj = Go("Manual", null, 0, -1500);
        Label("ManualLB", gm._ManualObj.transform, "게임 방법");
        Button("ManualCloseButton", gm._ManualObj.transform, gm, "ManualClose");
        gm._ManualObj.SetActive(false);

        gm._RankUI = Go("RankUI");
        var view = gm._RankUI.AddComponent<CsGUIScrollView>();
        var grid = Go("RankGrid", gm._RankUI.transform).AddComponent<UIReuseGrid>();
        // The rank cell is a prefab template kept by the grid, with its two labels as its own
        // children, not placed in the scene.
        grid.cellPrefab = Prefab("RankCell");
        var cell = grid.cellPrefab.AddComponent<CsSetDataCell>();
        cell._GradeLB = Label("GradeLB", grid.cellPrefab.transform);
        cell.label = Label("NameScoreLB", grid.cellPrefab.transform);
        Button("RankCloseButton", gm._RankUI.transform, gm, "MenuRankViewClose");
        // These three buttons call the scroll view, not the start manager.
        Button("RankAddButton", gm._RankUI.transform, view, "EV_Add");
        Button("RankRemoveButton", gm._RankUI.transform, view, "EV_Remove");
        Button("RankClearButton", gm._RankUI.transform, view, "EV_RemoveAll");

        // 배 선택 : PlayerGrid 아래에는 셀만 둔다
        var ships = Ships();
        var select = Go("9_PlayerSelect");
        select.AddComponent<CsPlayerKindClick>();
        var playerGrid = Go("PlayerGrid", select.transform);
        playerGrid.AddComponent<UIGrid>();
        var cells = playerGrid.AddComponent<CsPlayerGrid>();
        cells.images = ships;
        cells._PlayerKind = Prefab("PlayerKind");
        cells._PlayerKind.AddComponent<CsPlayerKindClick>();
        Go("01_PlayerNum", cells._PlayerKind.transform).AddComponent<UITexture>();
        Label("02_PlayerAtt", cells._PlayerKind.transform);
        // The twelve buttons all share the name PlayerMessage and carry _playerNum 0 to 11;
        // click's index tells them apart.
        for (int i = 0; i < 12; i++)
            Button("PlayerMessage", select.transform).AddComponent<CsPlayerMessage>()._playerNum = i;
        var preview = Go("14_PlayerSelectView", select.transform);
        // CsPlayer._playerNum is read through the type, so a static value, and it must lie in
        // 0..11 to index the twelve ships.
        preview.AddComponent<UITexture>().mainTexture = ships[CsPlayer._playerNum];
        preview.AddComponent<CsPlayerSelect>().images = ships;

        var toggleObj = Go("TypeToggle");
        var toggle = toggleObj.AddComponent<UIToggle>();
        // TypeToggle starts on, and the same toggle is handed to CsTypeSelect and wired to call
        // its OnTypeCheck on change.
        toggle.value = true;
        var type = toggleObj.AddComponent<CsTypeSelect>();
        type._typeCheckToggle = toggle;
        toggle.onChange.Add(new EventDelegate(type, "OnTypeCheck"));
    }

    // ---- 2_PlayScene ----
    public static void PlayScene()
    {
        NewRoot();
        var camera = Go("Main Camera");
        Music(camera, "play_bgm");
        camera.AddComponent<CsCamera>();
        var gmObj = Go("GM");
        var gm = gmObj.AddComponent<CsGM>();
        Music(gmObj, "back_bgm");

        for (int i = 1; i <= 10; i++)
        {
            var far = Go("FarBg" + i);
            Art<CsFarBGMove>(far, "farbg" + i);
            Set(gm, "_FarBg" + i, far);
        }
        gm._nearBgObj = Go("NearBg");
        Art<CsNearBGMove>(gm._nearBgObj, "nearbg");
        // A column 40 wide and 2000 tall at x -760, so anything crossing that x overlaps it and
        // both sides get OnTriggerEnter.
        var remover = Go("Remover", null, -760);
        Box(remover, 40, 2000);
        remover.AddComponent<CsDelete>();

        // 오른쪽 끝 : 적 웨이브와 보스가 나오는 곳
        gm._PlayerObjPool = Go("PlayerObjPool", null, 700).transform;
        gm._EnemyBoss = Go("EnemyBoss", null, 700).transform;
        gm._enemySet = Prefab("EnemySet");
        var parts = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Five parts at x 0, 150, 300, 450 and 600; only index 2 is the item tagged ITEM, and
            // the other four are bombs tagged BOMB.
            parts[i] = Go(i == 2 ? "Item" : "Bomb", gm._enemySet.transform, i * 150);
            parts[i].tag = i == 2 ? "ITEM" : "BOMB";
            parts[i].AddComponent<UITexture>().mainTexture = new Texture { name = parts[i].name.ToLower() };
            Box(parts[i], 90, 90);
        }
        gm._enemySet.AddComponent<CsEnemy>()._EnemySetObj = parts;

        var enemyBullet = Prefab("EnemyBullet", "ENEMYBULLET");
        // One bullet prefab, with a half-second hit effect, is built here and shared by all ten
        // bosses.
        Art<CsEnemyBullet>(enemyBullet, "enemybullet")._DamageEff = Effect("EnemyBulletEff", 0.5f);
        Box(enemyBullet, 30, 30);
        // A single death effect, one second long, is shared by all ten bosses.
        var bossDie = Effect("BossDieEff", 1f);
        for (int i = 1; i <= 10; i++)
        {
            var boss = Prefab("Boss" + i, "BOSSSET");
            Music(boss, "boss_bgm");
            var forms = new GameObject[3];
            // Each boss gets three forms with textures boss{i}_1 to boss{i}_3, tagged BOSS with a
            // 200 square box; CsEnemyBoss and CsBossSet are given the same array.
            for (int f = 0; f < 3; f++)
            {
                forms[f] = Go("Form" + (f + 1), boss.transform);
                forms[f].tag = "BOSS";
                forms[f].AddComponent<UITexture>().mainTexture = new Texture { name = "boss" + i + "_" + (f + 1) };
                Box(forms[f], 200, 200);
            }
            // The boss's spPoint sits 120 units to its left.
            Go("spPoint", boss.transform, -120);
            var enemyBoss = boss.AddComponent<CsEnemyBoss>();
            enemyBoss._EnemyBossSetObj = forms;
            enemyBoss._EnemyBullet = enemyBullet.transform;
            enemyBoss._BossDieEff = bossDie;
            enemyBoss._sndDestroy = Clip("boss_destroy");
            var bossSet = boss.AddComponent<CsBossSet>();
            bossSet._EnemyBossSetObj = forms;
            bossSet._SndAttecked = Clip("boss_attacked");
            // Both boss scripts hold one shared destroy clip.
            bossSet._SndDestroy = enemyBoss._sndDestroy;
            Set(gm, "_EnemyBossSet" + i, boss);
        }

        gm._ScoreText = Label("ScoreText");
        gm._HpNum = Label("HpNum");
        gm._Hpslider = Go("HpSlider").AddComponent<UISlider>();
        gm._Hpslider.value = 1f;
        gm._EnemyHpSlider = Go("EnemyBossHpSlider");
        gm._EnemyBossHpSlider = gm._EnemyHpSlider.AddComponent<UISlider>();
        gm._EnemyBossHpNum = Label("EnemyBossHpNum", gm._EnemyHpSlider.transform);
        // Ten labels, Boss1Cnt to Boss10Cnt, start at "0" and fill gm's _Boss1CntLB to
        // _Boss10CntLB fields.
        for (int i = 1; i <= 10; i++) Set(gm, "_Boss" + i + "CntLB", Label("Boss" + i + "Cnt", null, "0"));
        gm._HPGrowth = Prefab("HPGrowth").AddComponent<UILabel>();

        gm._ResultUI = Go("ResultUI");
        var result = gm._ResultUI.transform;
        gm._ScoreText2 = Label("ScoreText2", result);
        Label("6_InputDescription", result, "별명을 입력하세요");
        Label("7_2_LB", result);
        gm._UserInput = TextInput("UserInput", result);
        gm._UserInputButton = Button("RegisterButton", result, gm, "GetMessage");
        gm._RankButton = Button("RankButton", result, gm, "MenuOpen");
        gm._UserEventInput = Go("UserEventInput", result);
        gm._UserEventInputName = TextInput("EventNameInput", gm._UserEventInput.transform);
        gm._UserEventInputPhone = TextInput("EventPhoneInput", gm._UserEventInput.transform);
        Button("EventOkButton", gm._UserEventInput.transform, gm, "UserEvetnGetMessage");
        Button("EventCloseButton", gm._UserEventInput.transform, gm, "UserEventWindowClose");
        // The event entry panel starts hidden, so its two inputs get no Awake until it is shown.
        gm._UserEventInput.SetActive(false);

        Button("PauseButton", null, gm, "GamePause");
        Button("MenuButton", null, gm, "MenuOpen");
        Button("ExitButton", null, gm, "ExitGame");
        var regame = Go("Regame");
        // Regame uses the legacy GUITexture with a pixel rectangle from 1180,620 to 1260,700 on
        // the 1280 by 720 screen, not an NGUI button; ButtonClicked targets the GM object.
        regame.AddComponent<GUITexture>().pixelInset = new Rect(1180, 620, 80, 80);
        regame.AddComponent<ButtonClicked>()._target = gmObj;

        // The player starts at x -300 in a 100 by 80 box, and its spPoint sits 80 units ahead.
        var playerObj = Go("Player", null, -300);
        Box(playerObj, 100, 80);
        Music(playerObj, "player_snd");
        Go("spPoint", playerObj.transform, 80);
        var player = playerObj.AddComponent<CsPlayer>();
        player._DamageEff = Effect("DamageEff", 0.5f);
        player._PlayerDieEff = Effect("PlayerDieEff", 1f);
        player._protect = Go("Protect", playerObj.transform);
        player._protect.AddComponent<UITexture>().mainTexture = new Texture { name = "shield" };
        player._protectTime = Go("ProtectTime", playerObj.transform, 0, 100);
        player._protectTiemLB = player._protectTime.AddComponent<UILabel>();
        // Seven effects with the default life, so the limit stored for each is float.MaxValue.
        player._effectObj = Enumerable.Range(0, 7).Select(i => Effect("Effect" + i)).ToArray();
        var ships = Ships();
        // One Ship prefab per texture in Ships order, so _Player[n] shows shipn, matching the
        // index used in the start scene.
        player._Player = ships.Select(t => { var s = Prefab("Ship"); s.AddComponent<UITexture>().mainTexture = t; return s; }).ToArray();
        player._PlayerHPGrowth = Prefab("PlayerHPGrowth").AddComponent<UILabel>();
        player._PlayerBullet = PlayerBullet("PlayerBullet", "PLAYERBULLET");
        player._PlayerBullet2 = PlayerBullet("PlayerBullet2", "PLAYERBULLET2");
        // PlayerBullet3 carries the same PLAYERBULLET2 tag as PlayerBullet2.
        player._PlayerBullet3 = PlayerBullet("PlayerBullet3", "PLAYERBULLET2");
        // Built without a target, so these buttons carry no click delegate and are only handed to
        // the player as UIButton references.
        player._upBT = Button("UpButton").GetComponent<UIButton>();
        player._downBT = Button("DownButton").GetComponent<UIButton>();
        player._damEffSound = Clip("damage");
        player._thunderEffSound = Clip("thunder");
        player._energeUpSound = Clip("energy_up");
        player._bulletEffSound = Clip("bullet");
        player._sndDestroy = Clip("destroy");
    }

    /// <summary>
    /// Each bullet prefab gets its own BulletEff, clip and 30 by 15 box, plus a texture named from
    /// the lower-cased name, for example playerbullet2 for PlayerBullet2.
    /// </summary>
    static Transform PlayerBullet(string name, string tag)
    {
        var bullet = Prefab(name, tag);
        var shot = Art<CsPlayerBullet>(bullet, name.ToLower());
        shot._DamageEff = Effect("BulletEff", 0.5f);
        shot._sndDestroy = Clip("bullet_destroy");
        Box(bullet, 30, 15);
        return bullet.transform;
    }
}
