using UnityEngine;

public class ZwillingePile : MonoBehaviour
{
}
