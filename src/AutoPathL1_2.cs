using UnityEngine;

public class AutoPathL1_2 : MonoBehaviour
{
}
