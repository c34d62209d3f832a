/*
 * Ends the countdown. It flags ContadorScript so that its Update starts the timer, then gives
 * control back to the car.
 */
using UnityEngine;

public class SetContadorScript : MonoBehaviour {
    private ContadorScript contador;
    public GameObject carPlayer;


    public void setCountDownNow()
    {
        contador = GameObject.Find("GameManager").GetComponent<ContadorScript>();
        contador.counterDownDone = true;
        carPlayer.GetComponent<RCCCarControllerV2>().canControl = true;
    }


}
