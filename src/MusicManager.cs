using UnityEngine;
/// <summary>
/// Holds no behaviour; the instance field is never assigned.
/// </summary>
public class MusicManager : MonoBehaviour 
{
	private static MusicManager mInstance=null;
	
	void Awake()
	{
	}
	void Start()
	{
	
	}
	
	void Update()
	{

	}
}
