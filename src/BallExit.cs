using UnityEngine;
public class BallExit : MonoBehaviour
{
    public GameObject ballObject;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerExit(Collider other)
    {
        // Leaving the Map trigger flags the owning ball as exiting.
        if (other.gameObject.CompareTag("Map"))
        {
            Ball ball = ballObject.GetComponent<Ball>();
            ball.BallWillExit();
        }
    }
}
