/*
 * Checks the stage presenters by recording their calls: SceneTransitionTool and
 * SceneTransitionViewsFactory both report through Record, which snapshots the scene state before
 * each call. A snapshot covers three things: whether the BGM source plays under the prefab's
 * transform, whether the atmosphere's lighting is applied, and whether the location text is
 * active. It also timestamps the call. Record can throw on a chosen Transition to simulate a
 * failed scene load. The constructor zeroes the static ambient intensity so each test starts
 * unlit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Example;
using ST.Sounds.Domain;
using ST.Stage.ApplicationBusinessRules;
using ST.Stage.InterfaceAdapters;
using UnityEngine;
using Xunit;

// One class: RenderSettings is shared by all of them.
public class PresenterTests
{
    private readonly LightingManager _lightingManager = new LightingManager();
    private readonly StageLightingData _atmosphere = new StageLightingData { ambientIntensity = 0.4f, lightEulerAngles = new Vector3(10, 20, 30) };
    private readonly SceneTransitionToolWithPrefab _prefab = new SceneTransitionToolWithPrefab();
    private readonly AudioSource _bgmSource = new AudioSource();
    private readonly SceneTransitionViewsFactory _factory;
    private readonly SceneTransitionPresenter _presenter;
    /// <summary>
    /// Each entry holds the call name, its argument, the state Record saw when the call arrived,
    /// and the milliseconds since the test started; the order test compares "Call State" strings
    /// built from these.
    /// </summary>
    private readonly List<(string Call, object Argument, string State, long At)> _calls = new List<(string, object, string, long)>();
    private readonly Stopwatch _clock = Stopwatch.StartNew();
    /// <summary>
    /// Counts down once per Transition call, and the call that finds it at zero throws;
    /// int.MaxValue keeps every test but the failure test from ever reaching zero.
    /// </summary>
    private int _transitionsBeforeFailure = int.MaxValue;

    public PresenterTests()
    {
        // xUnit builds a new instance for each test, so this resets the shared static before every
        // one; the lit check compares against exactly 0.4f.
        RenderSettings.ambientIntensity = 0;
        _factory = new SceneTransitionViewsFactory(Record);
        _presenter = new SceneTransitionPresenter(_prefab, new SceneTransitionTool(Record), _lightingManager, new BackGroundMusicManager(_bgmSource), _factory);
    }

    private void Record(string call, object argument)
    {
        // The decrement is postfix, so the old value is compared: with 1, the first Transition
        // passes (1 to 0) and the second throws (0 to -1). The throw comes before _calls.Add, so
        // the failing call is never recorded.
        if (call == nameof(SceneTransitionTool.Transition) && _transitionsBeforeFailure-- == 0)
            throw new InvalidOperationException("the scene failed to load");
        bool bgm = _bgmSource.isPlaying && _bgmSource.transform.parent == _prefab.Transform;
        bool lit = RenderSettings.ambientIntensity == 0.4f && _prefab.DirectionLight.transform.eulerAngles.Equals(_atmosphere.lightEulerAngles);
        // LocationLogText is null until the factory creates it, so ?. yields null and the snapshot
        // ends in an empty "text:".
        _calls.Add((call, argument, $"bgm:{bgm} lit:{lit} text:{_factory.LocationLogText?.activeSelf}", _clock.ElapsedMilliseconds));
    }

    private StageTransitionData NewStageData()
    {
        var stageData = new StageTransitionData { aimingView = new GameObject(), playerAttackData = new PlayerAttackData() };
        // The data carries StageName.Init and a fresh ScoreData; the order test checks that the
        // first Transition gets ScoreData.Init in its place.
        stageData.SetData(new AudioClip { name = "Forest" }, _atmosphere, StageName.Init, new ScoreData());
        return stageData;
    }

    [Fact]
    public void LightingPresenterAppliesItsLightingOnEachPlay()
    {
        var presenter = new LightingPresenter(_lightingManager, _atmosphere);

        presenter.Play();
        Assert.Equal(0.4f, RenderSettings.ambientIntensity);
        RenderSettings.ambientIntensity = 1;
        presenter.Play();
        Assert.Equal(0.4f, RenderSettings.ambientIntensity);
    }

    [Fact]
    public async Task TransitionSceneRunsEveryStepInOrder()
    {
        var stageData = NewStageData();

        await _presenter.TransitionScene(stageData);

        // The light must be partly lit when TransitionScene returns; the last assertion then waits
        // up to 5 s for it to fade to 0.
        Assert.InRange(_prefab.DirectionLight.intensity, 0.01f, 1f);
        Assert.Equal(new[]
        {
            "Transition bgm:False lit:False text:",
            "AvoidStageUnableToClickObject bgm:False lit:False text:",
            "Create bgm:False lit:False text:",
            "CreateLocationLogText bgm:True lit:False text:",
            "Initialize bgm:True lit:True text:False",
            "Transition bgm:True lit:True text:False",
            "AvoidStageUnableToClickObject bgm:True lit:True text:False",
            "EnableAimingBeam bgm:True lit:True text:False",
        }, _calls.ConvertAll(c => c.Call + " " + c.State));
        // The first Transition gets a new StageTransitionData that shares the BGM clip and
        // atmosphere with the input but has the Init stage and ScoreData.Init.
        var initData = Assert.IsType<StageTransitionData>(_calls[0].Argument);
        Assert.NotSame(stageData, initData);
        Assert.Same(stageData.aimingStageBGM, initData.aimingStageBGM);
        Assert.Same(stageData.atmosphere, initData.atmosphere);
        Assert.Equal(StageName.Init, initData.stageName);
        Assert.Same(ScoreData.Init, initData.scoreData);
        Assert.Equal((stageData.aimingView, _prefab.Parent), _calls[2].Argument);
        Assert.Same(_prefab.Parent, _calls[3].Argument);
        // At least 90 ms must pass between creating the location text and Initialize.
        Assert.True(_calls[4].At - _calls[3].At >= 90);
        Assert.Same(stageData.playerAttackData, _calls[4].Argument);
        Assert.Same(stageData, _calls[5].Argument);
        Assert.True(_factory.LocationLogText.activeSelf);
        Assert.True(SpinWait.SpinUntil(() => _prefab.DirectionLight.intensity == 0, 5000));
    }

    [Fact]
    public async Task FadeMovesTheLightBetweenTheTwoAndEndsAtTo()
    {
        var light = new Light { intensity = 2 };

        // The fade is not awaited yet, so the test can watch its values in between.
        var fade = _lightingManager.InterpolateDirLightIntensityByTime(light, 2, 4, CancellationToken.None);

        // Polls for up to 2 s for a value strictly between 2 and 4, so it passes only while the
        // fade is in progress.
        Assert.True(SpinWait.SpinUntil(() => light.intensity > 2 && light.intensity < 4, 2000));
        await fade;
        Assert.Equal(4f, light.intensity);
    }

    [Fact]
    public void BgmSourceGoesUnderTheTransformAndPlays()
    {
        var parent = new Transform();

        new BackGroundMusicManager(_bgmSource).OnStartManageBGM(parent);

        Assert.Same(parent, _bgmSource.transform.parent);
        Assert.True(_bgmSource.isPlaying);
    }

    [Fact]
    public async Task CancelledFadeStopsWithTheIntensityLeftAsItWas()
    {
        var light = new Light { intensity = 3 };

        // The token is cancelled before the call, so the fade must throw without touching the
        // light, which keeps its 3.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(async () =>
            await _lightingManager.InterpolateDirLightIntensityByTime(light, 1, 0, new CancellationToken(true)));

        Assert.Equal(3f, light.intensity);
    }

    [Fact]
    public async Task FailingViewFaultsTransitionSceneAndNothingAfterItRuns()
    {
        // With 1, the first Transition passes and the second throws, so Initialize is the last
        // call recorded and the location text stays inactive.
        _transitionsBeforeFailure = 1;

        await Assert.ThrowsAsync<InvalidOperationException>(async () => await _presenter.TransitionScene(NewStageData()));

        Assert.Equal("Initialize", _calls[^1].Call);
        Assert.False(_factory.LocationLogText.activeSelf);
    }
}
