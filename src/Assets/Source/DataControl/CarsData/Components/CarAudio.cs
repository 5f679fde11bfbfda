/*
 * Groups one car's sounds, each as an AudioSource with its AudioClip: engine, skid, gear shift,
 * crash and hit. It is serializable so the pairs can be set in the Unity inspector.
 */
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    [System.Serializable]
    public struct CarAudio
    {
        public AudioSource engineSource;
        public AudioClip engineSoundClip;
        public AudioSource skidSource;
        public AudioClip skidSoundClip;
        public AudioSource gearBoxSource;
        public AudioClip gearShiftSoundClip;
        public AudioSource crashSoundSource;
        public AudioClip crashSoundClip;
        public AudioSource hitSoundSource;
        public AudioClip hitSoundClip;

    }
}
