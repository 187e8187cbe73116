// The host's side of the game: the scenes that the game loads by name, built as a Unity scene would
// hold them, with the game's own components and only the fields that their code reads set.
using System;
using Facebook.Unity.Example;
using PathCreation.Examples;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register has to run before the first Host.Load, as Program's Main does. The builders wire
/// components together by setting their public fields directly.
/// </summary>
public static class Scenes
{
    /// <summary>Registers a builder for each scene: "Splash" (the first), "Menu", "Infinite" and "tutorial".</summary>
    public static void Register()
    {
        Host.scenes["Splash"] = Splash;
        Host.scenes["Menu"] = Menu;
        // Both runs share one builder and differ only in the tutorial flag. The scene name
        // tutorial is lower case.
        Host.scenes["Infinite"] = () => Run(false);
        Host.scenes["tutorial"] = () => Run(true);
    }

    /// <summary>
    /// Every object gets a RectTransform, world objects included. The parent is set before the
    /// local position, so x, y and z are relative to the parent, and activation comes last. For
    /// example, Go("TR", canvas, x: 1080) puts TR 1080 to the right of the canvas.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, string tag = "Untagged", bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name, typeof(RectTransform)) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A child object holding a Text. Passing active false makes it start hidden, as
    /// ReviveCountdown does.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        var t = Go(name, parent, active: active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Adds a Collider and sets only its radius. Every trigger here uses 0.3 except the tutorial's,
    /// which uses 1.5.
    /// </summary>
    static Collider Trigger(GameObject go, float radius)
    {
        var c = go.AddComponent<Collider>();
        c.radius = radius;
        return c;
    }

    /// <summary>
    /// The splash object loads Menu through LoadAsyncScene with startTime 1, next to a
    /// SplashScreen.
    /// </summary>
    static void Splash()
    {
        var splash = Go("Splash");
        var load = splash.AddComponent<LoadAsyncScene>();
        load.startTime = 1;
        load.scene = "Menu";
        splash.AddComponent<SplashScreen>();
    }

    static void Menu()
    {
        var canvas = Go("Canvas").transform;
        var panels = new[] { "Main", "OptionsLeft", "OptionsRight", "Options", "Quests", "Stats", "Shop" };
        // Only Main, OptionsLeft and OptionsRight start active, since their index is below 3. The
        // order counts: anim[4] is Quests, anim[5] is Stats and anim[6] is Shop below, and the
        // whole array goes to MenuController.
        var anim = Array.ConvertAll(panels, p => Go(p, canvas, active: Array.IndexOf(panels, p) < 3).AddComponent<Animator>());
        // Main alone starts with Open set.
        anim[0].SetBool("Open", true);
        var menu = Go("Menu", canvas);
        var controller = menu.AddComponent<MenuController>();
        controller.anim = anim;
        controller.PlayButtonOptional = Go("PlayButtonOptional", canvas);
        menu.AddComponent<BackButton>();
        var play = Go("Play", canvas);
        // PlayButton's anim is its own object's Animator, which the next line disables.
        play.AddComponent<PlayButton>().anim = play.AddComponent<Animator>();
        play.GetComponent<Animator>().enabled = false;

        // Tagged Manager, like the Manager that Run builds.
        var manager = Go("Manager", canvas, "Manager");
        manager.AddComponent<IdiomaManager>();
        // Five texts, in the same language order as Level, Screenshot.Textos and the tutorial's
        // texts.
        Label("Title", canvas).gameObject.AddComponent<IdiomaLoader>().textos = new[] { "Toca para jugar", "Tap to play", "Touchez pour jouer", "Tippen zum Spielen", "Toque para jogar" };
        // Level starts as "k" and is the only IdiomaLoader with replace set.
        var level = Label("Level", canvas, "k").gameObject.AddComponent<IdiomaLoader>();
        level.replace = true;
        level.textos = new[] { "Nivel", "Level", "Niveau", "Stufe", "Nível" };
        level.gameObject.AddComponent<GetLevel>().slider = Go("XP", canvas).AddComponent<Slider>();
        Go("PointsCounter", canvas).AddComponent<GetPoints>().text = Label("Points", canvas);
        var icon = Go("SoundIcon", canvas);
        icon.AddComponent<Image>();
        var sound = icon.AddComponent<Sound>();
        sound.ui = true;
        // Index 0 is the sprite named sound on, and index 1 is sound off.
        sound.icons = new[] { new Sprite { name = "sound on" }, new Sprite { name = "sound off" } };
        // SoundFrame's GetColorUI points at SoundIcon's Image, not at its own.
        Go("SoundFrame", canvas).AddComponent<Image>().gameObject.AddComponent<GetColorUI>().img = icon.GetComponent<Image>();
        var music = Go("Music", canvas);
        music.AddComponent<AudioSource>();
        // A second Sound, without ui, on the Music object beside its AudioSource.
        music.AddComponent<Sound>();
        Go("Privacy", canvas).AddComponent<Privacity>();
        var games = Go("PlayGames", canvas);
        games.AddComponent<PlayGamesScript>();
        games.AddComponent<LeaderBoard>();
        Go("VerVideo", canvas).AddComponent<VideoRewardMenu>();
        // GameObject.Find sees only active objects. When an active Onesignal is already present,
        // this load adds no second GoogleAdsIni or onesignalStart.
        if (!GameObject.Find("Onesignal"))
        {
            var ads = Go("Onesignal");
            ads.AddComponent<GoogleAdsIni>();
            ads.AddComponent<onesignalStart>();
        }
        // These objects have no parent, unlike the canvas UI.
        Go("FBIni").AddComponent<FBIni>();
        Go("Firebase").AddComponent<firebaseStart>();
        Go("TimeScale").AddComponent<SetTimescale>();
        var fb = Go("FBExample");
        fb.AddComponent<AccessTokenMenu>();
        fb.AddComponent<AppEvents>();
        fb.AddComponent<AppLinks>();

        var bonus = Go("DailyBonus", canvas, x: 540, y: 1000);
        var daily = bonus.AddComponent<BonusDiario>();
        daily.tick = new Sprite { name = "tick" };
        daily.TL = Go("TL", canvas).transform;
        daily.TR = Go("TR", canvas, x: 1080).transform;
        daily.diamante = new Image[5];
        daily.Dias = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            // The crystals sit 100 apart, at x 0, 100, 200, 300 and 400 from the bonus object.
            // Each Day image gets a Check child Image.
            daily.diamante[i] = Go("Crystal" + i, bonus.transform, x: i * 100).AddComponent<Image>();
            daily.Dias[i] = Go("Day" + (i + 1), bonus.transform).AddComponent<Image>();
            Go("Check", daily.Dias[i].transform).AddComponent<Image>();
        }

