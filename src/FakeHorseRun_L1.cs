using UnityEngine;

public class FakeHorseRun_L1 : MonoBehaviour
{
}
