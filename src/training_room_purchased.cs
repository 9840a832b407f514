/*
 * Shows either ai or training_room_not_purchased once at startup, depending on the PlayerPrefs
 * value course_code_accepted.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class training_room_purchased : MonoBehaviour
{

    //Action to take if course purchased
    public GameObject training_room_not_purchased;
    public GameObject ai;

    public virtual void Start()
    {
        // GetInt returns 0 for a missing key, so only a stored 1 counts as accepted.
        if (PlayerPrefs.GetInt("course_code_accepted") == 1)
        {
            ai.SetActive(true);
            training_room_not_purchased.SetActive(false);
        }
        else
        {
            ai.SetActive(false);
            training_room_not_purchased.SetActive(true);
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