        // Quest goes on the Quests panel, anim[4], which starts inactive. Its four children also
        // start inactive, with ids 0 to 3, each holding a Tick image and a green TickColor.
        var quests = anim[4].gameObject.AddComponent<Quest>();
        quests.quests = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            quests.quests[i] = Go("Quest" + i, anim[4].transform, active: false);
            var quest = quests.quests[i].AddComponent<GetQuest>();
            quest.id = i;
            quest.Tick = Go("Tick", quests.quests[i].transform).AddComponent<Image>();
            quest.TickColor = new Color(0, 1, 0);
        }

        var flags = new[] { "total", "mejorPuntuacion", "puntuacionMedia", "totalgemas", "totalpelotas", "totalcanciones", "totalcarreteras" };
        foreach (var flag in flags)
        {
            // One Stats per flag, each with the public bool of that name set true by reflection. A
            // name that Stats lacks as a public field makes GetField return null and SetValue
            // throw.
            var stats = Label("Stat " + flag, anim[5].transform).gameObject.AddComponent<Stats>();
            typeof(Stats).GetField(flag).SetValue(stats, true);
        }

        // The shop's tabs: balls, money, songs and roads. An item's name is the key that says it is
        // owned; its key is the PlayerPrefs key that holds the chosen id.
        var shop = anim[6].transform;
        string[] tabNames = { "Balls", "Money", "Songs", "Roads" };
        var tabs = Go("Tabs", shop).AddComponent<SelectShop>();
        // Every tab starts inactive, and objs and buttons keep the order of tabNames.
        tabs.objs = Array.ConvertAll(tabNames, n => Go(n + "Tab", shop, active: false));
        // Buttons sit at x 135 + 270 × index, which gives 135, 405, 675 and 945.
        tabs.buttons = Array.ConvertAll(tabNames, n => (RectTransform)Go(n + "Button", shop, x: 135 + 270 * Array.IndexOf(tabNames, n)).transform);
        // The free-ball button sits inactive in the Balls tab, and every shop item gets it.
        var free = Go("botonpelota", tabs.objs[0].transform, active: false);
        free.AddComponent<PelotaGratis>();
        var purchase = Go("PurchasePanel", shop, active: false);
        // The curve rises from 0 at time 0 to 1 at time 1 and falls back to 0 at time 2.
        var curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1), new Keyframe(2, 0));
        // Money has no items and a null key, so it is skipped. xs puts item 0 at 540, the Center's
        // x, item 1 at 740 and item 2 at 340.
        var items = new[] { new[] { "Bola1", "Bola2", "Bola3" }, null, new[] { "Cancion1", "Cancion2" }, new[] { "road1", "road2" } };
        string[] keys = { "ball", null, "song", "road" };
        int[] xs = { 540, 740, 340 };
        for (int t = 0; t < tabNames.Length; t++)
        {
            if (items[t] == null) continue;
            var tab = tabs.objs[t].transform;
            Go("Scroll", tab).AddComponent<ScrollRect>().gameObject.AddComponent<StartPosScroll>();
            var center = (RectTransform)Go("Center", tab, x: 540).transform;
            for (int i = 0; i < items[t].Length; i++)
            {
                var item = Go(items[t][i], tab, x: xs[i]);
                Go("Chosen", item.transform, active: false);
                item.AddComponent<Image>();
                var ball = item.AddComponent<BallSpriteShop>();
                ball.key = keys[t];
                ball.id = i;
                ball.curva = curve;
                ball.size = 200;
                ball.Center = center;
                ball.IAPS = purchase;
                // Balls cost 25 per index (0, 25, 50), and songs and roads cost 5 per index (0,
                // 5), so item 0 of each tab is free.
                ball.precio = (t == 0 ? 25 : 5) * i;
                ball.precioTxt = Label("Price", item.transform);
                ball.free = free;
                // Only Bola3, the third ball, is flagged gratis.
                ball.gratis = t == 0 && i == 2;
            }
        }
        var money = tabs.objs[1].transform;
        // Four price labels, in this order, go to the IAPManager on the Money tab.
        Go("IAP", money).AddComponent<IAPManager>().precios = new[] { Label("Price5000", money), Label("Price10000", money), Label("Price30000", money), Label("PriceNoads", money) };
    }

    /// <summary>The run: "Infinite", or with the tutorial flags set and a track of its own, "tutorial".</summary>
    static void Run(bool tutorial)
    {
        // Three ball skins, Bola 1 to Bola 3, each with a Renderer, a TrailRenderer and a PJColor,
        // are kept in Host.resources under their names.
        for (int i = 1; i <= 3; i++)
        {
            var ballSkin = Go("Bola " + i);
            ballSkin.AddComponent<Renderer>();
            ballSkin.AddComponent<TrailRenderer>();
            ballSkin.AddComponent<PJColor>();
            Host.resources["Bola " + i] = Host.Prefab(ballSkin);
        }

        // The track lies flat: the path's (x, y) plane is turned onto the ground (x, z), and it
        // starts with a straight lead-in from x -61 to -30, where the random loop joins smoothly.
        var map = Go("MapManager");
        map.transform.rotation = Quaternion.Euler(90, 0, 0);
        var creator = map.AddComponent<PathCreator>();
        // This gives anchors (-61, 0) and (-59, 0) with controls (-60.5, 0.5) and (-59.5, -0.5).
        // AddSegment mirrors (-59.5, -0.5) through (-59, 0) to get (-58.5, 0.5), then adds the
        // midpoint (-44.25, 0.25) before the anchor (-30, 0). The lead-in therefore bends slightly
        // off y 0.
        creator.path = new Path(new Vector2(-60, 0));
        creator.path.AddSegment(new Vector2(-30, 0));
        if (tutorial)
        {
            // The tutorial's fixed track goes on through (60, 0), (80, -40), (0, -70) and (-70,
            // -40), and the path stays open.
            creator.path.AddSegment(new Vector2(60, 0));
            creator.path.AddSegment(new Vector2(80, -40));
            creator.path.AddSegment(new Vector2(0, -70));
            creator.path.AddSegment(new Vector2(-70, -40));
        }
        var road = map.AddComponent<RoadCreator>();
        road.spacing = 1.1f;
        // PathPlacer comes only with the Infinite run, at the road's spacing of 1.1.
        if (!tutorial) Go("PathPlacer").AddComponent<PathPlacer>().spacing = road.spacing;
        var random = map.AddComponent<randomCreator>();
        random.creator = creator;
        random.rc = road;
        random.tutorial = tutorial;
        var gems = map.AddComponent<GemaCreator>();
        var obstacles = map.AddComponent<ObstacleCreator>();
        obstacles.Distance = 10;
        var masks = map.AddComponent<MakManager>();
        var colour = map.AddComponent<GetColorFree>();
        var main = map.AddComponent<MainColor>();
        main.GC = colour;
        // Three main colours, and GetColorFree starts at the first one.
        main.Colors = new[] { new Color(0, 0.8f, 1), new Color(1, 0, 0.6f), new Color(1, 0.8f, 0) };
        colour.basicsColor = main.Colors[0];
        map.AddComponent<Renderer>();
        map.AddComponent<MeshFilter>();
        map.AddComponent<RoadTexture>().texturas = new[] { new Texture { name = "road" }, new Texture { name = "road neon" } };

        var canvas = Go("Canvas").transform;
        var score = Label("Score", canvas, "0");
        // Score's QuestLoader has puntuacion set, while the one on Gems keeps its default.
        score.gameObject.AddComponent<QuestLoader>().puntuacion = true;
        var gemText = Label("Gems", canvas, "0");
        gemText.gameObject.AddComponent<QuestLoader>();
        // The combo display starts hidden, with its Multiplier at x1.
        var combo = Go("Combo", canvas, active: false);
        Label("Multiplier", combo.transform, "x1");
        gems.rc = random;
        gems.texto = combo;
        obstacles.rc = random;

        // PJ starts at x -61, the path's first anchor. It is turned 90 degrees about y, so its
        // forward axis points along +x, down the lead-in.
        var pjObject = Go("PJ", x: -61);
        pjObject.transform.rotation = Quaternion.Euler(0, 90, 0);
        var pj = pjObject.AddComponent<PJ>();
        var cam = pjObject.AddComponent<CameraView>();
        cam.rc = random;
        cam.RotateVelocity = 10;
        var conjunto = Go("conjunto", pjObject.transform);
        var ball1 = Go("ball1", conjunto.transform, "Player");
        ball1.AddComponent<BoxCollider>().radius = 0.3f;
        ball1.AddComponent<createBall>();
        var pjcol = ball1.AddComponent<PjCol>();
        pj.GC = gems;
        pj.maya = ball1;
        pj.conjunto = conjunto;
        pj.ptos = score;
        pj.gema = gemText;
        pj.pjcol = pjcol;

        // The death screen starts inactive. Its Animator is shared with PjCol.anim, and
        // VideoRewardDeath's countdown text starts at 10.
        var dc = Go("DC", canvas, active: false);
        var dcAnim = dc.AddComponent<Animator>();
        var death = dc.AddComponent<VideoRewardDeath>();
        death.texto = Label("Countdown", dc.transform, "10");
        death.anim = new[] { dcAnim, Go("Continue", dc.transform).AddComponent<Animator>() };
        Go("VerVideo", dc.transform).AddComponent<VideoRewardMenu>();
        var shot = dc.AddComponent<Screenshot>();
        shot.screencapture = Go("ScreenshotFrame", dc.transform, active: false);
        shot.imagen = shot.screencapture.AddComponent<RawImage>();
        shot.logo = Go("Logo", dc.transform);
        shot.Textos = new[] { "¡Mira mi carrera!", "Look at my run!", "Regarde ma course !", "Schau dir meinen Lauf an!", "Olha a minha corrida!" };
        Label("DeathGems", dc.transform).gameObject.AddComponent<GetPointsDeathCam>().gemas = gemText;
        Go("Back", dc.transform).AddComponent<PlayButton>();

        pjcol.Shield = Go("Shield", conjunto.transform, active: false);
        pjcol.escudo = Go("ReviveShield", conjunto.transform, active: false);
        pjcol.OC = map;
        pjcol.cam = cam;
        pjcol.pj = pj;
        pjcol.anim = new[] { dcAnim };
        pjcol.countdown = Label("ReviveCountdown", canvas, "", false);
        pjcol.DC = dc;
        // Each effect is made a prefab through Host.Prefab, and its ParticleSystem is added to
        // what that call returns.
        pjcol.ps = Host.Prefab(Go("Explosion"));
        pjcol.ps.AddComponent<ParticleSystem>();
        pjcol.ps2 = Host.Prefab(Go("Debris"));
        pjcol.ps2.AddComponent<ParticleSystem>();

        var obstacle = Go("Obstacle");
        var obs = obstacle.AddComponent<Obstacle>();
        obs.tutorial = tutorial;
        // Lanes sit at x 0, -0.9 and 0.9, and in the obstacle only Center and Left start active.
        string[] lanes = { "Center", "Left", "Right" };
        obs.obs = new GameObject[3];
        obs.textos = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            obs.obs[i] = Go(lanes[i], obstacle.transform, "Obstacle", active: i < 2, x: i == 0 ? 0 : i == 1 ? -0.9f : 0.9f);
            Trigger(obs.obs[i], 0.3f);
            // Each lane's text is named Label, which Program's Texts leaves out.
            obs.textos[i] = Label("Label", obs.obs[i].transform);
        }
        obstacles.obstacle = Host.Prefab(obstacle);

        var gem = Go("Gema");
        var gemComponent = gem.AddComponent<Gema>();
        gemComponent.gemas = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Gems use the same lanes, all active, and each has a GemaCol that points back at the
            // Gema.
            gemComponent.gemas[i] = Go(lanes[i], gem.transform, x: i == 0 ? 0 : i == 1 ? -0.9f : 0.9f);
            Trigger(gemComponent.gemas[i], 0.3f);
            gemComponent.gemas[i].AddComponent<Renderer>();
            gemComponent.gemas[i].AddComponent<DiamondColor>();
            gemComponent.gemas[i].AddComponent<GemaCol>().gema = gemComponent;
        }
        gems.Gema = Host.Prefab(gem);

        var mask = Go("InvisibleMaskCenter");
        // ParticleActive starts disabled with its Particles child inactive, and the Mask child
        // carries the trigger tagged Mask.
        var particles = mask.AddComponent<ParticleActive>();
        particles.enabled = false;
        particles.ps = Go("Particles", mask.transform, active: false);
        Trigger(Go("Mask", mask.transform, "Mask"), 0.3f);
        masks.mask = new[] { Host.Prefab(mask) };

        // The pickups stand on the lead-in's centre line, so only the middle lane takes them.
        var leadIn = creator.path.CalculateEvenlySpacedPoints(0.1f);
        // Array.Find takes the first point, sampled every 0.1, at or past the given x, and uses
        // its y, which the track's turn makes z. Because of the small bend above, that y is
        // slightly off 0.
        var shieldPickup = Go("ShieldPickup", x: -44, z: Array.Find(leadIn, p => p.x >= -44).y);
        Trigger(Go("Shield", shieldPickup.transform, "Shield"), 0.3f);
        var speedPickup = Go("SpeedPickup", x: -40, z: Array.Find(leadIn, p => p.x >= -40).y);
        Trigger(Go("Speed", speedPickup.transform, "Speed"), 0.3f);

        Go("GemaParticle").AddComponent<ParticleSystem>();
        Go("AnimLvlUp", canvas).AddComponent<Animator>().enabled = false;
        Go("Manager", tag: "Manager").AddComponent<IdiomaManager>();
        // This Quest has isgame set, unlike the menu's.
        Go("Quest").AddComponent<Quest>().isgame = true;
        Go("Plays").AddComponent<Stats>();
        Go("BonusManager").AddComponent<BonusManager>();
        var song = Go("Music");
        song.AddComponent<AudioSource>();
        song.AddComponent<cancionManager>().audios = new[] { new AudioClip { name = "song 0" }, new AudioClip { name = "song 1" } };
        song.AddComponent<MusicAnalyzerFree>();
        song.AddComponent<Sound>();
        Go("Sky").AddComponent<SkyAleatorio>().skyBox = new[] { new Material { name = "sky day" }, new Material { name = "sky night" } };
        // The swipe hint floats 1 unit up at x -50, along the lead-in.
        var hint = Go("Hint3D", x: -50, y: 1);
        hint.AddComponent<TMPro.TextMeshPro>().text = "Swipe";
        hint.AddComponent<TextOpacity>();

        if (tutorial)
        {
            // Popup starts hidden. The lesson trigger at x -56 has radius 1.5 and lies five units
            // from PJ's start at -61.
            var popup = Go("Popup", canvas, active: false);
            var lesson = Go("Tutorial", x: -56);
            Trigger(lesson, 1.5f);
            var t = lesson.AddComponent<Tutorial>();
            t.popup = popup;
            t.texto = Label("Text", popup.transform);
            // Each text has one ';' between its two parts.
            t.textoAPoner = new[] { "Toca a la izquierda o a la derecha;para cambiar de carril", "Tap left or right;to change lane", "Touchez à gauche ou à droite;pour changer de voie", "Tippe links oder rechts;um die Spur zu wechseln", "Toque à esquerda ou à direita;para mudar de faixa" };
            t.TS = 0;
            t.pj = pj;
        }
    }
}
