/*
 * Tracks one lap. Each trigger tagged "WayPoint" plays this object's sound, hides that waypoint
 * and adds one to currentWaypoint. A trigger tagged "Llegada" makes the "GameManager" Principal
 * report success only when exactly totalWayPoints were passed, and failure otherwise.
 * Principal.ResetWayPoints sets the count back to zero and shows the waypoints again.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public GameObject posicionDePartida;
	public GameObject posicionDeLlegada;

	public GameObject[] waypointsRuta;

    private Principal principal;
    public int currentWaypoint;
    private int totalWayPoints = 7;

    AudioSource soundSalida;
    AudioSource soundLlegada;
    // Use this for initialization
    void Start() {

        soundLlegada = GameObject.Find("Podio").GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter (Collider col){

		
		if (col.gameObject.tag == "Llegada") {

            Debug.Log("Ingresa al collider");
            principal = GameObject.Find("GameManager").GetComponent<Principal>();

            // This needs an exact match, so 6 of 7 waypoints fails.
            if (currentWaypoint == totalWayPoints)
            {
                principal.OneCompletado();
                soundLlegada.Play();
            }
            else
            {
                Debug.Log("--*-*-*-*---**************************************************************************"+currentWaypoint);
                principal.OneFailWaypoints();
            }
            col.gameObject.SetActive(false);
		}

        if (col.gameObject.tag == "WayPoint")
        {
            GetComponent<AudioSource>().Play();

            // A hidden waypoint cannot fire again, so each one counts once per lap.
            col.gameObject.SetActive(false);
            currentWaypoint++;
        }
    }
	
}
