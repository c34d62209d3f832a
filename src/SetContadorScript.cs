using UnityEngine;

public class SetContadorScript : MonoBehaviour {
    private ContadorScript CTS;
    public GameObject carPlayer;


    /// <summary>
    /// Sets the flag ContadorScript polls to start the timer, and returns car control.
    /// </summary>
    public void setCountDownNow()
    {
        CTS = GameObject.Find("GameManager").GetComponent<ContadorScript>();
        CTS.counterDownDone = true;
        carPlayer.GetComponent<RCCCarControllerV2>().canControl = true;
    }


}
