using UnityEngine;

public class petrolbehviorgeton_L2 : MonoBehaviour
{
}
