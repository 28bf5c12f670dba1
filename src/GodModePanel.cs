using UnityEngine;

public class GodModePanel : MonoBehaviour
{
}
