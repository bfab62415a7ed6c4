/*
 * Prints the angle in degrees between two objects' forward directions when the test flag is set.
 */
using UnityEngine;

public class testJiaodu : MonoBehaviour {

    public GameObject me;
    public GameObject other;

 
    public bool test = false;
    public void Test()
    {
        float product = Vector3.Dot(me.transform.forward, other.transform.forward);
        // Both forwards are unit vectors, so the dot is a cosine: 0 gives 90°, 1 gives 0°.
        float ableAngle = Mathf.Acos(product) * Mathf.Rad2Deg;

        print(ableAngle);
    }

    void Update()
    {
        if (test)
        {
            Test();
            // Clearing the flag makes each set run exactly once.
            test = false;
        }
    }
}
