using UnityEngine;

public class playerauto_L4 : MonoBehaviour
{
	public static bool tailTrigger;
}
