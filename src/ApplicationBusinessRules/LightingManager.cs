using System;
using System.Diagnostics;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace ST.Stage.ApplicationBusinessRules
{
    /// <summary>
    /// Applies a stage's lighting and fades its directional light.
    /// </summary>
    public class LightingManager
    {
        private const int FadeMilliseconds = 1000;
        private const int FrameMilliseconds = 16;

        public void Play(StageLightingData stageLightingData)
        {
            RenderSettings.ambientIntensity = stageLightingData.ambientIntensity;
        }

        public void SetUpLightingSceneByAtmosphere(Transform lightTransform, StageLightingData atmosphere)
        {
            lightTransform.eulerAngles = atmosphere.lightEulerAngles;
            Play(atmosphere);
        }

        /// <summary>
        /// Moves the light's intensity linearly from <paramref name="from"/> to <paramref name="to"/> over a second,
        /// a frame at a time, ending exactly at <paramref name="to"/>.
        /// </summary>
        public async UniTask InterpolateDirLightIntensityByTime(Light light, float from, float to, CancellationToken cancellationToken)
        {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < FadeMilliseconds)
            {
                await UniTask.Delay(FrameMilliseconds, cancellationToken: cancellationToken);
                light.intensity = from + (to - from) * Math.Min(clock.ElapsedMilliseconds / (float)FadeMilliseconds, 1f);
            }
            light.intensity = to;
        }
    }
}
