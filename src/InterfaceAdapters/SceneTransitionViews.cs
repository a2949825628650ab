/*
 * Contracts for the scene side of a stage transition. A tool runs the transition for given stage
 * data and accepts a cancellation token. A prefab exposes two transforms and a directional light.
 * A factory makes aiming views and location log text under a parent, and each aiming view offers
 * two awaitable steps.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using ST.Stage.ApplicationBusinessRules;
using UnityEngine;

namespace ST.Stage.InterfaceAdapters
{
    /// <summary>
    /// The scene views that SceneTransitionPresenter is handed; the game's scene objects implement them.
    /// </summary>
    public interface ISceneTransitionTool
    {
        UniTask Transition(StageTransitionData stageTransitionData);

        void AvoidStageUnableToClickObject(CancellationToken cancellationToken);
    }

    public interface ISceneTransitionToolWithPrefab
    {
        Transform Parent { get; }

        Transform Transform { get; }

        Light DirectionLight { get; }
    }

    public interface ISceneTransitionViewsFactory
    {
        IAimingView Create(GameObject aimingView, Transform parent);

        GameObject CreateLocationLogText(Transform parent);
    }

    public interface IAimingView
    {
        UniTask Initialize(PlayerAttackData playerAttackData);

        UniTask EnableAimingBeam();
    }
}
