/*
 * References to UI objects that other scripts look up by finding this component.
 */
using UnityEngine;

public class UI_ElementHolder : MonoBehaviour
{
    public GameObject   TextBuff;
    public GameObject   KillNotif;
    public GameObject   KO;
    public countDown    ctd;

}
