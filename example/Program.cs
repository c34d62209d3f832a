// Plays Unity's part: builds the race scene and turns typed lines into the engine's events.
using System;
using System.Linq;
using Elnovex;
using UnityEngine;
using UnityEngine.UI;

Scene.Build();
string line;
// Reads typed lines until the game quits, loads another level or input ends; each line runs at
// least one frame, so whatever the game does in reply is visible before the next line.
while (!Application.quit && Application.loadedLevelName == null && (line = Console.ReadLine()) != null)
    Scene.Type(line);
// Loading a level clears every object, so the process ends here and reports the level name and the
// score kept in Principal's static field.
if (Application.loadedLevelName != null)
    Console.WriteLine("Nivel " + Application.loadedLevelName + ", userScore " + Principal.userScore);

/// <summary>
/// Holds the objects the scene wires up so that Type and the tests can reach them directly instead
/// of searching for them by name.
/// </summary>
public static class Scene
{
    public static Principal principal;
    public static ContadorScript contador;
    public static PantallaEspera espera;
    public static PopupManager popup;
    public static GameObject car;

    static GameObject Add(string name, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    static Text Label(string name) => Add(name).AddComponent<Text>();

    /// <summary>Builds the race scene afresh and runs its first frame.</summary>
    public static void Build()
    {
        // Empties the objects and pending coroutines of any earlier build, so each rebuild starts
        // from an empty world.
        Engine.Clear();
        var timer = Add("GameTimer");
        timer.AddComponent<STK_Timer>();

        car = Add("Rhino");
        car.AddComponent<PlayerControl>();
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        Add("Podio").AddComponent<AudioSource>();

        var puntos = Add("PuntosDeControl");
        // Creates eight checkpoints in order, Punto1 to Punto7 and then Llegada, all under one
        // parent; only Llegada gets its own tag.
        foreach (var name in Enumerable.Range(1, 7).Select(i => "Punto" + i).Append("Llegada"))
        {
            var punto = Add(name);
            punto.tag = name == "Llegada" ? "Llegada" : "WayPoint";
            punto.AddComponent<Collider>();
            punto.transform.SetParent(puntos.transform);
        }

        // The countdown starts inactive, so none of its behaviours get Start or Update until
        // something activates it; the "cuenta" line is ignored until then.
        var cuenta = Add("Contador", false);
        cuenta.AddComponent<Animator>();
        cuenta.AddComponent<SetContadorScript>().carPlayer = car;
        var partida = Add("Partida").transform;
        partida.position = new Vector3 { z = -10 };

        var manager = Add("GameManager");
        // AddComponent runs Awake at once, before the fields below are set, so only Start, which
        // runs in the first frame, sees them assigned.
        principal = manager.AddComponent<Principal>();
        principal.gameTimer = timer;
        principal.primeraPantalla = Add("PrimeraPantalla");
        principal.segundaPantalla = Add("SegundaPantalla", false);
        contador = manager.AddComponent<ContadorScript>();
        contador.gameTimer = timer;
        contador.elContador = cuenta;
        contador.carPlayer = car;
        contador.posicionPartida = partida;

        espera = Add("PantallaEspera").AddComponent<PantallaEspera>();
        espera.pantalla1 = Add("Pantalla1");
        espera.pantalla2 = Add("Pantalla2", false);
        Add("BotonReiniciar").AddComponent<ResetScript>().principalObject = manager;

        popup = Add("PopupManager").AddComponent<PopupManager>();
        popup.popup = Add("Popup", false);
        popup.message = Label("Mensaje");
        popup.buttons = new[] { Label("Boton0"), Label("Boton1") };
        // The first frame runs Start and then Update on every behaviour of an active object.
        Engine.Frame();
    }

    /// <summary>Turns one typed line into its host event, then runs one frame.</summary>
    public static void Type(string line)
    {
        // Splitting into at most two parts keeps the rest of the line, spaces included, as one
        // argument, so "pasa Punto1" gives "Punto1"; an empty line gives an empty command and is
        // reported as unknown.
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        int frames = 0;
        switch (words[0])
        {
            case "marca": principal.MarcaEncontrada(); break;
            case "perdida": principal.MarcaPerdida(); break;
            case "reiniciar": GameObject.Find("BotonReiniciar").GetComponent<ResetScript>().resetScene(); break;
            case "escape": Input.Press(KeyCode.Escape); break;
            // Presses a button only while the popup is shown and the index names a button that is
            // visible; otherwise the line falls through to the silent case below.
            case "boton" when popup.popup.active && int.TryParse(arg, out var n) && n >= 0 && n < popup.buttons.Length && popup.buttons[n].gameObject.active:
                popup.ButtonPressed(n); break;
            case "cuenta" when contador.elContador.active:
                contador.elContador.SendMessage("setCountDownNow"); break;
            // Find returns only active objects, so an unknown or hidden name gives null, and the
            // line is ignored, as it is while the car has no control.
            case "pasa" when car.GetComponent<RCCCarControllerV2>().canControl && GameObject.Find(arg)?.GetComponent<Collider>() is Collider col:
                car.SendMessage("OnTriggerEnter", col); break;
            case "esperar" when float.TryParse(arg, out var seconds):
                // The wait becomes a frame count at the fixed frame length; "esperar 1" asks for
                // about 1 / 0.02 = 50 frames.
                frames = (int)(seconds / Time.deltaTime); break;
            case "boton": case "cuenta": case "pasa": break;
            default: Console.WriteLine("Linea no conocida: " + line); break;
        }
        // The loop runs frames + 1 frames, so every line, even an unknown one, advances time by at
        // least one frame.
        for (int i = 0; i <= frames; i++) Engine.Frame();
        // After the frames, a visible popup is printed as its message followed by its shown
        // buttons in angle brackets.
        if (popup.popup.active)
            Console.WriteLine("[" + popup.message.text + "] " + string.Join(" ", popup.buttons.Where(b => b.gameObject.active).Select(b => "<" + b.text + ">")));
    }
}
