using UnityEngine;

public class FakeHorseFinalRun_L1 : MonoBehaviour
{
}
