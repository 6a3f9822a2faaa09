using UnityEngine;
/// <summary>
/// Component with no fields or logic.
/// </summary>
public class testSaveFileTXT : MonoBehaviour
{
}
