/*
 * Each of the four scene names is paired with a builder method that Engine keeps until the scene
 * is launched. A builder makes GameObjects through Make, adds the game's components and fills
 * their public fields with blank named assets. Prefabs come from Engine.Prefab with their children
 * hung beneath them, and Level1's Main receives them for later copying. The string tables are read
 * from Strings.xml beside the executable, once each time a builder asks for them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the scenes, built in code as their scene files would hold them, with the public
/// fields that a scene fills. Art is blank: names and sizes only.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This must run before Engine.Launch, which finds a scene by one of these names.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("Start_Screen", StartScreen);
        Engine.AddScene("Level1", Level1);
        Engine.AddScene("GPGS_Test", GpgsTest);
    }

    static void Splash()
    {
        Camera().AddComponent<CameraFlyScript>();
        var balloon = Make("Balloon", 240, -50);
        Body(balloon, 60, 80, "Globo");
        balloon.AddComponent<Translate>();
        // SplashScreen is handed the balloon object itself through balloonExplodes, rather than
        // finding it later.
        Make("SplashScreen").AddComponent<SplashScreen>().balloonExplodes = balloon;
    }

    static void StartScreen()
    {
        Camera();
        Strings();
        Make("AdmobAdListener").AddComponent<AdmobAdListener>();
        Make("PlayGamesServices").AddComponent<PlayGamesServices>();
        var music = Music("music");
        var menu = Make("Start_Screen");
        // An active object in the scene has AddComponent activate the new component at once. The
        // AudioSource therefore already sits on this object when Start_Screen is added and
        // activated.
        menu.AddComponent<AudioSource>();
        var screen = menu.AddComponent<Start_Screen>();
        screen.botonClick = Clip("boton_click");
        screen.musicaMenu = music;
        screen.fondo = new Texture();
        screen.nube = Cloud();
        (screen.button_play, screen.button_play_text) = Button("Button_play", 240, 500);
        (screen.button_sign_in, screen.button_sign_in_text) = Button("Button_sign_in", 240, 420);
        (screen.button_sound, screen.button_sound_text) = Button("Button_sound", 240, 340);
        (screen.button_highscore, screen.button_highscore_text) = Button("Button_highscore", 240, 260);
        (screen.button_exit, screen.button_exit_text) = Button("Button_exit", 240, 180);
        // The dialog's children are parented to it. Make then sets their position, so the
        // coordinates given here stay world coordinates.
        var alert = Make("Alert_dialog_cookie", 240, 400);
        alert.AddComponent<Alert_dialog_cookie>().strings = StringsFile();
        alert.AddComponent<Strings_alert_cookie>();
        Label("Text_dialog", 240, 440, alert.transform);
        // Only Button_Ok gets label text; Button_link_policy keeps the empty default.
        Button("Button_Ok", 180, 360, alert.transform, "OK");
        Button("Button_link_policy", 300, 360, alert.transform);
    }

    static void Level1()
    {
        Camera();
        Strings();
        var music = Music("musica1");
        var script = Make("Script");
        script.AddComponent<AudioSource>();
        var main = script.AddComponent<Main>();
        main.explosion = Clip("explosion");
        main.grito = Clip("grito");
        main.pedoRisa = Clip("pedo_risa");
        main.botonClick = Clip("boton_click");
        main.cash = Clip("cash");
        // Main receives the music both as a bare clip and as the source that plays it.
        main.musica1 = music.clip;
        main.audioSourceMusic = music;
        // These four clips are the ones a test expects as "sonido1" to "sonido4" when a falling
        // figure is tapped.
        main.sonidos = new[] { Clip("sonido1"), Clip("sonido2"), Clip("sonido3"), Clip("sonido4") };
        main.fondoDialogo = new Texture();
        main.prefabGlobo = Balloon();
        main.prefabRegalo = Gift();
        main.nube = Cloud();
        main.explotar = Explosion();
        main.dialog_prefab = Dialog();
        // Each shadow label sits 2 units right and 2 units down from its main label. The tests
        // expect both labels to carry the same text.
        Label("Score", 100, 770);
        Label("Score_shadow", 102, 768);
        Label("Score_lost", 100, 730);
        Label("Score_lost_shadow", 102, 728);
        Label("Level", 240, 770).text = "Level 1";
        Label("Level_shadow", 242, 768).text = "Level 1";
        Label("Ad_advice", 240, 600);
        Label("Ad_advice_shadow", 242, 598);
        // The tests read this Animator's Show_new_level bool to detect a level up.
        Make("Panel_level_up", 240, 400).AddComponent<Animator>();
        var sound = Make("Sound").AddComponent<Sound>();
        sound.sound_on_texture = new Sprite { name = "sound_on" };
        sound.sound_off_texture = new Sprite { name = "sound_off" };
        // The button is parented to the Sound object at world position (440, 770). Only the Button
        // is kept; its label is dropped.
        sound.sound_button = Button("Button_sound", 440, 770, sound.transform).button;
    }

    static void GpgsTest()
    {
        Camera();
        Make("GoogleGPGSTest").AddComponent<GoogleGPGSTest>();
        var board = Make("LeaderBoard").AddComponent<LeaderBoard>();
        // The named argument skips the parent, so the button stays at the root. A click calls
        // LeaderBoard.ReportScore directly.
        Button("Button_report_score", 240, 60, text: "Report score").button.onClick.AddListener(board.ReportScore);
    }

    /// <summary>A balloon whose own z axis points down, with its figure hanging upright below it.</summary>
    static GameObject Balloon()
    {
        var balloon = Engine.Prefab("Globo");
        balloon.tag = "Globo";
        balloon.transform.rotation = Quaternion.Euler(90, 0, 0);
        Solid(balloon, 60, 80, "Globo");
        balloon.AddComponent<Globo>();
        // Make passes a world position. With the balloon at the origin, the figure's local
        // position becomes (0, 0, 70), which is 70 along the balloon's own z axis; the 90° x
        // rotation turns that axis to point down. The parent setter also keeps the figure's world
        // rotation (identity), so the figure stays upright.
        var figure = Make("Marciano", 0, -70, 0, balloon.transform);
        figure.tag = "Mascota";
        Solid(figure, 40, 50, "Cuerpo");
        figure.AddComponent<Animator>();
        figure.AddComponent<AudioSource>();
        figure.AddComponent<DestruirMarcianoFuera>().paraguasSound = Clip("paraguas");
        // The umbrella starts inactive; a test expects it to show shortly after its balloon is
        // popped.
        Make("Paraguas", 0, -40, 0, figure.transform).SetActive(false);
        return balloon;
    }

    static GameObject Gift()
    {
        var gift = Engine.Prefab("Regalo");
        gift.tag = "Regalo";
        Solid(gift, 50, 50, "Regalo");
        gift.AddComponent<DestruirRegaloFuera>();
        // The points text starts 40 above the gift and inactive. A test expects it to be detached
        // and shown with "+points" once the gift is tapped.
        var points = Make("Puntos", 0, 40, 0, gift.transform);
        points.AddComponent<TextMesh>();
        Body(points, 40, 20, "Puntos");
        points.AddComponent<PuntoRegalo>();
        points.AddComponent<DestroyOnBecameInvisible>();
        points.SetActive(false);
        return gift;
    }

    static GameObject Cloud()
    {
        var cloud = Engine.Prefab("Nube");
        cloud.tag = "Nube";
        // A cloud gets only a renderer and no BoxCollider, so Physics.Raycast never lets a tap hit
        // it.
        Body(cloud, 120, 60, "Nube");
        cloud.AddComponent<ParticleEmitter>();
        cloud.AddComponent<DestruirNubeFuera>();
        return cloud;
    }

    static GameObject Explosion()
    {
        var explosion = Engine.Prefab("Explosion");
        explosion.AddComponent<ParticleSystem>();
        // The stub ParticleSystem has a default duration of 1. Its isStopped therefore turns true
        // one second after a copy is activated.
        explosion.AddComponent<DestruirAlTerminar>();
        return explosion;
    }

    static GameObject Dialog()
    {
        var dialog = Engine.Prefab("Dialog");
        var panel = Make("Panel", 240, 400, 0, dialog.transform);
        panel.AddComponent<Animator>();
        Label("Text", 240, 450, panel.transform);
        var input = Make("InputField", 240, 400, 0, panel.transform);
        input.AddComponent<InputField>();
        Label("Placeholder", 240, 400, input.transform);
        Button("Positive_button", 240, 340, panel.transform, "OK");
        return dialog;
    }

    /// <summary>The parent comes first, so that a prefab's children stay out of the scene.</summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        // The position is set after the parent, so x, y and z are world values that the setter
        // converts into local ones.
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static GameObject Camera()
    {
        // The camera sits at z -10, so ScreenPointToRay starts rays there, and only colliders at z
        // of at least -10 can be hit.
        var camera = Make("Main Camera", 240, 400, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static void Body(GameObject g, float width, float height, string material)
    {
        var body = g.AddComponent<Renderer>();
        body.size = new Vector3(width, height, 1);
        // This renames the single default material.
        body.materials[0].name = material;
    }

    static void Solid(GameObject g, float width, float height, string material)
    {
        Body(g, width, height, material);
        // The collider matches the drawn size, so the tappable box is exactly the visible box.
        g.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
    }

    static Text Label(string name, float x, float y, Transform parent = null) => Make(name, x, y, 0, parent).AddComponent<Text>();

    static (Button button, Text text) Button(string name, float x, float y, Transform parent = null, string text = "")
    {
        var g = Make(name, x, y, 0, parent);
        g.AddComponent<Image>();
        // The label sits at the button's own x and y as its child, so its text is centred on the
        // button.
        var label = Label("Text", x, y, g.transform);
        label.text = text;
        return (g.AddComponent<Button>(), label);
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AudioSource Music(string clip)
    {
        var music = Make("Music").AddComponent<AudioSource>();
        music.clip = Clip(clip);
        return music;
    }

    static void Strings() => Make("Strings").AddComponent<XmlLector>().strings = StringsFile();

    /// <summary>
    /// File.ReadAllText throws if Strings.xml is missing. Each call reads the file again and
    /// returns a new TextAsset.
    /// </summary>
    static TextAsset StringsFile() => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Strings.xml")));
}
