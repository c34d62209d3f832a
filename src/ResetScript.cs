/*
 * Restarts the race by calling Principal.OneIniciado on principalObject.
 */
using UnityEngine;

public class ResetScript : MonoBehaviour {

    public GameObject principalObject;

    public void resetScene()
    {
        principalObject.GetComponent<Principal>().OneIniciado();
        
    }
}
