using UnityEngine;

/// <summary>
/// A level's dragon that GUI_Controller switches off on pause and on again on resume; its own
/// behaviour is not part of these scripts.
/// </summary>
public class ChaosDragon2 : MonoBehaviour
{
}
