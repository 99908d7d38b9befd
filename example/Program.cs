// The host: builds the scenes, plays typed commands and prints the state.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

bool quit = false;
// Application.Quit raises quitting, so after "click Quit" the loop below stops without reading
// another line.
Application.quitting += () => quit = true;
// Engine.Load runs a scene's builder after clearing the old objects, then sends Awake and OnEnable
// to the active ones.
Engine.scenes["Menu"] = () =>
{
    var menu = new GameObject("Menu").AddComponent<Menu>();
    NewButton("Play", null, menu.Playgame);
    NewButton("Quit", null, menu.QuitGame);
};
Engine.scenes["FinalV2"] = BuildLevel;
// timeScale is static, so this clears a pause left by an earlier run of this entry point in the
// same process, as each test makes.
Time.timeScale = 1;
// LoadScene only records the name; Frame(0) then builds the menu and runs Start, so its buttons
// exist before any command.
SceneManager.LoadScene("Menu");
Engine.Frame(0);
// An unknown first word, or an empty line that splits to one empty word, makes Host.Do return
// null, and the unknown-command message is printed.
for (string line; !quit && (line = Console.ReadLine()) != null;)
    Console.WriteLine(Host.Do(line.Split(' ')) ?? "Unknown command: " + line);

// The player starts at the origin with the book 2 ahead on z, the notes at x 2 and the frame at x
// -2.
static void BuildLevel()
{
    var player = new GameObject("Player") { tag = "Player" };
    player.AddComponent<CharacterController>();
    player.AddComponent<PlayerMovement>();
    // 1 << 6 = 64 selects layer 6, the layer that NewInteractable gives interactable objects.
    SetField(player.AddComponent<Interaction>(), "interactableLayer", new LayerMask { value = 1 << 6 });
    var mortPerso = player.AddComponent<MortPerso>();
    mortPerso.checkpoint = new GameObject("Start").transform;
    mortPerso.EcranMort = New("DeathCanvas", active: false);
    mortPerso.AIMovement2 = New("Enemy", z: 9).AddComponent<AIMovement2>();
    var spawnerSpritePas = player.AddComponent<SpawnerSpritePas>();
    spawnerSpritePas.tracePas = new GameObject("TracePas");
    // Out of Engine.objects it is never updated or counted; State counts only the TracePas(Clone)
    // copies as footprints.
    Engine.objects.Remove(spawnerSpritePas.tracePas); // a prefab
    spawnerSpritePas.player = player.transform;
    spawnerSpritePas.offset = new Vector3(0, 0.01f, 0);

    var book = NewInteractable("Book", 0, 2).AddComponent<InteractableBook>();
    book.bookInteraction = New("BookCanvas", active: false);
    var notes = NewInteractable("Notes", 2, 0);
    notes.AddComponent<SpriteRenderer>();
    var interactableNotes = notes.AddComponent<InteractableNotes>();
    interactableNotes.spriteToDisable = notes.AddComponent<SpriteToDisable>();
    interactableNotes.bookInteraction = New("NotesCanvas", active: false);
    var frame = NewInteractable("Frame", -2, 0);
    // State reports the hinge's heading as the frame's turn.
    frame.transform.parent = new GameObject("FrameHinge").transform;
    var finalFrame = frame.AddComponent<FinalFrame>();
    finalFrame.SansLivre = ["Sans livre 1", "Sans livre 2"];
    finalFrame.AvecLivre = ["Avec livre 1", "Avec livre 2", "Avec livre 3"];
    finalFrame.interactableBook = book;
    finalFrame.TMP = frame.AddComponent<TextMeshPro>();

    var checkpoint = New("Checkpoint", z: -5);
    checkpoint.tag = "Checkpoint";
    checkpoint.AddComponent<Checkpoint>();
    checkpoint.AddComponent<SphereCollider>().isTrigger = true;
    var ambiance = new GameObject("Ambiance");
    ambiance.AddComponent<AudioSource>();
    ambiance.AddComponent<bruit_ambiant>().sounds = [new AudioClip { name = "Vent" }, new AudioClip { name = "Pas" }];
    var pauseMenuScript = new GameObject("PauseMenu").AddComponent<PauseMenuScript>();
    var pauseMenu = New("PauseCanvas", active: false);
    SetField(pauseMenuScript, "pauseMenu", pauseMenu);
    NewButton("Continue", pauseMenu, pauseMenuScript.Continue);
    NewButton("Home", pauseMenu, pauseMenuScript.Home);
}

