/*
 * Chooses at start which of two objects to show, based on a stored flag.
 */
using System;
using UnityEngine;

[Serializable]
public class wedding_room_purchased : MonoBehaviour
{
	public GameObject wedding_purchased;
	public GameObject wedding_not_purchased;

	public virtual void Start()
	{
		// Only the value 1 counts as purchased; a missing key reads as 0, so the unpurchased
		// object shows.
		if (PlayerPrefs.GetInt("wedding_room_accepted") == 1)
		{
			wedding_purchased.SetActive(true);
			wedding_not_purchased.SetActive(false);
		}
		else
		{
			wedding_purchased.SetActive(false);
			wedding_not_purchased.SetActive(true);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
