// The example's own scene views: they play the game's scene objects that the presenters are handed,
// and report each call they receive with its argument.
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using ST.Stage.ApplicationBusinessRules;
using ST.Stage.InterfaceAdapters;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// These classes only report what they are called with; none keeps the data it gets except the
    /// factory, which keeps its last location log text.
    /// </summary>
    public class SceneTransitionTool : ISceneTransitionTool
    {
        /// <summary>
        /// Called with the member's name and its argument on every call; the example prints through
        /// it.
        /// </summary>
        private readonly Action<string, object> _report;

        public SceneTransitionTool(Action<string, object> report)
        {
            _report = report;
        }

        public async UniTask Transition(StageTransitionData stageTransitionData)
        {
            _report(nameof(Transition), stageTransitionData);
            // The short delay makes the awaited task finish later rather than at once.
            await UniTask.Delay(10);
        }

        public void AvoidStageUnableToClickObject(CancellationToken cancellationToken)
        {
            _report(nameof(AvoidStageUnableToClickObject), cancellationToken);
        }
    }

    public class SceneTransitionToolWithPrefab : ISceneTransitionToolWithPrefab
    {
        public Transform Parent { get; } = new Transform();

        public Transform Transform { get; } = new Transform();

        /// <summary>
        /// Starts at intensity 1, so a later fade shows as a drop from 1.
        /// </summary>
        public Light DirectionLight { get; } = new Light { intensity = 1 };
    }

    public class SceneTransitionViewsFactory : ISceneTransitionViewsFactory
    {
        private readonly Action<string, object> _report;

        public SceneTransitionViewsFactory(Action<string, object> report)
        {
            _report = report;
        }

        /// <summary>
        /// The last location log text made, hidden until the presenter shows it.
        /// </summary>
        public GameObject LocationLogText { get; private set; }

        public IAimingView Create(GameObject aimingView, Transform parent)
        {
            // The aiming view and the parent go to the callback as one tuple argument; the new
            // view shares the same callback.
            _report(nameof(Create), (aimingView, parent));
            return new AimingView(_report);
        }

        public GameObject CreateLocationLogText(Transform parent)
        {
            _report(nameof(CreateLocationLogText), parent);
            // Each call replaces the kept object, so only the last text made can be checked; it
            // starts inactive, so activeSelf being true later shows the caller turned it on.
            LocationLogText = new GameObject();
            LocationLogText.SetActive(false);
            return LocationLogText;
        }
    }

    public class AimingView : IAimingView
    {
        private readonly Action<string, object> _report;

        public AimingView(Action<string, object> report)
        {
            _report = report;
        }

        public async UniTask Initialize(PlayerAttackData playerAttackData)
        {
            _report(nameof(Initialize), playerAttackData);
            await UniTask.Delay(10);
        }

        public async UniTask EnableAimingBeam()
        {
            _report(nameof(EnableAimingBeam), null);
            await UniTask.Delay(10);
        }
    }
}
