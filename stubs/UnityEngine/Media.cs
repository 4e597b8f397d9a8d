// Stand-in for Unity's Animator, ParticleSystem and AudioSource: the renderer and the speaker are
// not rebuilt, so playing only logs a line, and the host plays the part of the animation clips.
using System;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The clip the host set playing.</summary>
        public AnimationClip clip;
        /// <summary>Lets the host know of each trigger, as a clip's events would act on it.</summary>
        public Action<string> onTrigger;

        public void SetTrigger(string name)
        {
            Debug.Log($"{gameObject.name}: {name} animation");
            onTrigger?.Invoke(name);
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new[] { new AnimatorClipInfo { clip = clip } };
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log($"{name} particles");
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume, pitch;
        public bool loop;

        public void Play() => Debug.Log($"sound {clip.name}");
    }
}
