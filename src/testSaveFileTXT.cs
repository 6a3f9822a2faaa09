using UnityEngine;
using System;
using Object = UnityEngine.Object;
/// <summary>
/// Component with no fields or logic, only an empty constructor.
/// </summary>
public class testSaveFileTXT : MonoBehaviour
{
    public testSaveFileTXT()
    {
	}
}
