// The short example: plays the host, which creates the game's native scene views, then does what a
// mod does with them through the proxies; then what the game's DI does with the presenters, over
// scene views of its own. It prints what came back at each step.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Example;
using GameAssembly;
using Il2CppInterop.Runtime;
using ST.Sounds.Domain;
using ST.Stage.ApplicationBusinessRules;
using ST.Stage.InterfaceAdapters;
using ST.Stage.InterfaceAdapters.ViewInterfaces;
using UnityEngine;
using ISceneTransitionTool = ST.Stage.InterfaceAdapters.ViewInterfaces.ISceneTransitionTool;
using ISceneTransitionViewsFactory = ST.Stage.FrameworksAndDrivers.ISceneTransitionViewsFactory;

// Shared by the three native views, which enqueue one entry per call; it is a concurrent queue
// because the reload entry is added from a thread-pool continuation of a delay.
var log = new ConcurrentQueue<string>();
var items = new IItemArrangement(SceneViews.NewItemArrangement(log));
var reloadTool = new IReloadSceneTool(SceneViews.NewReloadSceneTool(log));
var transitionTool = new ISceneTransitionTool(SceneViews.NewSceneTransitionTool(log));
// The factory keeps the three view pointers, in this order, in its native _views list; Request
// grants only while an item arrangement is among them, and lookups return the first view whose
// class is or implements the asked type.
var factory = new ISceneTransitionViewsFactory(SceneViews.NewSceneTransitionViewsFactory(items.Pointer, reloadTool.Pointer, transitionTool.Pointer));

Console.WriteLine($"Request(): {factory.Request()}");
factory.GetItemArrangement().TidyUpItem();
Console.WriteLine($"GetItemArrangement().TidyUpItem(): {log.Last()}");
// Resolve's type argument reaches the native body as the method's generic argument, so the reload
// tool, whose class implements IReloadSceneTool, is found and the pointers match.
Console.WriteLine($"Resolve<IReloadSceneTool>() gives the reload tool: {factory.Resolve<IReloadSceneTool>().Pointer == reloadTool.Pointer}");

// Scene names come from the command line; with none, the list is empty and the log entry ends
// right after "transition to ".
var sceneNames = new Il2CppSystem.Collections.Generic.List<string>();
foreach (string name in args)
    sceneNames.Add(name);
// The native Transition runs the action synchronously before returning a completed task, so its
// line prints before the log line below.
await transitionTool.Transition(sceneNames, (Action)(() => Console.WriteLine("transition action invoked")));
Console.WriteLine($"ISceneTransitionTool.Transition(): {log.Last()}");

// The awaited task is a 50 ms delay whose continuation enqueues "scene reloaded", so that entry is
// present once the await returns.
await reloadTool.Reload();
Console.WriteLine($"IReloadSceneTool.Reload() awaited: {log.Last()}");

log.Clear();
var interactor = new ReloadStageInteractor(factory, reloadTool);
// Reload does not wait: from state -1 it checks Request, tidies the items, starts the reload and,
// finding it pending, sets state 0 and returns, so the log holds one entry now and the spin below
// waits up to 5 s for the second.
interactor.Reload();
Console.WriteLine($"ReloadStageInteractor.Reload() returned, log: [{string.Join(", ", log)}]");
SpinWait.SpinUntil(() => log.Count == 2, 5000);
Console.WriteLine($"reload done, log: [{string.Join(", ", log)}]");

// The state machine is built by hand as a box of the nested native class; state -1 makes MoveNext
// run the body from the start, as any state other than 0 does.
var stateMachine = new ReloadStageInteractor._Reload_d__3(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<ReloadStageInteractor._Reload_d__3>.NativeClassPtr))
{
    __4__this = interactor,
    __1__state = -1,
};
// This first step leaves state 0 and the awaiter unfinished; the delay's continuation calls
// MoveNext again, which takes the result and ends at state -2.
stateMachine.MoveNext();
Console.WriteLine($"<Reload>d__3.MoveNext(): state {stateMachine.__1__state}, reload awaited done: {stateMachine.__u__1.IsCompleted}");
SpinWait.SpinUntil(() => stateMachine.__1__state == -2, 5000);
Console.WriteLine($"<Reload>d__3 finished: state {stateMachine.__1__state}, reload awaited done: {stateMachine.__u__1.IsCompleted}");

