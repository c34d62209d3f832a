/*
 * Handles the pre-race countdown. iniciarContador shows the countdown object, replays its
 * "Contando" animation from frame zero, locks the car, resets and stops the timer, and puts the
 * car at the start pose. Update starts the timer once counterDownDone is set from outside.
 */
using UnityEngine;

public class ContadorScript : MonoBehaviour {
	
    public bool counterDownDone;
    public GameObject elContador;
    public GameObject gameTimer;
    public GameObject carPlayer;
    public Transform posicionPartida;

	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {

        // Hiding elContador makes this block run only once per countdown, even though the flag
        // stays true.
        if (counterDownDone && elContador.active)
        {
            elContador.SetActive(false);
            gameTimer.GetComponent<STK_Timer>().RestartTimer();
            gameTimer.GetComponent<STK_Timer>().StartTimer();
        }
    }

    public void iniciarContador()
    {
        // The flag is cleared first so Update does not restart the timer before the new countdown
        // finishes.
        counterDownDone = false;
        elContador.SetActive(true);
        elContador.GetComponent<Animator>().Play("Contando", -1, 0f);
        carPlayer.GetComponent<RCCCarControllerV2>().canControl = false;
        gameTimer.GetComponent<STK_Timer>().RestartTimer();
        gameTimer.GetComponent<STK_Timer>().StopTimer();
        carPlayer.transform.position = posicionPartida.position;
        carPlayer.transform.rotation = posicionPartida.rotation;
        // Velocities are zeroed so the car does not keep its momentum after being moved.
        carPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
        carPlayer.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }
}
