/*
 * Gathers the AudioSource components on this object into static fields when Start runs, so any
 * code can play or stop a sound without holding a reference. Slots are filled by fixed position,
 * so the component order on the GameObject must be the 16 named sounds first, then one source for
 * each entry of piccNames, in the same order. stopMusic halts the longer tracks, and playPicc
 * finds a piccolo note by its name.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public static AudioSource drums, fanfare, nfos, whistle, gameover, noteD, noteC, noteBflat, noteF;
    public static AudioSource piccNoteBflat, piccNoteB, piccNoteC, nittanyLion, almaMater, snareDrum, trombone;
    public static AudioSource[] picc;
    public static String[] piccNames;

	// Use this for initialization
	void Start () {
        piccNames = new string[] {"As3", "As7", "As8", "B3", "C3", "C7", "C11", "C14", "C16", "C27", "Cs3", "Cs7", "D3", "D7", "D14", "D28", "Ds3", "Ds6", "Ds7", "Ds14", "F3", "F7", "F15", "Fs3", "G3", "G7", "G34", "Gs10"};
        Component[] sources = this.GetComponents(typeof(AudioSource));
        drums = sources[0] as AudioSource;
        fanfare = sources[1] as AudioSource;
        nfos = sources[2] as AudioSource;
        whistle = sources[3] as AudioSource;
        gameover = sources[4] as AudioSource;
        noteD = sources[5] as AudioSource;
        noteC = sources[6] as AudioSource;
        noteBflat = sources[7] as AudioSource;
        noteF = sources[8] as AudioSource;
        piccNoteBflat = sources[9] as AudioSource;
        piccNoteB = sources[10] as AudioSource;
        piccNoteC = sources[11] as AudioSource;
        nittanyLion = sources[12] as AudioSource;
        almaMater = sources[13] as AudioSource;
        snareDrum = sources[14] as AudioSource;
        trombone = sources[15] as AudioSource;
        picc = new AudioSource[piccNames.Length];
        for (int i=0; i<picc.Length; i++) {
            // Names are 28, so the piccolo sources run from 16 to 43; an object with fewer than 44
            // AudioSources throws here.
            picc[i] = sources[16+i] as AudioSource;
        }
    }

    /// <summary>
    /// The static fields are set only in Start, so calling this earlier hits null references. The
    /// whistle and note sources are not stopped.
    /// </summary>
    public static void stopMusic() {
        if (drums.isPlaying) {
            drums.Stop();
        }

        if (fanfare.isPlaying) {
            fanfare.Stop();
        }

        if (nfos.isPlaying) {
            nfos.Stop();
        }

        if (nittanyLion.isPlaying) {
            nittanyLion.Stop();
        }

        if (almaMater.isPlaying) {
            almaMater.Stop();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// piccNames[i] and picc[i] share an index, so the name's position picks the source. Matching
    /// is exact and case-sensitive; an unknown name only logs.
    /// </summary>
    public static void playPicc(String pitch) {
        for (int i=0; i<piccNames.Length; i++) {
            if (piccNames[i] == pitch) {
                picc[i].Play();
                return;
            }
        }

        Debug.Log("wrong picc pitch: " + pitch);
        return;
    }
}
