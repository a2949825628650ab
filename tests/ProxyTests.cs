/*
 * Checks proxies of native objects against views that SceneViews builds, and those views write
 * what the native side did into the shared _log. The helpers wrap those views in proxy types.
 * NewStateMachine allocates the native state machine of ReloadStageInteractor.Reload directly,
 * setting its owner and a state of -1 so a test can step it with MoveNext. The tests check the
 * order of tidying and reloading, and that zero pointers come back as null. They also check that
 * native exceptions arrive as Il2CppException and that a fault inside the reload goes to stderr.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using GameAssembly;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using ST.Stage.ApplicationBusinessRules;
using ST.Stage.InterfaceAdapters;
using ST.Stage.InterfaceAdapters.ViewInterfaces;
using Xunit;
using ISceneTransitionTool = ST.Stage.InterfaceAdapters.ViewInterfaces.ISceneTransitionTool;
using ISceneTransitionViewsFactory = ST.Stage.FrameworksAndDrivers.ISceneTransitionViewsFactory;

public class ProxyTests
{
    /// <summary>
    /// Entries arrive after the calls that cause them have returned, so the queue has to be
    /// thread-safe and the tests poll it with SpinUntil.
    /// </summary>
    private readonly ConcurrentQueue<string> _log = new ConcurrentQueue<string>();

    private IItemArrangement NewItemArrangement() => new IItemArrangement(SceneViews.NewItemArrangement(_log));

    private IReloadSceneTool NewReloadSceneTool() => new IReloadSceneTool(SceneViews.NewReloadSceneTool(_log));

    private static ISceneTransitionViewsFactory NewFactory(params Il2CppObjectBase[] views) =>
        new ISceneTransitionViewsFactory(SceneViews.NewSceneTransitionViewsFactory(Array.ConvertAll(views, view => view.Pointer)));

    private static ReloadStageInteractor._Reload_d__3 NewStateMachine(ReloadStageInteractor interactor) =>
        new ReloadStageInteractor._Reload_d__3(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<ReloadStageInteractor._Reload_d__3>.NativeClassPtr))
        {
            __4__this = interactor,
            __1__state = -1,
        };

    [Fact]
    public void ReloadReturnsBeforeTheReloadToolIsDoneThenTidiesAndReloads()
    {
        var factory = NewFactory(NewItemArrangement());
        var reloadTool = NewReloadSceneTool();
        var interactor = new ReloadStageInteractor(factory, reloadTool);
        // Proxies are fresh wrappers, so the stored collaborators are compared by pointer.
        Assert.Equal(factory.Pointer, interactor._sceneTransitionViewsFactory.Pointer);
        Assert.Equal(reloadTool.Pointer, interactor._reloadSceneTool.Pointer);

        interactor.Reload();

        // When Reload returns, only the tidying has happened; the reload is logged later, within 5
        // s.
        Assert.Equal(new[] { "items tidied up" }, _log);
        Assert.True(SpinWait.SpinUntil(() => _log.Count == 2, 5000));
        Assert.Equal(new[] { "items tidied up", "scene reloaded" }, _log);
    }

    [Fact]
    public void StateMachineWaitsInStateZeroForThePendingReloadThenFinishes()
    {
        var stateMachine = NewStateMachine(new ReloadStageInteractor(NewFactory(NewItemArrangement()), NewReloadSceneTool()));

        stateMachine.MoveNext();

        // After one MoveNext the machine waits in state 0 on an awaiter that is not yet completed.
        // It then reaches -2 on its own, with no further call from the test.
        Assert.Equal(0, stateMachine.__1__state);
        Assert.False(stateMachine.__u__1.IsCompleted);
        Assert.NotEqual(IntPtr.Zero, stateMachine.__t__builder.Pointer);
        Assert.True(SpinWait.SpinUntil(() => stateMachine.__1__state == -2, 5000));
        Assert.True(stateMachine.__u__1.IsCompleted);
        Assert.Equal(new[] { "items tidied up", "scene reloaded" }, _log);
    }

    [Fact]
    public void FactoryGrantsRequestsAndGivesItsViews()
    {
        var items = NewItemArrangement();
        var transitionTool = new ISceneTransitionTool(SceneViews.NewSceneTransitionTool(_log));
        var factory = NewFactory(transitionTool, items);

        Assert.True(factory.Request());
        Assert.Equal(items.Pointer, factory.GetItemArrangement().Pointer);
        // Resolve<T> picks the view whose type matches T, so each of the two views comes back by
        // its own type.
        Assert.Equal(transitionTool.Pointer, factory.Resolve<ISceneTransitionTool>().Pointer);
        Assert.Equal(items.Pointer, factory.Resolve<IItemArrangement>().Pointer);
    }

    [Fact]
    public void TidyUpItemReachesTheNativeView()
    {
        NewItemArrangement().TidyUpItem();

        Assert.Equal(new[] { "items tidied up" }, _log);
    }

    [Fact]
    public async Task ReloadSceneGivesAnAwaitableUniTask()
    {
        var reload = NewReloadSceneTool().Reload();
        // Nothing is logged until the UniTask is awaited.
        Assert.Empty(_log);

        await reload;

        Assert.Equal(new[] { "scene reloaded" }, _log);
    }

    [Fact]
    public async Task TransitionHandsTheSceneNamesInOrderAndTheAction()
    {
        var sceneNames = new Il2CppSystem.Collections.Generic.List<string>();
        sceneNames.Add("Forest");
        sceneNames.Add("Cave");
        bool invoked = false;

        // The cast makes a System.Action, which converts implicitly to Il2CppSystem.Action for the
        // native call.
        await new ISceneTransitionTool(SceneViews.NewSceneTransitionTool(_log)).Transition(sceneNames, (Action)(() => invoked = true));

        Assert.Equal(new[] { "transition to Forest, Cave" }, _log);
        Assert.True(invoked);
    }

    [Fact]
    public void StageDataFieldsAreReadBackThroughAFreshProxy()
    {
        var id = new Il2CppSystem.Guid(Guid.NewGuid());
        var defaultCheckPoint = new CheckPointPresenterData { _checkPointID = id, _isCheckPointOpen = true };
        var checkPoints = new Il2CppSystem.Collections.Generic.List<CheckPointPresenterData>();
        checkPoints.Add(new CheckPointPresenterData());
        checkPoints.Add(defaultCheckPoint);
        var stage = new StagePresenterData { _isNewStage = true, _isAnyCheckPointOpen = true, _defaultCheckPointData = defaultCheckPoint, _checkPoints = checkPoints };

        // A second proxy over the same pointer has no state of its own, so every value read must
        // come from native memory.
        var read = new StagePresenterData(stage.Pointer);

        Assert.True(read._isNewStage);
        Assert.True(read._isAnyCheckPointOpen);
        Assert.Equal(id, read._defaultCheckPointData._checkPointID);
        Assert.True(read._defaultCheckPointData._isCheckPointOpen);
        Assert.Equal(2, read._checkPoints.Count);
        Assert.False(read._checkPoints[0]._isCheckPointOpen);
        Assert.Equal(id, read._checkPoints[1]._checkPointID);
    }

    [Fact]
    public void ProxyOverZeroThrowsNullReferenceBeforeAnyNativeCall()
    {
        Assert.Throws<NullReferenceException>(() => new IItemArrangement(IntPtr.Zero).TidyUpItem());
        Assert.Throws<NullReferenceException>(() => new ISceneTransitionViewsFactory(IntPtr.Zero).Request());
        Assert.Throws<NullReferenceException>(() => new StagePresenterData(IntPtr.Zero)._isNewStage);
    }

    [Fact]
    public void NativeFailuresComeBackAsIl2CppExceptionsAndNoUniTask()
    {
        var transitionTool = new ISceneTransitionTool(SceneViews.NewSceneTransitionTool(_log));
        var stateMachine = NewStateMachine(new ReloadStageInteractor(NewFactory(), NewReloadSceneTool()));

        // A null list makes native code throw, and the proxy surfaces it as an Il2CppException
        // whose message names the native exception type; nothing reaches the log.
        Assert.Contains("System.NullReferenceException", Assert.Throws<Il2CppException>(() => transitionTool.Transition(null, null)).Message);
        Assert.Contains("System.ArgumentNullException", Assert.Throws<Il2CppException>(() => stateMachine.SetStateMachine(null)).Message);
        Assert.Empty(_log);
    }

    [Fact]
    public void FailureInsideTheReloadReachesStderrAndNotTheCaller()
    {
        // A null reload tool makes the reload fail inside. Reload and MoveNext each send a
        // NullReferenceException to stderr, while the test sees no exception and the machine ends
        // in -2.
        var interactor = new ReloadStageInteractor(NewFactory(NewItemArrangement()), null);
        var stateMachine = NewStateMachine(interactor);
        TextWriter stderr = Console.Error;
        var captured = new StringWriter();
        Console.SetError(captured);
        try
        {
            interactor.Reload();
            stateMachine.MoveNext();
        }
        finally
        {
            Console.SetError(stderr);
        }

        Assert.Equal(-2, stateMachine.__1__state);
        // Split yields one more piece than there are occurrences, so three pieces mean two
        // exceptions.
        Assert.Equal(2, captured.ToString().Split("System.NullReferenceException").Length - 1);
    }

    [Fact]
    public void ZeroComesBackAsNull()
    {
        var factory = NewFactory(NewReloadSceneTool());

        Assert.False(factory.Request());
        Assert.Null(factory.GetItemArrangement());
        Assert.Null(factory.Resolve<IItemArrangement>());
        // A new StagePresenterData has a zero field there, which reads back as null.
        Assert.Null(new StagePresenterData()._defaultCheckPointData);

        // Without an item arrangement, Reload neither tidies nor reloads; the sleep gives a late
        // reload time to reach the log.
        new ReloadStageInteractor(factory, NewReloadSceneTool()).Reload();
        Thread.Sleep(200);
        Assert.Empty(_log);
    }
}