static GameObject New(string name, float x = 0, float y = 0, float z = 0, bool active = true) =>
    new(name) { transform = { position = new Vector3(x, y, z) }, activeSelf = active };

static GameObject NewInteractable(string name, float x, float z)
{
    var interactable = New(name, x, 0.7f, z);
    interactable.layer = 6;
    interactable.AddComponent<SphereCollider>();
    return interactable;
}

// A button under an inactive canvas is inactive in hierarchy, so the click command, through
// GameObject.Find, misses it until the canvas opens.
static void NewButton(string name, GameObject parent, Action onClick) =>
    new GameObject(name) { transform = { parent = parent?.transform } }.AddComponent<Button>().onClick.AddListener(onClick);

// As Unity's loader sets a [SerializeField] field.
static void SetField(object script, string field, object value) =>
    script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

public static class Host
{
    /// <summary>
    /// At 1/16 = 0.0625 s per frame, 16 frames make one second.
    /// </summary>
    const float frameTime = 1 / 16f;

    // Plays a command; a move is fed to the player each frame, as by its controller.
    public static string Do(params string[] word)
    {
        float seconds = frameTime;
        Vector2? move = null;
        switch (word[0])
        {
            // pressed is cleared at the end of the next Frame, so a key counts for exactly one
            // frame.
            case "escape": Engine.pressed.Add(KeyCode.Escape); break;
            case "e": Engine.pressed.Add(KeyCode.E); break;
            case "click": GameObject.Find(word[1])?.GetComponent<Button>().onClick.Invoke(); break;
            case "turn": Player().rotation *= Quaternion.Euler(0, float.Parse(word[1]), 0); break;
            case "die": Engine.Active<MortPerso>()[0].Mort(); break;
            case "wait": seconds = float.Parse(word[1]); break;
            case "move": (move, seconds) = (new(float.Parse(word[1]), float.Parse(word[2])), float.Parse(word[3])); break;
            default: return null;
        }
        // Starting half a frame in rounds seconds to the nearest frame count despite float error:
        // wait 0.5 runs 8 frames, and a key press runs 1.
        for (float time = frameTime / 2; time < seconds; time += frameTime)
        {
            Engine.Frame(frameTime);
            if (move is Vector2 input)
                Engine.Active<PlayerMovement>()[0].ProcessMove(input);
        }
        return State();
    }

    /// <summary>
    /// The list pattern matches exactly one active FinalFrame, so the player, canvas, frame and
    /// other parts appear only in the level.
    /// </summary>
    static string State() => $"{Engine.scene} | cursor {Cursor.lockState} | time {Time.timeScale}"
        + (Engine.Active<FinalFrame>() is not [var frame] ? "" : $" | player {Player().position} heading {Heading(Player())}"
            + $" | canvases {string.Join(",", Engine.objects.Where(o => o.activeInHierarchy && o.name.EndsWith("Canvas")).Select(o => o.name))}"
            + $" | frame \"{frame.TMP.text}\" turn {Heading(frame.transform.parent)}"
            + $" | respawn {Engine.Active<MortPerso>()[0].checkpoint.gameObject.name}"
            + $" | footprints {Engine.objects.Count(o => o.name == "TracePas(Clone)")}"
            + $" | sounds {Engine.Active<AudioSource>()[0].played.Count}");

    static Transform Player() => GameObject.FindGameObjectWithTag("Player").transform;
    /// <summary>
    /// Degrees about y from +z toward +x: forward (0,0,1) gives 0, and after turn 90 forward
    /// (1,0,0) gives 90.
    /// </summary>
    static float Heading(Transform transform) => MathF.Round(MathF.Atan2(transform.forward.x, transform.forward.z) * 180 / MathF.PI);
}
