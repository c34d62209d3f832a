/*
 * Runs the game flow through popups. MarcaEncontrada switches screens and calls OneIniciado.
 * PlayerControl calls OneCompletado or OneFailWaypoints at the finish. Every popup button restarts
 * the countdown with ContadorScript.iniciarContador and resets the waypoints. OneCompletado also
 * saves the rounded time and can load the "FacebookLogin" scene. Pressing Escape quits.
 */
using UnityEngine;

using Elnovex;
using System;

using UnityEngine.UI;
public class Principal : MonoBehaviour {

    private ContadorScript contador;
    public GameObject gameTimer;
    public GameObject primeraPantalla;
    public GameObject segundaPantalla;
    PlayerControl ElPlayer;

    /// <summary>
    /// The field is static, so the saved time is still there after loading another scene.
    /// </summary>
    public static String userScore = string.Empty;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }
     

    public void OneIniciado()
    {
        PopupManager.instance.ShowPopup("Debes dar una vuelta completa recorriendo por todos los puntos de control.\n\nPresiona el boton cuando estes listo.", "¡A correr!", (int responseIndex) =>
        {

            contador = GameObject.Find("GameManager").GetComponent<ContadorScript>();
            contador.iniciarContador();
            ResetWayPoints();

        });
    }

    public void OneCompletado()
    {
        // The time is read before the restart in the callback resets the timer.
        float timeC = gameTimer.GetComponent<STK_Timer>().GetTimerValue();



        PopupManager.instance.ShowPopup("Felicidades completaste el recorrido \n\nEn: " + timeC.ToString("0.00")+" Segundos.", "Reiniciar", "Compartir Facebook", (int responseIndex) =>
        {

            contador = GameObject.Find("GameManager").GetComponent<ContadorScript>();
            contador.iniciarContador();
            ResetWayPoints();
			// The "0" format rounds, so 42.37 seconds becomes "42".
			userScore = timeC.ToString("0");

			// Index 1 is the second button, "Compartir Facebook". Any other index only restarts
			// the race.
			if(responseIndex == 1){
			
				Application.LoadLevel("FacebookLogin");
			
			}

        });

    }

    public void OneFailWaypoints()
    {
        Debug.Log("Entra aqui");
        PopupManager.instance.ShowPopup("No Completado.\n\nDebes pasar por todos los puntos de control.", "Reiniciar", (int responseIndex) =>
        {

            contador = GameObject.Find("GameManager").GetComponent<ContadorScript>();
            contador.iniciarContador();
            ResetWayPoints();

        });

    }

    void ResetWayPoints()
    {
        // This depends on the player object being named "Rhino".
        ElPlayer = GameObject.Find("Rhino").GetComponent<PlayerControl>();
        ElPlayer.currentWaypoint = 0;

        GameObject puntosControl = GameObject.Find("PuntosDeControl");
        // A transform loop visits only direct children, so only those waypoints are turned back
        // on.
        foreach (Transform _currentWayPoint in puntosControl.transform)
        {
            _currentWayPoint.gameObject.SetActive(true);

        }
    }


    public void MarcaEncontrada()
    {
        PopupManager.instance.ShowPopup("Marca Dakar Bolivia encontrada\n\n", "Siguiente", (int responseIndex) =>
        {              
            
            contador = GameObject.Find("GameManager").GetComponent<ContadorScript>();
            primeraPantalla.SetActive(false);
            segundaPantalla.SetActive(true);
            OneIniciado();

        });
    }

    public void MarcaPerdida()
    {
        primeraPantalla.SetActive(true);
        segundaPantalla.SetActive(false);

    }

}
