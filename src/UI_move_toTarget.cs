/*
 * Moves a UI element toward the countdown object's position along an animation curve. It then
 * plays "onMoveEnd" and disables itself.
 */
using UnityEngine;

public class UI_move_toTarget : MonoBehaviour
{
    Vector3 zeroPostion;
    Vector3 derta;
    public AnimationCurve _curve;
    public float time;

    float timePass;

    // Use this for initialization
    void Start()
    {
        timePass = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // timePass is zero only before the first frame adds time, so the start and offset are
        // taken once.
        if (timePass == 0)
        {
            zeroPostion = transform.position;
            Transform target = GameObject.Find("PlayerEvent").GetComponent<UI_ElementHolder>().ctd.transform;
            derta = target.position - zeroPostion;
        }

        timePass += Time.deltaTime;

        // With time = 2 and 1 s elapsed, the curve is sampled at 0.5, and the result scales the
        // offset.
        float t = _curve.Evaluate(timePass / time);
        transform.position = zeroPostion + derta * t;

        // Needs the curve to return exactly 1; otherwise the motion never ends.
        if (t == 1)
        {
            GetComponent<Animation>().Play("onMoveEnd");
            enabled = false;
        }
    }
}
