using UnityEngine;
using System.Collections;

public class PantallaEspera : MonoBehaviour {

    public GameObject pantalla1; //El primer panel
    public GameObject pantalla2; //El segundo panel

    // Use this for initialization
    void Start () {

        Debug.Log(string.Format("Start time = {0}", Time.time));

        // StartCoroutine returns at the first yield, so the next log prints before the panel swap.
        StartCoroutine("CreaIEspera");
        Debug.Log(string.Format("Time before call CreaIEspera = {0}", Time.time));

    }

    /// <summary>
    /// Swaps the first panel for the second five seconds after Start; runs once.
    /// </summary>
    IEnumerator CreaIEspera()
    {
        yield return new WaitForSeconds(5);

        Debug.Log(string.Format("Ahora si", Time.time));

        pantalla1.SetActive(false);
        pantalla2.SetActive(true);

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
