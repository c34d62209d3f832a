// Stand-in for the RCCCarControllerV2 car controller asset: only the flag the scripts set; it drives nothing.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl;
}
