using UnityEngine;

namespace ST.Sounds.Domain
{
    /// <summary>
    /// Keeps the background music playing.
    /// </summary>
    public class BackGroundMusicManager
    {
        private readonly AudioSource _audioSource;

        public BackGroundMusicManager(AudioSource audioSource)
        {
            _audioSource = audioSource;
        }

        /// <summary>
        /// Puts the music's source under <paramref name="parent"/> and starts it.
        /// </summary>
        public void OnStartManageBGM(Transform parent)
        {
            _audioSource.transform.parent = parent;
            _audioSource.Play();
        }
    }
}
