using UnityEngine;
using System;

public class JukeBox : MonoBehaviour 
{
    public AudioClip[] TrackList;  // list of audio clips
    
    void Awake()
    {
    	// pick a random sound from the list and play it
    	int RandomIndex = UnityEngine.Random.Range(0,TrackList.Length);
    	GetComponent<AudioSource>().clip = TrackList[RandomIndex];
    	GetComponent<AudioSource>().Play();
    }
}
