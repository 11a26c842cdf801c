/*
 * Collects ten inspector-assigned character arrays into a shared list.
 */
using UnityEngine;
using System.Collections;

public class FCharacterList : MonoBehaviour
{
	public GameObject[] character1;
	public GameObject[] character2;
	public GameObject[] character3;
	public GameObject[] character4;
	public GameObject[] character5;
	public GameObject[] character6;
	public GameObject[] character7;
	public GameObject[] character8;	
	public GameObject[] character9;
	public GameObject[] character10;
	/// <summary>
	/// Static, so the list outlives this component. Each Start appends all ten arrays in order, and
	/// a first Start leaves character1 to character10 at indexes 0 to 9.
	/// </summary>
	public static ArrayList charList = new ArrayList ();
	// Use this for initialization
	void Start ()
	{		
		charList.Add(character1);
		charList.Add(character2);
		charList.Add(character3);
		charList.Add(character4);		
		charList.Add(character5);
		charList.Add(character6);
		charList.Add(character7);
		charList.Add(character8);		
		charList.Add(character9);
		charList.Add(character10);
	}

	void Update ()
	{
	}
}
