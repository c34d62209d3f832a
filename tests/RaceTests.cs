/*
 * Drives the race scene through the same typed lines as the console program and checks the game's
 * visible state after each step. Each test starts from a fresh scene and then checks one route
 * through the game: the waiting screen, finding and losing the marker, the countdown, a completed
 * lap, a failed lap and quitting. Time moves only through the frames that each typed line runs, so
 * the waits are given in seconds and turned into frame counts by Scene.Type.
 */
using UnityEngine;
using Xunit;

// The stand-in keeps its world in static state, so all tests sit in this one class.
public class RaceTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so the constructor gives each test a newly
    /// built scene.
    /// </summary>
    public RaceTests() => Scene.Build();

    static void Type(params string[] lines)
    {
        foreach (var line in lines) Scene.Type(line);
    }

    static string Message => Scene.popup.message.text;
    static float TimerValue => Scene.contador.gameTimer.GetComponent<STK_Timer>().GetTimerValue();
    /// <summary>
    /// Passes the seven waypoints in order; "pasa Llegada" is typed separately so that tests can
    /// put steps in between.
    /// </summary>
    static readonly string[] Lap = { "pasa Punto1", "pasa Punto2", "pasa Punto3", "pasa Punto4", "pasa Punto5", "pasa Punto6", "pasa Punto7" };

    [Fact]
    public void WaitingScreenSwapsPanelsAfterFiveSeconds()
    {
        // About 225 frames of waiting stay below five seconds, and the next second of frames goes
        // past it.
        Type("esperar 4.5");
        Assert.True(Scene.espera.pantalla1.active);
        Type("esperar 1");
        Assert.False(Scene.espera.pantalla1.active);
        Assert.True(Scene.espera.pantalla2.active);
    }

    [Fact]
    public void MarkerFoundShowsInstructionsAndLostSwapsBack()
    {
        Type("marca");
        Assert.StartsWith("Marca Dakar Bolivia encontrada", Message);
        Type("boton 0");
        Assert.False(Scene.principal.primeraPantalla.active);
        Assert.True(Scene.principal.segundaPantalla.active);
        Assert.StartsWith("Debes dar una vuelta completa", Message);
        Type("perdida");
        Assert.True(Scene.principal.primeraPantalla.active);
        Assert.False(Scene.principal.segundaPantalla.active);
    }

    [Fact]
    public void CountdownHoldsCarAtStartUntilItEnds()
    {
        Scene.car.GetComponent<RCCCarControllerV2>().canControl = true;
        Scene.car.GetComponent<Rigidbody>().velocity = new Vector3 { x = 3 };
        // "pasa Punto1" comes while the car has no control, so it is ignored, and the waypoint
        // index is expected to stay at 0.
        Type("reiniciar", "boton 0", "pasa Punto1");
        var countdown = Scene.contador.elContador;
        Assert.True(countdown.active);
        Assert.Equal("Contando", countdown.GetComponent<Animator>().state);
        Assert.False(Scene.car.GetComponent<RCCCarControllerV2>().canControl);
        Assert.Equal(Scene.contador.posicionPartida.position, Scene.car.transform.position);
        Assert.Equal(Vector3.zero, Scene.car.GetComponent<Rigidbody>().velocity);
        Assert.Equal(0, TimerValue);
        Assert.Equal(0, Scene.car.GetComponent<PlayerControl>().currentWaypoint);

        // Ending the countdown and then running a second of frames should give control back and
        // leave the timer close to that second.
        Type("cuenta", "esperar 1");
        Assert.True(Scene.car.GetComponent<RCCCarControllerV2>().canControl);
        Assert.False(countdown.active);
        Assert.True(TimerValue > 0.9f);
    }

    [Fact]
    public void FullLapShowsTimeAndSharingKeepsRoundedScore()
    {
        // The early, out-of-order "pasa Punto3" checks that a stray checkpoint before the lap does
        // not stop the lap from counting.
        Type("marca", "boton 0", "boton 0", "cuenta", "pasa Punto3");
        Type(Lap);
        Type("esperar 3");
        // The time is read before the finish, and the popup is expected to show that same value
        // with two decimals.
        var time = TimerValue;
        Type("pasa Llegada");
        Assert.StartsWith("Felicidades completaste el recorrido", Message);
        Assert.Contains("En: " + time.ToString("0.00") + " Segundos.", Message);
        Assert.Equal(1, GameObject.Find("Podio").GetComponent<AudioSource>().plays);

        Type("boton 1");
        // The score is the lap time rounded to whole seconds as text; for example, a time of 3.62
        // gives "4".
        Assert.Equal(time.ToString("0"), Principal.userScore);
        Assert.Equal("FacebookLogin", Application.loadedLevelName);
    }

    [Fact]
    public void MissedCheckpointFailsAndRestartReopensTheRoute()
    {
        // Skipping Punto3 to Punto7 before reaching Llegada is expected to fail the lap, and the
        // restart has to accept a full lap afterwards.
        Type("marca", "boton 0", "boton 0", "cuenta", "pasa Punto1", "pasa Punto2", "pasa Llegada");
        Assert.StartsWith("No Completado", Message);
        Type("boton 0", "cuenta");
        Type(Lap);
        Type("pasa Llegada");
        Assert.StartsWith("Felicidades completaste el recorrido", Message);
    }

    [Fact]
    public void EscapeQuits()
    {
        Type("escape");
        Assert.True(Application.quit);
    }
}
