using UnityEngine;

public class AutoPath2_L3 : MonoBehaviour
{
}