var checkPoint = new CheckPointPresenterData { _checkPointID = new Il2CppSystem.Guid(System.Guid.NewGuid()), _isCheckPointOpen = true };
var checkPoints = new Il2CppSystem.Collections.Generic.List<CheckPointPresenterData>();
checkPoints.Add(checkPoint);
checkPoints.Add(new CheckPointPresenterData());
var stage = new StagePresenterData { _isNewStage = true, _isAnyCheckPointOpen = true, _defaultCheckPointData = checkPoint, _checkPoints = checkPoints };
// A second wrapper over the same pointer, so the printed fields are read back from native memory;
// the second checkpoint was left default, hence closed.
var stageRead = new StagePresenterData(stage.Pointer);
Console.WriteLine($"StagePresenterData: new stage {stageRead._isNewStage}, a checkpoint open {stageRead._isAnyCheckPointOpen}, "
    + $"default checkpoint {stageRead._defaultCheckPointData._checkPointID} (open {stageRead._defaultCheckPointData._isCheckPointOpen}), "
    + $"{stageRead._checkPoints.Count} checkpoints, the second open {stageRead._checkPoints[1]._isCheckPointOpen}");

var atmosphere = new StageLightingData { ambientIntensity = 0.6f, lightEulerAngles = new Vector3(50, -30, 0) };
var lightingManager = new LightingManager();
new LightingPresenter(lightingManager, atmosphere).Play();
Console.WriteLine($"LightingPresenter.Play(): ambient intensity {RenderSettings.ambientIntensity}");

// Report tells the target's stageData apart by reference from any other StageTransitionData a view
// receives; ScoreData has no equality override, so the Init check is by reference, and SetData
// below gives a fresh ScoreData.
var stageData = new StageTransitionData { aimingView = new GameObject(), playerAttackData = new PlayerAttackData() };
stageData.SetData(new AudioClip { name = "AimingStage" }, atmosphere, StageName.Init, new ScoreData());
void Report(string call, object argument) => Console.WriteLine($"  the view got {call}: " + (argument is StageTransitionData data
    ? (data == stageData ? "the target's stage data" : $"new {data.stageName} stage data, BGM {data.aimingStageBGM.name}, initial score {data.scoreData == ScoreData.Init}")
    : argument));
var prefab = new SceneTransitionToolWithPrefab();
var viewsFactory = new Example.SceneTransitionViewsFactory(Report);
var bgmSource = new AudioSource();
var presenter = new SceneTransitionPresenter(prefab, new Example.SceneTransitionTool(Report), lightingManager, new BackGroundMusicManager(bgmSource), viewsFactory);
Console.WriteLine("SceneTransitionPresenter.TransitionScene():");
await presenter.TransitionScene(stageData);
Console.WriteLine($"TransitionScene done: BGM under the prefab {bgmSource.transform.parent == prefab.Transform} and playing {bgmSource.isPlaying}, "
    + $"light angles {prefab.DirectionLight.transform.eulerAngles}, location log text shown {viewsFactory.LocationLogText.activeSelf}, light fading at {prefab.DirectionLight.intensity}");
// LightingManager's fade ends by setting its target exactly, so an exact comparison with 0 holds
// once a fade to 0 finishes; the wait gives up after 5 s.
SpinWait.SpinUntil(() => prefab.DirectionLight.intensity == 0, 5000);
Console.WriteLine($"light faded to {prefab.DirectionLight.intensity}");
