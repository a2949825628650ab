/*
 * Runs a two-step scene transition: first to the initial stage, using the target's music and
 * atmosphere, then to the requested stage. Between the two steps it builds the aiming view and
 * location log text, starts music handling, and sets up lighting. Aiming is initialized before the
 * second transition; its beam is enabled and the log text is shown only after that transition
 * finishes.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using ST.Sounds.Domain;
using ST.Stage.ApplicationBusinessRules;

namespace ST.Stage.InterfaceAdapters
{
    public class SceneTransitionPresenter
    {
        private readonly ISceneTransitionToolWithPrefab _sceneTransitionWithPrefabView;
        private readonly ISceneTransitionTool _sceneTransitionTool;
        private readonly LightingManager _lightingManager;
        private readonly BackGroundMusicManager _backGroundMusicManager;
        private readonly ISceneTransitionViewsFactory _factory;

        public SceneTransitionPresenter(
            ISceneTransitionToolWithPrefab sceneTransitionWithPrefabView, 
            ISceneTransitionTool sceneTransitionTool, 
            LightingManager lightingManager, 
            BackGroundMusicManager backGroundMusicManager, 
            ISceneTransitionViewsFactory factory)
        {
            _sceneTransitionWithPrefabView = sceneTransitionWithPrefabView;
            _sceneTransitionTool = sceneTransitionTool;
            _lightingManager = lightingManager;
            _backGroundMusicManager = backGroundMusicManager;
            _factory = factory;
        }

        public async UniTask TransitionScene(StageTransitionData stageData)
        {
            // Only the BGM and atmosphere come from the target; stage name and score are fixed to
            // Init, so the first transition goes to the initial stage.
            var initStageData = new StageTransitionData();
            initStageData.SetData(
                stageData.aimingStageBGM,
                stageData.atmosphere,
                StageName.Init,
                ScoreData.Init);

            await _sceneTransitionTool.Transition(initStageData);
            _sceneTransitionTool.AvoidStageUnableToClickObject(CancellationToken.None);

            var aiming = _factory.Create(stageData.aimingView, _sceneTransitionWithPrefabView.Parent);

            _backGroundMusicManager.OnStartManageBGM(_sceneTransitionWithPrefabView.Transform);
            var logText = _factory.CreateLocationLogText(_sceneTransitionWithPrefabView.Parent);
            var dirLight = _sceneTransitionWithPrefabView.DirectionLight;

            // Lighting is set for the atmosphere, then after a 100 ms delay the light's intensity
            // is faded from its current value to 0. The fade is not awaited, so it runs alongside
            // aiming setup and the second transition.
            _lightingManager.SetUpLightingSceneByAtmosphere(dirLight.transform, stageData.atmosphere);
            await UniTask.Delay(100, cancellationToken: CancellationToken.None);
            _lightingManager.InterpolateDirLightIntensityByTime(dirLight, dirLight.intensity, 0, CancellationToken.None).Forget();

            await aiming.Initialize(stageData.playerAttackData);
            await _sceneTransitionTool.Transition(stageData);
            _sceneTransitionTool.AvoidStageUnableToClickObject(CancellationToken.None);

            // The beam is enabled only once the target stage transition has completed.
            await aiming.EnableAimingBeam();

            logText.SetActive(true);
        }
    }

}
